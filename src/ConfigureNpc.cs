/*
 * Defines a fixed set of movement settings: a target position, a rotation, a move speed and a
 * rotation speed. The abstract base declares four getters, and each of the ten subclasses keeps
 * its own private copies of the values as instance fields and returns them unchanged. The
 * subclasses differ only in MovePos. Every one returns a zero rotation, a move speed of 0.03 and a
 * rotation speed of 1. A caller can hold any subclass through a ConfigureNpc reference and read
 * all four values without knowing which subclass it has.
 */
using UnityEngine;

/// <summary>
/// Only the four getters form the contract, so a new configuration needs just a subclass that
/// overrides all four. No state or construction order is shared between subclasses.
/// </summary>
public abstract class ConfigureNpc
{

    /// <summary>
    /// In every subclass the z component of the returned position is 0, so only x and y change
    /// between configurations.
    /// </summary>
    public abstract Vector3 GetMovePos();
    /// <summary>
    /// Every subclass returns (0, 0, 0) here, so a caller that uses this value gets no rotation
    /// from any shown configuration.
    /// </summary>
    public abstract Vector3 GetMoveRot();
    /// <summary>
    /// All subclasses return 0.03, which makes the target position the only setting that tells them
    /// apart.
    /// </summary>
    public abstract float GetMoveSpeed();
    public abstract float GetRotSpeed(); 
}

public class SetNpcBack : ConfigureNpc
{
    /// <summary>
    /// These fields are private, have no setter and are set only by their initializers. Each
    /// instance therefore keeps these values for its whole life, and edits here change every user
    /// of SetNpcBack.
    /// </summary>
    Vector3 MovePos = new Vector3(26.9f, 49f, 0);
    Vector3 MoveRot = new Vector3(0f, 0f, 0f);
    float MoveSpeed = 0.03f;
    float RotSpeed = 1f;

    public override Vector3 GetMovePos()
    {
        return MovePos;
    }

    public override Vector3 GetMoveRot()
    {
        return MoveRot;
    }

    public override float GetRotSpeed()
    {
        return RotSpeed;
    }

    public override float GetMoveSpeed()
    {
        return MoveSpeed;
    }

}


public class SetNpcErect : ConfigureNpc
{

    /// <summary>
    /// This is the same position as SetNpcStart, (0, -8, 0). Changing one does not change the
    /// other, because each class holds its own copy.
    /// </summary>
    Vector3 MovePos = new Vector3(0f, -8f, 0);
    Vector3 MoveRot = new Vector3(0f, 0, 0f);
    float MoveSpeed = 0.03f;
    float RotSpeed = 1f;

    public override Vector3 GetMovePos()
    {
        return MovePos;
    }

    public override Vector3 GetMoveRot()
    {
        return MoveRot;
    }

    public override float GetRotSpeed()
    {
        return RotSpeed;
    }

    public override float GetMoveSpeed()
    {
        return MoveSpeed;
    }

}


public class SetNpcGather : ConfigureNpc
{

    /// <summary>
    /// The x value mirrors SetNpcShate: (-20, -34) here against (20, -34) there. Keep the pair
    /// symmetric if one side is moved.
    /// </summary>
    Vector3 MovePos = new Vector3(-20f, -34f, 0);
    Vector3 MoveRot = new Vector3(0f, 0f, 0f);
    float MoveSpeed = 0.03f;
    float RotSpeed = 1f;



    public override Vector3 GetMovePos()
    {
        return MovePos;
    }

    public override Vector3 GetMoveRot()
    {
        return MoveRot;
    }

    public override float GetRotSpeed()
    {
        return RotSpeed;
    }

    public override float GetMoveSpeed()
    {
        return MoveSpeed;
    }

}



public class SetNpcLeft : ConfigureNpc
{
    /// <summary>
    /// The x value mirrors SetNpcRight: (-20, 38) here against (20, 38) there.
    /// </summary>
    Vector3 MovePos = new Vector3(-20f, 38f, 0);
    Vector3 MoveRot = new Vector3(0f, 0, 0f);
    float MoveSpeed = 0.03f;
    float RotSpeed = 1f;


    public override Vector3 GetMovePos()
    {
        return MovePos;
    }

    public override Vector3 GetMoveRot()
    {
        return MoveRot;
    }

    public override float GetRotSpeed()
    {
        return RotSpeed;
    }

    public override float GetMoveSpeed()
    {
        return MoveSpeed;
    }
}


public class SetNpcPhoto : ConfigureNpc
{
    /// <summary>
    /// This has the lowest y of all the configurations, -47.3, with x at 0.
    /// </summary>
    Vector3 MovePos = new Vector3(0f, -47.3f, 0);
    Vector3 MoveRot = new Vector3(0f, 0, 0f);
    float MoveSpeed = 0.03f;
    float RotSpeed = 1f;

    public override Vector3 GetMovePos()
    {
        return MovePos;
    }

    public override Vector3 GetMoveRot()
    {
        return MoveRot;
    }

    public override float GetRotSpeed()
    {
        return RotSpeed;
    }

    public override float GetMoveSpeed()
    {
        return MoveSpeed;
    }
}

public class SetNpcRight : ConfigureNpc
{
    Vector3 MovePos = new Vector3(20f, 38f, 0);
    Vector3 MoveRot = new Vector3(0f, 0f, 0f);
    float MoveSpeed = 0.03f;
    float RotSpeed = 1f;

    public override Vector3 GetMovePos()
    {
        return MovePos;
    }

    public override Vector3 GetMoveRot()
    {
        return MoveRot;
    }

    public override float GetRotSpeed()
    {
        return RotSpeed;
    }

    public override float GetMoveSpeed()
    {
        return MoveSpeed;
    }

}
public class SetNpcSay : ConfigureNpc
{
    /// <summary>
    /// This is the only configuration whose x is neither 0 nor ±20.
    /// </summary>
    Vector3 MovePos = new Vector3(-18f, -3.6f, 0);
    Vector3 MoveRot = new Vector3(0f, 0f, 0f);
    float MoveSpeed = 0.03f;
    float RotSpeed = 1f;

    public override Vector3 GetMovePos()
    {
        return MovePos;
    }

    public override Vector3 GetMoveRot()
    {
        return MoveRot;
    }

    public override float GetRotSpeed()
    {
        return RotSpeed;
    }

    public override float GetMoveSpeed()
    {
        return MoveSpeed;
    }

}

public class SetNpcSearch : ConfigureNpc
{
    /// <summary>
    /// Like SetNpcPhoto and SetNpcErect, this sits at x = 0, here with y at -16.2.
    /// </summary>
    Vector3 MovePos = new Vector3(0f, -16.2f, 0);
    Vector3 MoveRot = new Vector3(0f, 0f, 0f);
    float MoveSpeed = 0.03f;
    float RotSpeed = 1f;

    public override Vector3 GetMovePos()
    {
        return MovePos;
    }

    public override Vector3 GetMoveRot()
    {
        return MoveRot;
    }

    public override float GetRotSpeed()
    {
        return RotSpeed;
    }

    public override float GetMoveSpeed()
    {
        return MoveSpeed;
    }

}



public class SetNpcShate : ConfigureNpc
{
    Vector3 MovePos = new Vector3(20f, -34f, 0);
    Vector3 MoveRot = new Vector3(0f, 0, 0f);
    float MoveSpeed = 0.03f;
    float RotSpeed = 1f;


    public override Vector3 GetMovePos()
    {
        return MovePos;
    }

    public override Vector3 GetMoveRot()
    {
        return MoveRot;
    }

    public override float GetRotSpeed()
    {
        return RotSpeed;
    }

    public override float GetMoveSpeed()
    {
        return MoveSpeed;
    }
}


public class SetNpcStart : ConfigureNpc
{
    /// <summary>
    /// Here y is written as the int literal -8, which converts to -8f, so the value matches
    /// SetNpcErect.
    /// </summary>
    Vector3 MovePos = new Vector3(0f, -8, 0);
    Vector3 MoveRot = new Vector3(0f, 0, 0f);
    float MoveSpeed = 0.03f;
    float RotSpeed = 1f;
    public override Vector3 GetMovePos()
    {
        return MovePos;
    }

    public override Vector3 GetMoveRot()
    {
        return MoveRot;
    }

    public override float GetRotSpeed()
    {
        return RotSpeed;
    }

    public override float GetMoveSpeed()
    {
        return MoveSpeed;
    }
}

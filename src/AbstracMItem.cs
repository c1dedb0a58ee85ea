/*
 * Base component whose save, load and init hooks are empty virtual methods for subclasses to
 * override.
 */
using UnityEngine;

public class AbstracMItem : MonoBehaviour
{

    public virtual void saveData()
    {
    }

    public virtual void loadData()
    {
    }

    public virtual void InitData()
    {
    }
}

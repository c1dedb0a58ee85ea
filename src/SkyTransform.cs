/*
 * Value-type snapshot of a Transform's world position, local scale and world rotation; as a struct
 * it is copied on assignment, so calling set on a copy leaves the original unchanged.
 */
using UnityEngine;

public struct SkyTransform  
{
	Vector3 _position;
	Vector3 _scale;
	Quaternion _rotation;

	public SkyTransform(Transform t)
	{
		this._position = t.position;
		this._scale = t.localScale;
		this._rotation = t.rotation;
	}

	///使用已有的transform赋值给这个
	public void set(Transform t)
	{
		this._position = t.position;
		this._scale = t.localScale;
		this._rotation = t.rotation;
	}
	
	public Vector3 position {
		get { return _position; }
		set { _position = value; }
	}
	
	public Vector3 scale {
		get { return _scale; }
		set { _scale = value; }
	}
	
	public Quaternion rotation {
		get { return _rotation; }
		set { _rotation = value; }
	}

}

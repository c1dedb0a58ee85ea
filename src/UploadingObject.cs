/*
 * SposeDotManager turns a pair of N and E coordinates into a flat scene position relative to the
 * current values in PhotoScene's item manager. Each difference is scaled, snapped to the centre of
 * a grid cell and enlarged. Points too close to the origin are then pushed outward.
 * UploadingObject only holds GameObject references.
 */
using UnityEngine;
using System;

public static class SposeDotManager
{
	private static float m_coefficient = 20;
	private static float m_interval = 1200;
	private static float m_scope = 2;

	private static float fanweiA = 28;
	private static Vector2 ManV2 = Vector2.zero;


	public static Vector3 CreationDot(double photoCurrentN, double photoCurrentE)
	{
		Vector3 tmp = GpsTOvector3(PhotoScene.Instance.itemManager.m_currentN, PhotoScene.Instance.itemManager.m_currentE, photoCurrentN, photoCurrentE, m_scope, m_interval);

		Vector2 v2 = new Vector2(tmp.x, tmp.z);
		v2 = SetVector2(v2, 1);
		Vector3 v3;

		float round = UnityEngine.Random.Range(0, 20);
		v3 = new Vector3(v2.x , 0, v2.y);
		return v3;
	}

	private static Vector3 GpsTOvector3(double thisCurrentN, double thisCurrentE, double photoCurrentN, double photoCurrentE, float m, float k)
	{
		float x = 0;
		float y = 0;
		// Each axis is snapped to the centre of an m-wide cell, with zero counted as negative. For
		// k 1200 and m 2, a difference of 0.003 gives 3.6, cell 1, then 1*2 + 1 = 3, and 60 after
		// m_coefficient; a difference of 0 gives -1, and -20.
		if(photoCurrentN - thisCurrentN <= 0)
		{
			double nn = (photoCurrentN - thisCurrentN) * k;
			nn = System.Math.Abs(nn);
			x = (float)(nn / m);
			int cx = (int)x;

			x = (-1 * (cx * m)) - (m / 2);
		}
		else
		{
			double nn = (photoCurrentN - thisCurrentN) * k;
			x = (float)(nn / m);
			int cx = (int)x;

			x = (cx * m) + (m / 2);
		}

		if(photoCurrentE - thisCurrentE <= 0)
		{
			double ee = (photoCurrentE - thisCurrentE) * k;
			ee = System.Math.Abs(ee);
			y = (float)(ee / m);
			int cy = (int)y;

			y = (-1 * (cy * m)) - (m / 2);
		}
		else
		{
			double ee = (photoCurrentE - thisCurrentE) * k;
			y = (float)(ee / m);

			int cy = (int)y;
			y = (cy * m) + (m / 2);
		}
		Vector3 v3 = new Vector3(x, 0f, y);
		return v3 * m_coefficient;
	}

	private static Vector2 SetVector2(Vector2 v2, int DataState)
	{
		// When m_loadCount is 3, a point strictly inside the box of half-size ManV2 moves outward
		// by ManV2 on each axis. Otherwise a point closer than fanweiA to the origin moves outward
		// by fanweiA per axis, so (10, -5) becomes (38, -33).
		if(PhotoScene.Instance.itemManager.m_loadCount == 3)
		{
			if(v2.x < ManV2.x && v2.x > -ManV2.x && v2.y < ManV2.y && v2.y > -ManV2.y)
			{
				float x = 0;
				float y = 0;
				if(v2.x < 0)
				{
					x = v2.x - ManV2.x;
				}
				else
				{
					x = v2.x + ManV2.x;
				}
				if(v2.y < 0)
				{
					y = v2.y - ManV2.y;
				}
				else
				{
					y = v2.y + ManV2.y;
				}
				v2 = new Vector2(x , y); 
				return v2;
			}
		}
		else
		{
			if(Vector2.Distance(v2, Vector2.zero) < fanweiA)
			{
				float x = 0;
				float y = 0;
				if(v2.x < 0)
				{
					x = v2.x - fanweiA;
				}
				else
				{
					x = v2.x + fanweiA;
				}
				if(v2.y < 0)
				{
					y = v2.y - fanweiA;
				}
				else
				{
					y = v2.y + fanweiA;
				}
				v2 = new Vector2(x , y);
			}
		}

		return v2;
	}
}


/// <summary>
/// Public GameObject fields that Unity serializes for this component; no methods act on them.
/// </summary>
public class UploadingObject : MonoBehaviour {

	public GameObject LaunchPadARoot;
	public GameObject LaunchPadA;
	public GameObject ArrowA;

	public GameObject LaunchPadBRoot;
	public GameObject LaunchPadB;
	public GameObject ArrowB;

	public GameObject HandGuide;
}

/*
 * Draws a steering-wheel texture in the GUI and turns it with one touch dragged around the wheel's
 * centre. Awake sizes and places the wheel for the screen resolution. Update tracks the finger
 * that owns the wheel (fingerid, -1 when none), adds each frame's angle change to finalangle, and
 * eases it back to zero once released. OnGUI draws the rotated wheel and copies finalangle/360
 * into st's local Y scale.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class _SteeringControl : MonoBehaviour
{
	public Texture2D wheel;

	public Rect rect;

	public Rect touchrect;

	public Vector2 pivotpoint;

	public Vector2 tpos1;

	public Vector2 tpos2;

	public float finalangle;

	public float angletpos1;

	public float angletpos1final;

	public float angletpos2;

	public float angletpos2final;

	public float angletpos3final;

	public bool returning;

	public float factor;

	public int fingerid;

	public float x;

	public Transform st;

	public _SteeringControl()
	{
		factor = 1f;
		fingerid = -1;
	}

	public virtual void Start()
	{
	}

	public virtual void Awake()
	{
		Input.multiTouchEnabled = true;
		int num = Screen.width;
		int num2 = Screen.height;
		// Later blocks overwrite earlier ones. For example, 1280x600 matches the second block (600
		// < 720) and then the third (1280 >= 1280), so "c" wins.
		if (num < 481 || num2 < 321)
		{
			rect = new Rect(20f, Screen.height - 100, 100f, 100f);
			touchrect = new Rect(15f, Screen.height - 100, 100f, 100f);
			Debug.Log("a");
		}
		if (num > 480 || num2 > 320)
		{
			if (num < 1280 || num2 < 720)
			{
				rect = new Rect(20f, Screen.height - 200, 200f, 200f);
				touchrect = new Rect(10f, Screen.height - 200, 200f, 200f);
				Debug.Log("b");
			}
		}
		if (num >= 1280 || num2 >= 720)
		{
			if (num < 1920 || num2 < 1080)
			{
				rect = new Rect(20f, Screen.height - 280, 300f, 300f);
				touchrect = new Rect(10f, Screen.height - 280, 300f, 300f);
				Debug.Log("c");
			}
		}
		if (num >= 1920 || num2 >= 1080)
		{
			rect = new Rect(20f, Screen.height - 420, 420f, 420f);
			touchrect = new Rect(10f, Screen.height - 420, 420f, 420f);
			Debug.Log("d");
		}
	}

	public virtual void Update()
	{
		Vector2 vector;
		// The pivot is recomputed every frame as the centre of rect.
		pivotpoint = new Vector2(rect.x + rect.width / 2f, rect.y + rect.height / 2f);
		if (returning)
		{
			// Eases back to centre at 250 degrees per second.
			finalangle = Mathf.MoveTowards(finalangle, 0f, Time.deltaTime * 250f);
		}
		int num = Input.touchCount;
		for (int i = 0; i < num; i ++ )
		{
			Touch touch = Input.GetTouch(i);
			float num2 = touch.position.x;
			float num3 = Screen.height;
			Vector2 position = touch.position;
			// Touch y counts from the bottom of the screen, while GUI rects count from the top.
			vector = new Vector2(num2, num3 - position.y);
			if (touch.phase == TouchPhase.Began && touchrect.Contains(vector))
			{
				returning = false;
				tpos1 = vector;
				fingerid = touch.fingerId;
				Vector2 vector3 = tpos1 - pivotpoint;
				// Converts to degrees, then maps negative angles into 0–360.
				angletpos1 = Mathf.Atan2(vector3.y, vector3.x) * 57.29578f;
				if (!(angletpos1 >= 0f))
				{
					angletpos1 = 360f + angletpos1;
				}
				angletpos1final = angletpos1;
			}
			if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
			{
				if (touchrect.Contains(vector) && touch.fingerId == fingerid)
				{
					tpos2 = vector;
					Vector2 vector4 = tpos2 - pivotpoint;
					angletpos2 = Mathf.Atan2(vector4.y, vector4.x) * 57.29578f;
					if (!(angletpos2 >= 0f))
					{
						angletpos2 = 360f + angletpos2;
					}
					angletpos2final = angletpos2;
					// Wraps the step into -180..180 so crossing 0° is not a full turn: from 350 to
					// 10 gives -340, then +360, which is 20.
					angletpos3final = angletpos2final - angletpos1final;
					if (!(angletpos3final <= 180f))
					{
						angletpos3final -= 360f;
					}
					if (!(angletpos3final >= -180f))
					{
						angletpos3final += 360f;
					}
					finalangle += angletpos3final * factor;
					// The current angle becomes the reference for the next frame's step.
					angletpos1final = angletpos2final;
					// Limits the wheel to one full turn each way.
					finalangle = Mathf.Clamp(finalangle, -360f, 360f);
				}
			}
			if (touch.phase != TouchPhase.Canceled || touch.phase != TouchPhase.Ended)
			{
				if (touch.fingerId == fingerid)
				{
					// The owning finger releases the wheel when it slides out of touchrect.
					if (!touchrect.Contains(vector))
					{
						fingerid = -1;
						returning = true;
					}
				}
				// With no owner, any touch inside touchrect takes the wheel.
				if (fingerid < 0 && touchrect.Contains(vector))
				{
					returning = false;
					fingerid = touch.fingerId;
				}
			}
			if (touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended)
			{
				if ((touch.fingerId == fingerid && touchrect.Contains(vector)) || touchrect.Contains(vector))
				{
					fingerid = -1;
					returning = true;
				}
			}
		}
	}

	public virtual void OnGUI()
	{
		Matrix4x4 matrix = GUI.matrix;
		// GUI.matrix is saved first so the rotation affects only the wheel texture.
		GUIUtility.RotateAroundPivot(finalangle, pivotpoint);
		GUI.DrawTexture(rect, wheel);
		GUI.matrix = matrix;
		Debug.Log("finalangle :" + finalangle);
		// Ranges from -1 to 1; for example, 180° gives 0.5.
		x = finalangle / 360;
		st.localScale = new Vector3(st.localScale.x, x, st.localScale.z);
	}

	public virtual void Main()
	{
	}
}

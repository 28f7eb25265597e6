// Stands in for the Unity engine, which is not to be had here: only the members that src/ calls, set and
// driven by the host (the example or the tests) as Unity would. It has no renderer: DrawTexture writes a line.
using System;
using System.Numerics;

namespace UnityEngine
{
	public class MonoBehaviour { }

	public class Texture2D { }

	public class Transform
	{
		public Vector3 localScale = new(1f, 1f, 1f);
	}

	public record struct Vector2(float x, float y)
	{
		public static Vector2 operator -(Vector2 a, Vector2 b) => new(a.x - b.x, a.y - b.y);
	}

	public record struct Vector3(float x, float y, float z);

	public record struct Rect(float x, float y, float width, float height)
	{
		public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	/// <summary>
	/// Holds only a System.Numerics Matrix3x2, where Unity's Matrix4x4 holds sixteen floats, so GUI
	/// rotations here compose in the plane only.
	/// </summary>
	public record struct Matrix4x4(Matrix3x2 m);

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public record struct Touch(TouchPhase phase, int fingerId, Vector2 position);

	public static class Input
	{
		public static bool multiTouchEnabled;
		public static Touch[] touches = [];
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
	}

	public static class Screen
	{
		public static int width, height;
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Debug
	{
		/// <summary>
		/// Writes to standard output, where Unity writes to its console and log.
		/// </summary>
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Mathf
	{
		public static float Atan2(float y, float x) => MathF.Atan2(y, x);
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
		public static float MoveTowards(float current, float target, float maxDelta) =>
			Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = new(Matrix3x2.Identity);

		public static void DrawTexture(Rect position, Texture2D image) =>
			Console.WriteLine("DrawTexture " + position + " rotated " + MathF.Atan2(matrix.m.M12, matrix.m.M11) * 180f / MathF.PI);
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) =>
			GUI.matrix = new(Matrix3x2.CreateRotation(angle * MathF.PI / 180f, new(pivotPoint.x, pivotPoint.y)) * GUI.matrix.m);
	}
}

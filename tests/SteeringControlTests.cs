using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class: the Unity stand-in's statics are shared, so these tests must not run in parallel.
public class SteeringControlTests
{
	// At 800x480 the wheel's centre is (120, 380) in GUI pixels; a touch on a circle of 80 px round it.
	static Touch At(TouchPhase phase, float degrees) => new(phase, 0,
		new Vector2(120f + 80f * MathF.Cos(degrees * MathF.PI / 180f), 100f - 80f * MathF.Sin(degrees * MathF.PI / 180f)));

	static _SteeringControl Start(int width = 800, int height = 480)
	{
		Screen.width = width;
		Screen.height = height;
		var control = new _SteeringControl { wheel = new Texture2D(), st = new Transform() };
		control.Awake();
		control.Start();
		return control;
	}

	static void Frame(_SteeringControl control, float deltaTime, params Touch[] touches)
	{
		Input.touches = touches;
		Time.deltaTime = deltaTime;
		control.Update();
		control.OnGUI();
	}

	[Theory]
	[InlineData(400, 300, 100f)]
	[InlineData(800, 480, 200f)]
	[InlineData(1280, 720, 300f)]
	[InlineData(1920, 1080, 420f)]
	public void AwakeFitsTheWheelToTheScreen(int width, int height, float size)
	{
		// Cleared first so that the assert proves Awake turned multi-touch on.
		Input.multiTouchEnabled = false;
		var control = Start(width, height);
		Assert.Equal(size, control.rect.width);
		Assert.Equal(size, control.touchrect.height);
		Assert.True(Input.multiTouchEnabled);
	}

	[Theory]
	[InlineData(0f, 90f, 90f)]
	[InlineData(-45f, 45f, 90f)]
	[InlineData(45f, -45f, -90f)]
	public void DraggingTurnsTheWheelTheShortWay(float from, float to, float angle)
	{
		var control = Start();
		Frame(control, 0.1f, At(TouchPhase.Began, from));
		Frame(control, 0.1f, At(TouchPhase.Moved, to));
		// From 45 to -45 the wheel takes the 90 degree path, not the 270 degree one, so the result
		// is -90.
		Assert.Equal(angle, control.finalangle, 3);
	}

	[Fact]
	public void TheAngleStopsAtOneTurn()
	{
		var control = Start();
		Frame(control, 0.1f, At(TouchPhase.Began, 0f));
		for (int step = 1; step <= 5; step++)
		{
			// Five 90 degree steps add up to 450 degrees, yet the angle stays at 360.
			Frame(control, 0.1f, At(TouchPhase.Moved, 90f * step));
		}
		Assert.Equal(360f, control.finalangle, 3);
	}

	[Fact]
	public void ATouchThatBeginsOutsideTheTouchRectNeitherTurnsNorTakesTheWheel()
	{
		var control = Start();
		Frame(control, 0.1f, At(TouchPhase.Began, 0f));
		// Finger 1 begins at (700, 400), outside the touch rect, so its later move is ignored and
		// only finger 0's 90 degrees count.
		Frame(control, 0.1f, new Touch(TouchPhase.Began, 1, new Vector2(700f, 400f)));
		Frame(control, 0.1f, new Touch(TouchPhase.Moved, 1, new Vector2(600f, 300f)), At(TouchPhase.Moved, 90f));
		Assert.Equal(90f, control.finalangle, 3);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void LettingGoEasesTheWheelBackToZero(bool slideOut)
	{
		var control = Start();
		Frame(control, 0.1f, At(TouchPhase.Began, 0f));
		Frame(control, 0.1f, At(TouchPhase.Moved, 90f));
		// Sliding finger 0 out to (700, 400), outside the touch rect, counts as letting go, just
		// as Ended does.
		Frame(control, 0.1f, slideOut ? new Touch(TouchPhase.Moved, 0, new Vector2(700f, 400f)) : At(TouchPhase.Ended, 90f));
		Frame(control, 0.1f);
		// By this frame the angle has dropped from 90 to 65, so the wheel eases back and does not
		// snap.
		Assert.Equal(65f, control.finalangle, 3);
		Frame(control, 1f);
		// One long frame finishes the remaining 65 degrees and lands exactly on zero.
		Assert.Equal(0f, control.finalangle);
	}

	[Fact]
	public void OnGuiDrawsTheRotatedWheelAndScalesTheSteering()
	{
		var control = Start();
		control.finalangle = 90f;
		control.st.localScale = new Vector3(2f, 1f, 3f);
		var before = GUI.matrix;
		// The stub's DrawTexture prints its rotation, so standard output is captured to read the
		// angle drawn.
		var stdout = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		control.OnGUI();
		Console.SetOut(stdout);
		Assert.Contains("rotated 90", output.ToString());
		// OnGUI must leave GUI.matrix as it found it.
		Assert.Equal(before, GUI.matrix);
		// Only y is rewritten from the angle; x and z keep their values.
		Assert.Equal(new Vector3(2f, 0.25f, 3f), control.st.localScale);
	}
}

// Plays Unity's part: sets the screen, creates the wheel with its inspector fields, then feeds it one frame
// per line of standard input: touches separated by ';', each "Phase fingerId x y" in pixels from the bottom-left.
using System;
using System.Linq;
using UnityEngine;

Screen.width = int.Parse(args[0]);
Screen.height = int.Parse(args[1]);
var control = new _SteeringControl { wheel = new Texture2D(), st = new Transform() };
control.Awake();
control.Start();
string line;
while ((line = Console.ReadLine()) != null)
{
	Input.touches = line.Split(';', StringSplitOptions.RemoveEmptyEntries)
		.Select(touch => touch.Split(' ', StringSplitOptions.RemoveEmptyEntries))
		.Select(p => new Touch(Enum.Parse<TouchPhase>(p[0]), int.Parse(p[1]), new Vector2(float.Parse(p[2]), float.Parse(p[3]))))
		.ToArray();
	Time.deltaTime = 1f / 60f;
	control.Update();
	control.OnGUI();
	Console.WriteLine("y scale " + control.st.localScale.y);
}

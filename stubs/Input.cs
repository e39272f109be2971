// Stand-in for the PlayStation Mobile SDK: Sce.PlayStation.Core.Input. The touch panel gives the
// touches of the frame that a touch script or a test sets; no game pad buttons are ever down.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Sce.PlayStation.Core.Input
{
	// X and Y run from -0.5 to 0.5, Y growing downward.
	public struct TouchData
	{
		public float X, Y;
	}

	public static class Touch
	{
		static List<TouchData> Frame = new List<TouchData>();

		public static List<TouchData> GetData(int deviceIndex) { return new List<TouchData>(Frame); }

		// The stand-in's own: this frame's touches as "x,y" pairs split by spaces; a blank line is none.
		public static void SetFrame(string line)
		{
			Frame.Clear();
			foreach (string pair in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
			{
				string[] xy = pair.Split(',');
				Frame.Add(new TouchData { X = float.Parse(xy[0], CultureInfo.InvariantCulture), Y = float.Parse(xy[1], CultureInfo.InvariantCulture) });
			}
		}
	}

	[Flags]
	public enum GamePadButtons { None = 0 }

	public struct GamePadData
	{
		public GamePadButtons Buttons;
	}

	public static class GamePad
	{
		public static GamePadData GetData(int deviceIndex) { return new GamePadData(); }
	}
}

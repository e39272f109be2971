using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Thrustr.Tests
{
	// Starts the game as a fresh process would and plays it frame by frame with touches.
	public static class Game
	{
		public static StringWriter Speaker;
		static Dictionary<FieldInfo, object> Fresh;
		public const string LaunchButtons = "-0.4,0.32 0.4,0.32";

		public static string Documents = Path.Combine(Path.GetTempPath(), "thrustr-tests-" + Environment.ProcessId);

		// An empty save folder unless the last save is kept.
		public static void Start(bool keepSave = false)
		{
			Environment.SetEnvironmentVariable("PSM_DOCUMENTS", Documents);
			if (!keepSave && Directory.Exists(Documents))
				Directory.Delete(Documents, true);
			if (Fresh == null)
			{
				Fresh = new Dictionary<FieldInfo, object>();
				foreach (Type t in typeof(AppMain).Assembly.GetTypes().Where(t => t.Namespace == "Thrustr" && !t.Name.Contains('<')))
				{
					RuntimeHelpers.RunClassConstructor(t.TypeHandle);
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
						Fresh[f] = Copy(f.GetValue(null));
				}
			}
			foreach (KeyValuePair<FieldInfo, object> field in Fresh)
				field.Key.SetValue(null, Copy(field.Value));
			Speaker = new StringWriter();
			Console.SetOut(Speaker);
			Touch.SetFrame("");
			AppMain.Initialize();
		}

		// The statics as a new process has them: arrays and lists copied.
		static object Copy(object value)
		{
			if (value is Array array)
				return array.Clone();
			if (value is IList && value.GetType().IsGenericType)
				return Activator.CreateInstance(value.GetType(), value);
			return value;
		}

		// From the splash to the start screen, then Play on the highest unlocked level.
		public static void Play(int level = 0)
		{
			Start();
			Level.LevelsUnlocked[level] = true;
			Frames(241);
			Frames(1, "0,0");
		}

		// Holds both launch buttons, then waits out the countdown.
		public static void Launch()
		{
			Frames(10, LaunchButtons);
			for (int i = 0; i < 400 && AppMain.Launching; i++)
				Frames(1);
		}

		public static void Frames(int count, string touches = "")
		{
			Touch.SetFrame(touches);
			for (int i = 0; i < count; i++)
				AppMain.Update();
		}

		// A touch on the world point p, then its release.
		public static void Tap(Vector2 p)
		{
			Vector2 d = p - AppMain.nCamera.Center;
			Frames(1, FormattableString.Invariant($"{d.X / 960:0.0000},{-d.Y / 544:0.0000}"));
			Frames(1);
		}

		// Puts the flame, behind the ship pointing up, on p for one frame.
		public static void FlameAt(Vector2 p)
		{
			AppMain.thePlayer.rotation.Y = 90;
			AppMain.thePlayer.position = p + new Vector2(0, 37);
			Frames(1);
		}

		// Sweeps the flame over the block a spot a frame until it dies.
		public static void Burn(DObjects block)
		{
			int half = block.TexWidth / 2;
			for (int y = -half; y <= half + 16 && !block.Dead; y += 8)
				for (int x = -half; x <= half + 16 && !block.Dead; x += 8)
					FlameAt(block.position + new Vector2(x, y));
		}

		// With the keys taken, flies into the wormhole and waits for the win screen.
		public static void Win()
		{
			AppMain.keysCollected = true;
			Frames(1);
			AppMain.thePlayer.position = AppMain.ManagedBlocks.Last().position;
			Frames(60);
		}

		public static bool Played(string file) { return Speaker.ToString().Contains("play /Application/Data/" + file + "\n"); }

		public static bool Shows(string text) { return NewFont.ActiveStrings.Exists(s => s.text == text); }
	}
}

// Stand-in for the PlayStation Mobile SDK: Sce.PlayStation.Core.Environment.
using System;
using System.IO;
using Sce.PlayStation.Core.Input;

namespace Sce.PlayStation.Core.Environment
{
	public static class SystemEvents
	{
		static StreamReader Script;
		static bool Opened;

		// Takes the next frame of the touch script that PSM_TOUCH_SCRIPT names, one line a frame;
		// when the script ends, so does the program.
		public static void CheckEvents()
		{
			if (!Opened)
			{
				Opened = true;
				string file = System.Environment.GetEnvironmentVariable("PSM_TOUCH_SCRIPT");
				if (file != null) Script = new StreamReader(file);
			}
			if (Script == null) return;
			string line = Script.ReadLine();
			if (line == null) System.Environment.Exit(0);
			Touch.SetFrame(line);
		}
	}

	public static class SystemParameters
	{
		// Two-letter code of the device's language, from LANG.
		public static string Language
		{
			get
			{
				string lang = System.Environment.GetEnvironmentVariable("LANG") ?? "en";
				return lang.Length < 2 ? lang : lang.Substring(0, 2).ToLowerInvariant();
			}
		}
	}

	// The stand-in's own: the device's /Application (read only) and /Documents (writable) folders
	// on this machine. /Application is the folder beside the program; /Documents is the folder
	// that PSM_DOCUMENTS names, else Documents beside the program.
	public static class Storage
	{
		public static string Map(string path)
		{
			string name = path.TrimStart('/');
			if (name.StartsWith("Application/")) return Path.Combine(AppContext.BaseDirectory, name);
			if (!name.StartsWith("Documents/")) return path;
			string folder = System.Environment.GetEnvironmentVariable("PSM_DOCUMENTS") ?? Path.Combine(AppContext.BaseDirectory, "Documents");
			Directory.CreateDirectory(folder);
			return Path.Combine(folder, name.Substring("Documents/".Length));
		}
	}
}

using System;
using System.IO;
using System.Linq;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Input;
using Thrustr;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Thrustr.Tests
{
	// Starts the game as a fresh process would and plays frames with touches.
	public static class Game
	{
		public static StringWriter Speaker;

		// A new save folder unless the last one is kept.
		public static void Start(bool keepSave = false)
		{
			if (!keepSave)
				Environment.SetEnvironmentVariable("PSM_DOCUMENTS", Directory.CreateTempSubdirectory("thrustr").FullName);
			foreach (Type t in typeof(AppMain).Assembly.GetTypes().Where(t => t.Namespace == "Thrustr" && !t.IsGenericTypeDefinition && !t.Name.Contains('<')))
				t.TypeInitializer?.Invoke(null, null);
			Speaker = new StringWriter();
			Console.SetOut(Speaker);
			Touch.SetFrame("");
			AppMain.Initialize();
		}

		public static void Frames(int count, string touches = "")
		{
			Touch.SetFrame(touches);
			for (int i = 0; i < count; i++)
				AppMain.Update();
		}
	}
}

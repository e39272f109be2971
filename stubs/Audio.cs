// Stand-in for the PlayStation Mobile SDK: Sce.PlayStation.Core.Audio. The speaker is not rebuilt:
// a player reads its file and prints one line naming it when it plays.
using System;
using System.IO;
using Sce.PlayStation.Core.Environment;

namespace Sce.PlayStation.Core.Audio
{
	public enum SoundStatus { Stopped, Playing }
	public enum BgmStatus { Stopped, Playing }

	public class Sound
	{
		string FileName;
		public Sound(string filename) { File.ReadAllBytes(Storage.Map(filename)); FileName = filename; }
		public SoundPlayer CreatePlayer() { return new SoundPlayer(FileName); }
	}

	public class SoundPlayer
	{
		string FileName;
		public float Volume = 1.0f;
		public bool Loop;
		public SoundStatus Status;

		public SoundPlayer(string filename) { FileName = filename; }
		/// <summary>
		/// Status stays Playing until Stop, even after a non-looping sound would end; in the SDK it
		/// goes back to Stopped then.
		/// </summary>
		public void Play() { Status = SoundStatus.Playing; Console.WriteLine("play " + FileName); }
		public void Stop() { Status = SoundStatus.Stopped; }
	}

	public class Bgm : IDisposable
	{
		string FileName;
		public Bgm(string filename) { File.ReadAllBytes(Storage.Map(filename)); FileName = filename; }
		public BgmPlayer CreatePlayer() { return new BgmPlayer(FileName); }
		public void Dispose() { }
	}

	public class BgmPlayer : IDisposable
	{
		public string FileName;
		public float Volume = 1.0f;
		public bool Loop;
		public BgmStatus Status;

		public BgmPlayer(string filename) { FileName = filename; }
		public void Play() { Status = BgmStatus.Playing; Console.WriteLine("play " + FileName); }
		public void Stop() { Status = BgmStatus.Stopped; }
		public void Dispose() { Stop(); }
	}
}

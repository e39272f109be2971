using System.IO;
using Sce.PlayStation.Core.Environment;

namespace Thrustr
{
	/// <summary>
	/// The score and the progress that is kept between plays.
	/// </summary>
	public class Stats
	{
		public struct LevelStore
		{
			public bool Ast1, Ast2, Ast3;
		}

		public const string SAVE_FILE = "/Documents/progress.bin";

		public static int Score = 0;
		public static int[] LevelHiScores = new int[40];
		public static bool[] RewardsGained = new bool[17];
		public static float GameTimeAlive = 0;
		public static int PowerUpsCollected = 0;
		public static int Keys_collected = 0;
		public static int ObjectsDestroyed = 0;
		public static LevelStore[] LevelStoreData = new LevelStore[40];

		public Stats()
		{
			// Negative marks a level that was never played.
			for (int i = 0; i < 40; i++)
				LevelHiScores[i] = -1;
		}

		public void AddBurn(int Value)
		{
			Score += Value;
			// Lights the score's colour for a few frames.
			AppMain.scoredelay = 10;
		}

		public void KilledObject()
		{
			ObjectsDestroyed++;
		}

		// Hi-scores, unlocked levels, asteroids, rewards, then the counters, as 32-bit integers.
		public void UpdateAndSave()
		{
			BinaryWriter Writer = new BinaryWriter(File.Create(Storage.Map(SAVE_FILE)));
			for (int i = 0; i < 40; i++)
				Writer.Write(LevelHiScores[i]);
			for (int i = 0; i < 40; i++)
				Writer.Write(Level.LevelsUnlocked[i] ? 1 : 0);
			for (int i = 0; i < 40; i++)
				Writer.Write((LevelStoreData[i].Ast1 ? 1 : 0) | (LevelStoreData[i].Ast2 ? 2 : 0) | (LevelStoreData[i].Ast3 ? 4 : 0));
			for (int i = 0; i < 17; i++)
				Writer.Write(RewardsGained[i] ? 1 : 0);
			Writer.Write(ObjectsDestroyed);
			Writer.Write(PowerUpsCollected);
			Writer.Write(Keys_collected);
			Writer.Close();
		}

		// Reads back what UpdateAndSave wrote, if it is there.
		public void Load()
		{
			string Fname = Storage.Map(SAVE_FILE);
			if (!FileHandler.Init(Fname) || !FileHandler.Load(Fname))
				return;
			int[] Data = FileHandler.inputData;
			for (int i = 0; i < 40; i++)
			{
				LevelHiScores[i] = Data[i];
				Level.LevelsUnlocked[i] = Data[40 + i] != 0;
				LevelStoreData[i].Ast1 = (Data[80 + i] & 1) != 0;
				LevelStoreData[i].Ast2 = (Data[80 + i] & 2) != 0;
				LevelStoreData[i].Ast3 = (Data[80 + i] & 4) != 0;
			}
			for (int i = 0; i < 17; i++)
				RewardsGained[i] = Data[120 + i] != 0;
			ObjectsDestroyed = Data[137];
			PowerUpsCollected = Data[138];
			Keys_collected = Data[139];
		}
	}
}

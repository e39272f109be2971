/*
 * Builds a level from its binary file and runs it each frame. Load reads the file through
 * FileHandler as integers, turns each seven into a FileUnit, has the shared DeformManager DM make
 * a block of it, and gives each layer 1 block a key counted in KeysNeeded. Update advances the
 * details, drops a finished missile, opens the wormhole once the keys are collected and pauses the
 * game when the living ship reaches it.
 */
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.HighLevel.GameEngine2D;

namespace Thrustr
{
	/// <summary>
	/// One level: its blocks from the level file, the keys they carry, power-ups and the wormhole.
	/// </summary>
	public class Level
	{
		public static DeformManager DM = new DeformManager();
		public static int TutorialCount = 0;
		public static bool[] LevelsUnlocked = new bool[40];

		public int KeysNeeded = 0;

		List<detailObject> Details = new List<detailObject>();
		Objects Key;
		Objects PowerUp;
		DObjects WormHole;

		public Level()
		{
			LevelsUnlocked[0] = true;
			Key = new Objects(ref AppMain.scene, "/Application/Data/Assets/key.png", false);
			PowerUp = new Objects(ref AppMain.scene, "/Application/Data/Assets/powerup.png", false);
		}

		// Each record of the file is a FileUnit: blocks on layer 1 carry a key, and the
		// enemy_blob graphics are monsters.
		public void Load(int Number)
		{
			string Fname = Storage.Map("/Application/Data/Levels/level" + Number + ".bin");
			FileHandler.Init(Fname);
			FileHandler.Load(Fname);
			int[] Data = FileHandler.inputData;

			Details.Clear();
			WormHole = null;
			KeysNeeded = 0;
			// A trailing part record is skipped: 23 integers give records at 0, 7 and 14 and leave
			// two unread.
			for (int i = 0; i + 7 <= Data.Length; i += 7)
			{
				FileUnit FU = new FileUnit();
				FU.Xpos = Data[i];
				FU.Ypos = Data[i + 1];
				FU.Rotation = Data[i + 2];
				FU.Layer = Data[i + 3];
				FU.Scale = Data[i + 4];
				FU.Count = Data[i + 5];
				FU.GraphicIndex = Data[i + 6];
				DObjects Block = DM.Init(FU);
				Block.AmIAMonster = FU.GraphicIndex == 78 || FU.GraphicIndex == 79;
				if (FU.Layer == 1)
				{
					Block.MyKey = new detailObject(Key, ref AppMain.scene, Block.position);
					Details.Add(Block.MyKey);
					KeysNeeded++;
				}
			}
		}

		public void makeIntoPowerUp(DObjects Block, bool fixedPos)
		{
			detailObject P = new detailObject(PowerUp, ref AppMain.scene, Block.position);
			P.AmIAPowerUp = true;
			P.FixedPos = fixedPos;
			// RANDOM_RANGE(3) gives 0 to 2, so the type is Burn, Phase or Invincible, never None
			// or Uturn.
			P.PowerUpType = (Defs.PowerUps)(Defs.RANDOM_RANGE(3) + 1);
			Details.Add(P);
		}

		public void Update()
		{
			foreach (detailObject D in Details.ToArray())
				D.update(new Vector2(0, 0));

			// The missile's blast is over: another can be fired.
			if (AppMain.missileKillFlag)
			{
				AppMain.missileKillFlag = false;
				AppMain.ManagedBlocks.Remove(AppMain.theMissile);
				AppMain.theMissile = null;
			}

			if (AppMain.keysCollected && WormHole == null)
			{
				// Wormhole 400 ahead of the ship.
				FileUnit FU = new FileUnit();
				// At rotation.Y 90 the heading is (0, 1), so the wormhole sits 400 above the ship.
				Vector2 Ahead = AppMain.thePlayer.position + Vector2.Rotation(Defs.DEGREES_TO_RADIANS(AppMain.thePlayer.rotation.Y)) * 400;
				FU.Xpos = (int)Ahead.X;
				FU.Ypos = (int)Ahead.Y;
				FU.Scale = 1;
				FU.GraphicIndex = 136;
				WormHole = DM.Init(FU);
				WormHole.NoBuffersNeeded = true;
			}

			if (WormHole != null && !AppMain.WormHoleActive && !AppMain.thePlayer.dead && AppMain.thePlayer.position.Distance(WormHole.position) < 48)
			{
				AppMain.WormHoleActive = true;
				// PauseStatus also makes Player.Update return early, so the ship stops at the
				// wormhole; WormHoleActive keeps this from firing again.
				AppMain.PauseStatus = true;
				AppMain.ThePauseMenu.PauseState = PauseMenu.PauseStates.FadeingIN;
			}
		}
	}
}

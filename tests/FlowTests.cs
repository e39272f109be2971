/*
 * Follows the game from a cold start through the splash, the start screen and its Play button, the
 * launch countdown, steering, losing lives and finishing the last level. Timings are counted in
 * Update calls: the start screen arrives on frame 242, which is why Game.Play runs 241 frames and
 * then one touched frame.
 */
using System.Linq;
using Sce.PlayStation.Core;
using Xunit;

namespace Thrustr.Tests
{
	// The start and the game's flow.
	public class FlowTests
	{
		[Fact]
		public void SplashGivesWayToStartScreen()
		{
			Game.Start();
			// After 240 frames the splash is still up, alone in the scene. Two more frames bring
			// the start screen with the Earth graphic, the Play text and the looping menu music.
			Game.Frames(240);
			Assert.Equal((int)Defs.MenuSets.MENU_SPLASH, AppMain.FirstMenu);
			Assert.Single(AppMain.scene.Children);

			Game.Frames(2);
			Assert.Equal((int)Defs.MenuSets.MENU_STARTSCREEN, AppMain.FirstMenu);
			Assert.Equal(15, AppMain.ManagedBlocks[0].MyGraphicIndex);
			Assert.NotNull(AppMain.ManagedBlocks[0].sprite);
			Assert.True(Game.Shows("Play"));
			Assert.True(Game.Played("Music/MENU_Music_96kbps.mp3"));
			Assert.True(AppMain.soundPlayer.BackPlayer.Loop);
		}

		[Fact]
		public void PlayStartsHighestUnlockedLevelWithItsMusic()
		{
			Game.Start();
			// Level 12 is unlocked before Play, so the game must start there with three lives and
			// five blocks.
			Level.LevelsUnlocked[12] = true;
			Game.Frames(242);
			// The Earth off the centre band: only TouchedSprite sees it.
			Game.Tap(AppMain.ManagedBlocks[0].position + new Vector2(-20, 0));

			Assert.True(AppMain.Playing);
			Assert.Equal(12, AppMain.LevelNumber);
			Assert.Equal(3, AppMain.Lives);
			Assert.True(AppMain.Launching);
			Assert.Equal(5, AppMain.ManagedBlocks.Count);
			Assert.True(Game.Played("DEMO_MUSIC_North01.mp3"));
		}

		[Fact]
		public void BothLaunchButtonsCountDownAndReleaseTheShip()
		{
			Game.Play(0);
			// One launch button alone, held for 20 frames, never starts the countdown.
			Game.Frames(20, "-0.4,0.32");
			Assert.False(AppMain.CountDown);

			Game.Launch();
			Assert.False(AppMain.Launching);
			Assert.True(AppMain.thePlayer.AdrenalinMode);
			string said = Game.Speaker.ToString();
			string[] countdown = { "three", "two", "one", "Lift_Off" };
			// Finds where each countdown sound appears in the console log: all must be found and
			// in order, with the thrusters bang after lift-off.
			int[] at = countdown.Select(w => said.IndexOf("Countdown_" + w + ".wav")).ToArray();
			Assert.True(at.All(i => i > 0) && at.SequenceEqual(at.OrderBy(i => i)));
			Assert.True(said.IndexOf("LAUNCH_Thrusters_Bang") > at[3]);

			float y = AppMain.thePlayer.position.Y;
			Game.Frames(10);
			// Ten frames after release the ship is 30 units higher, to two decimal places.
			Assert.Equal(y + 30, AppMain.thePlayer.position.Y, 2);
		}

		[Fact]
		public void SteeringTurnsTheShip()
		{
			Game.Play(0);
			Game.Launch();
			Game.Frames(10, "-0.3,0");
			// After ten frames of left steering the rotation is 120. Twenty frames of right
			// steering bring it to 60, which is 3 degrees a frame, and a touch 0.05 off the centre
			// leaves it at 60.
			Assert.Equal(120, AppMain.thePlayer.rotation.Y, 2);
			Game.Frames(20, "0.3,0");
			Assert.Equal(60, AppMain.thePlayer.rotation.Y, 2);
			Game.Frames(10, "0.05,0");
			Assert.Equal(60, AppMain.thePlayer.rotation.Y, 2);
		}

		[Fact]
		public void ALostLifeReplaysTheLevelAndTheLastReturnsToStartScreen()
		{
			Game.Play(3);
			Game.Launch();
			Game.Frames(30);
			AppMain.thePlayer.Die();
			// 120 frames after the death one life is gone, level 3 restarts and the ship waits to
			// launch. The seconds counter stays 0 for 59 frames and reads 1 on the 60th.
			Game.Frames(120);
			Assert.Equal(2, AppMain.Lives);
			Assert.Equal(3, AppMain.LevelNumber);
			Assert.True(AppMain.Launching);
			Game.Frames(59);
			Assert.Equal(0, AppMain.SecondsCountUp);
			Game.Frames(1);
			Assert.Equal(1, AppMain.SecondsCountUp);

			// With one life left, the next death ends the game.
			AppMain.Lives = 1;
			AppMain.thePlayer.Die();
			Game.Frames(120);
			Assert.False(AppMain.Playing);
			Assert.Equal((int)Defs.MenuSets.MENU_STARTSCREEN, AppMain.FirstMenu);
			Assert.True(Game.Shows("It's all over"));
			Assert.True(Game.Played("Music/MENU_Game_Over.wav"));
		}

		[Fact]
		public void FinishingLevel39RollsTheCredits()
		{
			Game.Play(39);
			Game.Launch();
			Game.Win();
			// Next on the win screen of level 39 leads to the credits within 25 frames, with every
			// row shown; the loop then waits at most 3000 frames for them to end.
			Game.Tap(PauseMenu.Next.position);
			Game.Frames(25);
			Assert.Equal((int)Defs.MenuSets.MENU_CREDITS, AppMain.FirstMenu);
			Assert.All(Credits.CreditsList, row => Assert.True(Game.Shows(row.Text)));

			for (int i = 0; i < 3000 && AppMain.FirstMenu == (int)Defs.MenuSets.MENU_CREDITS; i++)
				Game.Frames(1);
			Assert.Equal((int)Defs.MenuSets.MENU_STARTSCREEN, AppMain.FirstMenu);
		}
	}
}

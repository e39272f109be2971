/*
 * Plays level 0 through the Game helpers and checks the score display, the pause menu, the win
 * screen, lives and saved progress. ScorePast raises the score by burning around a block. Button
 * finds pause-menu controls by touch ID. Tests read static state on AppMain, Stats, PauseMenu and
 * Defs directly. So each test begins with Game.Play to reset that state.
 */
using System.IO;
using System.Linq;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Xunit;

namespace Thrustr.Tests
{
	// The score, the pause menu, the win screen, lives and saved progress.
	public class PauseTests
	{
		// Burns the first key block until the score passes limit.
		static void ScorePast(int limit)
		{
			// Offsets walk a grid of 16-pixel steps, nine per row, starting 64 left of and below
			// the block.
			DObjects block = AppMain.ManagedBlocks[1];
			for (int i = 0; Stats.Score <= limit; i++)
				Game.FlameAt(block.position + new Vector2(-64 + i % 9 * 16, -64 + i / 9 * 16));
		}

		static DObjects Button(int id) { return PauseMenu.PauseDeforms.Single(d => d.TouchID == id); }

		[Fact]
		public void TheScoreShowsTopRightWithItsHiScoreAndAwardCount()
		{
			Game.Play(0);
			Game.Launch();
			// Column 3 holds the number of awards earned on level 0.
			Assert.Equal(0, Defs.ScoreLimitsForAwards[0, 3]);
			ScorePast(1000);
			Assert.Equal(1, Defs.ScoreLimitsForAwards[0, 3]);

			StringContent score = NewFont.ActiveStrings.Single(s => s.ID == 1);
			Assert.Equal(Stats.Score.ToString(), score.text);
			// The score is right-aligned: each character is 32 * 0.6 wide, counted back from the
			// view's right edge.
			Assert.Equal(AppMain.nCamera.Center.X + 480 - score.text.Length * 32 * 0.6f, score.PosX, 2);
			Assert.Equal(AppMain.nCamera.Center.Y + 272 - 32, score.PosY, 2);
			Assert.Equal(Stats.Score, Stats.LevelHiScores[0]);

			ScorePast(6000);
			// The award count catches up only after further frames.
			Game.Frames(2);
			Assert.Equal(3, Defs.ScoreLimitsForAwards[0, 3]);
		}

		[Fact]
		public void ThePauseMenuSetsTheVolumesRestartsAndQuits()
		{
			Game.Play(0);
			Game.Launch();
			Game.Tap(AppMain.PauseButton.position);
			Game.Frames(20);
			Assert.Equal(PauseMenu.PauseStates.Displaying, AppMain.ThePauseMenu.PauseState);
			Assert.True(AppMain.InGame);
			Assert.True(AppMain.Vign.sprite.Color.A >= 0.7f);
			Assert.True(Game.Shows("Pause"));
			Assert.Equal(1000.0f, AppMain.fire_node.ParticleSystem.Emit.WaitTime);

			Game.Tap(Button(11).position);
			Game.Tap(Button(14).position);
			Assert.Equal(7, SoundSystem.FXVol);
			Assert.Equal(9, SoundSystem.SNDVol);
			// The music player's volume is SNDVol / 10.
			Assert.Equal(0.9f, AppMain.soundPlayer.BackPlayer.Volume, 3);
			SoundSystem.FXVol = 0;
			SoundSystem.SNDVol = 10;
			Game.Tap(Button(11).position);
			Game.Tap(Button(14).position);
			Assert.Equal(0, SoundSystem.FXVol);
			// At 0 and 10 the same two taps leave both volumes unchanged.
			Assert.Equal(10, SoundSystem.SNDVol);

			// A finger already on the pause button as the menu closes does not open it again.
			Game.Tap(Button(16).position);
			// The touch given in normalised coordinates keeps a finger down through the closing
			// frames.
			Game.Frames(40, "-0.4500,-0.4118");
			Assert.Equal(PauseMenu.PauseStates.NotPausing, AppMain.ThePauseMenu.PauseState);
			Assert.False(AppMain.PauseStatus);
			Assert.False(AppMain.InGame);
			float y = AppMain.thePlayer.position.Y;
			Game.Frames(10);
			// A rising Y shows the game runs again after the menu closes.
			Assert.True(AppMain.thePlayer.position.Y > y);

			Game.Tap(AppMain.PauseButton.position);
			Game.Frames(20);
			Game.Tap(Button(15).position);
			Game.Frames(5);
			Assert.False(AppMain.Playing);
			Assert.Equal((int)Defs.MenuSets.MENU_STARTSCREEN, AppMain.FirstMenu);
		}

		[Fact]
		public void TheWinScreenAwardsUnlocksSavesOnceAndGoesBackOrNext()
		{
			Game.Play(0);
			Game.Launch();
			ScorePast(3000);
			Game.Win();
			Assert.False(AppMain.thePlayer.sprite.Visible);
			Assert.Equal(1.5f, PauseMenu.DO.scale);
			Assert.True(Game.Shows("1"));
			Assert.True(Game.Shows(Stats.Score.ToString()));
			// The first two award icons match the two awards gained, and the third shows the one
			// not gained.
			Assert.Equal(new[] { 91, 91, 90 }, PauseMenu.AwardAst.Select(a => a.MyGraphicIndex));
			Assert.True(Stats.LevelStoreData[0].Ast1 && Stats.LevelStoreData[0].Ast2 && !Stats.LevelStoreData[0].Ast3);
			Assert.True(Level.LevelsUnlocked[1]);
			Assert.Equal(0, Stats.LevelHiScores[1]);
			string save = Storage.Map(Stats.SAVE_FILE);
			Assert.True(File.Exists(save));
			File.Delete(save);
			Game.Frames(10);
			// The file is not written again after the first save.
			Assert.False(File.Exists(save));

			Game.Tap(PauseMenu.Back.position);
			Game.Frames(45);
			Assert.True(AppMain.Launching);
			Assert.Equal(0, AppMain.LevelNumber);
			// Both Back and Next return lives to 3.
			Assert.Equal(3, AppMain.Lives);

			Game.Launch();
			Game.Win();
			Game.Tap(PauseMenu.Next.position);
			Game.Frames(25);
			Assert.True(AppMain.Launching);
			Assert.Equal(1, AppMain.LevelNumber);
			Assert.Equal(3, AppMain.Lives);
		}

		[Fact]
		public void SavedProgressIsReadBackAtTheNextStart()
		{
			Game.Play(0);
			Game.Launch();
			ScorePast(1000);
			Stats.RewardsGained[16] = true;
			Stats.ObjectsDestroyed = 1;
			Stats.PowerUpsCollected = 2;
			Stats.Keys_collected = 3;
			Game.Win();
			int hiScore = Stats.LevelHiScores[0];

			// Passing true starts the game again from the saved file.
			Game.Start(true);
			Assert.Equal((true, 1, 2, 3), (Stats.RewardsGained[16], Stats.ObjectsDestroyed, Stats.PowerUpsCollected, Stats.Keys_collected));
			Assert.Equal(hiScore, Stats.LevelHiScores[0]);
			Assert.True(Stats.LevelStoreData[0].Ast1);
			// Only the first award is kept, because the score passed 1000 only.
			Assert.False(Stats.LevelStoreData[0].Ast2);
			Game.Frames(241);
			// After the wait, a touch at the screen centre starts level 1, which the win unlocked.
			Game.Frames(1, "0,0");
			Assert.Equal(1, AppMain.LevelNumber);
		}
	}
}

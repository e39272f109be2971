/*
 * Plays level 5, which has exactly one monster, and level 0 to check monster and missile
 * behaviour, the radio voices, and the music and effect players. The ship is moved by setting its
 * position each frame. Sound checks read the play lines the game writes to the captured console,
 * marking the log's length first so only later lines count.
 */
using System;
using System.Linq;
using System.Reflection;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Audio;
using Xunit;

namespace Thrustr.Tests
{
	// Monsters and missiles, radio chatter, music and sound effects.
	public class MonsterTests
	{
		// Keeps the ship below the monster until it fires.
		static DObjects WaitForMissile(DObjects monster, float below)
		{
			// Returns null if no missile appears within 400 frames; the ship is placed again each
			// frame because the monster moves.
			for (int i = 0; i < 400 && AppMain.theMissile == null; i++)
			{
				AppMain.thePlayer.position = monster.position + new Vector2(0, -below);
				Game.Frames(1);
			}
			Game.Frames(2);
			return AppMain.theMissile;
		}

		/// <summary>
		/// Takes the absolute difference between the bearing to the ship and the missile's rotation
		/// and folds it to 0..180. For example, bearing 10 and rotation 350 give 340 % 360 = 340,
		/// then min(340, 20) = 20.
		/// </summary>
		static float AngleToShip(DObjects missile)
		{
			Vector2 to = AppMain.thePlayer.position - missile.position;
			float off = Math.Abs(FMath.Degrees(FMath.Atan2(to.Y, to.X)) - missile.rotation.Y) % 360;
			return Math.Min(off, 360 - off);
		}

		[Fact]
		public void AMonsterChasesRocksPanicsAndFiresOneMissileAtATime()
		{
			Game.Play(5);
			Game.Launch();
			DObjects monster = AppMain.ManagedBlocks.Single(b => b.AmIAMonster);
			// With the ship 250 below, one frame must bring the monster nearer, set panic to 1 and
			// queue exactly one fire-missile event.
			AppMain.thePlayer.position = monster.position + new Vector2(0, -250);
			Vector2 before = monster.position;
			Game.Frames(1);
			Assert.True(monster.position.Distance(AppMain.thePlayer.position) < before.Distance(AppMain.thePlayer.position));
			Assert.Equal(1, AppMain.StateOfPanic);
			Assert.Single(AppMain.EM.EventList, e => e.EventID == Defs.EventTypes.EVENT_FIRE_MISSILE);

			// Both bounds start at 0, so the monster must swing to at least -15 and +15 degrees
			// within 60 frames.
			float least = 0, most = 0;
			for (int i = 0; i < 60; i++)
			{
				AppMain.thePlayer.position = monster.position + new Vector2(0, -1000);
				Game.Frames(1);
				least = Math.Min(least, monster.rotation.Y);
				most = Math.Max(most, monster.rotation.Y);
			}
			Assert.True(least <= -15 && most >= 15);

			DObjects missile = WaitForMissile(monster, 1000);
			Assert.True(missile.AmIAMissile);
			// The missile's flame node hangs under the missile's own sprite.
			Assert.Same(missile.sprite, missile.pfire_node.Parent);
			// After 360 more frames the same missile is still the only one.
			for (int i = 0; i < 360; i++)
			{
				AppMain.thePlayer.position = monster.position + new Vector2(0, -1000);
				Game.Frames(1);
			}
			Assert.Same(missile, AppMain.theMissile);
			Assert.Single(AppMain.ManagedBlocks, b => b.AmIAMissile);
		}

		[Fact]
		public void TheMissileHomesBlowsUpOnTheFlameAndKillsTheShipItReaches()
		{
			Game.Play(5);
			Game.Launch();
			DObjects monster = AppMain.ManagedBlocks.Single(b => b.AmIAMonster);
			DObjects missile = WaitForMissile(monster, 1000);
			// The ship is put 700 to the side; after 30 frames the missile points more nearly at
			// it, which shows it homing.
			AppMain.thePlayer.position = missile.position + new Vector2(700, 0);
			AppMain.thePlayer.rotation.Y = 0;
			Game.Frames(1);
			float angle = AngleToShip(missile);
			Game.Frames(30);
			Assert.True(AngleToShip(missile) < angle);

			// Two flame frames on the missile still queue a single fuse event.
			Game.FlameAt(missile.position);
			Game.FlameAt(missile.position);
			Assert.Single(AppMain.EM.EventList, e => e.EventID == Defs.EventTypes.EVENT_MISSILE_FUSE);
			// The ship moves 600 away while the fuse runs. Within 120 frames the missile is dead
			// and exploding, and on the next frame the camera centre is off the ship.
			AppMain.thePlayer.position = missile.position + new Vector2(0, -600);
			for (int i = 0; i < 120 && !missile.Dead; i++)
				Game.Frames(1);
			Assert.True(missile.Dead);
			Assert.True(AppMain.missileExploding);
			Game.Frames(1);
			Assert.NotEqual(AppMain.thePlayer.position, AppMain.nCamera.Center);
			// 90 frames on, the missile is out of the block list and theMissile is cleared, so the
			// monster can fire again.
			Game.Frames(90);
			Assert.DoesNotContain(missile, AppMain.ManagedBlocks);
			Assert.Null(AppMain.theMissile);

			missile = WaitForMissile(monster, 1000);
			AppMain.thePlayer.rotation.Y = 270;
			// A missile 20 units from the ship dies in one frame and kills the ship.
			AppMain.thePlayer.position = missile.position + new Vector2(0, -20);
			Game.Frames(1);
			Assert.True(missile.Dead);
			Assert.True(AppMain.thePlayer.dead);
			Assert.True(Game.Played("Music/SHIP_Explode.wav"));
		}

		static string[] Lines(int from)
		{
			// Keeps only the voice and radio-beep play lines written after the offset.
			return Game.Speaker.ToString().Substring(from).Split('\n').Where(l => l.Contains("VOICE_") || l.Contains("Radio_Beep")).ToArray();
		}

		static bool From(SoundSystem.SoundNames[] table, string line)
		{
			// A line counts only if it is exactly the play line of a name in the table.
			return table.Any(n => line == "play /Application/Data/Music/" + n + ".wav");
		}

		[Fact]
		public void RadioChatterTakesTurnsAtThePanicLevel()
		{
			Game.Play(0);
			Game.Launch();
			SoundEvents chatter = (SoundEvents)AppMain.EM.EventList.Single(e => e.EventID == Defs.EventTypes.EVENT_CHOOSESOUND);
			int mark = Game.Speaker.ToString().Length;
			// Panic 1 gives one line within 60 frames, from CosmoLevel2. The other speaker is
			// next, and the following line is due 13 to 15 seconds ahead.
			DObjects.SetPanicLevel(1);
			Game.Frames(60);
			string[] lines = Lines(mark);
			Assert.Single(lines);
			Assert.True(From(SoundEvents.CosmoLevel2, lines[0]));
			Assert.False(chatter.WhoTalksNext);
			Assert.InRange(chatter.WhenDoIFire - AppMain.SecondsCountUp, 13, 15);

			// After 360 more frames panic has fallen to 0, and the next 600 frames bring a
			// BaseLevel1 line first.
			Game.Frames(60 * 6);
			Assert.Equal(0, AppMain.StateOfPanic);
			mark = Game.Speaker.ToString().Length;
			Game.Frames(60 * 10);
			lines = Lines(mark);
			Assert.NotEmpty(lines);
			Assert.True(From(SoundEvents.BaseLevel1, lines[0]));
		}

		[Fact]
		public void MusicLoopsByWorldAndTheEngineLoopStopsOnPause()
		{
			Game.Start();
			Game.Frames(242);
			SoundSystem sound = AppMain.soundPlayer;
			BgmPlayer menu = sound.BackPlayer;
			Assert.Equal("/Application/Data/Music/MENU_Music_96kbps.mp3", menu.FileName);
			// The menu track plays at volume 0.8.
			Assert.Equal(0.8f, menu.Volume, 3);

			string[] tracks = { "Music/MUSIC_Earth_128kbps.mp3", "DEMO_MUSIC_North01.mp3", "Music/MUSIC_Fire_128kbps.mp3", "Music/MUSIC_Future_128kbps.mp3" };
			for (int world = 0; world < 4; world++)
			{
				BgmPlayer last = sound.BackPlayer;
				// Levels 5, 15, 25 and 35 each pick their world's track. The new player loops and
				// plays, and the previous one is stopped.
				sound.PlayMusic(world * 10 + 5);
				Assert.Equal("/Application/Data/" + tracks[world], sound.BackPlayer.FileName);
				Assert.True(sound.BackPlayer.Loop);
				Assert.Equal(BgmStatus.Playing, sound.BackPlayer.Status);
				Assert.Equal(BgmStatus.Stopped, last.Status);
			}
			// Level 40 still gets a playing track.
			sound.PlayMusic(40);
			Assert.Equal(BgmStatus.Playing, sound.BackPlayer.Status);

			Game.Start();
			Level.LevelsUnlocked[0] = true;
			Game.Frames(241);
			Game.Frames(1, "0,0");
			// Effect volume 5 is set before launch; the engine loop then plays, looping, at volume
			// 0.5.
			SoundSystem.FXVol = 5;
			Game.Launch();
			Game.Frames(1);
			// The per-sound players are private, so the array is read by reflection and indexed by
			// the sound's enum value.
			SoundPlayer engine = ((SoundPlayer[])typeof(SoundSystem).GetField("soundPlayer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppMain.soundPlayer))[(int)SoundSystem.SoundNames.SHIP_Thrusters_Loop_Subtle];
			Assert.Equal(SoundStatus.Playing, engine.Status);
			Assert.True(engine.Loop);
			Assert.Equal(0.5f, engine.Volume, 3);
			// Tapping pause stops the engine loop within 10 frames.
			Game.Tap(AppMain.PauseButton.position);
			Game.Frames(10);
			Assert.Equal(SoundStatus.Stopped, engine.Status);
		}
	}
}

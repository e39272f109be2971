/*
 * Plays real frames through Game and then reads the game's statics. It checks that flame hits
 * clear alpha bytes in a block's pixel buffer and add score, and that a block dies once enough of
 * its pixels are gone. It also checks that blocks gain and lose sprites and buffers as the ship
 * moves, and that keys, the wormhole and power-ups follow on from burning. Each test opens with
 * Game.Play, which resets the game's statics and reaches the level, so no test relies on another.
 * Most then call Game.Launch so the ship is free to move.
 */
using System.Linq;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Xunit;

namespace Thrustr.Tests
{
	// Burning and the level's blocks.
	public class BurnTests
	{
		/// <summary>
		/// The buffer holds four bytes a pixel in rows of TexWidth pixels, and byte 3 of each group
		/// is alpha. For a 128-wide texture, pixel (56, 56) sits at (56*128+56)*4+3 = 28899.
		/// </summary>
		static int Alpha(DObjects block, int x, int y) { return block.MyBuffer.ManagedVbuffer[(y * block.TexWidth + x) * 4 + 3]; }

		[Fact]
		public void TheFlameBurnsABlockAndScores()
		{
			Game.Play(0);
			DObjects block = AppMain.ManagedBlocks[1];
			// Both launch buttons are held for 10 frames, then 100 idle frames pass; block 0 must
			// not have lost a pixel by then.
			Game.Frames(10, Game.LaunchButtons);
			Game.Frames(100);
			Assert.Equal(0, AppMain.ManagedBlocks[0].pixelsKilled);

			// The score is taken just before the flame, so the difference below counts only this
			// hit.
			Game.Launch();
			int score = Stats.Score;
			// The block centre burns to alpha 0 while corner pixel (10, 10) keeps 255, so the burn
			// stays local. NeedUpdate is already cleared within the same frame, and outside a
			// combo the score rises by one for each pixel killed.
			Game.FlameAt(block.position);
			Assert.Equal(0, Alpha(block, 56, 56));
			Assert.Equal(255, Alpha(block, 10, 10));
			Assert.False(block.NeedUpdate);
			Assert.Equal(block.pixelsKilled, Stats.Score - score);

			// A running combo scores 3 a hit instead of 2.
			Event.ComboAllowed = 1;
			int killed = block.pixelsKilled;
			score = Stats.Score;
			Game.FlameAt(block.position + new Vector2(-32, -32));
			// Only pixels killed by this hit count: with 40 new ones the score must rise by 40 / 2
			// * 3 = 60, and the integer division drops an odd last pixel.
			Assert.Equal((block.pixelsKilled - killed) / 2 * 3, Stats.Score - score);

			// Twenty flame spots run from x -48 to +28, 40 above the centre; the burn sound must
			// then appear among the console lines that Speaker captures.
			for (int i = 0; i < 20; i++)
				Game.FlameAt(block.position + new Vector2(-48 + i * 4, 40));
			Assert.Contains("OBJECT_Burn", Game.Speaker.ToString());
		}

		[Fact]
		public void AHeldFlameBurnsNothing()
		{
			Game.Play(0);
			Game.Launch();
			// With the fire particles held, a flame placed right on the block centre kills no
			// pixel.
			AppMain.fire_node.mParticleSystem.HoldThem = true;
			Game.FlameAt(AppMain.ManagedBlocks[1].position);
			Assert.Equal(0, AppMain.ManagedBlocks[1].pixelsKilled);
		}

		[Fact]
		public void ABlockBurntTo85PercentDies()
		{
			Game.Play(0);
			Game.Launch();
			DObjects block = AppMain.ManagedBlocks[4];
			// Game.Burn sweeps in 8-unit steps and stops as soon as the block is Dead, so these
			// checks come right after the killing frame.
			Game.Burn(block);
			Assert.True(block.Dead);
			Assert.Equal(1, Stats.ObjectsDestroyed);
			Assert.Equal(1, Event.ComboAllowed);
			Assert.Contains(AppMain.EM.EventList, e => e.EventID == Defs.EventTypes.EVENT_COMBO);
			Assert.True(Stats.RewardsGained[4]);
			Assert.True(Game.Shows("Quick Draw"));
			// A scene child now carries a Particles node, and 200 frames later none does.
			Assert.Contains(AppMain.scene.Children, c => c.Children.OfType<Particles>().Any());
			Game.Frames(200);
			Assert.DoesNotContain(AppMain.scene.Children, c => c.Children.OfType<Particles>().Any());

			// A key block drops its key; the fast-kill reward is not shown again.
			DObjects keyBlock = AppMain.ManagedBlocks[1];
			Game.Burn(keyBlock);
			Assert.True(keyBlock.MyKey.looping);
			Assert.True(Game.Played("Music/SHIP_Tiny_Victory.wav"));
			Assert.False(Game.Shows("Quick Draw"));
		}

		[Fact]
		public void BlocksStreamInAndOutAroundTheShip()
		{
			Game.Play(0);
			// Sprites are made one block a frame: none straight after Play, one after a frame, all
			// of them after five.
			Assert.All(AppMain.ManagedBlocks, b => Assert.Null(b.sprite));
			Game.Frames(1);
			Assert.Single(AppMain.ManagedBlocks, b => b.sprite != null);
			Game.Frames(4);
			Assert.All(AppMain.ManagedBlocks, b => Assert.NotNull(b.sprite));
			Game.Frames(1);
			// On the sixth frame block 0 is visible and block 4 is not.
			Assert.True(AppMain.ManagedBlocks[0].sprite.Visible);
			Assert.False(AppMain.ManagedBlocks[4].sprite.Visible);

			Game.Launch();
			var sprites = AppMain.ManagedBlocks.Select(b => b.sprite).ToList();
			// Moving the ship 9000 up, far from every block, frees every buffer and sprite within
			// one frame and takes the sprites out of the scene.
			AppMain.thePlayer.position = new Vector2(0, 9000);
			Game.Frames(1);
			Assert.All(AppMain.ManagedBlocks, b => Assert.True(b.MyBuffer == null && b.sprite == null));
			Assert.All(sprites, s => Assert.DoesNotContain(s, AppMain.scene.Children));

			// Back in range; a block that asks to drop its pixel buffer loses it once.
			AppMain.thePlayer.position = new Vector2(2000, 0);
			Game.Frames(5);
			DObjects block = AppMain.ManagedBlocks[2];
			// TotalSize is sampled before the request so the next two frames can be compared
			// against it: the sprite stays, and the total falls by SizeOfThis with no second
			// subtraction.
			int size = ReferenceBuffers.TotalSize;
			block.RemoveBuffers = true;
			Game.Frames(1);
			Assert.Null(block.MyBuffer.ManagedVbuffer);
			Assert.NotNull(block.sprite);
			Assert.Equal(size - block.MyBuffer.SizeOfThis, ReferenceBuffers.TotalSize);
			Game.Frames(1);
			Assert.Equal(size - block.MyBuffer.SizeOfThis, ReferenceBuffers.TotalSize);
		}

		[Fact]
		public void TheLastKeyOpensTheWormholeAheadAndItLeadsToTheWinScreen()
		{
			Game.Play(0);
			Game.Launch();
			Game.Burn(AppMain.ManagedBlocks[1]);
			Game.Burn(AppMain.ManagedBlocks[3]);
			// Key collection takes some frames after both key blocks burn; the loop stops at 1000
			// frames so a failure ends instead of hanging.
			for (int i = 0; i < 1000 && !AppMain.keysCollected; i++)
				Game.Frames(1);
			Assert.Equal(2, Stats.Keys_collected);
			Assert.Equal(0, AppMain.level.KeysNeeded);

			// One frame later the wormhole is the last block, graphic 136, about 400 units ahead.
			// FlameAt left the ship at rotation 90, pointing up, and Y above 390 with a length of
			// at most 410 puts the wormhole almost straight along +Y.
			Game.Frames(1);
			DObjects wormhole = AppMain.ManagedBlocks.Last();
			Assert.Equal(136, wormhole.MyGraphicIndex);
			Vector2 ahead = wormhole.position - AppMain.thePlayer.position;
			Assert.InRange(ahead.Length(), 390, 410);
			Assert.True(ahead.Y > 390);

			// Flying into the wormhole activates it at once, and the victory pause screen follows
			// 60 frames later.
			AppMain.thePlayer.position = wormhole.position;
			Game.Frames(1);
			Assert.True(AppMain.WormHoleActive);
			Game.Frames(60);
			Assert.Equal(PauseMenu.PauseStates.ShowVictory, AppMain.ThePauseMenu.PauseState);
		}

		[Fact]
		public void APowerUpPulsesIsCollectedAndRunsOut()
		{
			Game.Play(0);
			Game.Launch();
			DObjects block = AppMain.ManagedBlocks[2];
			// Turns block 2 into a power-up and parks the ship 300 below it.
			AppMain.level.makeIntoPowerUp(block, false);
			AppMain.thePlayer.position = block.position + new Vector2(0, -300);
			Game.Frames(2);
			// The power-up is the single scene-level SpriteUV with alpha above 1, and a change in
			// its alpha over five frames shows it pulsing.
			SpriteUV powerUp = AppMain.scene.Children.OfType<SpriteUV>().Single(s => s.Color.A > 1);
			float alpha = powerUp.Color.A;
			Game.Frames(5);
			Assert.NotEqual(alpha, powerUp.Color.A);

			// Touching it collects it: the sound plays, the counter and ActivePowerUp change,
			// PowerUpTime starts at 600 and the sprite leaves the scene. 600 frames later the
			// power-up has run out.
			AppMain.thePlayer.position = block.position;
			Game.Frames(1);
			Assert.True(Game.Played("Music/SHIP_Power_Activate.wav"));
			Assert.Equal(1, Stats.PowerUpsCollected);
			Assert.NotEqual(Defs.PowerUps.PWR_None, AppMain.thePlayer.ActivePowerUp);
			Assert.Equal(600, AppMain.thePlayer.PowerUpTime);
			Assert.DoesNotContain(powerUp, AppMain.scene.Children);

			Game.Frames(600);
			Assert.Equal(Defs.PowerUps.PWR_None, AppMain.thePlayer.ActivePowerUp);
			Assert.True(Game.Played("Music/SHIP_Power_Deactivate.wav"));
		}

		[Fact]
		public void DidItHitMissesWhatCannotBurn()
		{
			Game.Play(0);
			Game.Frames(5);
			DObjects block = AppMain.ManagedBlocks[1];
			// A point 200 to the right misses. A non-deformable block and a monster each miss even
			// at the centre, with nothing counted, while the plain block is hit.
			Assert.False(block.DidItHit(block.position.X + 200, block.position.Y, 1));
			block.Deformable = false;
			Assert.False(block.DidItHit(block.position.X, block.position.Y, 1));
			block.Deformable = true;
			block.AmIAMonster = true;
			Assert.False(block.DidItHit(block.position.X, block.position.Y, 1));
			Assert.Equal(0, block.pixelsKilled);
			block.AmIAMonster = false;
			Assert.True(block.DidItHit(block.position.X, block.position.Y, 1));
		}

		[Fact]
		public void ABlockDiesAt85PercentAndNotBefore()
		{
			Game.Play(0);
			Game.Frames(5);
			DObjects block = AppMain.ManagedBlocks[3];
			// The threshold is 85 percent with integer division: a 4096-pixel block gets 348160 /
			// 100 = 3481, so 3480 killed keeps it alive and 3481 kills it.
			int threshold = block.pixelCount * 85 / 100;
			block.pixelsKilled = threshold - 1;
			// Setting NeedUpdate makes the next frame check the count that was written directly.
			block.NeedUpdate = true;
			Game.Frames(1);
			Assert.False(block.Dead);
			block.pixelsKilled = threshold;
			block.NeedUpdate = true;
			Game.Frames(1);
			Assert.True(block.Dead);
		}

		[Fact]
		public void BlocksOfOneGraphicShareItsTexture()
		{
			Game.Play(0);
			DObjects first = AppMain.ManagedBlocks[4];
			// Adds a second block with the same graphic through the level's loader. After six
			// frames both have loaded and share one texture object, which counts four users.
			DObjects second = Level.DM.Init(new FileUnit { Xpos = 100, Ypos = 100, Scale = 1, Count = 4096, GraphicIndex = first.MyGraphicIndex });
			Game.Frames(6);
			Assert.Same(first.MyTextures, second.MyTextures);
			Assert.Equal(4, first.MyTextures.HowManyUsingit);
		}
	}
}

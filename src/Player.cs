/*
 * Flies the ship one frame at a time from a bit mask of buttons. While paused or dead it only
 * keeps the flame where it was; while launching it sits 64 above the first managed block until L
 * and R together start the countdown. In flight it turns and moves, tests the flame point against
 * every managed block unless the flame is held, counts down a power-up, and dies on touching a
 * live missile. Restart readies it for a new life after Die.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;

namespace Thrustr
{
	/// <summary>
	/// The ship. It waits on the level's first block until both launch buttons start the
	/// countdown, then flies forward, turning with Left and Right, and its flame burns the blocks.
	/// </summary>
	public class Player : Objects
	{
		public bool dead = false;
		public int DeadTimer = 0;
		public bool AdrenalinMode = false;
		public bool bEngineSoundIsPlaying = false;
		public Defs.PowerUps ActivePowerUp = Defs.PowerUps.PWR_None;
		public int PowerUpTime = 0;
		public float SinAngle = 0;

		const float Speed = 3.0f;
		const float TurnSpeed = 3.0f;
		const float FlameDistance = 40.0f;

		public Player(ref Scene scene) : base(ref scene, "/Application/Data/Assets/ship.png", false)
		{
		}

		// Ready on the launch block, pointing up.
		public void Restart()
		{
			dead = false;
			DeadTimer = 0;
			Invisible = false;
			AdrenalinMode = false;
			ActivePowerUp = Defs.PowerUps.PWR_None;
			PowerUpTime = 0;
			rotation.Y = 90;
			sprite.Visible = true;
		}

		public void Update(int Input)
		{
			Vector2 Heading = Vector2.Rotation(Defs.DEGREES_TO_RADIANS(rotation.Y));
			sprite.Visible = !Invisible && !dead;
			if (AppMain.PauseStatus || dead)
			{
				AppMain.fire_node.Update(AppMain.fire_node.Position, Heading);
				return;
			}

			SinAngle += 0.1f;

			if (AppMain.Launching)
			{
				position = AppMain.ManagedBlocks[0].position + new Vector2(0, 64);
				// CountDown stops a held pair of buttons from starting a new countdown every
				// frame.
				if (!AppMain.CountDown && (Input & Control.LButton) != 0 && (Input & Control.RButton) != 0)
				{
					AppMain.CountDown = true;
					AppMain.soundPlayer.Play((int)SoundSystem.SoundNames.LAUNCH_Button, 1.0f);
					new CountDownEvents(2);
				}
			}
			else
			{
				// Left turns counter-clockwise: held for 30 frames it adds 90 degrees.
				if ((Input & Control.Left) != 0)
					rotation.Y += TurnSpeed;
				if ((Input & Control.Right) != 0)
					rotation.Y -= TurnSpeed;
				Heading = Vector2.Rotation(Defs.DEGREES_TO_RADIANS(rotation.Y));
				position += Heading * Speed;

				if (!bEngineSoundIsPlaying)
				{
					AppMain.soundPlayer.Play((int)SoundSystem.SoundNames.SHIP_Thrusters_Loop_Subtle, 1.0f, true);
					bEngineSoundIsPlaying = true;
				}

				if (!AppMain.fire_node.mParticleSystem.HoldThem)
				{
					// The flame point sits 40 behind the ship: at (100, 100) with rotation.Y 90 it
					// is (100, 60).
					Vector2 Flame = position - Heading * FlameDistance;
					for (int i = 0; i < AppMain.ManagedBlocks.Count; i++)
						AppMain.ManagedBlocks[i].DidItHit(Flame.X, Flame.Y, scale);
				}

				// Counts down only while positive, so the deactivate sound plays once, on the
				// frame it reaches 0.
				if (PowerUpTime > 0 && --PowerUpTime == 0)
				{
					ActivePowerUp = Defs.PowerUps.PWR_None;
					AppMain.soundPlayer.Play((int)SoundSystem.SoundNames.SHIP_PowerupDeactivate, 0.8f);
				}

				DObjects Missile = AppMain.theMissile;
				if (Missile != null && !Missile.Dead && Missile.sprite != null && position.Distance(Missile.position) < 32)
				{
					Missile.ExplodeMissile();
					Die();
				}
			}

			sprite.Quad.R = Vector2.Rotation(Defs.DEGREES_TO_RADIANS(rotation.Y - 90));
			base.Update();
			AppMain.fire_node.Update(position - Heading * FlameDistance, Heading);
		}

		public void Die()
		{
			dead = true;
			DeadTimer = 120;
			sprite.Visible = false;
			AppMain.soundPlayer.Stop((int)SoundSystem.SoundNames.SHIP_Thrusters_Loop_Subtle);
			bEngineSoundIsPlaying = false;
			AppMain.soundPlayer.Play((int)SoundSystem.SoundNames.SHIP_Explode, 1.0f);
		}
	}
}

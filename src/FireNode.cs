using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Thrustr
{
	/// <summary>
	/// The ship's exhaust. While mParticleSystem.HoldThem is set the flame is held and burns nothing; a dead ship's flame is held too.
	/// </summary>
	public class FireNode : Particles
	{
		public class FlameSystem
		{
			public bool HoldThem = false;
		}

		public FlameSystem mParticleSystem = new FlameSystem();

		public FireNode() : base(100)
		{
			ParticleSystem.TextureInfo = new TextureInfo(new Texture2D("/Application/Data/particle.png", false));
			ParticleSystem.Emit.ColorStart = Defs.PARTICLE_COLOURS_START;
			ParticleSystem.Emit.ColorEnd = Defs.PARTICLE_COLOURS_END;
			ParticleSystem.Emit.LifeSpan = 0.4f;
		}

		// Puts the flame at Flame, blowing away from Heading.
		public void Update(Vector2 Flame, Vector2 Heading)
		{
			Position = Flame;
			ParticleSystem.Emit.Velocity = Heading * -400.0f;
			ParticleSystem.Emit.WaitTime = mParticleSystem.HoldThem || AppMain.thePlayer.dead ? 1000.0f : 0.005f;
			ParticleSystem.Emit.Transform = GetWorldTransform();
		}
	}
}

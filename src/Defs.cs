using System;
using Sce.PlayStation.Core;

namespace Thrustr
{
	/// <summary>
	/// Constants and small helpers shared by the whole game.
	/// </summary>
	public class Defs
	{
		public const int SCREEN_WIDTH = 960;
		public const int SCREEN_HEIGHT = 544;

		public static Vector4 PARTICLE_COLOURS_START = new Vector4(1.0f, 0.8f, 0.2f, 1.0f);
		public static Vector4 PARTICLE_COLOURS_END = new Vector4(0.6f, 0.1f, 0.0f, 0.0f);

		static Random Rand = new Random();

		public static float DEGREES_TO_RADIANS(float Degrees)
		{
			return Degrees * FMath.PI / 180.0f;
		}

		// Uniform in [0, Range).
		public static int RANDOM_RANGE(int Range)
		{
			return Rand.Next(Range);
		}

		public static float RANDOM_RANGE(float Range)
		{
			return (float)Rand.NextDouble() * Range;
		}

		// EVENT_COMBO, EVENT_MISSILEFIRE and EVENT_MISSILE_BLOWUP double as the seconds those
		// events wait.
		public class EventTypes
		{
			public const int EVENT_MISSILE_BLOWUP = 1;
			public const int EVENT_COMBO = 2;
			public const int EVENT_COUNTDOWN = 3;
			public const int EVENT_CHOOSESOUND = 4;
			public const int EVENT_MISSILEFIRE = 5;
			public const int EVENT_FIRE_MISSILE = 6;
			public const int EVENT_MISSILE_FUSE = 7;
		}

		public enum PowerUps { PWR_None, PWR_Burn, PWR_Phase, PWR_Invincible, PWR_Uturn }

		public enum MenuSets { MENU_SPLASH, MENU_STARTSCREEN, MENU_CREDITS }

		// Indexes into DeformManager.AssetList.
		public enum TexturesUIIndex
		{
			UL_NUMBERS00 = 84,
			UL_WIN_BACK = 88,
			UL_WIN_FORWARD = 89,
			UL_WIN_ASTEROID02 = 90,
			UL_WIN_ASTEROID01 = 91
		}

		// Three rising score thresholds a level; column 3 counts those passed.
		public static int[,] ScoreLimitsForAwards = MakeScoreLimits();

		static int[,] MakeScoreLimits()
		{
			int[,] Limits = new int[40, 4];
			for (int L = 0; L < 40; L++)
			{
				Limits[L, 0] = 1000 + L * 100;
				Limits[L, 1] = 3000 + L * 300;
				Limits[L, 2] = 6000 + L * 600;
			}
			return Limits;
		}
	}
}

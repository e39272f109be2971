using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Math = System.Math;

namespace Thrustr
{
	/// <summary>
	/// Anything with a sprite in the game: blocks, detail objects, the player and the HUD buttons.
	/// </summary>
	public class Objects
	{
		public Vector2 position;
		public Vector2 rotation;
		public float scale = 1.0f;
		public float rotationSpeed = 0.0f;

		public SpriteUV sprite;
		public Texture2D texture;
		public TextureInfo texture_info;
		public Scene myScene;

		public bool Deformable = false;
		public bool Invisible = false;
		public int TexWidth;
		public int TexHeight;
		public int pixelCount;
		public float AlphaValue;
		public detailObject MyKey;
		public Bounds2 bounds;
		public bool bIsActive = false;
		public bool NoTouch = false;

		// The id a menu gives this object, copied to WhoGotTouched when it is touched.
		public int TouchID = 0;
		private bool WasTouched = false;

		public static int WhoGotTouched = 0;

		// The flame's shape: a filled circle on a 16 x 16 grid.
		public static byte[] pMask = MakeMask();

		static byte[] MakeMask()
		{
			byte[] Mask = new byte[256];
			for (int y = 0; y < 16; y++)
				for (int x = 0; x < 16; x++)
					if ((x - 7.5f) * (x - 7.5f) + (y - 7.5f) * (y - 7.5f) <= 64.0f)
						Mask[y * 16 + x] = 1;
			return Mask;
		}

		public Objects()
		{
		}

		// Loads the texture and makes a sprite of it.
		public Objects(ref Scene scene, string file, bool addToScene)
		{
			myScene = scene;
			texture = new Texture2D(file, false);
			texture_info = new TextureInfo(texture);
			TexWidth = texture.Width;
			TexHeight = texture.Height;
			sprite = new SpriteUV(texture_info);
			AlphaValue = sprite.Color.A;
			Update();
			if (addToScene)
				scene.AddChild(sprite);
		}

		public virtual void Update(bool Pause = false)
		{
			if (sprite == null)
				return;
			sprite.Position = position;
			sprite.Quad.S = texture_info.TextureSizef * scale;
			sprite.CenterSprite();
		}

		// A new press only when NewPress is set; any finger, not just the first, when AnyFinger is.
		public bool AmITouched(bool NewPress = false, bool AnyFinger = false)
		{
			bool Touched = false;
			List<TouchData> Touches = AppMain.PadControl.touchDataList;
			int Fingers = AnyFinger ? Touches.Count : Math.Min(1, Touches.Count);

			for (int i = 0; i < Fingers && !NoTouch && sprite != null; i++)
			{
				Vector2 Unit = new Vector2(Touches[i].X * 2.0f, -Touches[i].Y * 2.0f);
				if (sprite.IsWorldPointInsideContentLocalBounds(AppMain.nCamera.NormalizedToWorld(Unit)))
					Touched = true;
			}

			bool Pressed = Touched && !(NewPress && WasTouched);
			WasTouched = Touched;
			if (Pressed && TouchID != 0)
				WhoGotTouched = TouchID;
			return Pressed;
		}

		// Lets go of the sprite and the texture it was made from.
		public void Clear()
		{
			if (sprite != null && myScene != null)
				myScene.RemoveChild(sprite, true);
			if (texture != null)
				texture.Dispose();
			if (texture_info != null)
				texture_info.Dispose();
			sprite = null;
			texture = null;
			texture_info = null;
		}
	}
}

/*
 * Shows the splash images one after another on the scene, each centred on the camera. Every image
 * stays up for a fixed number of Update calls before the next one replaces it.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.HighLevel.UI;
using Sce.PlayStation.HighLevel.GameEngine2D.Scenes ;

namespace Thrustr
{
	public class Splash
	{
		string[]  ScreenList = {  				
							"MideRo.png",
							"ElroTro.png",
		};
		
		public Splash()
		{
			
		}
		
		SpriteUV Screen;
		int Shown = -1;
		int Timer = 0;
		
		/// <summary>
		/// Shows each screen in turn for two seconds; false once they have all been shown.
		/// </summary>
		public bool Update()
		{
			// Timer starts at 0, so the first call falls through and loads the first image. Each
			// image then stays for 120 calls.
			if(--Timer > 0)
				return true;
			if(Screen != null)
			{
				AppMain.scene.RemoveChild(Screen, true);
				Screen.TextureInfo.Dispose();
			}
			if(++Shown == ScreenList.Length)
				return false;
			Screen = new SpriteUV(new TextureInfo(new Texture2D("/Application/Data/" + ScreenList[Shown], false)));
			Screen.Quad.S = new Vector2(Defs.SCREEN_WIDTH, Defs.SCREEN_HEIGHT);
			Screen.CenterSprite();
			Screen.Position = AppMain.nCamera.Center;
			AppMain.scene.AddChild(Screen);
			Timer = 120;
			return true;
		}
		
	}
}

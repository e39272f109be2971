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
		/// <summary>
		/// Image file names for the splash screens shown at start, kept in the order listed.
		/// </summary>
		string[]  ScreenList = {  				
							"MideRo.png",
							"ElroTro.png",
		};
		
		public Splash()
		{
			
		}
		
	}
}

using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.GameEngine2D.Collision;

namespace Thrustr
{
	public class Control
	{
		public int Buttons;			// Button constants defined below

		// Existing Pad
		public int myGameController;                   // variable to hold system constant 
		public List<TouchData> touchDataList;          // player touch data information

		public GamePadData gamepadData;                // required when using GamePad in stand alone mode

		public bool padpresent = false;			// false if no pad present

		// Defines for button pad numbers.
		public const int Left = 1;					//Left Button Constant
		public const int Up = 2;				//Up Button Constant
		public const int Right = 4;				//Right Button Constant
		public const int Down = 8;			//Down Button Constant
		public const int Square = 16;					//Square Button Constant
		public const int Triangle = 32;				//Triangle Button Constant
		public const int Circle = 64;				//Circle Button Constant
		public const int Cross = 128;				//Cross Button Constant
		public const int Start = 256;				//Start Button Constant
		public const int Select = 512;				//Select Button Constant
		public const int L = 1024;					//LR Button Constant
		public const int R = 2048;					//RR Button Constant
		public const int Enter = 65536;				// touch on upper right
		public const int Back = 131072;
		public const int LButton = 262144;			// button on left
		public const int RButton = 524288;			// button on right

		public Control()
		{
			padpresent = false;

			// Required when using Touch
			touchDataList = Touch.GetData(0);
		}

		public int GetInput()
		{
			// Bits are cleared on every call, so a released touch never carries over to the next
			// frame.
			Buttons = 0;
			touchDataList = Touch.GetData(0);

			// Allow portrayl of buttons to fire. Do it up here so it can exit.
			if( AppMain.Launching && AppMain.ButtonLeftOff != null )
			{
						if( AppMain.ButtonLeftOff.AmITouched( false, true ) || AppMain.ButtonLeftOn.AmITouched( false, true ) )
								Buttons |= LButton;
						if( AppMain.ButtonRightOff.AmITouched( false, true ) || AppMain.ButtonRightOn.AmITouched( false, true ) )
								Buttons |= RButton;
			}
			// No touches, this is okay.
			if( touchDataList.Count == 0 )
					return 0;
			// Touch X runs from -0.5 to 0.5, and a band of ±0.1 around the centre does not steer.
			// A touch already claimed by an on-screen button does not also steer.
			if( touchDataList[0].X < -0.1f && ( Buttons & LButton ) == 0 )
					Buttons |= (int)Left;
			if( touchDataList[0].X > +0.1f && ( Buttons & RButton ) == 0 )
					Buttons |= (int)Right;

			// Only a second touch is also read. If there are three or more touches, none is read.
			if( touchDataList.Count == 2) 
			{
				if( touchDataList[1].X < -0.1f && ( Buttons & LButton ) == 0 ) 
					Buttons |= (int)Left;
				if( touchDataList[1].X > +0.1f && ( Buttons & RButton ) == 0 ) 
					Buttons |= (int)Right;
			}
			return Buttons;
		}

		public bool getStart()
		{
			if( padpresent )
			{
				return ( (int) GamePad.GetData(0).Buttons & Start ) != 0;
			}
			else
			{
				// With no pad, a touch in the same centre band that steering ignores counts as
				// start.
				if( touchDataList.Count == 0 )
					return false;
				else if( touchDataList[0].X > -0.1f && touchDataList[0].X < 0.1f )
					return true;
				else
					return false;
			}
		}

		public bool TouchedSprite()
		{
			// Only the first managed block is tested.
			if( AppMain.ManagedBlocks[0].sprite == null )
				return false;
			if( touchDataList.Count == 0 )
				return false;

			Vector2 unit = new Vector2();
			// Doubling maps touch from ±0.5 to the ±1 unit range. Y is negated because touch Y
			// grows downward.
			unit.X = AppMain.PadControl.touchDataList[0].X*2.0f;		// normalize
			unit.Y = -AppMain.PadControl.touchDataList[0].Y*2.0f;		// normalize
			Vector2 tap_pos = AppMain.nCamera.NormalizedToWorld( unit );
			if( AppMain.ManagedBlocks[0].sprite.IsWorldPointInsideContentLocalBounds( tap_pos ) )
				return true;
			return false;
		}
	}
}

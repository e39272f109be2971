using Sce.PlayStation.Core;

namespace Thrustr
{
	/// <summary>
	/// Touchable menu buttons, the start screen and the credits roll.
	/// </summary>
	public class MenuManager
	{
		static float CreditsEnd;

		// HudAssets/menu_buttonMin.png
		static public DObjects SetMinus(int Layer, Vector2 Pos, int ID)
		{
			return MakeButton(Layer, Pos, ID, 144);
		}

		// HudAssets/menu_buttonPlus.png
		static public DObjects SetPlus(int Layer, Vector2 Pos, int ID)
		{
			return MakeButton(Layer, Pos, ID, 145);
		}

		static public DObjects SetAny(Vector2 Pos, int ID, int Graphic)
		{
			return MakeButton(0, Pos, ID, Graphic);
		}

		// A block that cannot be burnt, touched as ID.
		static DObjects MakeButton(int Layer, Vector2 Pos, int ID, int Graphic)
		{
			FileUnit FU = new FileUnit();
			FU.Xpos = (int)Pos.X;
			FU.Ypos = (int)Pos.Y;
			FU.Layer = Layer;
			FU.Scale = 1;
			FU.GraphicIndex = Graphic;
			DObjects Button = Level.DM.Init(FU);
			Button.NoBuffersNeeded = true;
			Button.TouchID = ID;
			return Button;
		}

		// Menu music, the Earth to touch and the Play text.
		static public void StartScreen()
		{
			AppMain.ClearScene();
			AppMain.Playing = false;
			AppMain.FirstMenu = (int)Defs.MenuSets.MENU_STARTSCREEN;

			SoundSystem Sound = AppMain.soundPlayer;
			if (Sound.BackPlayer != null)
				Sound.KillSound();
			Sound.BackPlayer = Sound.MenuBacking.CreatePlayer();
			Sound.PlayBack();
			Sound.BackPlayer.Loop = true;

			Vector2 Centre = AppMain.nCamera.Center;
			FileUnit FU = new FileUnit();
			FU.Xpos = (int)Centre.X;
			FU.Ypos = (int)Centre.Y;
			FU.Scale = 1;
			FU.GraphicIndex = 15;
			Level.DM.Init(FU).NoBuffersNeeded = true;
			// The Earth streams in near the ship.
			AppMain.thePlayer.position = Centre;

			AppMain.Font.PrintCentre(Centre.X, Centre.Y - 200, UIStringTable.Get(UIStringID.ID_menu_play), 1, 1);
		}

		static public void UpdateStartScreen()
		{
			Level.DM.Update();
			AppMain.ManagedBlocks[0].Update();
			if (AppMain.PadControl.getStart() || AppMain.PadControl.TouchedSprite())
			{
				int Highest = 0;
				for (int i = 0; i < 40; i++)
					if (Level.LevelsUnlocked[i])
						Highest = i;
				AppMain.Lives = 3;
				AppMain.StartLevel(Highest);
			}
		}

		// Every row below the screen, in its scale and colour, for the camera to pass over.
		static public void StartCredits()
		{
			AppMain.ClearScene();
			AppMain.Playing = false;
			AppMain.FirstMenu = (int)Defs.MenuSets.MENU_CREDITS;

			float Y = AppMain.nCamera.Center.Y - Defs.SCREEN_HEIGHT / 2;
			for (int i = 0; i < Credits.CreditsList.Length; i++)
			{
				Credits.TextBlock Row = Credits.CreditsList[i];
				Y -= 64 * Row.Scale + 8;
				AppMain.Font.PrintCentre(AppMain.nCamera.Center.X, Y, Row.Text, Row.Scale, 1000 + i, true, -1, 0, 0, 0, 1, (int)Row.Col);
			}
			CreditsEnd = Y;
		}

		// Scrolls the roll up; false once the last row has left the top of the screen.
		static public bool UpdateCredits()
		{
			AppMain.nCamera.Center.Y -= 4;
			return AppMain.nCamera.Center.Y + Defs.SCREEN_HEIGHT / 2 >= CreditsEnd;
		}
	}
}

using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Thrustr;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Thrustr {
	//This class manages every conceivable reference in the game.
	// Since this class is one quick struct with a byte array accessable for whichever purpose, I thought a little bit extra documentation could be nice
	public class ReferenceBuffers{
		
		/// <summary>
		/// Shared by every instance: each sized constructor adds its size and the first KillMe on
		/// that instance takes it away again.
		/// </summary>
		public static int TotalSize=0; // This variable is used as a watchdog against too many buffers being alocated, but is incorrect due to my inexperience with C#
		public byte[] ManagedVbuffer;  // byte array to hold the asset data 
		public int ID;     // stores the IDs of certian textures and vertex buffers that now can be deleted by other classes using this reference buffer.
		public DObjects WhoOwnsMe;  // stores who is using this  Note RB referencing is really bad!
		public int SizeOfThis;
		
		public ReferenceBuffers() {
			
		}
		
		public ReferenceBuffers(int size) { // this alsocan have the size of the element given to it so that we can erase when needed.
			TotalSize+=size;
			// Kept so KillMe subtracts exactly the amount this instance added.
			SizeOfThis=size;
			ManagedVbuffer=new byte[size];
		}
		
		public void KillMe(){ // removes the vbuffer, if it is still existiing, and sets the pointer to null;   Due to nature of c#, doing r.ManagedVbuffer=null can cause problems if the data is still being used by a sprite.
			
			if(ManagedVbuffer != null) {
				// Subtracts only while the buffer still exists, so a second call leaves TotalSize
				// unchanged; an instance made by the parameterless constructor never added to it
				// and never subtracts.
				TotalSize-=SizeOfThis;
			}
			
			ManagedVbuffer=null; // once the referencde bufferis cast to null, it can't do anythign to anything, including not being able to keep said thing from being de-referenced
			
		}
		
	}
	
	public class ReferenceTextures{ // references parts of large textures and every feasable asset loaded into the game.  THis class also references the Sprites connected to certian assets loaded into the game.
		
		public int WhichAsset; // index  of asset being referenced
		public DObjects WhoOwnsMe; // pointer  of the singular sprite which created it.  This is similar to the WhoCreatedIt, but is used up a level due to nature of data loading
		public int Size; // size of the asset in memory
		public bool Loaded; // indicates the textre is finished being loaded. may be used this update
		public int CountedPixels; // not functional
		public bool SomeonesCountingMe; // not functional
		public DObjects WhoIsCounting; // not functional
		
		// data we want to keep when a loading needs to take palce over time
		public Image TheData;
		public BinaryReader reader;
		public int Fsize; // total size of the asset to be loaded
		public int LoadedSoFar;		// how much data is loaded in	
		public int numberOfPixels; // how many pixels need scanning in for transparent pixel analysis.   This takes the longest of all loading mechanics
		public bool TextureIsComplete=false;  //status message
		public int HowManyUsingit=0;  // for the future
		
		public ReferenceTextures(){ // defualt constructor
			Loaded=false; WhichAsset=-1; SomeonesCountingMe=false; WhoIsCounting=null;
		}
		
				
		public Image LoadIt(string fname){  // loads target texture into memory
			
			Image tempo = new Image (fname);
			tempo.Decode();
			// Set only after Decode returns, so an exception from loading or decoding leaves
			// Loaded false.
			Loaded=true;
			// Counts four bytes per pixel of the decoded image: 256 by 128 gives 131072.
			Size=(tempo.Size.Height*tempo.Size.Width*4);
			numberOfPixels=100;
			return tempo;
			
		}	
		
	}
	
	
	
	/// <summary>
	/// Holds one Sound and one SoundPlayer for each SoundNames entry, plus a background music
	/// player whose track is picked by level.
	/// </summary>
	public class SoundSystem{
		
		
		
		public enum SoundNames{
			LAUNCH_Button,
			LAUNCH_Countdown_Beep,
			LAUNCH_Drag_Platform01,
			LAUNCH_Engine_Powerup,
			LAUNCH_Thrusters_Bang,
			LAUNCH_Voice_Countdown_Lift_Off,
			LAUNCH_Voice_Countdown_one,
			LAUNCH_Voice_Countdown_two,
			LAUNCH_Voice_Countdown_three,
			OBJECT_Burn01,
			OBJECT_Burn02,
			OBJECT_Burn03,
			OBJECT_Burn04,
			OBJECT_Burn05,
			OBJECT_Burn06,
			OBJECT_Burn07,
			OBJECT_Explode01,
			OBJECT_Explode02,
			OBJECT_Explode03,
			OBJECT_Explode04,
			SHIP_Radio_Beep01,
			SHIP_Thrusters_Loop_Loud,
			SHIP_Thrusters_Loop_Subtle,
			SHIP_Explode,
			VOICE_Base_Panic01,
			VOICE_Base_Panic02,
			VOICE_Base_Panic03,
			VOICE_Base_Panic04,
			VOICE_Base_Working01,
			VOICE_Base_Working02,
			VOICE_Base_Working03,
			VOICE_Base_Working04,
			VOICE_Cosmonaut_Panic01,
			VOICE_Cosmonaut_Panic02,
			VOICE_Cosmonaut_Panic03,
			VOICE_Cosmonaut_Working01,
			VOICE_Cosmonaut_Working02,
			VOICE_Cosmonaut_Working03,
			MENU_Forward,
			MENU_Back,
			SHIP_PowerupActivate,
			SHIP_PowerupDeactivate,
			SHIP_PowerupRunningOut,
			SHIP_Powerup_Afterburner,
			SHIP_Powerup_Invincibility,
			SHIP_Powerup_FireShield,
			SHIP_Powerup_TinyVictory,
			MENU_Victory,
			MENU_Game_Over,
		}

		Sound[] sound;
		
		SoundPlayer[] soundPlayer;
		
		
		/// <summary>
		/// Both levels are static, so every SoundSystem shares them, and each is divided by 10
		/// wherever a player's volume is set.
		/// </summary>
		public static int FXVol=8;
		public static int SNDVol=8;
		
		public Bgm GameBacking;
		public BgmPlayer BackPlayer;
		/// <summary>
		/// Field initializers run before the constructor body, so the menu track is loaded as soon
		/// as a SoundSystem is created.
		/// </summary>
		public Bgm MenuBacking = new Bgm(@"/Application/Data/Music/MENU_Music_96kbps.mp3");

		public SoundSystem ()
		{
			// Entries must stay in the same order as SoundNames, because each sound is found by
			// the enum's integer value; a file inserted out of place shifts every later sound.
			sound = new Sound[] {
				new Sound(@"/Application/Data/Music/LAUNCH_Button.wav"),
				new Sound(@"/Application/Data/Music/LAUNCH_Countdown_Beep.wav"),
				new Sound(@"/Application/Data/Music/LAUNCH_Drag_Platform01.wav"),
				new Sound(@"/Application/Data/Music/LAUNCH_Engine_Powerup.wav"),
				new Sound(@"/Application/Data/Music/LAUNCH_Thrusters_Bang.wav"),
				new Sound(@"/Application/Data/Music/LAUNCH_Voice_Countdown_Lift_Off.wav"),
				new Sound(@"/Application/Data/Music/LAUNCH_Voice_Countdown_one.wav"),
				new Sound(@"/Application/Data/Music/LAUNCH_Voice_Countdown_two.wav"),
				new Sound(@"/Application/Data/Music/LAUNCH_Voice_Countdown_three.wav"),
				new Sound(@"/Application/Data/Music/OBJECT_Burn01.wav"),
				new Sound(@"/Application/Data/Music/OBJECT_Burn02.wav"),
				new Sound(@"/Application/Data/Music/OBJECT_Burn03.wav"),
				new Sound(@"/Application/Data/Music/OBJECT_Burn04.wav"),
				new Sound(@"/Application/Data/Music/OBJECT_Burn05.wav"),
				new Sound(@"/Application/Data/Music/OBJECT_Burn06.wav"),
				new Sound(@"/Application/Data/Music/OBJECT_Burn07.wav"),
				new Sound(@"/Application/Data/Music/OBJECT_Explode01.wav"),
				new Sound(@"/Application/Data/Music/OBJECT_Explode02.wav"),
				new Sound(@"/Application/Data/Music/OBJECT_Explode03.wav"),
				new Sound(@"/Application/Data/Music/OBJECT_Explode04.wav"),
				new Sound(@"/Application/Data/Music/SHIP_Radio_Beep01.wav"),
				new Sound(@"/Application/Data/Music/SHIP_Thrusters_Loop_Loud.wav"),
				new Sound(@"/Application/Data/Music/SHIP_Thrusters_Loop_Subtle.wav"),
				new Sound(@"/Application/Data/Music/SHIP_Explode.wav"),
				new Sound(@"/Application/Data/Music/VOICE_Base_Panic01.wav"),
				new Sound(@"/Application/Data/Music/VOICE_Base_Panic02.wav"),
				new Sound(@"/Application/Data/Music/VOICE_Base_Panic03.wav"),
				new Sound(@"/Application/Data/Music/VOICE_Base_Panic04.wav"),
				new Sound(@"/Application/Data/Music/VOICE_Base_Working01.wav"),
				new Sound(@"/Application/Data/Music/VOICE_Base_Working02.wav"),
				new Sound(@"/Application/Data/Music/VOICE_Base_Working03.wav"),
				new Sound(@"/Application/Data/Music/VOICE_Base_Working04.wav"),
				new Sound(@"/Application/Data/Music/VOICE_Cosmonaut_Panic01.wav"),
				new Sound(@"/Application/Data/Music/VOICE_Cosmonaut_Panic02.wav"),
				new Sound(@"/Application/Data/Music/VOICE_Cosmonaut_Panic03.wav"),
				new Sound(@"/Application/Data/Music/VOICE_Cosmonaut_Working01.wav"),
				new Sound(@"/Application/Data/Music/VOICE_Cosmonaut_Working02.wav"),
				new Sound(@"/Application/Data/Music/VOICE_Cosmonaut_Working03.wav"),
				new Sound(@"/Application/Data/Music/MENU_Forward.wav"),
				new Sound(@"/Application/Data/Music/MENU_Back.wav"),
				new Sound(@"/Application/Data/Music/SHIP_Power_Activate.wav"),
				new Sound(@"/Application/Data/Music/SHIP_Power_Deactivate.wav"),
				new Sound(@"/Application/Data/Music/SHIP_Power_Running_Out.wav"),
				new Sound(@"/Application/Data/Music/SHIP_Afterburner_Loop.wav"),
				new Sound(@"/Application/Data/Music/SHIP_Invincibility_Loop.wav"),
				new Sound(@"/Application/Data/Music/SHIP_Fire_Shield_Loop.wav"),
				new Sound(@"/Application/Data/Music/SHIP_Tiny_Victory.wav"),
				new Sound(@"/Application/Data/Music/MENU_Victory.wav"),
				new Sound(@"/Application/Data/Music/MENU_Game_Over.wav"),
			};
			
			// One player per sound, built in enum order, so soundPlayer[i] plays sound[i] and Play
			// and Stop take a SoundNames value cast to int.
			soundPlayer = new SoundPlayer[] {
				sound[(int)SoundNames.LAUNCH_Button].CreatePlayer(),
				sound[(int)SoundNames.LAUNCH_Countdown_Beep].CreatePlayer(),
				sound[(int)SoundNames.LAUNCH_Drag_Platform01].CreatePlayer(),
				sound[(int)SoundNames.LAUNCH_Engine_Powerup].CreatePlayer(),
				sound[(int)SoundNames.LAUNCH_Thrusters_Bang].CreatePlayer(),
				sound[(int)SoundNames.LAUNCH_Voice_Countdown_Lift_Off].CreatePlayer(),
				sound[(int)SoundNames.LAUNCH_Voice_Countdown_one].CreatePlayer(),
				sound[(int)SoundNames.LAUNCH_Voice_Countdown_two].CreatePlayer(),
				sound[(int)SoundNames.LAUNCH_Voice_Countdown_three].CreatePlayer(),
				sound[(int)SoundNames.OBJECT_Burn01].CreatePlayer(),
				sound[(int)SoundNames.OBJECT_Burn02].CreatePlayer(),
				sound[(int)SoundNames.OBJECT_Burn03].CreatePlayer(),
				sound[(int)SoundNames.OBJECT_Burn04].CreatePlayer(),
				sound[(int)SoundNames.OBJECT_Burn05].CreatePlayer(),
				sound[(int)SoundNames.OBJECT_Burn06].CreatePlayer(),
				sound[(int)SoundNames.OBJECT_Burn07].CreatePlayer(),
				sound[(int)SoundNames.OBJECT_Explode01].CreatePlayer(),
				sound[(int)SoundNames.OBJECT_Explode02].CreatePlayer(),
				sound[(int)SoundNames.OBJECT_Explode03].CreatePlayer(),
				sound[(int)SoundNames.OBJECT_Explode04].CreatePlayer(),
				sound[(int)SoundNames.SHIP_Radio_Beep01].CreatePlayer(),
				sound[(int)SoundNames.SHIP_Thrusters_Loop_Loud].CreatePlayer(),
				sound[(int)SoundNames.SHIP_Thrusters_Loop_Subtle].CreatePlayer(),
				sound[(int)SoundNames.SHIP_Explode].CreatePlayer(),
				sound[(int)SoundNames.VOICE_Base_Panic01].CreatePlayer(),
				sound[(int)SoundNames.VOICE_Base_Panic02].CreatePlayer(),
				sound[(int)SoundNames.VOICE_Base_Panic03].CreatePlayer(),
				sound[(int)SoundNames.VOICE_Base_Panic04].CreatePlayer(),
				sound[(int)SoundNames.VOICE_Base_Working01].CreatePlayer(),
				sound[(int)SoundNames.VOICE_Base_Working02].CreatePlayer(),
				sound[(int)SoundNames.VOICE_Base_Working03].CreatePlayer(),
				sound[(int)SoundNames.VOICE_Base_Working04].CreatePlayer(),
				sound[(int)SoundNames.VOICE_Cosmonaut_Panic01].CreatePlayer(),
				sound[(int)SoundNames.VOICE_Cosmonaut_Panic02].CreatePlayer(),
				sound[(int)SoundNames.VOICE_Cosmonaut_Panic03].CreatePlayer(),
				sound[(int)SoundNames.VOICE_Cosmonaut_Working01].CreatePlayer(),
				sound[(int)SoundNames.VOICE_Cosmonaut_Working02].CreatePlayer(),
				sound[(int)SoundNames.VOICE_Cosmonaut_Working03].CreatePlayer(),
				sound[(int)SoundNames.MENU_Forward].CreatePlayer(),
				sound[(int)SoundNames.MENU_Back].CreatePlayer(),
				sound[(int)SoundNames.SHIP_PowerupActivate].CreatePlayer(),
				sound[(int)SoundNames.SHIP_PowerupDeactivate].CreatePlayer(),
				sound[(int)SoundNames.SHIP_PowerupRunningOut].CreatePlayer(),
				sound[(int)SoundNames.SHIP_Powerup_Afterburner].CreatePlayer(),
				sound[(int)SoundNames.SHIP_Powerup_Invincibility].CreatePlayer(),
				sound[(int)SoundNames.SHIP_Powerup_FireShield].CreatePlayer(),
				sound[(int)SoundNames.SHIP_Powerup_TinyVictory].CreatePlayer(),
				sound[(int)SoundNames.MENU_Victory].CreatePlayer(),
				sound[(int)SoundNames.MENU_Game_Over].CreatePlayer(),
				
			};
		}
		
		public void PlayBack(){
			BackPlayer.Play();
			// SNDVol is read as tenths of full volume: the default 8 gives 0.8.
			BackPlayer.Volume = 1.0f*(SNDVol/10.0f);
		}
		
		public void ChangeVol(){
			
			// Checked so volume can be changed before any music has started or after KillSound has
			// cleared the player.
			if(BackPlayer!=null)
				BackPlayer.Volume = 1.0f*(SNDVol/10.0f);
			
		}
		
		public void PlayMusic(int level){
			// The old player is stopped and disposed before a new one is made, so only one
			// background track holds a player at a time.
			if(AppMain.soundPlayer.BackPlayer != null) {
				// If we already have a song playing, use this to change the song
				// being played instead of creating a new player each time
				AppMain.soundPlayer.BackPlayer.Stop();
				AppMain.soundPlayer.BackPlayer.Dispose();
				AppMain.soundPlayer.BackPlayer=null;
			}
			
			// The previous Bgm is released before the next file is loaded, so two tracks are not
			// held in memory together.
			if(GameBacking!=null) {
				GameBacking.Dispose();
				GameBacking=null;
				GC.Collect();
				}
			GC.Collect();
			// Levels are grouped in tens: 0 to 9 take case 0, 10 to 19 case 1, 25 gives 2, and 40
			// upward reaches default; integer division truncates toward zero, so -9 to -1 also
			// give 0.
			switch(level/10) {
				case 0:
						GameBacking = new Bgm(@"/Application/Data/Music/MUSIC_Earth_128kbps.mp3"); 
						AppMain.soundPlayer.BackPlayer = AppMain.soundPlayer.GameBacking.CreatePlayer(); 
						break;
				case 1:
						GameBacking = new Bgm(@"/Application/Data/DEMO_MUSIC_North01.mp3");
						AppMain.soundPlayer.BackPlayer = AppMain.soundPlayer.GameBacking.CreatePlayer();
						break;
				case 2:  
						GameBacking = new Bgm(@"/Application/Data/Music/MUSIC_Fire_128kbps.mp3"); 
						AppMain.soundPlayer.BackPlayer = AppMain.soundPlayer.GameBacking.CreatePlayer();
						break;
				case 3:
						GameBacking = new Bgm(@"/Application/Data/Music/MUSIC_Future_128kbps.mp3");
						AppMain.soundPlayer.BackPlayer = AppMain.soundPlayer.GameBacking.CreatePlayer();
						break;
				default:
						GameBacking = new Bgm(@"/Application/Data/Music/MUSIC_Earth_128kbps.mp3");
						AppMain.soundPlayer.BackPlayer = AppMain.soundPlayer.GameBacking.CreatePlayer();
						break;
			}
			
			AppMain.soundPlayer.PlayBack();
			// Loop is set on the player this call just created, right after PlayBack starts it.
			AppMain.soundPlayer.BackPlayer.Loop=true;
		}
		
		public void KillSound(){
			// Expects a background player to exist, as left by PlayMusic.
			BackPlayer.Dispose();
			BackPlayer=null;
		}

		/// <summary>
		/// index is a SoundNames value cast to int and must fall inside the 49 entries, otherwise
		/// the array access throws.
		/// </summary>
		public void Play(int index, float volume, bool bLoop = false)
		{
			soundPlayer[index].Play();
			// Final volume is the caller's volume scaled by FXVol out of 10: volume 0.5 with FXVol
			// 8 plays at 0.4.
			soundPlayer[index].Volume = volume*(FXVol/10.0f);
			soundPlayer[index].Loop = bLoop;
		}

		public void Stop(int index)
		{
			// Stops only the player for this one sound; other effects and the music keep playing.
			soundPlayer[index].Stop();
		}
	
	
	}
	

	

	/// <summary>
	/// Starts the game and runs it a frame at a time: the splash screens, the start screen, the
	/// levels and the credits.
	/// </summary>
	public class AppMain
	{
		public static GraphicsContext context;
		public static Scene scene;
		public static Camera2D nCamera;
		public static NewFont Font;
		public static SoundSystem soundPlayer;
		public static EventManager EM;
		public static Control PadControl;
		public static Stats TheStats;
		public static Level level;
		public static Player thePlayer;
		public static FireNode fire_node;
		public static Objects PauseButton;
		public static Objects Vign;
		public static Objects ButtonLeftOff, ButtonLeftOn, ButtonRightOff, ButtonRightOn;
		public static PauseMenu ThePauseMenu;
		public static Vignette TheVignette;
		public static Splash TheSplash;
		public static Stopwatch stopwatch;

		public static List<DObjects> ManagedBlocks = new List<DObjects>();
		public static List<SimpleListOfRanges> Ranges = new List<SimpleListOfRanges>();
		public static DObjects theMissile;

		// World position of the screen's bottom left corner, and the screen's size.
		public static Vector2 screenOriginWorld;
		public static float screenWidth = Defs.SCREEN_WIDTH;
		public static float screenHeight = Defs.SCREEN_HEIGHT;

		public static int FirstMenu;
		public static bool Playing;
		public static int LevelNumber;
		public static int Lives;
		public static bool Launching;
		public static bool CountDown;
		public static bool PauseStatus;
		public static bool Fade;
		public static bool InGame;
		public static bool ResetLevel;
		public static bool WormHoleActive;
		public static bool keysCollected;
		public static bool bAlreadySaved;
		public static bool ClearPlayer;
		public static bool SignalBreak;
		public static bool SignalBreaking;
		public static bool TutDone;

		// Seconds of play; the events run once each time it goes up.
		public static int SecondsCountUp;
		public static int SecondCountDown;
		public static int StateOfPanic;
		public static int TimeInThisPanicMode;
		public static int scoredelay;
		public static int shaketime;

		public static bool missileKillFlag;
		public static bool missileExploding;
		public static float missileBlastTime = 1.5f;
		public static float missileExplodeStartTime;

		static int Frames;
		static int Input;

		public static void Main(string[] args)
		{
			Initialize();
			while (true)
			{
				SystemEvents.CheckEvents();
				Update();
				Render();
			}
		}

		public static void Initialize()
		{
			context = new GraphicsContext();
			Director.Initialize(context);
			scene = new Scene();
			nCamera = scene.Camera2D;
			nCamera.SetViewFromViewport();
			Director.Instance.RunWithScene(scene);
			stopwatch = new Stopwatch();
			stopwatch.Start();

			switch (SystemParameters.Language)
			{
				case "fr": UIStringTable.UILanguage = UILanguage.French; break;
				case "de": UIStringTable.UILanguage = UILanguage.German; break;
				case "it": UIStringTable.UILanguage = UILanguage.Italian; break;
				case "es": UIStringTable.UILanguage = UILanguage.Spanish; break;
				default: UIStringTable.UILanguage = UILanguage.English; break;
			}

			Font = new NewFont();
			soundPlayer = new SoundSystem();
			EM = new EventManager();
			PadControl = new Control();
			TheStats = new Stats();
			level = new Level();
			TheStats.Load();

			thePlayer = new Player(ref scene);
			fire_node = new FireNode();
			PauseButton = new Objects(ref scene, "/Application/Data/HudAssets/button_pause.png", false);
			Vign = new Objects(ref scene, "/Application/Data/HudAssets/background_vignette_854x480.png", false);
			Vign.sprite.Color = new Vector4(0, 0, 0, 0);
			Vign.AlphaValue = 0;
			ButtonLeftOff = new Objects(ref scene, "/Application/Data/button_launch_off.png", false);
			ButtonLeftOn = new Objects(ref scene, "/Application/Data/button_launch_on.png", false);
			ButtonRightOff = new Objects(ref scene, "/Application/Data/button_launch_off.png", false);
			ButtonRightOn = new Objects(ref scene, "/Application/Data/button_launch_on.png", false);
			ThePauseMenu = new PauseMenu();
			TheVignette = new Vignette();

			TheSplash = new Splash();
			FirstMenu = (int)Defs.MenuSets.MENU_SPLASH;
		}

		public static void Update()
		{
			Input = PadControl.GetInput();

			if (Playing)
				UpdateLevel();
			else if (FirstMenu == (int)Defs.MenuSets.MENU_SPLASH)
			{
				if (!TheSplash.Update())
					MenuManager.StartScreen();
			}
			else if (FirstMenu == (int)Defs.MenuSets.MENU_CREDITS)
			{
				if (!MenuManager.UpdateCredits())
					MenuManager.StartScreen();
			}
			else
				MenuManager.UpdateStartScreen();

			Font.Update();
			Director.Instance.Update();
		}

		static void UpdateLevel()
		{
			thePlayer.Update(Input);

			// The camera follows the ship, shaking while shaketime or a missile's blast lasts.
			nCamera.Center = thePlayer.position;
			if (missileExploding && stopwatch.ElapsedMilliseconds / 1000.0f - missileExplodeStartTime > missileBlastTime)
				missileExploding = false;
			if (shaketime > 0 || missileExploding)
			{
				if (shaketime > 0)
					shaketime--;
				nCamera.Center += new Vector2(Defs.RANDOM_RANGE(8.0f) - 4.0f, Defs.RANDOM_RANGE(8.0f) - 4.0f);
			}
			screenOriginWorld = nCamera.Center - new Vector2(screenWidth / 2, screenHeight / 2);
			PlaceHud();

			Level.DM.Update();
			foreach (DObjects Block in ManagedBlocks.ToArray())
			{
				Block.Update(PauseStatus);
				// A block that asks to drop its pixel buffer loses it once its pixels are uploaded.
				if (Block.RemoveBuffers && !Block.NeedUpdate && Block.MyBuffer != null && Block.MyBuffer.ManagedVbuffer != null)
					Level.DM.RemoveBufferOnly(Block.MyBuffer.ID);
			}
			level.Update();

			if (!PauseStatus && ++Frames % 60 == 0)
			{
				SecondsCountUp++;
				EM.Update();
			}

			ThePauseMenu.Update();
			if (!Launching && !PauseStatus && !thePlayer.dead)
				Stats.GameTimeAlive += 1.0f / 60.0f;
			if (scoredelay > 0)
				scoredelay--;

			// A life goes once the ship has been dead a while.
			if (thePlayer.dead && !PauseStatus && --thePlayer.DeadTimer <= 0)
			{
				Lives--;
				if (Lives <= 0)
				{
					MenuManager.StartScreen();
					soundPlayer.Play((int)SoundSystem.SoundNames.MENU_Game_Over, 1.0f);
					Font.PrintCentre(nCamera.Center.X, nCamera.Center.Y + 200, UIStringTable.Get(UIStringID.ID_menu_gameOver), 1, 2, true, 180);
				}
				else
				{
					if (ResetLevel)
					{
						LevelNumber++;
						ResetLevel = false;
					}
					if (LevelNumber > 39)
						MenuManager.StartCredits();
					else
						StartLevel(LevelNumber);
				}
			}
		}

		// The pause button at the top left; the launch buttons at the bottom corners while
		// launching, lit while held.
		static void PlaceHud()
		{
			if (!PauseStatus)
			{
				PauseButton.position = nCamera.Center + new Vector2(-Defs.SCREEN_WIDTH / 2 + 48, Defs.SCREEN_HEIGHT / 2 - 48);
				PauseButton.Update();
			}
			Vector2 Left = nCamera.Center + new Vector2(-Defs.SCREEN_WIDTH / 2 + 96, -Defs.SCREEN_HEIGHT / 2 + 96);
			PlaceLaunchButton(ButtonLeftOff, ButtonLeftOn, Left, (Input & Control.LButton) != 0);
			PlaceLaunchButton(ButtonRightOff, ButtonRightOn, Left + new Vector2(Defs.SCREEN_WIDTH - 192, 0), (Input & Control.RButton) != 0);
		}

		static void PlaceLaunchButton(Objects Off, Objects On, Vector2 Position, bool Held)
		{
			Off.position = Position;
			On.position = Position;
			Off.Update();
			On.Update();
			Off.sprite.Visible = Launching && !Held;
			On.sprite.Visible = Launching && Held;
		}

		// Empties the scene and every list of the last level or menu.
		public static void ClearScene()
		{
			Font.CleanAll();
			scene.RemoveAllChildren(true);
			ManagedBlocks.Clear();
			Ranges.Clear();
			EM.EventList.Clear();
			Level.DM.ClearALL();
			theMissile = null;
		}

		public static void StartLevel(int Number)
		{
			ClearScene();
			Playing = true;
			LevelNumber = Number;
			Launching = true;
			CountDown = false;
			keysCollected = false;
			bAlreadySaved = false;
			missileKillFlag = false;
			SecondsCountUp = 0;
			Frames = 0;
			StateOfPanic = 0;
			Event.ComboAllowed = 0;
			Stats.Score = 0;
			Stats.GameTimeAlive = 0;

			level.Load(Number);
			thePlayer.Restart();
			scene.AddChild(thePlayer.sprite);
			scene.AddChild(fire_node);
			scene.AddChild(PauseButton.sprite);
			scene.AddChild(ButtonLeftOff.sprite);
			scene.AddChild(ButtonLeftOn.sprite);
			scene.AddChild(ButtonRightOff.sprite);
			scene.AddChild(ButtonRightOn.sprite);

			soundPlayer.PlayMusic(Number);
			new SoundEvents(5);
		}

		public static void Render()
		{
			context.Clear();
			Director.Instance.Render();
			if (InGame)
			{
				Vector4 ClearColor = new Vector4(0, 0, 0, 1);
				TheVignette.Render(Director.Instance.GL, ref ClearColor);
			}
			context.SwapBuffers();
			Director.Instance.PostSwap();
		}
	}
}

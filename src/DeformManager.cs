/*
 * Streams textures and per-object buffers in and out around the player. Update walks
 * AppMain.ManagedBlocks each tick. It tears down the sprite and buffer of any object that is dead
 * within range or farther than RANGE from the player, and brings up at most one object per tick
 * that has come within range. FireUp shares one ReferenceTextures per asset index through
 * LoadedTextures, with a use count, and leaves its choice in the UseThis field, which the caller
 * reads straight after the call. GetABuffer and KillTheBuffers add and remove the per-object
 * ReferenceBuffers in AllocatedBuffers, and ClearALL empties both lists at once.
 */
using Sce.PlayStation.Core.Graphics;
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Math = System.Math;



namespace Thrustr
{
public class DeformManager
{

        /// <summary>
        /// Every buffer handed out by GetABuffer, kept until KillTheBuffers, RemoveBufferOnly or
        /// ClearALL takes it out; lookups by ID are linear scans of this list.
        /// </summary>
        List <ReferenceBuffers> AllocatedBuffers = new List<ReferenceBuffers>();

        const long RANGE = 3200; // Range at which to deform 3200
        /// <summary>
        /// Set while one monster object holds a buffer, so Update activates at most one monster at
        /// a time; cleared when that monster's buffer is torn down and by ClearALL.
        /// </summary>
        bool GotAMonster = false;
        /// <summary>
        /// Next buffer ID; it only counts up and IDs are never reused, and GetABuffer steps over -1
        /// so that value stays free as the owner's no-buffer mark.
        /// </summary>
        int IDValue;
        /// <summary>
        /// Result slot of FireUp: the texture record it found or loaded for the last request, read
        /// by Update straight after the call.
        /// </summary>
        ReferenceTextures UseThis; 
	/// <summary>
	/// Entries are addressed by position, since objects name their graphic by index into this
	/// array, so inserting or removing an entry shifts every later index. Names are joined to
	/// /Application/Data/ when loaded, so entries with a folder prefix resolve under that folder. A
	/// name listed twice is cached as two separate textures, because the cache is keyed by index,
	/// not by name.
	/// </summary>
	public string[] AssetList = new string[] {


		//earth
		"solid_earth_balloon01_128.png",											//0
		"solid_earth_blimp01_256.png",												//1
		"solid_earth_plane01_256.png",												//2		
		"solid_earth_planeSmall01_64.png",											//3
		
		//fire
		"solid_planetFire01_1024.png",												//4
		"solid_planetFire02_512.png",												//5
		
		//rock
		"solid_planetRock01_1024.png",	//<-------------------BIG <- using			//6
		"solid_planetRock02_512.png",	//<------------------Small <- using			//7
		"solid_planetRock03_2048.png",	//<-----------------HUUGE<- using			//8
		"solid_planetWind01_1024.png",												//9
		"solid_planetWind02_1024.png",												//10
		"solid_planetWind03_512.png",												//11
		
		//space		
		"solid_space_asteroidWide02_1024.png",	//<---------- BIG <- using			//12	
		"solid_space_asteroidWide03_1024.png",	//<---------- BIG <- using			//13
		"solid_space_satellite01_512.png",		//<--------- SMALL <- using			//14	
	    "special_earth.png",													   	//15
											    				
		"solid_earth_cloud01_256.png",	//<-2sm								   	//16
		"solid_earth_cloud02_512.png",	//<-2b									//17
		"solid_earth_cloud03_1024.png",	//<-2b									//18
		"solid_earth_cloud04_128.png",											//19			
		"solid_earth_cloud05_256.png",	//<-2sm									//20
		"solid_earth_cloud06_512.png",			
		"solid_earth_blimp02_128.png",											//22
		"solid_earth_blimp03_256.png",									//<-2s	6	//23
		"solid_earth_blimp04_256.png",	//<-2s									//24
		"solid_earth_plane02_256.png",	//<-2s									//25
		"solid_earth_planeSmall02_64.png",

		//											
		"solid_space_antenna01_64.png",// <- 2									//27
		"solid_space_antenna02_128.png",// <- 2									//28
		"solid_space_antenna03_256.png",// <- 2									//29
		"solid_space_asteroid01_64.png",												//30
		"solid_space_asteroid02_128.png",		//								//31
		"solid_space_asteroid03_128.png",	// <- 2									//32
		"solid_space_asteroidWide04_256.png",												//33
		"solid_space_asteroidWide05_512.png",// <- 2B						//34
		"solid_space_asteroidWide06_512.png",	//										//35
		"solid_space_box01_64.png",				//									//36
		"solid_space_capsule01_64.png",				//								//37
		"solid_space_capsule02_256.png",				//			<--------- USE		//38
		"solid_space_car01_128.png",												//39
		"solid_space_car02_64.png",					//							//40
		"solid_space_claw01_256.png",				//<------------------ USE		//41
		"solid_space_claw02_1024.png",												//42
		"solid_space_junk01_64.png",												//43
		"solid_space_junk02_64.png",												//44
		"solid_space_junk03_64.png",												//45
		"solid_space_junk04_64.png",					//							//46
		"solid_space_junk05_128.png",												//47
		"solid_space_junk06_256.png",												//48
		"solid_space_junk07_256.png",												//49
		"solid_space_junk08_64.png",												//50
		"solid_space_junk09_128.png",												//51
		"solid_space_junk10_256.png",												//52
		"solid_space_junk11_512.png",												//53
		"solid_space_satellite02_256.png",				//			<--------- USE	//54
		"solid_space_satellite03_512.png",				//							//55
		"solid_space_satellite04_256.png",				//							//56
		"solid_space_satellite05_256.png",			//								//57
		"solid_space_satellite06_1024.png",		//									//58
		"solid_space_sawser01_256.png",												//59
		"solid_space_telescope01_256.png",			// <------------------- USE	//60
		"solid_space_telescope02_256.png",			// <------------------- USE	//61
		"solid_space_telescope03_256.png",			// <------------------- USE	//62
		"solid_space_telescope04_256.png",			// <------------------- USE	//63
		 "solid_fire_planet01_512.png",				//							//64
		"solid_fire_planet02_1024.png",				//							//65
		"solid_goo_planet01_512.png",				//							//66
		"solid_goo_planet02_512.png",				//							//67
		"solid_goo_ship01_256.png",					//							//68
		"solid_ice_asteroid01_256.png",				//							//69
		"solid_ice_asteroid02_512.png",				//							//70
		"solid_ice_planet01_512.png",				//							//71
		"solid_ice_planet02_512.png",				//							//72
		"solid_ice_planet03_512.png",				//							//73
		"solid_space_asteroidWide01_256.png",		//							//74
		 "solid_space_asteroidWide07_512.png",			// <------------------- USE	//75
		 "solid_space_asteroidWide08_512.png",			// <------------------- USE	//76
		 "solid_space_satellite08_512.png",				// <------------------- USE	//77

// Enemy
		"enemy_blob_right.png",		//<-----		//78
		"enemy_blob_left.png",		//<-----		//79
			
		"menu_buttonW1selectWorld.png",		//								//80
		"menu_buttonW2selectWorld.png",		//								//81
		"menu_buttonW3selectWorld.png",		//								//82
		"menu_buttonW4selectWorld.png",		//								//83
		"menu_buttonW1selectLevel.png",		//								//84
		"menu_buttonW2selectLevel.png",		//								//85
		"menu_buttonW3selectLevel.png",		//								//86
		"menu_buttonW4selectLevel.png",		//								//87
		"menu_buttonBack.png",				//								//88
		"menu_buttonNext.png",				//								//89

		"menu_starSocket_Empty.png",				//							//90
		"menu_starSocket_Full.png",				//							//91

		//FIRE
		"solid_fire_lava01_128.png",			//<----------------  SMALL USE		//92
		"solid_fire_lava02_256.png",			//<----------------  BIG USE 		//93
		"solid_fire_worm01_256.png",			//<----------------  BIG USE 		//94
		
		"solid_fire_swirl01_64.png",			//<----------------  SMALL USE		//95
		"solid_fire_swirl02_64.png",			//<----------------  SMALL USE		//96
		"solid_fire_swirl03_128.png",			//<----------------  BIG USE 		//97
		"solid_fire_swirl04_256.png",			//<----------------  BIG USE 		//98
		"solid_fire_cloud01_64.png",			//<----------------  SMALL USE		//99

		"solid_fire_asteroid01_256.png",		//<----------------  USE 			//100
		"solid_fire_asteroid02_256.png",		//<----------------  USE 			//101
		"solid_fire_asteroid03_512.png",		//<----------------  USE 			//102
		"solid_fire_asteroid04_512.png",		//<----------------  USE 			//103
		"solid_fire_halfplanet01_256.png",		//<----------------  USE 			//104
		"solid_fire_halfplanet02_512.png",		//<----------------  USE 			//105
		"solid_fire_planet03_512.png",			//<----------------  USE 			//106		

		"solid_ice_asteroid03_128.png",			//<----------------  USE 			//107
		"solid_ice_asteroid04_64.png",			//<----------------  USE 			//108
		"solid_ice_planet04_256.png",			//<----------------  USE 			//109
		"solid_ice_satellite01_256.png",		//<----------------  USE 			//110
		"solid_ice_ship01_128.png",				//<----------------  USE 			//111
		"solid_ice_ship02_256.png",				//<----------------  USE 			//112
		"solid_ice_crystal01_128.png",			//<----------------  USE 			//113
		"solid_ice_crystal02_128.png",			//<----------------  USE 			//114
		"solid_ice_crystal03_256.png",			//<----------------  USE 			//115
		"solid_ice_crystal04_256.png",			//<----------------  USE 			//116

		"solid_goo_ship01_128.png",				//<----------------  USE 			//117
		"solid_goo_ship02_128.png",				//<----------------  USE 			//118
		"solid_goo_ship03_128.png",				//<----------------  USE 			//119
		"solid_goo_ship04_256.png",				//<----------------  USE 			//120
		"solid_goo_satellite01_256.png",		//<----------------  USE 			//121
		"solid_goo_satellite02_512.png",		//<----------------  USE 			//122
		"solid_goo_plane01_256.png",			//<----------------  USE 			//123
		"solid_goo_asteroid01_64.png",			//<----------------  USE 			//124
		"solid_goo_asteroid02_128.png",			//<----------------  USE 			//125
		"solid_goo_asteroid03_256.png",			//<----------------  USE 			//126
		"solid_goo_gear01_128.png",				//<----------------  USE 			//127
		"solid_goo_gear02_128.png",				//<----------------  USE 			//128
		"solid_goo_box01_64.png",				//<----------------  USE 			//129
		"solid_goo_snot01_256.png",				//<----------------  USE 			//130

		"solid_goo_planet03_128.png",			//<----------------  USE 			//131			
		"solid_goo_crystal01_128.png",			//<----------------  USE 			//132
		"solid_goo_crystal02_128.png",			//<----------------  USE 			//133
		"solid_goo_crystal03_256.png",			//<----------------  USE 			//134
		"solid_goo_crystal04_256.png",			//<----------------  USE 			//135

		"wormhole01.png",						//<----------------  USE 			//136
		"wormhole02.png",						//<----------------  USE 			//137
		"wormhole03.png",						//<----------------  USE 			//138

		"Assets/enemy_missile.png",				//<----------------  USE 			//139

		"special_moon.png",						//<----------------  USE 			//140

		"special_fire.png",						//<----------------  BG			//141
		"special_goo.png",						//<----------------  BG			//142

		"Assets/menu_buttonRetry.png",			//<----------------  BG			//143		
		"HudAssets/menu_buttonMin.png",			//<----------------  BG			//144
		"HudAssets/menu_buttonPlus.png",		//<----------------  BG			//145


		"menu_buttonW1selectWorld.png",
		"menu_buttonW2lockedWorld.png",
		"menu_buttonW3lockedWorld.png",
		"menu_buttonW4lockedWorld.png",
		"menu_buttonW1lockedLevel.png",
		"menu_buttonW2lockedLevel.png",
		"menu_buttonW3lockedLevel.png",
		"menu_buttonW4lockedLevel.png",

		"menu_buttonPrev.png",

		"button_launch_on.png",
		"button_launch_off.png",

	};
       
        /// <summary>
        /// One record per asset index that has been loaded, each carrying the count of objects
        /// using it; records stay here even when that count drops to zero, until ClearALL.
        /// </summary>
        List<ReferenceTextures> LoadedTextures = new List<ReferenceTextures>();

        /// <summary>
        /// Drops every buffer and texture at once. It does not reset MyBuffer, sprite or texture
        /// fields on the DObjects that owned them.
        /// </summary>
        public void ClearALL()
        {
            foreach (ReferenceBuffers A in AllocatedBuffers)
            {
                A.KillMe();
            }
            AllocatedBuffers.Clear();

            foreach (ReferenceTextures T in LoadedTextures)
            {
                // Only non-null data is disposed, and the field is nulled afterwards so the record
                // no longer refers to disposed data.
                if(T.TheData != null)T.TheData.Dispose();
                T.TheData = null;
            }
            LoadedTextures.Clear();
            GotAMonster = false;
        }

        /// <summary>
        /// Builds a new managed object from a file record: it is set up in the scene, its texture
        /// is found or loaded (raising that texture's use count), and it gets an entry in
        /// AppMain.ManagedBlocks, which Update walks, and in AppMain.Ranges. No buffer is made
        /// here; Update gives it one once the player comes within RANGE.
        /// </summary>
        public DObjects Init(FileUnit FU)
        {
            DObjects NewOne = new DObjects();
            NewOne.Setup(AppMain.scene,FU);
            FireUp(0, NewOne, FU.GraphicIndex);
            AppMain.ManagedBlocks.Add(NewOne);
            SimpleListOfRanges NewRange = new SimpleListOfRanges();
            NewRange.WhichObject = NewOne;
            AppMain.Ranges.Add(NewRange);
            return NewOne;
        }
        /// <summary>
        /// Runs once per tick and always returns true. For each object the cases are checked in
        /// order: dead within range with a buffer, beyond range with a buffer, then alive within
        /// range without a buffer. A torn-down object skips the visibility step through continue.
        /// </summary>
        public bool Update()
        {
            // Activation budget for this tick; when it reaches zero the loop breaks, so objects
            // later in the list wait until the next tick, including any teardown they need.
            int i = 1;  // We can only do one a tick?
            foreach (DObjects M in AppMain.ManagedBlocks)
            {
                // Objects flagged RemoveBuffers are left out of this branch, so their buffers stay
                // until they move out of range.
                if ( (M.Dead) && (GetRange(M) < RANGE) && (M.MyBuffer!=null) && (!M.RemoveBuffers))
                {
                    // Away and buffers as we should already be dead and we are getting killed
                    AppMain.scene.RemoveChild(M.sprite, false);
                    // The ID must be read before MyBuffer is nulled; KillTheBuffers also releases
                    // the owner's texture use and disposes its texture and texture_info.
                    KillTheBuffers(M.MyBuffer.ID);
                    M.MyBuffer = null;
                    M.sprite = null;
                    // Remove the Sprite
                    M.Deformable = false;
                    // Frees the single monster slot so the next monster in range can be activated.
                    if (M.AmIAMonster) GotAMonster = false;
                    continue;
                }
                
                // Distance is recomputed for each test. With no player, or with a wormhole active,
                // GetRange returns more than RANGE, so this branch tears down every buffered
                // object that needs buffers.
                if (GetRange(M) > RANGE)
                {
                    if (M.MyBuffer != null)
                    {
                        // Away and buffers as we should already be dead and we are getting killed
		                if(M.AmIAMissile)M.KillMissileTrail();
                        AppMain.scene.RemoveChild(M.sprite, false);
                        KillTheBuffers(M.MyBuffer.ID);
                        M.MyBuffer = null;
                        M.sprite = null;
                        // Remove the Sprite
                        M.Deformable = false;
                        if (M.AmIAMonster) GotAMonster = false;
                        continue;
                    }
                }

                // is it ready to come alive?


                if ( (GetRange(M) <= RANGE) && (M.MyBuffer == null) && (!M.Dead))
                {
                    // Things that I own might want a buffer so here are some testing points
                    // Wasn't Active and now it is
                    if (M.AmIAMonster)
                    {
                        // A second monster in range is skipped until the first one's buffer is
                        // released.
                        if (!GotAMonster) GotAMonster = true;
                        else
                            continue;
                    }
                    

                    // Retrieve the image for that object(asset)
                    bool OK = FireUp(0, M, M.MyGraphicIndex);
                    // FireUp returns true on every path, so this branch runs whenever it is
                    // reached; UseThis then holds the record it chose.
                    if (OK)
                    {
                        M.MyTextures = UseThis;
                        // We should be handed a texture at this point
                        ReferenceBuffers RB = GetABuffer(UseThis.Size,M);
                        // The buffer is sized from the texture record and created first, so the
                        // object receives texture and buffer in the one BecomeActive call.
                        M.BecomeActive(ref AppMain.scene, UseThis, RB);
                        M.bIsActive = true;
                        M.NeedUpdate = true;
                        M.Creating = true;
                        i--;
                        if (i == 0) break;  // We can only do one a tick(OR No)
                    }
                }

                    // Hides sprites whose world bounds lie wholly off the screen and shows them
                    // again once they overlap it; the bounds are shifted by
                    // AppMain.screenOriginWorld so the screen spans 0 to screenWidth and 0 to
                    // screenHeight.
                    if(M.sprite!=null)
                    {
                        M.sprite.GetContentWorldBounds(ref M.bounds);
                        Bounds2 adjBounds = M.bounds;
                        adjBounds.Min -= AppMain.screenOriginWorld;
                        adjBounds.Max -= AppMain.screenOriginWorld;
                        // One bit per edge: 0x8 bounds wholly below X 0, 0x4 wholly below Y 0, 0x2
                        // wholly past screenWidth, 0x1 wholly past screenHeight. For example
                        // bounds from X -80 to -10 have Max.X below 0, so the mask is 0x8 and the
                        // sprite is hidden; bounds straddling X 0 set no bit and stay visible.
                        int ClipMask = 0;
                        ClipMask |= (adjBounds.Max.X < 0.0f) ? 0x8 : 0x0;
                        ClipMask |= (adjBounds.Max.Y < 0.0f) ? 0x4 : 0x0;
                        ClipMask |= ((adjBounds.Min.X - AppMain.screenWidth) > 0.0f) ? 0x2 : 0x0;
                        ClipMask |= ((adjBounds.Min.Y - AppMain.screenHeight) > 0.0f) ? 0x1 : 0x0;

                        // Visible is only written when it actually changes.
                        if (M.sprite.Visible && (ClipMask != 0)) // Fully offscreen
                        {
                            M.sprite.Visible = false;
                        }
                        if ((!M.sprite.Visible) && (ClipMask == 0)) // In view
                        {
                            M.sprite.Visible = true;
                        }
                    }

                    // Diagnostic only: an object beyond range should already have lost its sprite
                    // in the teardown branch above.
                    if ((GetRange(M) > RANGE) && (M.sprite != null))
                    {
                        Console.WriteLine("Huston we may have a problem!");
                    }


        }
            return true;
        }

        


/// <summary>
/// Finds the texture record for an asset index and raises its use count, or loads it synchronously
/// with a count of 1 and caches it. The chosen record is handed back through UseThis, not the
/// return value, which is true on every path. Each call counts as one user, and KillTheBuffers is
/// where that use is released.
/// </summary>
public bool FireUp(int size ,  DObjects WhoWantsABuffer, int Asset)
{
        if (Asset >= AssetList.Length)Console.WriteLine("we seem to be trying to load outside the array");
        UseThis = null;
        // Linear search of the cache by asset index; the first match wins.
        foreach (ReferenceTextures T in LoadedTextures)
        {
            if (T.WhichAsset == Asset)
            {
                UseThis = T;
                UseThis.HowManyUsingit++;
                return true;
            }
        }
        if(UseThis == null)
        {
            UseThis = LoadThisAssetIn(Asset);
            LoadedTextures.Add(UseThis);
        }
        return true;
    



}
    // Synchronous load a texture (or retrieve if present) and return it referenced!
    ReferenceTextures LoadThisAssetIn(int asset)
    {
        // The count starts at 1 for the caller that triggered the load, and WhichAsset records the
        // index FireUp searches on.
        ReferenceTextures Result = new ReferenceTextures();
	    // Load it as an asset
        Result.TheData = Result.LoadIt("/Application/Data/"+AssetList[asset]);
        Result.HowManyUsingit = 1;
        Result.WhichAsset = asset;
        return Result;
    }

    // Get/Make a reference counted buffer for the texture (for FU)

    public  ReferenceBuffers   GetABuffer(int size , DObjects WhoWantsABuffer)
    {
        // Each request makes a fresh buffer; unlike texture records, buffers are not shared
        // between objects.
        ReferenceBuffers NewGuineaPig = new ReferenceBuffers(size);
        NewGuineaPig.ID = IDValue++;
        // After int overflow the counter runs through negative values; when it reaches -1 it is
        // reset to 0, so -1 is never handed out. For example IDValue -2 gives ID -2 and moves to
        // -1, which is reset to 0.
        if(IDValue == -1) IDValue = 0;
        NewGuineaPig.WhoOwnsMe = WhoWantsABuffer;
        AllocatedBuffers.Add(NewGuineaPig);
        return NewGuineaPig;
    }
    /// <summary>
    /// Releases the buffer with the given ID along with its owner's per-object graphics: it marks
    /// the owner as having no buffer, drops one use of the shared texture record, disposes texture
    /// and texture_info and nulls sprite, texture, texture_info and MF. A record whose count
    /// reaches zero is only reported and stays in LoadedTextures. An unknown ID does nothing.
    /// </summary>
    public void KillTheBuffers(int ID)   // ID should be enough
    {
        foreach (ReferenceBuffers A in AllocatedBuffers)
        {
            if (A.ID == ID)
            {
                A.KillMe();
                A.WhoOwnsMe.IDofMyVbuffer = -1; // Make sure no one tries to use it!
                A.WhoOwnsMe.MyTextures.HowManyUsingit--;
                if (A.WhoOwnsMe.MyTextures.HowManyUsingit == 0)
                    {Console.WriteLine("There are no more of these remove the reference buffer");}
                // The owner's texture and texture_info must be non-null here, since Dispose is
                // called on them without a check.
                A.WhoOwnsMe.texture.Dispose();
                A.WhoOwnsMe.texture_info.Dispose();
				
                A.WhoOwnsMe.sprite = null;
                A.WhoOwnsMe.texture = null;
                A.WhoOwnsMe.texture_info = null;
                A.WhoOwnsMe.MF = null;
                // The break straight after Remove is required: continuing the foreach over a list
                // that has just changed would throw.
                AllocatedBuffers.Remove(A);
                break;
            }
        }
    }
	
	 /// <summary>
	 /// Like KillTheBuffers but leaves the owner's textures, sprite and the shared texture use
	 /// count as they are, so the owner keeps its texture and sprite.
	 /// </summary>
	 public void RemoveBufferOnly(int ID)   // ID should be enough
    {
        foreach (ReferenceBuffers A in AllocatedBuffers)
        {
            if (A.ID == ID)
            {
                A.KillMe();
                A.WhoOwnsMe.IDofMyVbuffer = -1; // Make sure no one tries to use it!
				
                AllocatedBuffers.Remove(A);
                break;
            }
        }
    }

	
		
		
		
public void PartialLoad()
{}

/// <summary>
/// Returns the player-to-object distance and stores its square in Ob.RangeSq. With no player, or
/// with a wormhole active for an object that needs buffers, it returns RANGE plus 10000 so every
/// range test treats the object as far away, and RangeSq is left unchanged. For example a player at
/// (0,0) and an object at (3000,1600) give 9,000,000 plus 2,560,000 = 11,560,000, whose root 3400
/// is beyond 3200.
/// </summary>
public float GetRange(DObjects Ob)
{
    if (AppMain.thePlayer == null) return RANGE + 10000; // do no deform yet
    if (AppMain.WormHoleActive && !Ob.NoBuffersNeeded) return RANGE + 10000;
    Xdist = AppMain.thePlayer.position.X - Ob.position.X;
    Ydist = AppMain.thePlayer.position.Y - Ob.position.Y;
    Dist = (Xdist * Xdist) + (Ydist * Ydist);
    Ob.RangeSq = Dist;
    Dist = (float)Math.Sqrt(Dist);
    return Dist;
}
/// <summary>
/// Scratch values for GetRange, overwritten on every call.
/// </summary>
float Xdist;
float Ydist;
float Dist;

}
}

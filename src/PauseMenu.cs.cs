/*
 * Runs the in-game pause overlay and the level-complete screen as a state machine: each Update
 * call does one step for the current PauseState and returns. While not pausing it draws the score
 * and raises the stored high score and award tier. A touch on the pause button starts a vignette
 * fade-in, which ends either in the volume buttons and two further buttons or, when a wormhole is
 * active, in the victory screen. Pressing an exit button tears the menu sprites down and hands
 * over to a counted fade-out that restores play. The button list, award asteroids and the three
 * victory sprites are static, so every instance shares them.
 */
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Thrustr
{
    public class PauseMenu
    {
        /// <summary>
        /// Award sprites built by ShowVictory. A null first entry is what makes ShowVictory build
        /// them, so both victory exits null every slot.
        /// </summary>
        static public DObjects[] AwardAst = new DObjects[3];
        /// <summary>
        /// Level-number sprite and the two victory buttons. DisplayWin creates them, ShowVictory
        /// updates them on every call, and either victory button kills and nulls them.
        /// </summary>
        static public DObjects DO, Next, Back;
        /// <summary>
        /// Update advances with PauseState++ from NotPausing, FadeingIN and the Displaying exits,
        /// so the numeric order 0→1→2→3 is part of the flow.
        /// </summary>
        public enum PauseStates
        {
            NotPausing = 0, FadeingIN = 1, Displaying = 2, FadeingOUT = 3, DisplayWin = 4, ShowStats = 5, ShowVictory = 6
        }
        /// <summary>
        /// Touch buttons of the pause screen. FadeingIN builds them while the list is empty, and
        /// the list is emptied when the menu closes through ID 15 or 16.
        /// </summary>
        static public List<DObjects> PauseDeforms = new List<DObjects>();


        /// <summary>
        /// Lets the fade-in set AppMain.InGame once per pause, and lets the fade-out clear it only
        /// when this pause set it.
        /// </summary>
        public bool VignetteVisible = false;
        public PauseStates PauseState = PauseStates.NotPausing;
        /// <summary>
        /// Countdown for FadeingOUT. It is decremented before the zero test, so it must be at least
        /// 1 when that state is entered; the exits into that state set it to 1, 20 or 30.
        /// </summary>
        public int Delay;
        public PauseMenu()
        {
           
        }
        /// <summary>
        /// Text is printed again on each call, and the menu states wipe the previous text with
        /// Font.CleanAll first, so the overlay only stays visible while Update keeps being called.
        /// </summary>
        public void Update()
        {

            string temp;
            int R;
            int[,] temppos;

            switch (PauseState)
            {
                case PauseStates.NotPausing:
                    // Dead players and negative level numbers skip everything below, including the
                    // high-score and award-tier updates.
                    if (AppMain.thePlayer.dead || AppMain.LevelNumber<0) return;
                    if (AppMain.PauseButton.AmITouched(true))
                    {
                        // Moves to FadeingIN; the score text is not printed on this call.
                        PauseState++; //Fadeing In
                        AppMain.PauseStatus = true;
                    } 
                    else
                    {
                        
                        temp = Stats.Score.ToString();
                        // Right-aligns the score by taking each character as 32 × 0.6 = 19.2 units
                        // wide, so a four-digit score starts 76.8 in from the screen width. The
                        // last argument is 20 while scoredelay is positive and 19 otherwise.
                        AppMain.Font.PrintScreen(Defs.SCREEN_WIDTH - temp.Length * 32*0.6f, 32, temp, 0.6f, 1, true,-1, 0, 0, 0, 1.0f, AppMain.scoredelay > 0 ? 20 : 19);
                    }
                     // Negative levels have already returned above, so R equals LevelNumber here;
                     // the clamp only keeps the index at 0 or more.
                     R = AppMain.LevelNumber>0 ? AppMain.LevelNumber : 0;

                     // The best score for this level is updated continuously during play, not only
                     // at a pause or victory.
                     if (Stats.Score > Stats.LevelHiScores[R] ) Stats.LevelHiScores[R] = Stats.Score;

                     // Column 3 is a counter from 0 to 3 naming the next threshold to beat among
                     // columns 0 to 2, and it rises by at most one per call. Example: with the
                     // counter at 1 and a score above column 1, it becomes 2 and the next call
                     // tests column 2; at 3 no test runs.
                     if (Defs.ScoreLimitsForAwards[R, 3] != 3 && Stats.Score > Defs.ScoreLimitsForAwards[R, Defs.ScoreLimitsForAwards[R, 3]]) Defs.ScoreLimitsForAwards[R, 3]++;

                    


                    break;
                case PauseStates.FadeingIN:
                    {
                        // Sets InGame once per pause; VignetteVisible lets FadeingOUT undo exactly
                        // this.
                        if (!VignetteVisible)
                        {
                            AppMain.InGame = true;
                            VignetteVisible = true;
                        }
                        AppMain.Fade = true;
                        AppMain.PauseStatus = true;
                        // Stops the thruster loop so it does not keep playing under the menu.
                        if(AppMain.thePlayer.bEngineSoundIsPlaying)
                        {
                            AppMain.soundPlayer.Stop((int)SoundSystem.SoundNames.SHIP_Thrusters_Loop_Subtle);
                            AppMain.thePlayer.bEngineSoundIsPlaying = false;
                        }
                        AppMain.fire_node.mParticleSystem.HoldThem = true;
                        // Moves the pause button far off the screen so it cannot be touched again
                        // while the menu is up; Update applies the new position.
                        AppMain.PauseButton.position.Y = -150000000;
                        AppMain.PauseButton.Update();
                        // Raises the vignette alpha by 0.103 per call until it reaches 0.7.
                        // Starting from 0 that takes seven steps (0.721), and the state changes on
                        // the call after that.
                        if (AppMain.Vign.sprite.Color.A < 0.7) AppMain.Vign.sprite.Color.A += 0.103f;
                        else
                        {
                            // FadeingIN + 1 is Displaying; an active wormhole overrides this and
                            // takes the victory path instead.
                            PauseState++;
                            if(AppMain.WormHoleActive)
                            {
                                PauseState = PauseStates.DisplayWin;
                            }
                            else
                                if (PauseDeforms.Count == 0)
                                {

                                    // The minus buttons sit 80 right of the camera centre: ID 11
                                    // on the sound row at +40, and ID 12 on the music row at 40 −
                                    // 110 = −70. These heights match the labels printed in
                                    // Displaying.
                                    Vector2 V2 = AppMain.nCamera.Center;
                                    V2.X += 80; V2.Y += 40;
                                    PauseDeforms.Add(MenuManager.SetMinus(0, V2, 11));

                                    V2.Y -= 110;
                                    PauseDeforms.Add(MenuManager.SetMinus(0, V2, 12));


                                    // The plus buttons repeat the same two rows 180 right of
                                    // centre: ID 13 for sound and ID 14 for music.
                                    V2 = AppMain.nCamera.Center;
                                    V2.X += 180; V2.Y += 40;
                                    PauseDeforms.Add(MenuManager.SetPlus(0, V2, 13));

                                    V2.Y -= 110;
                                    PauseDeforms.Add(MenuManager.SetPlus(0, V2, 14));

                                    // IDs 15 and 16 sit half the screen width less 64 from the
                                    // centre, toward negative X and positive X respectively, and
                                    // both are half the screen height less 64 toward negative Y.
                                    V2 = AppMain.nCamera.Center;
                                    V2.X -= Defs.SCREEN_WIDTH / 2 - 64; V2.Y -= Defs.SCREEN_HEIGHT / 2 - 64;
                                    PauseDeforms.Add(MenuManager.SetAny(V2, 15, (int)SE.QUIT01));

                                    V2 = AppMain.nCamera.Center;
                                    V2.X += Defs.SCREEN_WIDTH / 2 - 64; V2.Y -= Defs.SCREEN_HEIGHT / 2 - 64;
                                    PauseDeforms.Add(MenuManager.SetAny(V2, 16, (int)SE.RESTART01));


                                }
                        }
                    }
                    break;

                case PauseStates.Displaying:

                    // Label rows at +40 and −70 line up with the buttons placed in FadeingIN.
                    Vector2 V = AppMain.nCamera.Center;
                    AppMain.Font.CleanAll();
                    AppMain.Font.PrintCentre(V.X, V.Y + 340-180, "Pause", 0.5f, 0, true, -1, 0, 0, 0, 1, 0);
                    AppMain.Font.PrintCentre(V.X-80, V.Y + 220-180, UIStringTable.Get(UIStringID.ID_menu_sound), 1, 1, true, -1, 0, 0, 0, 1, 0);
                    AppMain.Font.PrintCentre(V.X+140, V.Y + 220-180, SoundSystem.FXVol.ToString(), 1, 3, true, -1, 0, 0, 0, 1, 0);
                    AppMain.Font.PrintCentre(V.X-80, V.Y + 110-180, UIStringTable.Get(UIStringID.ID_menu_music), 1, 2, true, -1, 0, 0, 0, 1, 0);
                    AppMain.Font.PrintCentre(V.X+140, V.Y + 110-180, SoundSystem.SNDVol.ToString(), 1, 4, true, -1, 0, 0, 0, 1, 0);
                    // Updates each button and checks it for a touch; the ID handled below is read
                    // from Objects.WhoGotTouched after the loop.
                    foreach (DObjects DO in PauseDeforms)
                    {
                        DO.Update();
                        DO.AmITouched();
                    }
                    // Zero means no button was touched. The value is reset to 0 after handling, so
                    // one touch acts only once.
                    if (Objects.WhoGotTouched != 0)
                    {
                        AppMain.soundPlayer.Play((int)SE.SWITCH_BINARY, 0.8f, false);
                        switch (Objects.WhoGotTouched)
                        {
                            // Both volumes are clamped to 0 through 10 after each step. Music
                            // changes also call ChangeVol, while sound changes only update FXVol.
                            case 11:
                                {
                                    SoundSystem.FXVol--;
                                    if (SoundSystem.FXVol < 0) { SoundSystem.FXVol = 0; }
                                }
                                break;
                            
                            case 13:
                                {
                                    SoundSystem.FXVol++;
                                    if (SoundSystem.FXVol > 10) { SoundSystem.FXVol = 10; }
                                }
                                break;

                            case 12:
                                {
                                    SoundSystem.SNDVol--;
                                    if (SoundSystem.SNDVol < 0) { SoundSystem.SNDVol = 0; }
                                    AppMain.soundPlayer.ChangeVol();

                                }
                                break;

                            case 14:
                                {
                                    SoundSystem.SNDVol++;
                                    if (SoundSystem.SNDVol > 10) { SoundSystem.SNDVol = 10; }
                                    AppMain.soundPlayer.ChangeVol();
                                }
                                break;

                            // Leaves one life and kills the player with DeadTimer 1. It then
                            // enters FadeingOUT with Delay 1, so the fade ends on the next call,
                            // sets FirstMenu to MENU_STARTSCREEN and clears the tutorial flags and
                            // count.
                            case 15 :

                                {
                                    AppMain.Lives=1;
                                    AppMain.thePlayer.dead = true;
                                     AppMain.thePlayer.DeadTimer = 1;
                                    PauseState++;
                                    AppMain.Fade = false;
                                    Delay = 1;
                                    AppMain.Font.CleanAll();
                                    // Each button is removed from the scene and from
                                    // ManagedBlocks, then killed. The list itself is cleared after
                                    // the loop, because a List cannot be changed while foreach
                                    // walks it.
                                    foreach (DObjects DO in PauseDeforms)
                                    {
                                        AppMain.scene.RemoveChild(DO.sprite,false);
                                        DO.Clear();
                                        DO.KillMe();
                                        AppMain.ManagedBlocks.Remove(DO);
                                    }
                                    PauseDeforms.Clear();
                                    AppMain.FirstMenu = (int)Defs.MenuSets.MENU_STARTSCREEN;
                                    AppMain.TutDone = false;
                                    AppMain.SignalBreaking = false;
                                    Level.TutorialCount = 0;
                                }
                                break;

                            // Leaves the player state as it is, tears the buttons down the same
                            // way as ID 15, and fades out over 30 calls.
                            case 16 :
                                {
                                    PauseState++;
                                    AppMain.Fade = false;
                                    Delay = 30;
                                    AppMain.Font.CleanAll();
                                    foreach(DObjects DO in PauseDeforms)
                                    {
                                        AppMain.scene.RemoveChild(DO.sprite, false);
                                        DO.Clear();
                                        DO.KillMe();
                                        AppMain.ManagedBlocks.Remove(DO);
                                    }
                                    PauseDeforms.Clear();
                                   

                                }
                                break;
                        }
                        Objects.WhoGotTouched = 0;
                    }


                   
                    break;
              case PauseStates.FadeingOUT :
                    // Pre-decrement: a Delay of 1 ends on the first call, and 30 ends on the
                    // thirtieth.
                    if(--Delay == 0) 
                    {
                        PauseState =PauseStates.NotPausing;
                        AppMain.PauseStatus = false;
                        // Snaps the alpha to its resting value in case the steps below have not
                        // reached it when the count ends.
                        AppMain.Vign.sprite.Color.A = AppMain.Vign.AlphaValue;
                        // Lets the particle system that was held during FadeingIN run again.
                        AppMain.fire_node.mParticleSystem.HoldThem = false;

                        
                        if (VignetteVisible)
                        {
                            AppMain.InGame = false;
                            VignetteVisible = false;
                        }
                    }
                    // Alpha is moved down toward AlphaValue in steps of 0.105, then clamped so it
                    // never overshoots.
                    if (AppMain.Vign.sprite.Color.A != AppMain.Vign.AlphaValue)
                    {
                        AppMain.Vign.sprite.Color.A -= 0.105f;
                        if (AppMain.Vign.sprite.Color.A < AppMain.Vign.AlphaValue) AppMain.Vign.sprite.Color.A = AppMain.Vign.AlphaValue;
                    }
                    // Clears text on every call so nothing the menu printed stays on screen during
                    // the fade.
                    AppMain.Font.CleanAll();
                    break;
                case PauseStates.DisplayWin :
                {

                    // Runs for a single call: it builds the three victory sprites from one
                    // FileUnit template and switches to ShowVictory. Fields that are not
                    // reassigned (rotation, layer, scale, count) carry over to each Init.
                    FileUnit FX = new FileUnit();
                    FX.Xpos = (int)AppMain.thePlayer.position.X + 330; FX.Ypos = (int)AppMain.thePlayer.position.Y - 300; FX.Rotation = 0; FX.Layer = 0;
                    FX.Scale = 1;
                    FX.Count = 0;
                    // Picks a number graphic by the tens digit of LevelNumber; for example, level
                    // 23 gives UL_NUMBERS00 + 2.
                    FX.GraphicIndex =(int)Defs.TexturesUIIndex.UL_NUMBERS00+AppMain.LevelNumber/10;
                    DO = Level.DM.Init(FX);
                    DO.NoBuffersNeeded = true;
                    DO.rotationSpeed = 0.1f;
                    // The sprite starts small with RequestedScale 1.5. ShowVictory waits until
                    // scale equals RequestedScale before showing the score and awards.
                    DO.scale = 0.1f; DO.RequestedScale = 1.5f; DO.ScaleFactor = 0.07f;
                    // Init placed the sprite from FX; its position is then replaced with the
                    // camera centre.
                    DO.position = AppMain.nCamera.Center;
                    DO.Update();

                    FX.Xpos = Defs.SCREEN_WIDTH/2-128; FX.Ypos = Defs.SCREEN_HEIGHT/2;
                    FX.GraphicIndex = (int)Defs.TexturesUIIndex.UL_WIN_BACK;
                    Back = Level.DM.Init(FX);
                    // Back sits 328 left of and 128 below the camera centre, and Next takes the
                    // mirror position on the right.
                    Back.position = AppMain.nCamera.Center;
                    Back.position = AppMain.nCamera.Center;
                    Back.position.X -= 328;
                    Back.position.Y -= 128;
                    Back.Update();

                    FX.GraphicIndex = (int)Defs.TexturesUIIndex.UL_WIN_FORWARD;
                    Next = Level.DM.Init(FX);
                    Next.position = AppMain.nCamera.Center;
                    Next.position = AppMain.nCamera.Center;
                    
                    Next.position.X += 328;
                    Next.position.Y -= 128;
                    Next.Update();

                    // Hides the ship behind the victory screen.
                    AppMain.thePlayer.Invisible = true;
                    PauseState = PauseStates.ShowVictory;
                    FX = null;
                    Delay = 400;
                    AppMain.soundPlayer.Play((int)SE.IT_UNLOCKED, 0.8f, false);
                }
                break;



              case PauseStates.ShowVictory :
                {
                    // Everything before the scale test runs on every call: the clear colour, the
                    // dead player, ResetLevel, and the sprite updates that drive the growth.
                    AppMain.ClearPlayer = true;
                    AppMain.context.SetClearColor(80,133,181, 255);
                    // Level 39 shows three ending lines stepping down by 44.8; every other level
                    // shows a single cleared line.
                    if (AppMain.LevelNumber == 39)
                    {
                        AppMain.Font.PrintCentre(AppMain.nCamera.Center.X,AppMain.nCamera.Center.Y+220,UIStringTable.Get(UIStringID.ID_ending_02a),0.7f,0,true, -1, 0, 0, 0, 1, 0);
                        AppMain.Font.PrintCentre(AppMain.nCamera.Center.X, AppMain.nCamera.Center.Y + 220-44.8f, UIStringTable.Get(UIStringID.ID_ending_02b), 0.7f, 2, true, -1, 0, 0, 0, 1, 0);
                        AppMain.Font.PrintCentre(AppMain.nCamera.Center.X, AppMain.nCamera.Center.Y + 220 - 89.6f, UIStringTable.Get(UIStringID.ID_ending_02c), 0.7f, 3, true, -1, 0, 0, 0, 1, 0);
                    }
                    else
                    {
                        AppMain.Font.PrintCentre(AppMain.nCamera.Center.X,AppMain.nCamera.Center.Y+200,UIStringTable.Get(UIStringID.ID_menu_cleared),1f,0,true, -1, 0, 0, 0, 1, 0);
                    }
                    AppMain.thePlayer.dead = true;
                    AppMain.ResetLevel = true;
                    DO.Update();
                    Back.Update();
                    Next.Update();
                    for (int i = 0; i < 3; i++ )
                        if(AwardAst[i]!=null) AwardAst[i].Update();
                    // This is an exact float comparison: the awards, score text, unlock and save
                    // begin only once the number sprite's scale equals RequestedScale.
                    if (DO.scale == DO.RequestedScale) 
                    {
                            
                       
                        // Shows the level 1-based, so LevelNumber 0 prints 1.
                        AppMain.Font.PrintCentre(AppMain.nCamera.Center.X + 20, AppMain.nCamera.Center.Y + 60, (AppMain.LevelNumber + 1).ToString(), 1.8f, 8, true, -1, 0, 0, 0, 1, 0);
                        AppMain.Font.PrintCentre(AppMain.nCamera.Center.X + 10, AppMain.nCamera.Center.Y - 40, Stats.Score.ToString(), 0.8f, 1, true, -1, 0, 0, 0, 1, 0);
                        // AwardAst[0] is null only until the asteroids are built, so this block
                        // runs once per victory screen.
                        if (AwardAst[0] == null)
                        {
                            // Row i gives the X and Y offset from the camera centre for asteroid
                            // i.
                            temppos = new int[,] { {-140, 40}, {0, -140}, {150, 10} };

                            FileUnit FX = new FileUnit();
                            for (int i = 0; i < 3; i++)
                            {
                                FX.Xpos = (int)AppMain.nCamera.Center.X + temppos[i, 0]; 
                                FX.Ypos = (int)AppMain.nCamera.Center.Y + temppos[i, 1]; 
                                FX.Rotation = 0; 
                                FX.Layer = 0;
                                FX.Scale = 1;
                                FX.Count = 0;
                                int LL = AppMain.LevelNumber >= 0 ? AppMain.LevelNumber : 0;
                                // Asteroid i uses ASTEROID01, and its Ast flag is stored, when the
                                // score beats threshold column i; otherwise it uses ASTEROID02.
                                // For example, 5000 against thresholds 1000, 3000 and 8000 lights
                                // the first two.
                                if (Stats.Score > Defs.ScoreLimitsForAwards[LL,i]) 
                                { 
                                    FX.GraphicIndex = (int)Defs.TexturesUIIndex.UL_WIN_ASTEROID01;
                                   if(i==0) Stats.LevelStoreData[LL].Ast1 = true;
                                   if (i == 1) Stats.LevelStoreData[LL].Ast2 = true;
                                   if (i == 2) Stats.LevelStoreData[LL].Ast3 = true;
                                } 
                                else
                                    FX.GraphicIndex = (int)Defs.TexturesUIIndex.UL_WIN_ASTEROID02;
                                AwardAst[i] = Level.DM.Init(FX);
                                // Uses the same growth settings as the number sprite; only these
                                // sprites also set NoTouch.
                                AwardAst[i].NoTouch = true;
                                AwardAst[i].NoBuffersNeeded = true;
                                AwardAst[i].scale = 0.1f; 
                                AwardAst[i].RequestedScale = 1.5f; 
                                AwardAst[i].ScaleFactor = 0.07f;
                                AwardAst[i].Update();
                                

                            }
                            
                        }
                        
                        
                       // Unlocks the following level, wrapping past 39 to 0, so LevelNumber 39
                       // unlocks level 0.
                       int L =  AppMain.LevelNumber + 1; if (L> 39) L = 0;
                       Level.LevelsUnlocked[L] = true;

                       // A negative stored high score for the newly unlocked level is raised to 0.
                       if (Stats.LevelHiScores[L] < 0) Stats.LevelHiScores[L] = 0;

                       // bAlreadySaved limits the save to one while it stays true; nothing in this
                       // class clears it.
                       if (!AppMain.bAlreadySaved)
                       {
                           AppMain.TheStats.UpdateAndSave();
                           AppMain.bAlreadySaved = true;
                           
                       }
                    }

                    // Back is tested before Next, so if both report a touch on the same call only
                    // Back acts.
                    if (Back.AmITouched())
                    {
                        // Kills the player with DeadTimer 10, adds a life and decrements
                        // LevelNumber. It then removes every victory sprite from ManagedBlocks and
                        // the scene and nulls the statics, so the next victory rebuilds them.
                        AppMain.ResetLevel = true;
                        AppMain.thePlayer.dead = true;
                        AppMain.thePlayer.DeadTimer = 10;
                        AppMain.Lives++;
                        AppMain.LevelNumber--; 
                        AppMain.ManagedBlocks.Remove(DO);
                        AppMain.ManagedBlocks.Remove(Next);
                        AppMain.ManagedBlocks.Remove(Back);
                        for(int i=0;i<3;i++)
                        {
                            AppMain.ManagedBlocks.Remove(AwardAst[i]);
                            if (AwardAst[i] != null)
                            {
                                AwardAst[i].KillMe(); AwardAst[i] = null;
                            }
                        }
                        AppMain.scene.RemoveAllChildren(true);
                        
                        DO.KillMe(); Next.KillMe(); Back.KillMe();
                        DO = null; Next = null; Back = null;
                        AppMain.Fade = false;
                        // FadeingOUT will run for 30 calls.
                        Delay = 30;
                        
                        AppMain.Font.CleanAll();

                        AppMain.scene.RemoveAllChildren(true);
                        AppMain.WormHoleActive = false;
                        PauseState = PauseStates.FadeingOUT;
                        AppMain.thePlayer.Invisible = true;
                    }
                    else if (Next.AmITouched())
                    {
                            
                        // Uses the same teardown as Back, with a 20-call fade, one extra life,
                        // SignalBreak raised and TutorialCount advanced.
                        PauseState = PauseStates.FadeingOUT;
                        AppMain.ManagedBlocks.Remove(DO);
                        AppMain.ManagedBlocks.Remove(Next);
                        AppMain.ManagedBlocks.Remove(Back);
                        for (int i = 0; i < 3; i++)
                        {
                            AppMain.ManagedBlocks.Remove(AwardAst[i]);
                            if (AwardAst[i] != null)
                            {
                                AwardAst[i].KillMe(); AwardAst[i] = null;

                            }
                        }
                        AppMain.scene.RemoveAllChildren(true);
                        DO.KillMe(); Next.KillMe(); Back.KillMe();
                        DO = null; Next = null; Back = null;
                        AppMain.Fade = false;
                        AppMain.Lives++;
                        Delay = 20;
                        AppMain.SignalBreak = true;
                        AppMain.SignalBreaking = false;

                        Level.TutorialCount++;

                        AppMain.Font.CleanAll();
                        AppMain.WormHoleActive = false;
                        

                    }
                    
                    break;
                    
                }



                

                default :
                        System.Console.WriteLine("oops...Pause menu broken");

                break;
            }
        }
    }
    
}

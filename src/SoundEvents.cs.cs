/*
 * Schedules radio chatter as one timed event in AppMain.EM.EventList. The constructor adds itself
 * only when no EVENT_CHOOSESOUND event is listed yet, so at most one enters the list through this
 * path. Each EventUpdate call counts time at the current panic level, lowers StateOfPanic by one
 * when it is neither 0 nor 2, and fires Trigger when WhenDoIFire is reached or EM.OverRideSound is
 * set. Trigger plays a sound from the table for the panic level and speaker, pushes WhenDoIFire
 * later and swaps the speaker.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Audio;

namespace Thrustr
{
    public class SoundEvents : Event
    {
        private SoundSystem.SoundNames PickedSound;
        private int WhichSound = Defs.RANDOM_RANGE(4);
        /// <summary>
        /// False selects the Base tables and true the Cosmo tables; Trigger flips it after each
        /// sound so the two speakers alternate.
        /// </summary>
        public bool WhoTalksNext = false;
        private float Volume;

        /// <summary>
        /// Time is added to AppMain.SecondsCountUp to set the first firing. If another
        /// EVENT_CHOOSESOUND event already exists, the early return leaves this object out of the
        /// list with WhenDoIFire unset.
        /// </summary>
        public SoundEvents(int Time)
        {
            if (AppMain.EM.EventList.Find(ev => ev.EventID == Defs.EventTypes.EVENT_CHOOSESOUND) != null) return;
            WhenDoIFire = AppMain.SecondsCountUp + Time;
            EventID = Defs.EventTypes.EVENT_CHOOSESOUND;
            AppMain.EM.EventList.Add(this);

        }

        public override bool EventUpdate()
        {
            AppMain.TimeInThisPanicMode++;
            // Level 2 never decays here and level 0 is the floor. Any other level drops by one on
            // the sixth call spent at it, and the counter then starts again.
            if (AppMain.TimeInThisPanicMode > 5 && (AppMain.StateOfPanic != 0 && AppMain.StateOfPanic  != 2))
            {
                AppMain.TimeInThisPanicMode = 0;
                AppMain.StateOfPanic--;
            }

            if (AppMain.SecondsCountUp >= WhenDoIFire || AppMain.EM.OverRideSound)
            {
                // An override makes the Cosmo tables speak next, whatever the alternation was.
                if(AppMain.EM.OverRideSound) WhoTalksNext = true;
                // Resets the base time to 10 seconds from now; Trigger then adds the gap for the
                // panic level.
                WhenDoIFire = AppMain.SecondsCountUp + 10;
                Trigger();
                AppMain.EM.OverRideSound =false;
                return false;
            }
            return false;

        }

        /// <summary>
        /// WhichSound indexes eight-entry tables, so the cast value has to be 0 through 7. Each
        /// case adds a gap to the base set in EventUpdate; at panic 0 a random part of 1.7
        /// truncates to 1, giving 10 + 1 + 6 = 17 after the current time. A StateOfPanic outside 0
        /// to 2 matches no case, so the previous (or default) PickedSound and Volume are played
        /// again.
        /// </summary>
        public override void Trigger()
        {

            WhichSound = (int)Defs.RANDOM_RANGE(8f);
            switch (AppMain.StateOfPanic)
            {
                case 0 :
                    if (WhoTalksNext)
                    {
                        PickedSound = CosmoLevel1[WhichSound];
                    }
                    else
                    {
                        PickedSound = BaseLevel1[WhichSound];
                    }
                    WhenDoIFire += (int)Defs.RANDOM_RANGE(3f) + 6;
                    Volume = Defs.RANDOM_RANGE(0.2f) + 0.4f;
                    break;

                case 1:
                    if (WhoTalksNext)
                    {
                        PickedSound = CosmoLevel2[WhichSound];
                    }
                    else
                    {
                        PickedSound = BaseLevel2[WhichSound];
                    }
                    // Panic 1 cuts the extra gap to 3 plus the random part and plays louder, from
                    // 0.5 up.
                    WhenDoIFire += (int)Defs.RANDOM_RANGE(3f) + 3;
                    Volume = Defs.RANDOM_RANGE(0.3f) + 0.5f;
                    break;

                case 2:
                    if (WhoTalksNext)
                    {
                        PickedSound = CosmoLevel3[WhichSound];
                    }
                    else
                    {
                        PickedSound = BaseLevel3[WhichSound];
                    }
                    // Panic 2 adds only 1 plus the random part beyond the base of 10, and starts
                    // at volume 0.7.
                    WhenDoIFire += (int)Defs.RANDOM_RANGE(2f) + 1;
                    Volume = Defs.RANDOM_RANGE(0.4f) + 0.7f;
                    break;

            }
            AppMain.soundPlayer.Play((int)PickedSound, Volume, false);
            // Swapping after playing means the next Trigger uses the other speaker's table.
            WhoTalksNext = !WhoTalksNext;
        }

        /// <summary>
        /// Each table is indexed by WhichSound, and a repeated entry gives that sound more of the
        /// eight indexes; here SHIP_Radio_Beep01 takes three of them.
        /// </summary>
        public static SoundSystem.SoundNames[] CosmoLevel1 = new SoundSystem.SoundNames[]
        {


                                             SoundSystem.SoundNames.VOICE_Cosmonaut_Working01,
                                             SoundSystem.SoundNames.VOICE_Cosmonaut_Working02,
                                             SoundSystem.SoundNames.VOICE_Cosmonaut_Working03,
                                             SoundSystem.SoundNames.SHIP_Radio_Beep01,
                                             SoundSystem.SoundNames.SHIP_Radio_Beep01,
                                             SoundSystem.SoundNames.SHIP_Radio_Beep01,
                                             SoundSystem.SoundNames.VOICE_Cosmonaut_Working03,
                                             SoundSystem.SoundNames.VOICE_Cosmonaut_Working02
        };
        /// <summary>
        /// All four base working lines appear twice, so each one holds two indexes.
        /// </summary>
        public static SoundSystem.SoundNames[] BaseLevel1 = new SoundSystem.SoundNames[]
        {

            SoundSystem.SoundNames.VOICE_Base_Working01,
                                      SoundSystem.SoundNames.VOICE_Base_Working02,
                                      SoundSystem.SoundNames.VOICE_Base_Working03,
                                      SoundSystem.SoundNames.VOICE_Base_Working04,
                                      SoundSystem.SoundNames.VOICE_Base_Working01,
                                      SoundSystem.SoundNames.VOICE_Base_Working02,
                                      SoundSystem.SoundNames.VOICE_Base_Working03,
                                      SoundSystem.SoundNames.VOICE_Base_Working04
        };
        /// <summary>
        /// SHIP_Radio_Beep01 takes half of the eight indexes in this table.
        /// </summary>
        public static SoundSystem.SoundNames[] CosmoLevel2 = new SoundSystem.SoundNames[]
        {
            
SoundSystem.SoundNames.VOICE_Cosmonaut_Panic01,
                                             SoundSystem.SoundNames.VOICE_Cosmonaut_Panic02,
                                             SoundSystem.SoundNames.SHIP_Radio_Beep01,
                                             SoundSystem.SoundNames.SHIP_Radio_Beep01,
                                             SoundSystem.SoundNames.VOICE_Cosmonaut_Panic01,
                                             SoundSystem.SoundNames.VOICE_Cosmonaut_Panic02,
                                             SoundSystem.SoundNames.SHIP_Radio_Beep01,
                                             SoundSystem.SoundNames.SHIP_Radio_Beep01
        };
        public static  SoundSystem.SoundNames[] BaseLevel2 = new SoundSystem.SoundNames[]
        {

                                             SoundSystem.SoundNames.VOICE_Base_Panic01,
                                             SoundSystem.SoundNames.VOICE_Base_Panic02,
                                             SoundSystem.SoundNames.VOICE_Base_Panic01,
                                             SoundSystem.SoundNames.SHIP_Radio_Beep01,
                                             SoundSystem.SoundNames.VOICE_Base_Panic01,
                                             SoundSystem.SoundNames.VOICE_Base_Panic02,
                                             SoundSystem.SoundNames.SHIP_Radio_Beep01,
                                             SoundSystem.SoundNames.SHIP_Radio_Beep01
        };
        public static  SoundSystem.SoundNames[] CosmoLevel3 = new SoundSystem.SoundNames[]
        {

                                             SoundSystem.SoundNames.VOICE_Cosmonaut_Panic01,
                                             SoundSystem.SoundNames.VOICE_Cosmonaut_Panic02,
                                             SoundSystem.SoundNames.VOICE_Cosmonaut_Panic03,
                                             SoundSystem.SoundNames.SHIP_Radio_Beep01,
                                             SoundSystem.SoundNames.VOICE_Cosmonaut_Panic01,
                                             SoundSystem.SoundNames.VOICE_Cosmonaut_Panic02,
                                             SoundSystem.SoundNames.SHIP_Radio_Beep01,
                                             SoundSystem.SoundNames.SHIP_Radio_Beep01

        };
        /// <summary>
        /// BaseLevel3 uses all four panic lines, with Panic02 to Panic04 appearing twice, and a
        /// single beep.
        /// </summary>
        public static SoundSystem.SoundNames[] BaseLevel3 = new SoundSystem.SoundNames[]
        {

                                             SoundSystem.SoundNames.VOICE_Base_Panic01,
                                             SoundSystem.SoundNames.VOICE_Base_Panic02,
                                             SoundSystem.SoundNames.VOICE_Base_Panic03,
                                             SoundSystem.SoundNames.VOICE_Base_Panic04,
                                             SoundSystem.SoundNames.SHIP_Radio_Beep01,
                                             SoundSystem.SoundNames.VOICE_Base_Panic02,
                                             SoundSystem.SoundNames.VOICE_Base_Panic03,
                                             SoundSystem.SoundNames.VOICE_Base_Panic04

        };

        
    }
}

/*
 * Draws reward text as two centred lines, the second 40 below the first in Y. A static table holds
 * a title and a description string per reward, and instances keep two strings and a centre point
 * for the upDate overloads to print. PrintGame prints strings passed to it at pos.Y + 130 and
 * pos.Y + 90 without needing an instance.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.HighLevel.GameEngine2D;

namespace Thrustr
{
    public class RewardTextBox
    {
        private string String1;
        private string String2;
        private Vector2 CentPos;

        /// <summary>
        /// Seventeen rows, one per reward: column 0 holds the ID_RT_ string and column 1 the
        /// matching ID_RD_ string. The lookups run once, when the class's static fields are
        /// initialised, so the stored strings are not refreshed afterwards.
        /// </summary>
        static public string[,] RewardText = new string[17,2]{
            {UIStringTable.Get(UIStringID.ID_RT_lightyear),UIStringTable.Get(UIStringID.ID_RD_lightyear)},
            {UIStringTable.Get(UIStringID.ID_RT_spaceJunk),UIStringTable.Get(UIStringID.ID_RD_spaceJunk)},
            {UIStringTable.Get(UIStringID.ID_RT_deepSpaceTraveler),UIStringTable.Get(UIStringID.ID_RD_deepSpaceTraveler)},
            {UIStringTable.Get(UIStringID.ID_RT_cosmicCleanUp),UIStringTable.Get(UIStringID.ID_RD_cosmicCleanUp)},
            {UIStringTable.Get(UIStringID.ID_RT_fearless),UIStringTable.Get(UIStringID.ID_RD_fearless)},
            {UIStringTable.Get(UIStringID.ID_RT_livingOnTheEdge),UIStringTable.Get(UIStringID.ID_RD_livingOnTheEdge)},
            {UIStringTable.Get(UIStringID.ID_RT_hardlyOffTheGround),UIStringTable.Get(UIStringID.ID_RD_hardlyOffTheGround)},
            {UIStringTable.Get(UIStringID.ID_RT_numberCruncher),UIStringTable.Get(UIStringID.ID_RD_numberCruncher)},
            {UIStringTable.Get(UIStringID.ID_RT_theHelpingHand),UIStringTable.Get(UIStringID.ID_RD_theHelpingHand)},
            {UIStringTable.Get(UIStringID.ID_RT_flamethrower),UIStringTable.Get(UIStringID.ID_RD_flamethrower)},
            {UIStringTable.Get(UIStringID.ID_RT_asteroidCollector),UIStringTable.Get(UIStringID.ID_RD_asteroidCollector)},
            {UIStringTable.Get(UIStringID.ID_RT_interplanetary),UIStringTable.Get(UIStringID.ID_RD_interplanetary)},
            {UIStringTable.Get(UIStringID.ID_RT_spaceKing),UIStringTable.Get(UIStringID.ID_RD_spaceKing)},
            {UIStringTable.Get(UIStringID.ID_RT_deepSpaceUnlocked),UIStringTable.Get(UIStringID.ID_RD_deepSpaceUnlocked)},
            {UIStringTable.Get(UIStringID.ID_RT_fireAndIceUnlocked),UIStringTable.Get(UIStringID.ID_RD_fireAndIceUnlocked)},
            {UIStringTable.Get(UIStringID.ID_RT_weirdSpaceUnlocked),UIStringTable.Get(UIStringID.ID_RD_weirdSpaceUnlocked)},
            {UIStringTable.Get(UIStringID.ID_RT_endOfTheGalaxy),UIStringTable.Get(UIStringID.ID_RD_endOfTheGalaxy)}
        };

        public RewardTextBox()
        {
            
        }


        /// <summary>
        /// Stores the two lines and their centre; nothing is drawn until upDate is called.
        /// </summary>
        public RewardTextBox(Vector2 pos, string t1, string t2)
        {

            String1 = t1;
            String2 = t2;
            CentPos = pos;

        }


        /// <summary>
        /// vis is passed straight to PrintCentre for both lines, and the second line is drawn
        /// smaller (0.4 against 0.6).
        /// </summary>
        public void upDate(float vis)
        {

             AppMain.Font.PrintCentre(CentPos.X, CentPos.Y,String1,0.6f,-1,true,-1,0,0,0,vis,0);
             AppMain.Font.PrintCentre(CentPos.X, CentPos.Y-40,String2,0.4f,-1,true,-1,0,0,0,vis,0);
        }

        /// <summary>
        /// Passes false and From where the first overload passes true and −1, and uses the smaller
        /// scales 0.5 and 0.3.
        /// </summary>
        public void upDate(float vis, int From)
        {


            AppMain.Font.PrintCentre(CentPos.X, CentPos.Y,String1,0.5f,-1,false,From,0,0,0,vis,0);
            AppMain.Font.PrintCentre(CentPos.X, CentPos.Y - 40,String2,0.3f,-1,false,From,0,0,0,vis,0);
        }

        static public void PrintGame(float vis,Vector2 pos, string t1, string t2)
        {

            AppMain.Font.PrintCentre(pos.X, pos.Y+130,t1, 0.35f, -1, false,300, 0, 0.012f, 0.015f, vis, 0);
            AppMain.Font.PrintCentre(pos.X, pos.Y+130-40,t2, 0.39f, -1, false,300, 0, 0.012f, 0.012f, vis, 0);

        }

    }
}

/*
 * Declares three enums: the language choices, identifiers for interface text grouped by screen,
 * and a set of named colours with fixed integer values.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;

using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Thrustr
{
    /// <summary>
    /// Explicit values keep each language's number fixed if members are reordered.
    /// </summary>
    public enum UILanguage
    {
        English = 0,
        French = 1,
        German = 2,
        Italian = 3,
        Spanish = 4
    }

    /// <summary>
    /// Values are implicit and count from 0 in declaration order. ID_menu_play is 0 and
    /// ID_RT_lightyear is 8, so inserting a member shifts every later value.
    /// </summary>
    public enum UIStringID
    {
        //MENU
        ID_menu_play,
        ID_menu_settings,
        ID_menu_resume,
        ID_menu_sound,
        ID_menu_music,
        ID_menu_credits,
        ID_menu_quit,
        ID_menu_rewards,
        //REWARDS
        ID_RT_lightyear,
        ID_RD_lightyear,
        ID_RT_spaceJunk,
        ID_RD_spaceJunk,
        ID_RT_deepSpaceTraveler,
        ID_RD_deepSpaceTraveler,
        ID_RT_cosmicCleanUp,
        ID_RD_cosmicCleanUp,
        ID_RT_asteroidCollector,
        ID_RD_asteroidCollector,
        ID_RT_fearless,
        ID_RD_fearless,
        ID_RT_interplanetary,
        ID_RD_interplanetary,
        ID_RT_livingOnTheEdge,
        ID_RD_livingOnTheEdge,
        ID_RT_theHelpingHand,
        ID_RD_theHelpingHand,
        ID_RT_flamethrower,
        ID_RD_flamethrower,
        ID_RT_hardlyOffTheGround,
        ID_RD_hardlyOffTheGround,
        ID_RT_numberCruncher,
        ID_RD_numberCruncher,
        ID_RT_spaceKing,
        ID_RD_spaceKing,
        ID_RT_deepSpaceUnlocked,
        ID_RD_deepSpaceUnlocked,
        ID_RT_fireAndIceUnlocked,
        ID_RD_fireAndIceUnlocked,
        ID_RT_weirdSpaceUnlocked,
        ID_RD_weirdSpaceUnlocked,
        ID_RT_endOfTheGalaxy,
        ID_RD_endOfTheGalaxy,
        //STATISTICS
        ID_statistics_flightTime,
        ID_statistics_shipsLost,
        ID_statistics_milesTraveled,
        ID_statistics_objectsDestroyed,
        ID_statistics_rewardsUnlocked,
        ID_statistics_missilesDestroyed,
        ID_statistics_planetsDissolved,
        ID_statistics_timeBeyondTheBorder,
        ID_statistics_powerupsUsed,
        ID_statistics_longestContinuousBurn,
        ID_statistics_shortestMission,
        ID_statistics_highestScore,
        ID_statistics_asteroidsUnlocked,
        ID_statistics_3asteroidsAwarded,
        ID_ending_01,
        ID_ending_02a,
        ID_ending_02b,
        ID_ending_02c,
        ID_ending_03,
        ID_ending_04,
        ID_ending_05,
        //TUTORIAL
        ID_tutorial_01,
        ID_tutorial_02,
        ID_tutorial_03,
        //INGAME
        ID_menu_pause,
        ID_menu_cleared,
        ID_menu_gameOver
    }

    /// <summary>
    /// Every value is at most int.MaxValue (White equals it), which the enum's default int
    /// underlying type requires.
    /// </summary>
    public enum ProfileColor
    {
        Black =		0x7F000000,
        Red =		0x7F0000FF,
        Green =		0x7F00FF00,
        Blue =		0x7FFF0000,
        Cyan =		0x7FFFFF00,
        Magenta =	0x7FFF00FF,
        Yellow =	0x7F00FFFF,
        White =		0x7FFFFFFF
    }
}

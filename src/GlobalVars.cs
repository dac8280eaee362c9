using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BUTTON;
using BUTTON.Conditions;

namespace BUTTON
{
	/// <summary>
	/// Process-wide state shared by all screens; values persist across rounds until set again.
	/// </summary>
	public static class GlobalVars
	{
		private static Game1 mygame;

		/// <summary>
		/// Switching this off makes Game1 register gamer services and disable the keyboard.
		/// </summary>
		public static bool isPcBuild = true;
		public static bool isKeyboard = true;
		public static bool isCustomController = false;

		public static bool isFullScreen = false;
		public static bool isDemoMode;

		private static bool isPaused;

		//controller stufff
		public static int numControllers; 

        //survival round stuff
        private static int currentRoundNum = 0;
		private static bool slowMoRound;

		private static ControllerMode controller_mode;

		private static EnviormentInfo envInfo;

        /*
		 * Defaults from app data
		 */

        public static int PHYSICAL_SETTING_DEFAULT = 1;
        public static int CRAZY_SETTING_DEFAULT = 1;
        public static AdultContent ADULT_SETTING_DEFAULT = AdultContent.CLEAN;
		public static int NUM_STEPS_SETTING_DEFAULT = 7;
		public static int MUSIC_SETTING_DEFAULT = 1;
		public static int SOUND_SETTING_DEFAULT = 1;
		/// <summary>
		/// One entry per controller slot; Game1 initializes each to -1.
		/// </summary>
		public static int[] activeControllers = new int[4];

		// slider values of Settings.crazy and Settings.physical
		public static class Crazy { public const int OFF = 0; public const int EXTRA = 2; }
		public static class Physical { public const int OFF = 0; }
		
		/// <summary>
		/// DEBUG VARS INSIDE
		/// </summary>
		private static int maxNumStepsBack = NUM_STEPS_SETTING_DEFAULT;
        public static bool muteGO = false;
		
		/// <summary>
		/// END DEBUG VARS INSIDE
		/// </summary>

		public const int LIGHTNING_TIME = 1;
		/// <summary>
		/// Used by the mega modes to shrink sprites: a 200-pixel-wide frame is drawn 150 pixels
		/// wide.
		/// </summary>
		public const float MEGAMODE_SCALE = 0.75f;
		public const int MAX_PLAYERS = 8;
		public const int SCREEN_WIDTH = 1280;
		public const int SCREEN_HEIGHT = 720;

		/// <summary>
		/// Indexed from zero by placing, with eight entries matching MAX_PLAYERS.
		/// </summary>
		public static string[] NUMBERED_WORDS = { "First", "Second", "Third", "Fourth", "Fifth", "Sixth", "Seventh", "Eighth" };
		/// <summary>
		/// Index 0 is the win form and 1 the lose form; the past-tense array below uses the same
		/// order.
		/// </summary>
		public static string[] WIN_LOSE_WORDS = { "wins", "loses" };
        public static string[] WIN_LOSE_WORDS_PAST_TENSE = { "won", "lost" };

		public static void setGame (Game1 game)
		{
			mygame = game;
		}

		public static Game1 getGame ()
		{
			return mygame;
		}

		public static Boolean getIsPaused ()
		{
			return isPaused;
		}

		public static void setIsPaused (Boolean isPausedLocal)
		{
			isPaused = isPausedLocal;
		}

		public static void setMaxNumStepsBack (int num)
		{
			maxNumStepsBack = num;
		}

		public static int getMaxNumStepsBack ()
		{
			return maxNumStepsBack;
		}

		public static int getCurrentRoundNum ()
		{
			return currentRoundNum;
		}

		public static void setCurrentRoundNum (int roundNum)
		{
			currentRoundNum = roundNum;
		}

		public static Boolean getIsSlowMoRound ()
		{
			return slowMoRound;
		}

		public static void setIsSlowMoRound (Boolean isSlowMo)
		{
			slowMoRound = isSlowMo;
		}

		public static void setControllerMode (ControllerMode mMode)
		{
			controller_mode = mMode;
		}

		public static ControllerMode getControllerMode ()
		{
			return controller_mode;
		}

		public static void setEnvInfo (EnviormentInfo enviornmentInfo)
		{
			envInfo = enviornmentInfo;
		}

		public static EnviormentInfo getEvnInfo ()
		{
			return envInfo;
		}
	}

}

/*
 * Holds the game's fixed strings in nested static classes: user-facing messages, achievement
 * names, PlayerPrefs key names, scene names, tutorial prompts and social sharing credentials.
 * Other code reads these by name, so changing a value changes what is shown, which scene loads or
 * which saved data is found. Only two members compute anything: the store-link getter picks a link
 * based on the build configuration, and the share helper inserts a score into a fixed sentence.
 */
using System.Collections.Generic;

public static class MMConstants
{
    public static class GameConstants
    {
        public const string APP_NAME = "Munna Michael";

        public const string PRODUCT_NAME = "Munna Michael Dance & Run";

        /// <summary>
        /// Bundle identifier; the store link below carries this same id as its query value, so the
        /// two must change together.
        /// </summary>
        public const string Bundle_ID = "com.lorrevio.MunnaMichael";

        private const string APP_STORE_LINK = "https://play.google.com/store/apps/details?id=com.lorrevio.MunnaMichael";

        /// <summary>
        /// A read-only property despite its Get prefix: returns the custom-scheme deep link when
        /// the MMBuildConfig build flag is true, otherwise APP_STORE_LINK.
        /// </summary>
        public static string GetAppStoreLink
        {
            get
            {
                if( MMBuildConfig.IsWynkBuild )
                    return "psgn://getgames.info/?jump_to=gamedetails&id=44858";
                else
                    return APP_STORE_LINK;
            }
        }

        public const string SUCCESSFUL_SCORE_SHARE = "YOU ROCK! YOUR SCORE HAS BEEN SHARED SUCCESSFULLY!";

        public const string UNSUCCESSFUL_SCORE_SHARE = "OH NO! YOUR SCORE SHARE WAS UNSUCCESSFUL!";

        public const string SUCCESSFUL_PURCHASE_RESTORE = "RESTORE PURCHASE SUCCESSFUL!!";

        /// <summary>
        /// The \n is a literal line break, so the message shows on two lines wherever it is
        /// displayed.
        /// </summary>
        public const string PURCHASE_REMOVE_ADS = "YOU HAVE N'T PURCHASED \n REMOVE ADS!!";

        public const string ALREADY_PURCHASED = "DON'T WORRY... YOU ALREADY OWN THAT!";

        public const string UNSUCCESSFUL_PURCHASE = "OOPS! PURCHASE UNSUCCESSFUL!";

        public const string SUCCESSFUL_PURCHASE = "AWESOME! PURCHASE SUCCESSFUL!";

        public const string NO_INTERNET = "NO INTERNET\nCONNECTION!!";

        public const string NO_ENOUGH_GEMS = "YOU DON'T HAVE ENOUGH Gems";

        public const string NO_ENOUGH_CAPS = "YOU DON'T HAVE ENOUGH COINS";

        public const string WON_NEW_LIFE = "You have won a New Life";

        /// <summary>
        /// Texts for local notifications; each is a plain sentence with no placeholders to fill.
        /// </summary>
        public const string LOCAL_NOTIFICATION_ONE = "Hey Champ, Munna is waiting for you!";

        public const string LOCAL_NOTIFICATION_TWO = "Help Munna to fulfil his dream";

        public const string LOCAL_NOTIFICATION_THREE = "Win daily bonus points of 200 coins";

        /// <summary>
        /// Builds the share text by concatenation; for a score of 1200 the sentence begins "Its my
        /// score on 1200 on" and then continues with the fixed text.
        /// </summary>
        public static string GetShareScoreDescription(int score)
        {
            return "Its my score on " + score.ToString() + " on Munna Michael Dance & Run. Play Munna Michael Dance & Run now";
        }
    }

    /// <summary>
    /// Achievement name strings, one per goal; the constant name records the goal and its threshold
    /// (meters, coins, consecutive days, deaths, revives), and the string is the value other code
    /// reads.
    /// </summary>
    public static class AchievementsConstants
    {
        public const string Run_5000_Meters = "Teen batti chan";

        public const string Run_15000_Meters = "Super Munna";

        public const string Run_25000_Meters = "Dream runner";

        public const string Run_50000_Meters = "Ding dang runner";

        public const string Run_100000_Meters = "National champion";

        public const string Collect_5000_Coins = "Hoarder";

        public const string Collect_10000_Coins = "Stack Up";

        public const string Collect_25000_Coins = "Out of Control";

        public const string Collect_50000_Coins = "Collector";

        public const string Collect_100000_Coins = "Maharaja";

        public const string Continous_5_Days = "Mr. Regular";

        public const string Continous_10_Days = "Fanatic";

        public const string Continous_15_Days = "Devotee";

        public const string Die_100_Times = "Noob";

        public const string Use_Revive_100_Times = "Dr. Michael";

    }

    /// <summary>
    /// Key names for PlayerPrefs storage; changing a value leaves data already saved under the old
    /// key unread.
    /// </summary>
    public static class PlayerPrefsConstants
    {
        public const string IsSoundEnabled = "IsSoundEnabled";

        public const string IsTutorialPlaying = "IsTutorialPlaying";

        public const string IsMusicSetToMute = "IsMusicSetToMute";

        public const string Friends = "Friends";

        public const string IsCharacter = "IsCharacter";

        public const string BikeRideInit = "BikeRideInit";

        public const string BikeRideQuit = "BikeRideQuit";

        public const string BikeRideRestart = "BikeRideRestart";

        public const string PlayerGameDetails = "PlayerGameDetails";

        public const string SavedGameDetails = "SavedGameDetails";

        public const string RemoveAds = "RemoveAds";

        public const string RestoreClicked = "RestoreClicked";

        public const string FacebookShareDone = "FacebookShareDone";

        public const string TwitterShareDone = "TwitterShareDone";

        public const string GooglePlus = "GooglePlus";

        public const string PlayerDeadCount = "PlayerDeadCount";

        public const string PlayerReviveCount = "PlayerReviveCount";

        /// <summary>
        /// The constant name differs from its value; ReviveScreenUIManager reads the literal
        /// "IsInstalled" directly, so the two must stay equal.
        /// </summary>
        public const string isAppInstalled = "IsInstalled";

    }

    /// <summary>
    /// Scene names passed to SceneManager.LoadScene; each must match a scene name in the build
    /// settings.
    /// </summary>
    public static class Scene
    {
        public const string SplashScreen = "SplashScreen";
        public const string MainMenu = "MainMenu";
        public const string GameplayScene = "MunnaMichael_Game";

    }

    /// <summary>
    /// Tutorial prompts; \n breaks lines in the label, and the color tag in the last prompt is
    /// rich-text markup that only renders on a label with rich text enabled.
    /// </summary>
    public static class Tutorial
    {
        public const string SwipeToChangeLane = "Swipe\nLeft or Right\nto change lane";

        public const string SwipeUpToJump = "Swipe\nUp to jump";

        public const string SwipeDownToSlide = "Swipe\nDown to slide";

        public const string LittleHelp = "Collect the powerup for an awesome help!";

        public const string CollectCoin = "Collect coins to fill\nthe handkerchief bar\nto reveal\na super awesome power!";

        public const string BewareNotEasy = "You are ready now,\ngo Munna!";

        public const string MagnetHat = "Get\nthe super cool Hat\nto grab all coins\nautomatically!";

        public const string ShieldHoodie = "Get\nthe Super Hoodie\nto protect yourself\nagainst one hit!";

        public const string Multiplier = "Get the\nmultiplier\nto double up the\nscore and coins!";

        public const string EnjoyWhileItLast = "(Super Shoes active)\nEnjoy an awesome experience!";

        public const string SwipeUpToPerformWheele = "SWIPE UP TO PERFORM A <color=green>WHEELIE!!</color>";
    }

    /// <summary>
    /// Consumer key and secret for the social posting client.
    /// </summary>
    public static class TwitterConstants
    {

        public const string CONSUMER_KEY = "YOUR_TWITTER_CONSUMER_KEY";

        public const string CONSUMER_SECRET = "YOUR_TWITTER_CONSUMER_SECRET";
    }
}

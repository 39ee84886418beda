/*
 * Holds game-wide state in public static fields that any script can read or change: level counters
 * and totals, health values, play flags, key and scene-name strings, tip and objective text, and
 * store product identifiers. These fields live only in memory while the app runs. The class
 * persists just three settings, music, sound and rate-us, each through a Set and Get pair that
 * writes 1 or 0 to PlayerPrefs under the key held in MenuMusic, Sound or RateUs. Because those
 * keys are ordinary static strings, changing one makes the Get methods read a different saved
 * entry.
 */
using UnityEngine;
using UnityEngine.UI;
public static class Constant {
    public static bool IsPuppyHave=false;
    /// <summary>
    /// Level counters start at 1; 30 total levels at 10 per episode gives three episodes, as many
    /// as the episode-unlock product ids below.
    /// </summary>
    public static int currentLevel = 1;
    public static int totalLevel = 30;
    public static int totalEpisodeLevel = 10;
    public static int NumberOfLeveUnlock = 1;
	/// <summary>
	/// Selected_Level and the two health values have no initializer, so they start at 0 until
	/// another script assigns them.
	/// </summary>
	public static int Selected_Level;
	public static float Currenthealth;
	public static float maxHealth;
    public static int EnemyTaskLevelBase=0;
	public static string CurrentScene;
	public static bool Isnext=false;
    public static bool IsAdDisplayed=false;
    public static bool IsNeXtLevelUnlock = false;
    public static bool IsFirstTimeEnergyDeduct = false;
    public static bool IsWaterDrank = false;
    public static bool IsDialogShow=false;
    /// <summary>
    /// Starts at 0, and IsPlayerCanMove starts false, since neither has an initializer.
    /// </summary>
    public static int TotalEnemyToKIll;
    public static bool isPlayerAttack = false;
    public static bool IsPlayerCanMove;
    /// <summary>
    /// Plain text keys; of these, MenuMusic, Sound and RateUs are the PlayerPrefs keys used by the
    /// methods below.
    /// </summary>
    public static string level = "Level";
	public static string Episode = "Episode";
	public static string MenuMusic = "MenuMusic";
	public static string GamePlayMusic = "GamePlayMusic";
	public static string Sound = "Sound";
	public static string RateUs="RateUs";
    /// <summary>
    /// Field names and values differ here: HomeScreen holds "MainMenu" and GameplayScreen holds
    /// "GamePlay", so match on the value, not the field name.
    /// </summary>
    public static string HomeScreen = "MainMenu";
    public static string GameplayScreen = "GamePlay";
    public static string LoadingScreen = "Loading";
    /// <summary>
    /// Display text: three tips, then one objective string for each level from 1 to 30.
    /// </summary>
    public static string Tip1 = "Tip: Hunt if needed to get food. Find water and fullfil your thirst.";
    public static string Tip2 = "Tip: Keep collecting your food and drink water when required.";
    public static string Tip3 = "Tip: Maintain your energy & thirst as this is the key to survive.";
    public static string ObjectiveLvl1 = "Get ready for the real car wars! Eliminate your opponents";
    public static string ObjectiveLvl2 = "Get ready for the truck battle, Demolish the robots";
    public static string ObjectiveLvl3 = "Demolish other trucks in the arena and smash them";
    public static string ObjectiveLvl4 = "Begin wars and Destroy every other Truck!!!";
    public static string ObjectiveLvl5 = "Destroy opponent Trucks and smash them";
    public static string ObjectiveLvl6 = "Get ready for the real Truck wars! Eliminate your opponents";
    public static string ObjectiveLvl7 = "Demolish other Trucks in the arena !!!!!";
    public static string ObjectiveLvl8 = "Get ready for the real Truck wars! Eliminate your opponents";
    public static string ObjectiveLvl9 = "Begin Truck wars and Destroy every other car";
    public static string ObjectiveLvl10 = "Destroy opponent Trucks and smash them";
    public static string ObjectiveLvl11 = "Begin your Demolition Derby Survival Challenge. Destroy opponent Trucks.";
    public static string ObjectiveLvl12 = "Get ready for the real Truck wars! Eliminate your opponents";
    public static string ObjectiveLvl13 = "Get ready for the real Truck wars! Eliminate your opponents";
    public static string ObjectiveLvl14 = "Begin your Demolition Derby Survival Challenge. Destroy opponent Trucks.";
    public static string ObjectiveLvl15 = "It’s getting difficult to survive inside the jungle now! Find another COMPANION TIGER and Kill 2 Wolf, 2 Crocodile and 1 Stag!";
    public static string ObjectiveLvl16 = "Fight & kill 2 Bear, 2 Bull and 1 Zebra for survival or be killed!";
    public static string ObjectiveLvl17 = "Fight & kill 2 Rhino, 2 Fox and 1 Hen for survival or be killed!";
    public static string ObjectiveLvl18 = "Fight & kill 1 Panther, 2 Wolf and 1 Rabbit for survival or be killed!";
    public static string ObjectiveLvl19 = "Time to fight for your survival in the jungle. Kill 1 Panther, 2 Crocodile and 1 Sheep!";
    public static string ObjectiveLvl20 = "Time to fight for your survival in the jungle. Kill 2 Bear, 2 Bull and 2 Fox!";
    public static string ObjectiveLvl21 = "You need to raise your family now! The time has come to meet your female partner. Find your female Partner and Kill 1 Elephant!";
    public static string ObjectiveLvl22 = "Start your hunt and let’s fight. Kill 1 Elephant and 2 Rhino or be killed!";
    public static string ObjectiveLvl23 = "Raising your little Cubs isn’t a easy task! Protect them against other wild animals.Fight and Kill 2 Panther and 2 Rhino!";
    public static string ObjectiveLvl24 = "Time to show your love for family! Protecting your little Cubs is your first priority now! Fight and Kill 2 Panther and 1 Elephant!";
    public static string ObjectiveLvl25 = "Raising your little Cubs isn’t a easy task! Protect them against other wild animals. Fight and Kill 2 Elephant, 2 Wolf and 2 Crocodile!";
    public static string ObjectiveLvl26 = "Now you have raised your family well to fight against other wild animals. Fight and Kill 1 Lion";
    public static string ObjectiveLvl27 = "Now attack and kill with more power!  Fight and Kill 1 Lion and 1 Elephant";
    public static string ObjectiveLvl28 = "With your family and frineds now it’s easy to hunt, fight and survive in the jungle. Fight and Kill 1 Elelephant , 2 Panther and 2 Lion ";
    public static string ObjectiveLvl29 = "Now attack and kill with more power! Your little ones are grown up now. Fight and Kill 3 Lion and 2 Rhino";
    public static string ObjectiveLvl30 = "Now attack and kill with more power! Fight and Kill 2 Elelephant , 4 Lion and 3 Panther";
    /// <summary>
    /// Alternate objectives exist for levels 11, 15, 21, 23, 24 and 25; nothing in this class
    /// chooses between a level's normal and Repeat text.
    /// </summary>
    public static string ObjectiveLvl11Repeat = "You already have your companion Tiger with you so begin hunting and Fight & kill 2 Rhino 1 Rabbit and 1 Stag for survival ";
    public static string ObjectiveLvl15Repeat = "You already have your companion Tiger with you so begin hunting and Fight & kill 2 Wolf, 2 Crocodile for survival ";
    public static string ObjectiveLvl21Repeat = "You already have your female partner with you so Let's complete your further tasks and Fight & kill 1 Panther and 2 Bear";
    public static string ObjectiveLvl23Repeat = "Now you have raised your family well to fight against other wild animals and Fight & kill 2 Panther and 2 Rhino";
    public static string ObjectiveLvl24Repeat = "Now you have raised your family well to fight against other wild animals and Fight & kill 2 Panther and 1 Elephant";
    public static string ObjectiveLvl25Repeat = "Now you have raised your family well to fight against other wild animals and Fight & kill 2 Elephant, 2 Wolf and 2 Crocodile";

    /// <summary>
    /// Two more objective lines with no level number attached.
    /// </summary>
    public static string ObjectiveMeetFrined = "You have successfully found your companion. Now let's begin your hunting ";
    public static string ObjectiveMeetWife = "You have successfully found your female partner. Now let's begin your hunting ";

    public static string Package_Name= "com.examplestudio.ultimate.truck.hero.robot.battle";
    public static string More_App_URL="https://play.google.com/store/apps/developer?id=Example+Studio";
    /// <summary>
    /// Store product identifiers, eleven in all: six coin packs, one level unlock, three episode
    /// unlocks and ad removal.
    /// </summary>
    public static string InApp_Package01 = "coins2000";
	public static string InApp_Package02 = "coins4000";
	public static string InApp_Package03 = "coins6000";
	public static string InApp_Package04 = "coins10000";
	public static string InApp_Package05 = "coins20000";
	public static string InApp_Package06 = "coins50000";
	public static string InApp_Package07 = "unlocklevels";
	public static string InApp_Package08 = "unlockepisode1";
	public static string InApp_Package09 = "unlockepisode2";
	public static string InApp_Package10 = "unlockepisode3";
	public static string InApp_Package11 = "removeads";

    /// <summary>
    /// Saves true as 1 and false as 0; PlayerPrefs reaches disk on PlayerPrefs.Save or on a normal
    /// quit, and this method calls neither.
    /// </summary>
    public static void SetMusicStatus(bool state)
    {
        PlayerPrefs.SetInt(MenuMusic, state ? 1 : 0);
    }

    /// <summary>
    /// Returns true only for a stored 1: on first run the key is absent, GetInt returns its default
    /// 0, and music reads as off until SetMusicStatus(true) runs. Any other stored number, such as
    /// 2, also reads as off.
    /// </summary>
    public static bool GetMusicStatus()
    {
        if (PlayerPrefs.GetInt(MenuMusic) == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Same 1/0 encoding as the music flag, under the Sound key.
    /// </summary>
    public static void SetSoundStatus(bool state)
    {
        PlayerPrefs.SetInt(Sound, state ? 1 : 0);
    }

    /// <summary>
    /// True only when 1 is stored, so sound also reads as off on a fresh install.
    /// </summary>
    public static bool GetSoundStatus()
    {
        if (PlayerPrefs.GetInt(Sound) == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Records the rate-us flag as 1 or 0 under the RateUs key.
    /// </summary>
    public static void SetRateUsStatus(bool state)
    {
        PlayerPrefs.SetInt(RateUs, state ? 1 : 0);
    }

    /// <summary>
    /// A never-written RateUs key reads 0, so this returns false until SetRateUsStatus(true) is
    /// called.
    /// </summary>
    public static bool GetRateUsStatus()
    {
        if (PlayerPrefs.GetInt(RateUs) == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

   
}

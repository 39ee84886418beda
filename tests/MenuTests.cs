/*
 * Checks the home menu. It covers settings kept in PlayerPrefs through Constant, and level buttons
 * and locks that open as currentLevel and NumberOfLeveUnlock rise. It also covers the play path
 * through loading to GamePlay and the next-level unlock dialog. Pressable and Shown call
 * refreshLevel before reading a lone button's state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class MenuTests : GameTest
{
    [Fact]
    public void SettingsAreSavedAsOneOrZeroAndReadBack()
    {
        // GameTest clears PlayerPrefs, so every setting starts off.
        Assert.False(Constant.GetMusicStatus() || Constant.GetSoundStatus() || Constant.GetRateUsStatus());
        Constant.SetMusicStatus(true);
        Constant.SetSoundStatus(false);
        Constant.SetRateUsStatus(true);
        // The -1 default tells a missing key apart from a saved 0.
        Assert.Equal(new[] { 1, 0, 1 }, new[] { "MenuMusic", "Sound", "RateUs" }.Select(key => PlayerPrefs.GetInt(key, -1)));
        Assert.True(Constant.GetMusicStatus() && !Constant.GetSoundStatus() && Constant.GetRateUsStatus());
    }

    static LevelButtonController LevelButton(string name, int level, bool small)
    {
        var button = Make(name);
        button.AddComponent<Button>();
        var controller = button.AddComponent<LevelButtonController>();
        controller.level = level;
        controller.IsSmallLevel = small;
        controller.IsHighLevel = !small;
        controller.LevelText = Make("Text", button.transform).AddComponent<Text>();
        return controller;
    }

    static bool Pressable(LevelButtonController button)
    {
        button.refreshLevel();
        return button.GetComponent<Button>().interactable;
    }

    [Fact]
    public void LevelButtonsOpenWithProgress()
    {
        var small = LevelButton("Level 3", 3, true);
        var survival = LevelButton("Survival Mode", 14, true);
        var high = LevelButton("Level 25", 25, false);
        // Level 3 waits for currentLevel 3 and level 25 for NumberOfLeveUnlock 25, and a locked
        // high button hides its number. The button named Survival Mode, at level 14, is expected
        // pressable at progress 2.
        Constant.currentLevel = 2;
        Constant.NumberOfLeveUnlock = 24;
        Assert.False(Pressable(small));
        Assert.True(Pressable(survival));
        Assert.False(Pressable(high) || high.LevelText.gameObject.activeSelf);
        Constant.currentLevel = 3;
        Constant.NumberOfLeveUnlock = 25;
        Assert.True(Pressable(small));
        Assert.True(Pressable(high) && high.LevelText.gameObject.activeSelf);
    }

    [Fact]
    public void PlayingALevelGoesThroughLoadingToThatLevel()
    {
        Constant.SetSoundStatus(true);
        Load(Constant.HomeScreen);
        var button = Object.FindObjectsOfType<LevelButtonController>().First(b => b.level == 1);
        Constant.Selected_Level = 0;
        // Selected_Level is zeroed so that the 1 read below can come only from the pressed button,
        // which also plays clip 0 and shows Episode.
        button.OnPlayPressed();
        var sound = GameObject.FindGameObjectWithTag("Sound");
        Assert.Equal(sound.GetComponent<SoundManager>().clips[0], sound.GetComponent<AudioSource>().clip);
        Assert.True(button.Episode.activeSelf);
        Assert.Equal(1, Constant.Selected_Level);
        // One step reaches the Loading scene and three more reach GamePlay, holding a Level1 clone
        // with the player at (0, 0, -20).
        Engine.Run(Engine.Step);
        Assert.Equal(Constant.LoadingScreen, Application.loadedLevelName);
        Engine.Run(3 * Engine.Step);
        Assert.Equal(Constant.GameplayScreen, Application.loadedLevelName);
        Assert.Equal("Level1(Clone)", Object.FindObjectOfType<LevelBaseTask>().name);
        Assert.Equal(new Vector3(0, 0, -20), GameObject.FindGameObjectWithTag("Player").transform.position);
    }

    [Fact]
    public void LoadingLoadsTheCurrentScene()
    {
        // Loading goes to whichever scene Constant.CurrentScene names, here one registered for
        // this test.
        Engine.RegisterScene("Next", () => Make("Next"));
        Constant.CurrentScene = "Next";
        Load(Constant.LoadingScreen);
        Engine.Run(Engine.Step);
        Assert.Equal("Next", Application.loadedLevelName);
    }

    static LockedButtonController Lock(int level, bool small)
    {
        var overlay = Make("Lock " + level).AddComponent<LockedButtonController>();
        overlay.level = level;
        overlay.IsSmallLevel = small;
        overlay.IsMediumLevel = !small;
        overlay.menu = Object.FindObjectOfType<MainMenuScript>();
        return overlay;
    }

    static bool Shown(LockedButtonController overlay)
    {
        overlay.refreshLevel();
        return overlay.gameObject.activeSelf;
    }

    [Fact]
    public void LocksShowUntilTheirLevelIsReached()
    {
        var small = Lock(5, true);
        var medium = Lock(15, false);
        // Small lock 5 shows at progress 4 and hides at 5. Medium lock 15 hides while
        // NumberOfLeveUnlock is 15, shows at 14, and hides again at currentLevel 20.
        Constant.currentLevel = 4;
        Constant.NumberOfLeveUnlock = 15;
        Assert.True(Shown(small));
        Assert.False(Shown(medium));
        Constant.currentLevel = 5;
        Constant.NumberOfLeveUnlock = 14;
        Assert.False(Shown(small));
        Assert.True(Shown(medium));
        Constant.currentLevel = 20;
        Assert.False(Shown(medium));
    }

    [Fact]
    public void UnlockDialogOpensOnlyTheNextLevel()
    {
        Load(Constant.HomeScreen);
        var menu = Object.FindObjectOfType<MainMenuScript>();
        var nextLock = Object.FindObjectOfType<LockedButtonController>();
        var next = Object.FindObjectsOfType<LevelButtonController>().First(b => b.level == 2);
        Assert.False(next.GetComponent<Button>().interactable);
        // At progress 1, a lock two levels ahead opens no dialog, but the scene's lock does.
        // Unlocking then raises currentLevel to 2 and enables the level 2 button.
        Lock(3, true).OnLockedPressed();
        Assert.False(menu.UnlockDialog.activeSelf);
        nextLock.OnLockedPressed();
        Assert.True(menu.UnlockDialog.activeSelf);
        menu.OnUnlockPressed();
        Assert.False(menu.UnlockDialog.activeSelf || nextLock.gameObject.activeSelf);
        Assert.True(next.GetComponent<Button>().interactable);
        Assert.Equal(2, Constant.currentLevel);
    }
}

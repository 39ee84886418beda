/*
 * Drives single game components on hand-built objects, with no scene loaded: GamePlayHud's
 * level-complete dialog, SoundManager's clip playback and EnemyDamage on a collision. Each theory
 * sets the Constant statics, then calls one method or makes one contact through Engine.Contact,
 * and checks the state that results.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class BuildTests : GameTest
{
    /// <summary>
    /// Progress goes up only when the played level equals currentLevel: 3 at 3 gives 4, and 2 at 3
    /// stays 3; 30 at 30 is expected to stay 30.
    /// </summary>
    [Theory]
    [InlineData(3, 3, 4)]
    [InlineData(2, 3, 3)]
    [InlineData(30, 30, 30)]
    public void LevelCompleteRaisesProgressOnlyForFurthestLevel(int played, int reached, int after)
    {
        var hud = Make("Canvas", null, "Menu").AddComponent<GamePlayHud>();
        hud.LevelCompleteDialog = Make("Dialog", active: false);
        Constant.Selected_Level = played;
        Constant.currentLevel = reached;
        hud.ShowLevelCompleteDialog();
        Assert.True(hud.LevelCompleteDialog.activeSelf);
        Assert.Equal(after, Constant.currentLevel);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void PlaySoundPlaysIndexedClipOnlyWhenSoundIsOn(bool soundOn)
    {
        var sound = Make("Sound", null, "Sound");
        var source = sound.AddComponent<AudioSource>();
        var manager = sound.AddComponent<SoundManager>();
        manager.clips = new[] { new AudioClip("a"), new AudioClip("b") };
        Constant.SetSoundStatus(soundOn);
        manager.PlaySound(1);
        Assert.Equal(soundOn, source.isPlaying);
        Assert.Equal(soundOn ? manager.clips[1] : null, source.clip);
    }

    /// <summary>
    /// Speed here is the velocity along z. Against 100 health, 10 deals nothing, 17 deals 6, 25
    /// deals 8 and 40 deals 15; a disabled EnemyDamage deals nothing even at 40.
    /// </summary>
    [Theory]
    [InlineData(10, true, 0)]
    [InlineData(17, true, 6)]
    [InlineData(25, true, 8)]
    [InlineData(40, true, 15)]
    [InlineData(40, false, 0)]
    public void EnemyDamageDealsBandOfPlayerSpeed(float speed, bool enabled, float damage)
    {
        var player = Make("Player", null, "Player");
        player.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, speed);
        var enemy = Make("Enemy");
        var health = enemy.AddComponent<HealthScript>();
        health.startingHealth = health.currentHealth = 100;
        enemy.AddComponent<EnemyDamage>().enabled = enabled;
        Engine.Contact(player, enemy);
        Assert.Equal(100 - damage, health.currentHealth);
    }
}

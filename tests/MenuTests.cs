// Menus; level select; camera; props and effects.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

/// <summary>
/// Every test builds its scene from the static Scenes helpers and drives it by frames or seconds of
/// game time, then reads the Host for the resulting scene and quit state.
/// </summary>
public class MenuTests : SceneTest
{
    [Fact]
    public void Menu_NewGameLoadsTheStartLevel_QuitGameQuits_LoadLevelFillsTheSliderBehindTheLoadingScreen()
    {
        MainMenu();
        Frame();
        // QuitGame is checked before NewGame, because NewGame leaves the main menu on the next
        // frame.
        Find<Mainmenu>().QuitGame();
        Assert.True(Host.quitAsked);
        Find<Mainmenu>().NewGame();
        Frame();
        Assert.Equal("Level1", Host.scene);
        // The loading screen starts hidden, so the later activeSelf check can only pass if
        // LoadLevel turned it on.
        var screen = Make("Loading Screen", 0f, 0f).Hidden();
        var slider = Make("Loading Bar", 0f, 0f).Add<Slider>();
        Make("Loader", 0f, 0f).Add<mainmenuLevelLoaderLoadingBar>(l => { l.loadingScreen = screen; l.slider = slider; }).LoadLevel(3);
        Run(1.4f);
        var filled = new List<float>();
        // Samples the slider once per frame until the scene changes. The 20-frame cap ends the
        // loop even if the load never completes.
        for (int i = 0; i < 20 && Host.scene == "Level1"; i++)
        {
            Frame();
            filled.Add(slider.value);
        }
        Assert.True(screen.activeSelf);
        // LoadLevel(3) is expected to switch the host to a scene named "3".
        Assert.Equal("3", Host.scene);
        // Comparing the samples with their sorted copy proves the fill never goes down. The next
        // two checks require exactly four distinct steps, ending full at 1.
        Assert.Equal(filled.OrderBy(v => v), filled);
        Assert.Equal(4, filled.Distinct().Count());
        Assert.Equal(1f, filled.Last());
    }

    [Fact]
    public void Pause_ShowsItsCanvasAndStopsTime_ResumeStartsIt_QuitLoadsTheMainMenu()
    {
        var level = LevelOne();
        Run(0.1f);
        level.pause.Pausing();
        // Move is issued while paused, so the zero x position shows that a timeScale of 0 freezes
        // the player's motion.
        level.player.Move(1f);
        Run(0.5f);
        Assert.True(level.pause.pauseMenuCanvas.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0f, level.player.transform.position.x);
        level.pause.Resume();
        Run(0.5f);
        Assert.False(level.pause.pauseMenuCanvas.activeSelf);
        Assert.True(level.player.transform.position.x > 1f);
        level.pause.Quit();
        Frame();
        Assert.Equal("MainMenu", Host.scene);
    }

    [Fact]
    public void LevelSelect_UnlockedLevelsHideTheirLocksAndShowTheirDoors_AnUnsetTagKeepsItsLock()
    {
        // Only Level2 is stored as unlocked beforehand. Level3 has no stored value, so its lock
        // must stay visible, while the first lock is expected to hide alongside the ResetTimeScale
        // object given the Level1 tag.
        PlayerPrefs.SetInt("Level2", 1);
        Make("Time Reset", 0f, 0f).Add<ResetTimeScale>(r => r.level1Tag = "Level1");
        var locks = Enumerable.Range(0, 3).Select(i => Make("Lock", i, 0f)).ToArray();
        var doors = Enumerable.Range(0, 3).Select(i => Make("Door", i, 0f)).ToArray();
        // levelUnlocked is sized to match the three tags and the three locks.
        Make("Level Select", 0f, 0f).Add<LevelSelectManager>(m => { m.levelTags = new[] { "Level1", "Level2", "Level3" }; m.locks = locks; m.levelUnlocked = new bool[3]; });
        Make("Doors", 0f, 0f).Add<LevelButtonSwitch>(b =>
        {
            b.firstDoorLock = locks[0];
            b.secondDoorLock = locks[1];
            b.thirdDoorLock = locks[2];
            b.firstDoor = doors[0];
            b.secondDoor = doors[1];
            b.thirdDoor = doors[2];
        });
        Frame();
        Assert.Equal(new[] { false, false, true }, locks.Select(l => l.activeSelf));
        Assert.Equal(new[] { true, true, false }, doors.Select(d => d.activeSelf));
    }

    [Fact]
    public void Camera_EasesTowardThePlayerPlusItsOffset_AndTakesTheZoneOffsetOnlyInRange()
    {
        var level = LevelOne();
        var camera = Camera.main.transform;
        Run(0.1f);
        level.player.transform.position = new Vector3(16f, 0.5f);
        Frame();
        // After one frame the camera has covered a tenth of the 16-unit gap: 0 + 16 × 0.1 = 1.6.
        Near(1.6f, camera.position.x, 0.01f);
        Run(3f);
        Near(16f, camera.position.x);
        // The player's y is 0.5 in both places, but the camera settles 2.5 above it at x 16 and
        // only 1 above it at x 0. This shows the zone offset applies only while the player is in
        // range.
        Near(3f, camera.position.y);
        Assert.Equal(-10f, camera.position.z);
        level.player.transform.position = new Vector3(0f, 0.5f);
        Run(3f);
        Near(0f, camera.position.x);
        Near(1.5f, camera.position.y);
    }

    [Fact]
    public void Props_SpinBobAndPuff_EffectsRemoveThemselves_ThePromptShowsNearThePlayer()
    {
        var p = LevelOne().player;
        var fan = Make("Fan", -3f, 5f);
        fan.Add<Rigidbody2D>(r => r.gravityScale = 0f);
        fan.Add<Rotate>(r => r.rotateSpeed = 90f);
        var key = Make("Spinning Key", -4f, 5f).Add<KeyActivated>();
        var spring = Make("Spring", -6f, 0.25f).Box(0.5f, 0.5f).Box(0.6f, 0.6f, true);
        var springBody = spring.Add<Rigidbody2D>();
        spring.Add<AudioSource>();
        spring.Add<JumpingProps>(j => { j.atUpReset = 2f; j.upDownTimer = 0.5f; j.dustEffectPoint = spring; j.dust = Effect("Prop Dust"); });
        var gun = Make("Floating Gun", -8f, 3f).Add<Rigidbody2D>(r => r.gravityScale = 0f);
        gun.gameObject.Add<GunWobling>(g => { g.atUpReset = 1f; g.upDownTimer = 0.5f; });
        var timed = Make("Timed", 0f, 0f).Add<DestroyObjectOverTime>(d => d.lifeTime = 0.5f);
        var sparks = Make("Sparks", 0f, 0f).Add<ParticleSystem>(s => s.duration = 0.3f);
        sparks.gameObject.Add<DestroyFinishedParticle>();
        var prompt = Make("Prompt", 0f, 0f).Hidden();
        Make("Question", 1f, 0.5f).Add<question>(q => { q.play = prompt; q.playerRange = 1.5f; q.whatIsPlayer = Mask("Player"); });
        Run(0.1f);
        // 20 degrees after 0.1 s means the key turns at 200 degrees per second.
        Near(20f, key.transform.eulerAngles.y, 0.01f);
        // The player starts 1 unit from the question mark, inside its 1.5 range.
        Assert.True(prompt.activeSelf);
        Assert.True(springBody.velocity.y > 2f && gun.velocity.y > 1f);
        Run(0.3f);
        // Unity's overloaded equality makes destroyed objects compare equal to null. The sparks,
        // with a 0.3 s duration, are gone by 0.4 s, while the 0.5 s timed object is still alive.
        Assert.True(sparks == null && timed != null);
        Run(0.3f);
        // By 0.7 s the timed object has expired and the gun has turned to sinking, after its 0.5 s
        // upDownTimer.
        Assert.True(timed == null && gun.velocity.y < -1f);
        Run(0.3f);
        // A total of 1 s at 90 degrees per second gives a quarter turn.
        Near(90f, fan.transform.eulerAngles.z, 0.1f);
        Assert.Equal(2, Count("Prop Dust"));
        Assert.True(spring.GetComponent<AudioSource>().isPlaying);
        // At x 5 the player is 4 units from the question mark, outside its range.
        p.transform.position = new Vector3(5f, 0.5f);
        Run(0.1f);
        Assert.False(prompt.activeSelf);
    }
}

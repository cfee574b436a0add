/*
 * Drives the game end to end through a Game harness. Each test builds a Game in a using scope and
 * feeds it scripted commands such as waits, presses, taps, keys and clicks. It then checks scene
 * objects, singleton fields, PlayerPrefs, Time.timeScale and logged lines through static helpers
 * (Game.Find, Game.Get, Game.Logged, Game.Count). Assertions read whatever state the preceding
 * commands left behind, so the order of steps inside a test matters.
 */
using System.Linq;
using Fundamentals;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class PauseAndDeviceTests
{
    [Fact]
    public void DeathShowsTheDeadScreenReviveCostsBrainsAndToMainMenuShowsAnAd()
    {
        using var game = new Game("1");
        ShootController.Instance.currenChargeCount = 5;
        CharacterMainCotroll.Instance.playerHP = 25;
        game.Do(Game.Press("ShootButton"), "wait 0.1", "release");
        // Waits in 0.02 s steps until playerHP reaches 0, capped at 600 steps (12 s of game time).
        for (int i = 0; i < 600 && CharacterMainCotroll.Instance.playerHP > 0; i++) game.Do("wait 0.02");
        Assert.True(Game.Get<Animation>("Camera").IsPlaying("fade"));
        // The camera fade plays first; the dead panel appears only after the further 1.1 s wait.
        Assert.Null(Game.Find("DeadPanel"));
        game.Do("wait 1.1");
        Assert.NotNull(Game.Find("DeadPanel"));

        game.Do("click Revive Resurection");
        Assert.Null(Game.Find("DeadPanel"));
        // Reviving restores HP to 100 and charges to 30, and the HUD text follows.
        Assert.Equal(100, CharacterMainCotroll.Instance.playerHP);
        Assert.Equal(30, ShootController.Instance.currenChargeCount);
        Assert.Equal("30", Game.Get<UnityEngine.UI.Text>("GunCurrentCharges").text);
        // The 5 is only GetInt's fallback for a missing key; the stored brains count is expected
        // to be 2 after the revive.
        Assert.Equal(2, PlayerPrefs.GetInt("brains", 5));

        CharacterMainCotroll.Instance.playerHP = 25;
        // This time the loop waits for DeadPanel itself rather than for HP to reach 0.
        for (int i = 0; i < 600 && Game.Find("DeadPanel") == null; i++) game.Do("wait 0.02");
        game.Do("click Revive Resurection");
        // This revive does not succeed: a notice appears and HP stays at 0.
        Assert.NotNull(Game.Find("NoBrainsNotice"));
        Assert.Equal(0, CharacterMainCotroll.Instance.playerHP);

        // Leaving for the main menu must log a rewarded-video ad, load mainMenu and leave
        // timeScale at 1.
        game.Do("click ToMainMenu MainMenu");
        Assert.True(Game.Logged("Ads: show rewardedVideo"));
        Assert.Equal("mainMenu", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TouchPauseMenuStopsTimeAndLeadsToOptionsAndTheMainMenu()
    {
        using var game = new Game("1");
        // Escape pauses the game at timeScale 0, creates a banner and hides MainGUI.
        game.Do("key Escape", "wait 0.1");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Game.Logged("Admob: banner created"));
        Assert.Null(Game.Find("MainGUI"));
        game.Do(Game.Tap("MenuOptionsButton"), "wait 0.1");
        Assert.NotNull(Game.Find("OptionsWindow"));
        game.Do(Game.Tap("CancelButton"), "wait 0.1");
        Assert.Null(Game.Find("OptionsWindow"));
        game.Do(Game.Tap("MainMenuButton"), "wait 0.1");
        // Answering No closes the exit prompt and keeps the pause menu, whose ResumeButton is
        // still present.
        game.Do(Game.Tap("NoButton"), "wait 0.1");
        Assert.Null(Game.Find("ExitWindow"));
        Assert.NotNull(Game.Find("ResumeButton"));

        // The shoot button's x inset is checked against 400 after resuming with Classic set to
        // "False".
        PlayerPrefs.SetString("Classic", "False");
        game.Do(Game.Tap("ResumeButton"), "wait 0.1");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Game.Logged("Admob: banner deleted"));
        Assert.True(Game.Get<GUITexture>("ShootButton").pixelInset.x < 400);

        game.Do("key Escape", "wait 0.1");
        Assert.Equal(0, Time.timeScale);
        game.Do(Game.Tap("MainMenuButton"), "wait 0.1");
        // Yes confirms leaving, and 1.5 s lets the level load finish with time running again.
        game.Do(Game.Tap("YesButton"), "wait 1.5");
        Assert.Equal("mainMenu", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ShowAdPausesUntilTheAdReports()
    {
        using var game = new Game();
        float during = -1;
        ShowResult? result = null;
        // The callback captures timeScale while the ad reports, so 0 shows play was paused during
        // the ad. The callback has already run when ShowAd returns, with time restored to 1.
        ADsController.ShowAd(r => { during = Time.timeScale; result = r; });
        Assert.Equal(0, during);
        Assert.Equal(ShowResult.Skipped, result);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void AndroidImmersiveModeIsSetAtStartAndAfterResume()
    {
        // Without the android flag, no visibility call is logged.
        using (new Game()) Assert.False(Game.Logged("setSystemUiVisibility"));
        using var game = new Game(android: true);
        // The count taken at start is the baseline: pause adds none and resume adds exactly one.
        int set = Game.Count("getDecorView().setSystemUiVisibility(5894)");
        Assert.True(set > 0);
        game.Do("pause");
        Assert.Equal(set, Game.Count("setSystemUiVisibility(5894)"));
        game.Do("resume");
        Assert.Equal(set + 1, Game.Count("setSystemUiVisibility(5894)"));
        // After the resume, Continue still works and opens SaveWindow.
        game.Do(Game.Tap("ContinueButton"), "wait 0.1");
        Assert.NotNull(Game.Find("SaveWindow"));
    }

    [Fact]
    public void OverlaysShowFpsAndTouchesAndTheMouseActsAsTouch()
    {
        using var game = new Game();
        var touch = Game.Get<MouseTouchEmulator>("MouseTouchEmulator");
        // Before any input, the emulator holds a single touch in the Canceled phase.
        Assert.Equal(TouchPhase.Canceled, touch.touches.Single().phase);
        game.Do("press 100 100");
        Assert.Equal(TouchPhase.Began, touch.touches[0].phase);
        Assert.Contains("Began", GUILayout.Shown);
        game.Do("move 10 0");
        Assert.Equal((TouchPhase.Moved, new Vector2(10, 0)), (touch.touches[0].phase, touch.touches[0].deltaPosition));
        // A second press and release near the first raises tapCount to 2.
        game.Do("release", "press 110 100", "release");
        Assert.Equal(2, touch.touches[0].tapCount);

        Application.LoadLevel("1");
        game.Do("wait 1");
        // The first overlay line parses as the frame rate, expected at 49 or 50 after 1 s in level
        // 1.
        Assert.InRange(int.Parse(GUILayout.Shown.First()), 49, 50);
    }

    [Fact]
    public void EffectsLiveTheirTimeAndMusicStartsLate()
    {
        using var game = new Game();
        Application.LoadLevel("1");
        game.Do("wait 1.1");
        var music = Game.Get<AudioSource>("Music");
        // Music is scheduled later than the 1.1 s wait and has started by 0.2 s afterwards.
        Assert.True(music.startsAt > Time.realtimeSinceStartup);
        game.Do("wait 0.2");
        Assert.True(music.startsAt <= Time.realtimeSinceStartup && music.isPlaying);

        game.Do(Game.Press("ShootButton"), "wait 0.3", "release");
        Transform shell = Game.Find("Shell(Clone)").transform;
        Vector3 start = shell.position;
        Quaternion spin = shell.GetChild(0).localRotation;
        game.Do("wait 0.5");
        // The fired shell moves and its child spins. Flame is gone within 0.5 s, and the shell and
        // spark are destroyed by 2.1 s.
        Assert.NotEqual(start, shell.position);
        Assert.NotEqual(spin.eulerAngles, shell.GetChild(0).localRotation.eulerAngles);
        Assert.Null(Game.Find("Flame"));
        game.Do("wait 1.6");
        Assert.Null(Game.Find("Shell(Clone)"));
        Assert.Null(Game.Find("BulletSparc(Clone)"));

        var progressor = new GameObject("Progress").AddComponent<Progressor>();
        progressor.endValue = 10; progressor.time = 1;
        float last = -1; int completed = 0;
        progressor.onProgressEvent.AddListener(v => last = v);
        progressor.onCompleteEvent.AddListener(() => completed++);
        progressor.enabled = false;
        // Disabling and then enabling gives the progressor a fresh start before the timed run.
        progressor.enabled = true;
        game.Do("wait 1.3");
        // With time 1, the progressor reaches endValue 10 and completes once. Disabling it then
        // runs it back, passing values between 1 and 9 and ending at 0 with a second completion.
        Assert.Equal((10f, 1), (last, completed));
        progressor.enabled = false;
        game.Do("wait 0.5");
        Assert.InRange(last, 1, 9);
        game.Do("wait 0.8");
        Assert.Equal((0f, 2), (last, completed));
    }
}

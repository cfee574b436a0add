/*
 * These tests drive the menus through taps on GUI textures, key presses and click commands sent to
 * UGUI handlers. They check which scene loads, what is written to PlayerPrefs and which windows
 * open or close, for a first run and for a run with a saved level.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void NewGameStartsLevelOneAndAsksFirstWhenASaveExists()
    {
        using var game = new Game();
        game.Do(Game.Tap("NewGameButton"), "wait 1.5");
        Assert.Equal("1", Application.loadedLevelName);
        Assert.Equal(30, ShootController.Instance.currenChargeCount);
        Assert.Equal(0, ShootController.Instance.maxCharges);

        // A save is planted here so that the next New Game must ask before it overwrites anything.
        PlayerPrefs.SetString("SavedLevel", "2");
        PlayerPrefs.SetInt("MaxCharges", 60);
        game.Do("key Escape", "wait 0.1");
        game.Do(Game.Tap("MainMenuButton"), "wait 0.1");
        game.Do(Game.Tap("YesButton"), "wait 1.5");
        Assert.Equal("mainMenu", Application.loadedLevelName);
        game.Do(Game.Tap("NewGameButton"), "wait 0.1");
        // Answering No closes the question without loading a scene and keeps the saved reserve of
        // 60.
        game.Do(Game.Tap("NoButton"), "wait 0.1");
        Assert.Null(Game.Find("NewGameWindow"));
        Assert.Equal("mainMenu", Application.loadedLevelName);
        Assert.Equal(60, PlayerPrefs.GetInt("MaxCharges", 0));
        game.Do(Game.Tap("NewGameButton"), "wait 0.1");
        game.Do(Game.Tap("YesButton"), "wait 1.5");
        Assert.Equal("1", Application.loadedLevelName);
        // With the default "1", this passes whether SavedLevel was set to "1" or deleted; the
        // reserve of 0 shows the old progress is gone.
        Assert.Equal("1", PlayerPrefs.GetString("SavedLevel", "1"));
        Assert.Equal(0, ShootController.Instance.maxCharges);
    }

    [Fact]
    public void ContinueLoadsTheSavedLevelOrShowsTheNotice()
    {
        using var game = new Game();
        game.Do(Game.Tap("ContinueButton"), "wait 0.1");
        Assert.NotNull(Game.Find("SaveWindow"));
        game.Do(Game.Tap("OkButton"), "wait 0.1");
        Assert.Null(Game.Find("SaveWindow"));

        PlayerPrefs.SetString("SavedLevel", "2");
        // With a level saved, the load is not immediate: half a second in, the menu is still up,
        // and after another second level 2 has loaded.
        game.Do(Game.Tap("ContinueButton"), "wait 0.5");
        Assert.Equal("mainMenu", Application.loadedLevelName);
        game.Do("wait 1");
        Assert.Equal("2", Application.loadedLevelName);
    }

    [Fact]
    public void OptionsWindowAppliesOrCancels()
    {
        using var game = new Game();
        game.Do(Game.Tap("OptionsButton"), "wait 0.1");
        Rect handle = Game.Get<GUITexture>("ControlSlider").pixelInset;
        // Two 40-pixel moves of the handle raise Control from its default 0.5 to about 0.91.
        game.Do($"press {handle.center.x} {handle.center.y}", "move 40 0", "move 40 0", "release");
        game.Do(Game.Tap("SoundField"), Game.Tap("AlternativeField"));
        // Tapping AlternativeField clears the Classic mark, so the two layouts can't both be
        // chosen.
        Assert.False(Game.Find("ClassicFieldMark").GetComponent<GUITexture>().enabled);
        game.Do(Game.Tap("ApplyButton"), "wait 0.1");
        Assert.Null(Game.Find("OptionsWindow"));
        Assert.Equal(0.91f, PlayerPrefs.GetFloat("Control"), 2);
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("Volume"));
        Assert.Equal("False", PlayerPrefs.GetString("Sound"));
        Assert.Equal("True", PlayerPrefs.GetString("Alternative"));
        Assert.Equal("False", PlayerPrefs.GetString("Classic"));
        // Volume stays at 0.5, but the music plays at 0 because Sound is now off.
        Assert.Equal(0, Game.Get<AudioSource>("Music").volume);

        game.Do(Game.Tap("OptionsButton"), "wait 0.1");
        // On reopening, the window shows the saved Sound setting, and Cancel discards the tap that
        // would change it.
        Assert.False(Game.Find("SoundFieldMark").GetComponent<GUITexture>().enabled);
        game.Do(Game.Tap("SoundField"), Game.Tap("CancelButton"), "wait 0.1");
        Assert.Null(Game.Find("OptionsWindow"));
        Assert.Equal("False", PlayerPrefs.GetString("Sound"));
    }

    [Fact]
    public void FirstRunWritesTheDefaultSettings()
    {
        using var game = new Game();
        Assert.Equal("True", PlayerPrefs.GetString("Sound"));
        Assert.Equal("True", PlayerPrefs.GetString("Classic"));
        Assert.Equal("False", PlayerPrefs.GetString("Alternative"));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("Control"));
        Assert.Equal(0.5f, Game.Get<AudioSource>("Music").volume);
    }

    [Fact]
    public void UguiMenuContinuesWithBrainsAndOpensItsLinks()
    {
        using var game = new Game();
        // CheckGame first needs a saved level and then a brain. With no save it shows
        // NoSaveNotice, and with 0 brains it shows NoBrainsNotice.
        game.Do("click ContinueGame CheckGame");
        Assert.NotNull(Game.Find("NoSaveNotice"));
        Assert.Equal("mainMenu", Application.loadedLevelName);

        PlayerPrefs.SetString("SavedLevel", "2");
        PlayerPrefs.SetInt("brains", 0);
        game.Do("click ContinueGame CheckGame");
        Assert.NotNull(Game.Find("NoBrainsNotice"));
        PlayerPrefs.SetInt("brains", 2);
        game.Do("click ContinueGame CheckGame");
        // The default of 5 shows the key is really set: continuing spent one of the 2 brains.
        Assert.Equal(1, PlayerPrefs.GetInt("brains", 5));
        Assert.Equal("2", Application.loadedLevelName);

        Application.LoadLevel("mainMenu");
        game.Do("wait 1", "click MoreGames OpenMoreGames", "click Baner OnDown");
        Assert.True(Game.Logged("OpenURL: https://play.google.com/"));
        Assert.True(Game.Logged("OpenURL: https://twitter.com/"));
        Assert.False(Game.Get<Animation>("Baner").IsPlaying("baner"));
        // The banner animation is not playing one second after the menu loads, but it is playing
        // 2.1 seconds after the clicks.
        game.Do("wait 2.1");
        Assert.True(Game.Get<Animation>("Baner").IsPlaying("baner"));
        game.Do("click NewGame CheckGame");
        Assert.Equal("1", Application.loadedLevelName);
    }

    [Fact]
    public void UguiOptionsPanelSavesOnCloseAndAppliesOnUpdate()
    {
        using var game = new Game();
        PlayerPrefs.SetFloat("Volume", 0.25f);
        game.Do("click OptionsPanel SetActive True");
        Assert.Equal(0.25f, Game.Get<UnityEngine.UI.Slider>("VolumeOption").value);
        // Closing the panel saves the slider value of 0.8, but the music volume changes only when
        // Options.OnUpdate runs; it then becomes 0 because Sound was switched off.
        game.Do("click VolumeOption value 0.8", "click SoundOption isOn False", "click OptionsPanel SetActive False");
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("Volume"));
        Assert.Equal(0.5f, Game.Get<AudioSource>("Music").volume);
        game.Do("click Options OnUpdate");
        Assert.Equal(0, Game.Get<AudioSource>("Music").volume);
    }

    [Fact]
    public void ExitButtonsQuit()
    {
        using var game = new Game();
        game.Do(Game.Tap("ExitButton"), "wait 0.1", "gui Exit");
        Assert.True(Engine.quit);

        using var end = new Game("End");
        end.Do("gui Exit");
        Assert.True(Engine.quit);
    }
}

/*
 * These tests play level 1 through the host's text commands, covering walking, looking, shooting,
 * reloading, the scope, the HUD layout, the zombie, the pickups and the move to the next level.
 * Each test builds its own Game, so singletons such as CharacterMainCotroll.Instance and
 * ShootController.Instance point at that run's scene. Waits let simulated time pass between an
 * input and the checks on its effect.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests
{
    /// <summary>
    /// These are properties rather than fields, so each read finds the current run's objects
    /// instead of ones kept from an earlier test.
    /// </summary>
    static Transform Player => CharacterMainCotroll.Instance.transform;
    static ZombieAI Zombie => Game.Get<ZombieAI>("Zombie");

    [Fact]
    public void JoystickWalksThePlayerAndSwaysTheGun()
    {
        using var game = new Game("1");
        Vector3 gunRest = Game.Find("Gun").transform.localPosition;
        game.Do("drag Joystick 0 100");
        // Dragging the stick 100 pixels along y moves the player forward along z only; x is
        // checked to two decimal places.
        Assert.True(Player.position.z > 0.2f);
        Assert.Equal(0, Player.position.x, 2);
        // While the joystick button is held, the gun sways: half a second later MainGUI's speed is
        // above 10, the gun has left its resting position and GunForward plays.
        game.Do("click Joystick OnJoyButtonDown False", "wait 0.5");
        Assert.True(Game.Get<MainGUIController>("MainGUI").speed > 10);
        Assert.NotEqual(gunRest, Game.Find("Gun").transform.localPosition);
        Assert.True(Game.Get<Animation>("GunMesh").IsPlaying("GunForward"));
        game.Do("wait 2");
        // Two more seconds of walking are enough for a footstep, so the last one-shot on GunMesh
        // is the clip named step.
        Assert.Equal("step", Game.Get<AudioSource>("GunMesh").lastOneShot?.name);
        game.Do("click Joystick OnJoyButtonUp False", "wait 0.1");
        // z is read 0.1 s after the button is released, and it must not change over the next half
        // second, so the player stops outright instead of coasting.
        float z = Player.position.z;
        game.Do("wait 0.5");
        Assert.Equal(z, Player.position.z);
        Assert.True(Game.Get<Animation>("GunMesh").IsPlaying("GunIdle"));
    }

    [Fact]
    public void LookFieldAndDragTurnThePlayerWithinTheAngleLimit()
    {
        using var game = new Game("1");
        // On the 800 by 480 screen, 600 240 lies in LookField, which spans x from 400 to 800.
        // Moving 30 pixels right gives 30 degrees of yaw, and moving 100 pixels along y leaves the
        // camera pitch at 300, that is -60 degrees, the limit.
        game.Do("press 600 240", "move 30 0", "move 0 100", "release");
        Assert.Equal(30, Player.rotation.eulerAngles.y, 1);
        Assert.Equal(300, Game.Find("Cam").transform.localRotation.eulerAngles.x, 1);
        // A press at 100 400 lies left of LookField, so moving it leaves the yaw at 30.
        game.Do("press 100 400", "move 50 0", "release");
        Assert.Equal(30, Player.rotation.eulerAngles.y, 1);
        // Dragging LookPad 100 pixels adds 26.25 degrees, from 30 to 56.25, far less per pixel
        // than the look field.
        game.Do("drag LookPad 100 0");
        Assert.Equal(56.25f, Player.rotation.eulerAngles.y, 1);
    }

    [Fact]
    public void ShootingSpendsRoundsAtTheRateAndHurtsTheZombie()
    {
        using var game = new Game("1");
        game.Do(Game.Press("ShootButton"), "wait 0.5", "release");
        int left = ShootController.Instance.currenChargeCount;
        // From a full 30, half a second of fire leaves 25 or 26, that is four or five rounds or
        // about one every tenth of a second; the range allows for where the first shot falls.
        Assert.InRange(left, 25, 26);
        Assert.Equal(left.ToString(), Game.Get<Text>("GunCurrentCharges").text);
        Assert.True(Game.Get<ParticleSystem>("Smoke").isPlaying);
        Assert.NotNull(Game.Find("Shell(Clone)"));
        Assert.NotNull(Game.Find("BulletSparc(Clone)"));
        // The shots raise the HearController value above 50, but at this distance the zombie's HP
        // stays at 100.
        Assert.True(Game.Get<HearController>("HearController").currentValue > 50);
        Assert.Equal(100, Zombie.HP);

        game.Do("wait 5");
        // Five seconds after the shots, the zombie has come within 6 units, close enough that the
        // next burst hurts it and draws blood.
        Assert.True(Vector3.Distance(Game.Find("Zombie").transform.position, Player.position) < 6);
        game.Do(Game.Press("ShootButton"), "wait 0.3", "release");
        Assert.True(Zombie.HP < 100);
        Assert.NotNull(Game.Find("BulletBlood(Clone)"));
    }

    [Fact]
    public void ReloadFillsTheMagazineFromTheReserve()
    {
        using var game = new Game("1");
        game.Do(Game.Tap("ReloadButton"), "wait 2");
        // Reloading at the start leaves the reserve at 90, since nothing was spent.
        Assert.Equal(90, ShootController.Instance.maxCharges);
        game.Do(Game.Press("ShootButton"), "wait 0.5", "release", Game.Tap("ReloadButton"), "wait 0.5");
        Assert.True(Game.Get<AudioSource>("GunSounds").isPlaying);
        Assert.True(Game.Get<Animation>("GunArms").IsPlaying("Reload"));
        game.Do("wait 1.2");
        Assert.Equal(30, ShootController.Instance.currenChargeCount);
        // The four or five rounds spent were taken from the 90 in reserve, leaving 85 or 86 after
        // the magazine is refilled to 30.
        Assert.InRange(ShootController.Instance.maxCharges, 85, 86);

        ShootController.Instance.maxCharges = 10;
        // With 10 in reserve, four seconds of fire empty the 30-round magazine, and the reload
        // that follows with no tap can bring in only those 10, which leaves the reserve at 0.
        game.Do(Game.Press("ShootButton"), "wait 4", "release", "wait 2");
        Assert.Equal(10, ShootController.Instance.currenChargeCount);
        Assert.Equal(0, ShootController.Instance.maxCharges);

        ShootController.Instance.currenChargeCount = 0; ShootController.Instance.maxCharges = 30;
        // The check comes one second after the tap, and the magazine still reads 0; above, the
        // full 30 was read only 1.7 seconds after a tap.
        game.Do(Game.Tap("ReloadButton"), "wait 1");
        Assert.Equal(0, ShootController.Instance.currenChargeCount);
    }

    [Fact]
    public void ScopeNarrowsTheViewAndSlowsTheLook()
    {
        using var game = new Game("1");
        game.Do(Game.Tap("SnipeButton"), "wait 0.5");
        Assert.Equal(30, Game.Get<Camera>("Camera").fieldOfView, 0);
        Assert.Equal(30, Game.Get<Camera>("GunCamera").fieldOfView, 0);
        Assert.True(Game.Find("Gun").transform.localPosition.z < 0.2f);
        game.Do("press 600 240", "move 30 0", "release");
        // Through the scope, the same 30-pixel move that gave 30 degrees unscoped gives only 10, a
        // third as much.
        Assert.Equal(10, Player.rotation.eulerAngles.y, 1);
        game.Do(Game.Tap("SnipeButton"), "wait 0.5");
        Assert.Equal(60, Game.Get<Camera>("Camera").fieldOfView, 0);
    }

    [Fact]
    public void HudFollowsTheScreenAndTheClassicPreference()
    {
        using var game = new Game("1");
        // These are the layout values on the default 800 by 480 screen: the look field is the
        // right half, and the canvas reference is 1280 by 960.
        Assert.Equal(new Rect(490, 209, 76, 76).ToString(), Game.Get<GUITexture>("ShootButton").pixelInset.ToString());
        Assert.Equal(new Rect(400, 0, 400, 480).ToString(), Game.Get<GUITexture>("LookField").pixelInset.ToString());
        Assert.Equal(new Rect(96, 96, 50, 50).ToString(), Game.Get<GUITexture>("Stick").pixelInset.ToString());
        Assert.Equal(new Vector2(10, 440), Game.Get<GUIText>("LevelLabel").pixelOffset);
        Assert.Equal(24, Game.Get<GUIText>("Hint").fontSize);
        Assert.Equal(new Vector3(700, 40, 0), Game.Find("AmmoPanel").transform.position);
        Assert.Equal(new Vector2(1280, 960), Game.Get<CanvasScaler>("Canvas").referenceResolution);

        PlayerPrefs.SetString("Classic", "False");
        Screen.width = 1280; Screen.height = 720;
        // With Classic set to False and the screen at 1280 by 720, one 0.1 s wait is enough for
        // the HUD to be laid out again: the look field is the new right half, 640 wide, and the
        // shoot button moves left of x 400, where it had stood at 490.
        game.Do("wait 0.1");
        Assert.Equal(new Rect(640, 0, 640, 720).ToString(), Game.Get<GUITexture>("LookField").pixelInset.ToString());
        Assert.True(Game.Get<GUITexture>("ShootButton").pixelInset.x < 400);
    }

    [Fact]
    public void ZombiePatrolsHearsChasesAttacksAndDies()
    {
        using var game = new Game("1");
        Transform zombie = Game.Find("Zombie").transform;
        // The zombie starts on patrol, 12 units ahead along z and on the negative x side.
        Assert.Equal(12, zombie.position.z, 1);
        Assert.True(zombie.position.x < 0);
        game.Do(Game.Press("ShootButton"), "wait 0.3", "release");
        // The loop waits in 0.02 s steps, up to 600 of them or 12 seconds, and stops on the first
        // frame the player loses health, so the checks below see the moment right after the first
        // attack.
        for (int i = 0; i < 600 && CharacterMainCotroll.Instance.playerHP == 100; i++) game.Do("wait 0.02");
        // A single attack takes 25 of the player's 100 HP.
        Assert.Equal(75, CharacterMainCotroll.Instance.playerHP);
        Assert.True(Vector3.Distance(zombie.position, Player.position) < 1.6f);
        Assert.NotNull(Game.Find("Blood(Clone)"));
        Assert.True(Game.Get<Animation>("Camera").IsPlaying("hit1") || Game.Get<Animation>("Camera").IsPlaying("hit2"));

        game.Do(Game.Press("ShootButton"), "wait 1", "release");
        Assert.True(Zombie.HP <= 0);
        // Once dead, the zombie's Torso rigidbody falls under gravity.
        Assert.True(Game.Find("Torso").GetComponent<Rigidbody>().useGravity);
        game.Do("wait 4");
        // Four seconds after death the body has sunk below y 0, and six seconds later the Zombie
        // object is gone.
        Assert.True(zombie.position.y < 0);
        game.Do("wait 6");
        Assert.Null(Game.Find("Zombie"));
    }

    [Fact]
    public void AmmoAndMedicalBoxesFillUpToTheirLimits()
    {
        using var game = new Game("1");
        ShootController.Instance.maxCharges = 250;
        CharacterMainCotroll.Instance.playerHP = 80;
        Transform zombie = Game.Find("Zombie").transform;
        Vector3 patrol = zombie.position;
        // The zombie is put on the medical box for one 0.1 s wait to check that nothing logs an
        // exception, then sent back to its patrol point before the player walks.
        zombie.position = Game.Find("MedicalBox").transform.position;
        game.Do("wait 0.1");
        zombie.position = patrol;
        Assert.False(Game.Logged("Exception"));
        game.Do("click Joystick OnJoyButtonDown True", "wait 2", "click Joystick OnJoyButtonUp True");
        // The reserve ends at 260 from 250 and health at 100 from 80, so each box fills only up to
        // its limit, and both boxes are then removed.
        Assert.Equal(260, ShootController.Instance.maxCharges);
        Assert.Equal(100, CharacterMainCotroll.Instance.playerHP);
        Assert.Null(Game.Find("AmmoBox"));
        Assert.Null(Game.Find("MedicalBox"));
    }

    [Fact]
    public void LevelEndSavesAndTheNextLevelRestoresTheCharges()
    {
        using var game = new Game("1");
        game.Do(Game.Press("ShootButton"), "wait 0.3", "release");
        int left = ShootController.Instance.currenChargeCount;
        // Walking 3.2 seconds reaches the end of level 1. After 1.5 s, level 2 is loaded and saved
        // as SavedLevel, the magazine keeps the rounds left over, and the reserve reads 150.
        game.Do("click Joystick OnJoyButtonDown True", "wait 3.2", "click Joystick OnJoyButtonUp True", "wait 1.5");
        Assert.Equal("2", Application.loadedLevelName);
        Assert.Equal("2", PlayerPrefs.GetString("SavedLevel"));
        Assert.Equal(left, ShootController.Instance.currenChargeCount);
        Assert.Equal(150, ShootController.Instance.maxCharges);

        game.Do("click Joystick OnJoyButtonDown True", "wait 5");
        Assert.Equal("End", Application.loadedLevelName);
        Assert.Equal("End", PlayerPrefs.GetString("SavedLevel"));
        // End is loaded a second time, yet "Analytics: screen Ended" appears only once in the log
        // across both loads.
        Application.LoadLevel("End");
        game.Do("wait 0.1");
        Assert.Equal(1, Game.Count("Analytics: screen Ended"));
    }
}

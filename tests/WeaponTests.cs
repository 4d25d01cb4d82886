/*
 * Checks Player's weapons and steering: running out of ammo and falling back, the ammo colour
 * thresholds, the single laser, rocket targeting, and turning by touch halves, finger follow and
 * joystick. Most facts choose a weapon through typeOfWeapon and set its fire-rate prefs to zero so
 * that it fires every frame. They then advance whole frames with Step, or seconds with Run, and
 * read the Ammo text. Steering facts set touches or arrow keys and check the sign of the ship's
 * up.x.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static G;

/// <summary>Firing, ammo and steering rules of Player.</summary>
public class WeaponTests
{
    [Fact]
    public void WeaponShortOfAmmoFallsBackToWeapon1WithTheNoAmmoSound()
    {
        Boot();
        PlayerPrefs.SetInt("typeOfWeapon", 7);
        PlayerPrefs.SetFloat("fireRateWeapon7", 0);
        PlayerPrefs.SetFloat("fireRate", 0);
        Player p = Game();
        // 33 shots of 3 take 99 of 100 ammo, leaving 1, so weapon 7 is still selected.
        Step(32); // 33 plasma shots of 3
        Assert.Equal("Ammo: 1", Txt("Ammo"));
        Assert.Equal(7, p.typeOfWeapon);
        // The single remaining ammo can't pay for another shot. Within three frames the ship must
        // switch to weapon 1, show 0 ammo, glow defaultBlue and play NoAmmo.
        Step(3);
        Assert.Equal(1, p.typeOfWeapon);
        Assert.Equal("Ammo: 0", Txt("Ammo"));
        Assert.Equal(p.defaultBlue, p.GetComponent<SpriteGlow>().GlowColor);
        Assert.True(Source("NoAmmo").isPlaying);
    }

    [Fact]
    public void AmmoTextTurnsYellowAt25AndRedAt10()
    {
        Boot();
        PlayerPrefs.SetInt("typeOfWeapon", 6);
        PlayerPrefs.SetFloat("fireRateWeapon6", 0);
        Player p = Game(); // 5 ammo a frame
        Text ammo = p.ammoTxt;
        Assert.Equal(p.White, ammo.color);
        // 15 shots of 5 leave 25, which turns the text yellow; three more leave 10, which turns it
        // red.
        Step(14);
        Assert.Equal("Ammo: 25", ammo.text);
        Assert.Equal(p.Yellow, ammo.color);
        Step(3);
        Assert.Equal("Ammo: 10", ammo.text);
        Assert.Equal(p.Red, ammo.color);
    }

    [Fact]
    public void OnlyOneLaserLivesAndItGoesWhenAmmoRunsOut()
    {
        Boot();
        PlayerPrefs.SetInt("typeOfWeapon", 4);
        PlayerPrefs.SetFloat("fireRateWeapon4", 0);
        Game();
        Input.SetKey(KeyCode.LeftArrow, true); // circles clear of the walls
        Step(50);
        // However many frames fire, only one Laser clone may exist while ammo falls to 49; 55 more
        // frames use it up and the laser must be gone.
        Assert.Equal(1, Count("Laser(Clone)"));
        Assert.Equal("Ammo: 49", Txt("Ammo"));
        Step(55);
        Assert.Equal(0, Count("Laser(Clone)"));
    }

    [Fact]
    public void RocketsFireOnlyAtATargetAndHomeOnTheNearest()
    {
        Boot();
        PlayerPrefs.SetInt("typeOfWeapon", 8);
        Game();
        Step(10);
        // With no target on screen, ten frames fire no rocket and spend no ammo.
        Assert.Equal(0, Count("Rocket(Clone)"));
        Assert.Equal("Ammo: 100", Txt("Ammo"));
        Spawner spawner = Get<Spawner>();
        Spawn(spawner.smallMeteor, -2, 2);
        Spawn(spawner.smallMeteor, 6, -4);
        Step(3);
        // With two meteors present, ammo drops by 4 over three frames. The rocket must head up and
        // to the left, toward the meteor at (-2, 2), which is nearer the origin.
        Assert.Equal("Ammo: 96", Txt("Ammo"));
        Vector2 v = Find("Rocket(Clone)").GetComponent<Rigidbody2D>().velocity;
        Assert.True(v.x < -1 && v.y > 0);
    }

    [Fact]
    public void TouchOnAScreenHalfTurnsTheShipThatWay()
    {
        Boot();
        Transform ship = Game().transform;
        // x 100 lies in the left half of the screen and x 1800 in the right, so the ship turns
        // left and then right.
        Input.SetTouch(new Vector2(100, 540));
        Run(0.3f);
        Assert.True(ship.up.x < -0.5f);
        Input.SetTouch(new Vector2(1800, 540));
        Run(0.6f);
        Assert.True(ship.up.x > 0.5f);
    }

    [Fact]
    public void FingerFollowTurnsTowardTheTouchAndIgnoresArrows()
    {
        Boot();
        PlayerPrefs.SetInt("fingerFollow", 1);
        Transform ship = Game().transform;
        Input.SetKey(KeyCode.LeftArrow, true);
        // With fingerFollow on, the held left arrow must have no effect: the ship turns toward the
        // touch at (6, 0).
        Touch(new Vector3(6, 0));
        Run(0.8f);
        Assert.True(ship.up.x > 0.9f);
    }

    [Fact]
    public void JoystickModeChosenInFirstStartTurnsTheShipAlongTheStick()
    {
        Boot();
        // The first-start flow in scene 1 is Play, then choosing joystick mode.
        Load(1);
        Step();
        Click("PlayBtn");
        Step(2);
        Click("JoystickBtn");
        Transform ship = Find("Ship").transform;
        // Pressing shows JoystickBg, dragging 100 px to the right turns the ship right, and
        // releasing hides JoystickBg again.
        Input.SetTouch(new Vector2(960, 300));
        Step();
        Assert.NotNull(Find("JoystickBg"));
        Input.SetTouch(new Vector2(1060, 300));
        Run(0.8f);
        Assert.True(ship.up.x > 0.9f);
        Input.ReleaseTouch();
        Step();
        Assert.Null(Find("JoystickBg"));
    }
}

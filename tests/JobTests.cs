/*
 * End-to-end tests, one per feature of the game, each starting from Boot. The exceptions are the
 * joystick and DebugScene tests, which call Reset and build their own objects. Play is driven with
 * Step and Run, input through Input keys, a single touch and Click. Results are read from
 * PlayerPrefs, object names, texts and colours, AudioSource state, the current Scene name and
 * PlayGamesService's static records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static G;
using Object = UnityEngine.Object;

/// <summary>One test per job the game offers, through the scenes the host builds.</summary>
public class JobTests
{
    [Fact]
    public void StartUpWritesDefaultsAnimatesAndLoadsTheMenu()
    {
        Boot();
        // Boot alone is expected to have saved the defaults newbie = 1 and fireRate = 0.5.
        Assert.Equal(1, PlayerPrefs.GetInt("newbie"));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("fireRate"));
        Transform ship = Find("Ship").transform;
        var texts = new HashSet<string>();
        var colours = new HashSet<Color>();
        // Over 90 steps the loading text is sampled and may take only its four dotted forms. The
        // ship's glow must show more than two colours. The ship must turn more than 0.1 away from
        // straight up.
        for (int i = 0; i < 90; i++)
        {
            Step();
            texts.Add(Txt("Loading"));
            colours.Add(ship.GetComponent<SpriteGlow>().GlowColor);
        }
        Assert.Subset(texts, new HashSet<string> { "Loading", "Loading.", "Loading..", "Loading..." });
        Assert.True(colours.Count > 2);
        Assert.True(Vector3.Distance(ship.up, Vector3.up) > 0.1f);
        Assert.True(Source("MainMusic").isPlaying);
        // 1.2 s later the menu is loaded. Its first edge is drawn at alpha 0.5 or more, and the
        // fourth edge is tagged Wall.
        Run(1.2f);
        Assert.Equal("MainMenu", Scene);
        Assert.True(Find("Edge1").GetComponent<SpriteRenderer>().color.a >= 0.5f);
        Assert.Equal("Wall", Find("Edge4").tag);
    }

    [Fact]
    public void MainMenuShowsBestAndCashAndItsButtonsLeadOn()
    {
        Boot();
        PlayerPrefs.SetInt("BestScore", 120);
        PlayerPrefs.SetInt("cash", 33);
        Load(1);
        Run(4);
        // Best and Cash come from the values saved before Load.
        Assert.Equal("1.0", Txt("Version"));
        Assert.Equal("Best: 120", Txt("Best"));
        Assert.Equal("Cash: 33", Txt("Coins"));
        Assert.True(Count("SmallMeteor(Clone)") > 0);
        // Each route reloads the scene first. PlayBtn is expected to lead to FirstStart on the
        // first press and to Game on the next, so the first visit leaves state that survives the
        // reload.
        var routes = new[] { ("PlayBtn", "FirstStart"), ("PlayBtn", "Game"), ("OptionsBtn", "Options"), ("UpgradesBtn", "Upgrades"), ("ManualBtn", "Tutorial"), ("FirstManualBtn", "TutorialPlay") };
        foreach (var (button, scene) in routes)
        {
            Load(1);
            Step();
            Click(button);
            Step();
            Assert.Equal(scene, Scene);
        }
        // ExitBtn is checked through Application.quitting. The handler is removed again so it
        // cannot fire in later tests.
        bool quit = false;
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        Load(1);
        Step();
        Click("ExitBtn");
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void FirstStartSavesTheControlChoiceKeepsTheShipInAndPlays()
    {
        Boot();
        Load(1);
        Step();
        Click("PlayBtn");
        Step(2);
        Assert.Equal("FirstStart", Scene);
        // FingerBtn saves fingerFollow 1, turns itself green (0.3, 1, 0.3) and turns ClassicBtn
        // grey.
        Click("FingerBtn");
        Assert.Equal(1, PlayerPrefs.GetInt("fingerFollow"));
        Assert.Equal(new Color(0.3f, 1f, 0.3f), Find("FingerBtn").GetComponent<Image>().color);
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f), Find("ClassicBtn").GetComponent<Image>().color);
        Transform ship = Find("Ship").transform;
        float top = 0;
        // Over 300 steps the ship's highest y must fall between 2.5 and 3.2, so it is kept from
        // flying off the top. The choice is still saved after the move to Game.
        for (int i = 0; i < 300; i++)
        {
            Step();
            top = Math.Max(top, ship.position.y);
        }
        Assert.InRange(top, 2.5f, 3.2f);
        Click("PlayBtn");
        Step();
        Assert.Equal("Game", Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("fingerFollow"));
    }

    [Fact]
    public void TheShipThrustsAndAnArrowKeyTurnsIt()
    {
        Boot();
        Transform ship = Game().transform;
        // Holding the left arrow for 0.5 s must take the ship more than 0.3 from the origin. It
        // must also turn the ship's up vector past x = -0.9, almost pointing left.
        Input.SetKey(KeyCode.LeftArrow, true);
        Run(0.5f);
        Assert.True(ship.position.magnitude > 0.3f);
        Assert.True(ship.up.x < -0.9f);
    }

    [Fact]
    public void Weapon1FiresAtItsRateAndSpendsAmmo()
    {
        Boot();
        Game();
        // One bullet and 99 ammo right after Game mean a first shot is fired at once from 100.
        Assert.Equal(1, Count("Bullet(Clone)"));
        Assert.Equal("Ammo: 99", Txt("Ammo"));
        Assert.Equal("Cash: 0", Txt("Cash"));
        // There is no second shot at 0.4 s, but ammo is 98 at 0.6 s. The interval lies between 0.4
        // and 0.6 s, which fits the default fireRate of 0.5.
        Run(0.4f);
        Assert.Equal("Ammo: 99", Txt("Ammo"));
        Run(0.2f);
        Assert.Equal("Ammo: 98", Txt("Ammo"));
        Assert.Equal(Color.white, Find("Ammo").GetComponent<Text>().color);
        // A shot launched in a slowed frame (as DebugScene holds it) keeps its speed.
        Player p = Get<Player>();
        foreach (GameObject shot in new[] { p.bullet, p.bulletPlazma })
        {
            float[] speeds = new float[2];
            for (int i = 0; i < 2; i++)
            {
                // i = 0 gives timeScale 1 and i = 1 gives 0.5. The two measured speeds must agree
                // to three decimals.
                Time.timeScale = 1f - i / 2f;
                GameObject s = Spawn(shot, 0, 0);
                Step();
                speeds[i] = s.GetComponent<Rigidbody2D>().velocity.magnitude;
            }
            Assert.Equal(speeds[0], speeds[1], 3);
        }
    }

    [Fact]
    public void SpawnersBringMeteorsDotsEnemiesUnlockedPickupsAndAComet()
    {
        Boot();
        // lockWeapon3 is set to 0 before the game starts.
        PlayerPrefs.SetInt("lockWeapon3", 0);
        Game().gameObject.SetActive(false); // out of harm's way
        var seen = new HashSet<string>();
        // Steps until a comet has appeared or 5500 steps have passed, collecting every object name
        // seen. Only one name starting with Weapon may appear, Weapon4, and the comet must fly
        // into view.
        for (int i = 0; i < 5500 && !seen.Contains("Comet(Clone)"); i++)
        {
            Step();
            seen.UnionWith(Object.FindObjectsOfType(typeof(Transform)).Select(t => t.name));
        }
        Assert.Subset(seen, new HashSet<string> { "SmallMeteor(Clone)", "BigMeteor(Clone)", "AmmoDot(Clone)", "Enemy1(Clone)", "Enemy2(Clone)",
            "EnemyBullet(Clone)", "EnemyBulletHoming(Clone)", "Weapon4(Clone)", "Comet(Clone)" });
        Assert.Single(seen, n => n.StartsWith("Weapon"));
        Assert.True(FliesIntoView(Find("Comet(Clone)").transform));
    }

    [Fact]
    public void AShotDestroysAMeteorAndScores()
    {
        Boot();
        Load(1, 2);
        // A small meteor 1.5 above the origin is shot within 0.3 s. It is gone, one
        // MeteorExplosion is left and the score is 10.
        GameObject meteor = Spawn(Get<Spawner>().smallMeteor, 0, 1.5f);
        Run(0.3f);
        Assert.True(meteor == null);
        Assert.Equal(1, Count("MeteorExplosion(Clone)"));
        Assert.Equal("Score: 10", Txt("Score"));
    }

    [Fact]
    public void PickupsAddAmmoChangeTheWeaponAndSaveCash()
    {
        Boot();
        PlayerPrefs.SetInt("typeOfWeapon", 6);
        Player p = Game();
        // With typeOfWeapon 6, 0.9 s of firing brings ammo to 90. The ammo pickup adds 5 (95), and
        // the weapon pickup refills it to 100 and sets the glow to reverseYellow.
        Run(0.9f);
        Assert.Equal("Ammo: 90", Txt("Ammo"));
        Spawner spawner = Get<Spawner>();
        Spawn(spawner.ammo, p.transform.position.x, p.transform.position.y);
        Step(2);
        Assert.Equal("Ammo: 95", Txt("Ammo"));
        Spawn(Get<SpawnerWeapon>().weapons[1], p.transform.position.x, p.transform.position.y);
        Step(3);
        Assert.Equal("Ammo: 100", Txt("Ammo"));
        Assert.Equal(p.reverseYellow, p.GetComponent<SpriteGlow>().GlowColor);
        // The big meteor's Ammo drop pays 1 cash, which is saved and posted to the cash
        // leaderboard.
        Spawn(spawner.bigMeteor.GetComponent<Meteor>().Ammo, p.transform.position.x, p.transform.position.y);
        Step(2);
        Assert.Equal("Cash: 1", Txt("Cash"));
        Assert.Equal(1, PlayerPrefs.GetInt("cash"));
        Assert.Equal(1, PlayGamesService.BestScores["LEADERBOARD_CASH_ID"]);
    }

    [Fact]
    public void ShieldFollowsTheShipAndSpendsAChargePerHit()
    {
        Boot();
        // With shield 2 the shield sits on the ship, icons 1 and 2 show and icon 3 does not.
        PlayerPrefs.SetInt("shield", 2);
        Player p = Game();
        Step();
        GameObject shield = Find("Shield(Clone)");
        Assert.Equal(p.transform.position, shield.transform.position);
        Assert.NotNull(Find("ShieldTheme1"));
        Assert.NotNull(Find("ShieldIcon2"));
        Assert.Null(Find("ShieldIcon3"));
        // Two meteors spawned 0.75 to the ship's right each cost one charge and score 10. After
        // the second hit the shield and its icons are gone, the ship is alive and the score is 20.
        for (int hit = 1; hit <= 2; hit++)
        {
            Spawn(Get<Spawner>().smallMeteor, p.transform.position.x + 0.75f, p.transform.position.y);
            Step(2);
        }
        Assert.True(shield == null);
        Assert.Null(Find("ShieldIcon1"));
        Assert.True(p.gameObject.activeSelf);
        Assert.Equal("Score: 20", Txt("Score"));
    }

    [Fact]
    public void HittingAWallEndsTheGameAndSavesTheNewBest()
    {
        Boot();
        Load(1, 2);
        Spawn(Get<Spawner>().smallMeteor, 0, 1.5f);
        Player p = Get<Player>();
        // After 2.5 s without input the ship is off, with one ExplosionBlue and the game-over
        // panel shown. Time runs at 0.2 and the best of 10 is saved and posted. lifeToAds is 7,
        // one below the 8 it is refilled to.
        Run(2.5f);
        Assert.False(p.gameObject.activeSelf);
        Assert.Equal(1, Count("ExplosionBlue(Clone)"));
        Assert.NotNull(Find("GameOverPanel"));
        Assert.Null(Find("PauseBtn"));
        Assert.Equal(0.2f, Time.timeScale);
        Assert.Equal("Your Score: 10", Txt("YourScore"));
        Assert.Equal(10, PlayerPrefs.GetInt("BestScore"));
        Assert.Equal(10, PlayGamesService.BestScores["LEADERBOARD_BEST_SCORE_ID"]);
        Assert.Equal(1, PlayGamesService.AchievementSteps["YOUR_ACHIEVEMENT_ID_DEATHS_WELL"]);
        Assert.Contains("YOUR_ACHIEVEMENT_ID_SKELETON_IN_MY_ROOM", PlayGamesService.UnlockedAchievements);
        Assert.Equal(7, PlayerPrefs.GetInt("lifeToAds"));
    }

    [Fact]
    public void PauseResumesAndATappedCometPaysAndPauses()
    {
        Boot();
        Game();
        // Pause sets timeScale 0 and Resume sets it back to 1, closing the pause menu.
        Click("PauseBtn");
        Assert.Equal(0f, Time.timeScale);
        Click("ResumeBtn");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Find("PauseMenu"));
        Input.SetKey(KeyCode.LeftArrow, true); // circles clear of the walls while the comet flies in
        GameObject comet = Spawn(Get<SpawnComet>().ObjectsToSpawn[0], 0, 0);
        Assert.True(FliesIntoView(comet.transform));
        // A touch on the comet, one step, then release. The comet is gone, 20 cash is saved and
        // the game is paused, until MenuBtn loads the menu with timeScale 1 again.
        Touch(comet.transform.position);
        Step();
        Input.ReleaseTouch();
        Assert.True(comet == null);
        Assert.Equal(20, PlayerPrefs.GetInt("cash"));
        Assert.Equal(0f, Time.timeScale);
        Click("MenuBtn");
        Step();
        Assert.Equal("MainMenu", Scene);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void UpgradesBuyUnlockAndEarnCash()
    {
        Boot();
        PlayerPrefs.SetInt("cash", 100);
        Load(1, 3);
        // Starting from 100 cash, Upgrade1 costs 10 (90 left) and lowers fireRate from 0.5 to 0.4
        // at level 1.
        Click("Upgrade1");
        Step();
        Assert.Equal(90, PlayerPrefs.GetInt("cash"));
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("fireRate"), 4);
        Assert.Equal("Lvl: 1", Txt("Upgrade1Level"));
        // Unlock1 costs 50 (40 left), clears lockWeapon1 and replaces the unlock button with
        // WeaponShow1.
        Click("Unlock1");
        Step();
        Assert.Equal(40, PlayerPrefs.GetInt("cash"));
        Assert.Equal(0, PlayerPrefs.GetInt("lockWeapon1"));
        Assert.Null(Find("Unlock1"));
        Assert.NotNull(Find("WeaponShow1"));
        // EarnCashBtn adds 20 (60), saves and posts the total, and then disables itself.
        Click("EarnCashBtn");
        Step();
        Assert.Equal("Cash: 60", Txt("Cash"));
        Assert.Equal(60, PlayerPrefs.GetInt("cash"));
        Assert.Equal(60, PlayGamesService.BestScores["LEADERBOARD_CASH_ID"]);
        Assert.False(Find("EarnCashBtn").GetComponent<Button>().interactable);
    }

    [Fact]
    public void OptionsChangeVolumesAtOnceSaveResetAndDeleteAll()
    {
        Boot();
        Load(4);
        Step();
        Slider music = Find("MusicSlider").GetComponent<Slider>();
        Assert.Equal(0.75f, music.value);
        // The slider change reaches the music volume on the next step, before any save.
        music.value = 0.2f;
        Find("ShieldToggle").GetComponent<Toggle>().isOn = false;
        Step();
        Assert.Equal(0.2f, Source("MainMusic").volume, 4);
        Click("SaveBtn");
        Assert.Equal(0.2f, PlayerPrefs.GetFloat("musicScale"));
        Assert.Equal(0, PlayerPrefs.GetInt("shieldAnimacion"));
        // DefaultBtn resets the controls only: the saved musicScale stays 0.2.
        Click("DefaultBtn");
        Assert.Equal(0.75f, music.value);
        Assert.True(Find("ShieldToggle").GetComponent<Toggle>().isOn);
        Assert.Equal(0.2f, PlayerPrefs.GetFloat("musicScale"));
        Click("JoystickBtn");
        Assert.Equal(2, PlayerPrefs.GetInt("fingerFollow"));
        Assert.Equal(new Color(0.3f, 1f, 0.3f), Find("JoystickBtn").GetComponent<Image>().color);
        // DeleteAll takes effect only after YesBtn confirms it, and the confirmation panel closes.
        Click("DeleteAllBtn");
        Click("YesBtn");
        Assert.Equal(0, PlayerPrefs.GetInt("Profile"));
        Assert.Null(Find("DeleteAllPanel"));
    }

    [Fact]
    public void ManualsShowDriftingMeteorsBurstingShotsAndABobbingDot()
    {
        Boot();
        Load(6);
        Transform dot = Find("Dot").transform;
        float low = 0, high = 0;
        // The dot must dip below -0.95 and then rise above 0.95 within 250 steps. high is tracked
        // only once low has passed -0.9, so it measures the rise after a dip.
        for (int i = 0; i < 250; i++)
        {
            Step();
            low = Math.Min(low, dot.position.y);
            if (low < -0.9f) high = Math.Max(high, dot.position.y);
        }
        Assert.True(low < -0.95f && high > 0.95f);
        Assert.True(Count("SmallMeteor(Clone)") > 0);
        Assert.True(Find("EnemyBulletExplosion(Clone)").transform.position.y > -4);
        Assert.Null(Find("ScoreManager"));
        // A shot or shield that touches a meteor or its parts here destroys them without a score.
        Meteor big = Get<Spawner>().bigMeteor.GetComponent<Meteor>();
        // A trigger object at (0, 3), tagged first Bullet and then Shield, touches a big meteor
        // and then a set of its parts.
        var hit = new GameObject("Hit");
        hit.transform.position = new Vector3(0, 3);
        hit.AddComponent<CircleCollider2D>().isTrigger = true;
        foreach (var (tag, target) in new[] { ("Bullet", big.gameObject), ("Shield", big.meteorDestroyed) })
        {
            hit.tag = tag;
            GameObject spawned = Spawn(target, 0, 3);
            Step(3);
            // Each target must be destroyed or left with no children.
            Assert.True(spawned == null || spawned.transform.childCount == 0);
        }
        Assert.Equal(0, Count("Part0"));
        Assert.DoesNotContain("Exception", Log.ToString());
        Click("MenuBtn");
        Step();
        Assert.Equal("MainMenu", Scene);
        // With newbie 0, PlayBtn in the scene from Load(7) leads straight to Game.
        PlayerPrefs.SetInt("newbie", 0);
        Load(7);
        Step();
        Click("PlayBtn");
        Step();
        Assert.Equal("Game", Scene);
    }

    [Fact]
    public void PlayGamesSignsInCountsEventsAndShowsItsScreens()
    {
        Boot();
        Load(1);
        Step();
        // Sign-in has happened by the first step of the menu.
        Assert.True(PlayGamesService.IsSignedIn);
        Load(2);
        Spawn(Get<Spawner>().smallMeteor, 0, 1.5f);
        Step();
        // A meteor spawned in the game adds one step to ART_OF_WAR_3 within one frame. The death
        // 2.5 s later adds one step to YOUR_ACHIEVEMENT_ID_1. The two buttons then log the current
        // records.
        Assert.Equal(1, PlayGamesService.AchievementSteps["ACHIEVEMENT_ART_OF_WAR_3_ID"]);
        Run(2.5f);
        Assert.Equal(1, PlayGamesService.AchievementSteps["YOUR_ACHIEVEMENT_ID_1"]);
        Click("AchievementsBtn");
        Click("LeaderboardBtn");
        Assert.Contains("Achievement YOUR_ACHIEVEMENT_ID_SKELETON_IN_MY_ROOM: steps 0, unlocked True", Log.ToString());
        Assert.Contains("Leaderboard LEADERBOARD_BEST_SCORE_ID: best 10", Log.ToString());
    }

    [Fact]
    public void OneAudioManagerPlaysSoundsScaledByTheirSetting()
    {
        Boot();
        Load(1, 4);
        Step();
        // Loading two scenes in turn must still leave exactly one AudioManager.
        Assert.Single(Object.FindObjectsOfType(typeof(AudioManager)));
        Find("SfxSlider").GetComponent<Slider>().value = 0.5f;
        Find("SoundsSlider").GetComponent<Slider>().value = 0.25f;
        Step();
        // After the slider changes, the button plays at 0.5 and the explosion at 0.25, while the
        // music keeps its default of 0.75.
        Assert.Equal(0.5f, Source("Button").volume);
        Assert.Equal(0.75f, Source("MainMusic").volume);
        Assert.Equal(0.25f, Source("Explosion_ship").volume);
        Assert.False(Source("Button").isPlaying);
        Click("MenuBtn");
        Assert.True(Source("Button").isPlaying);
    }

    [Fact]
    public void JoysticksTurnADragIntoAnInputOfLengthUpToOne()
    {
        Reset();
        RectTransform Pad(string name, Vector3 at)
        {
            // Pad builds a 200 × 200 background with one handle child.
            var bg = (RectTransform)new GameObject(name, typeof(RectTransform)).transform;
            bg.sizeDelta = new Vector2(200, 200);
            bg.position = at;
            var handle = (RectTransform)new GameObject(name + "Handle", typeof(RectTransform)).transform;
            handle.SetParent(bg);
            return bg;
        }
        FixedJoystick fixedStick = new GameObject("Fixed").AddComponent<FixedJoystick>();
        fixedStick.background = Pad("FixedBg", new Vector3(300, 300));
        fixedStick.handle = (RectTransform)fixedStick.background.GetChild(0);
        PlayerPrefs.SetInt("fingerFollow", 2);
        FloatingJoystick floating = new GameObject("Floating").AddComponent<FloatingJoystick>();
        floating.background = Pad("FloatingBg", Vector3.zero);
        floating.handle = (RectTransform)floating.background.GetChild(0);
        PlayerExample walker = new GameObject("Walker").AddComponent<PlayerExample>();
        walker.joystick = fixedStick;
        walker.moveSpeed = 2;
        Step();
        Assert.False(floating.background.gameObject.activeSelf);
        // The fixed pad is centred at (300, 300), so a touch at (350, 300) is 50 px right: half of
        // 100, giving Horizontal 0.5 and the handle at (50, 0). The walker follows it to x > 0.03.
        // The floating pad, active under fingerFollow 2, appears only while a touch lasts.
        Input.SetTouch(new Vector2(350, 300));
        Step();
        Assert.Equal(0.5f, fixedStick.Horizontal, 4);
        Assert.Equal(new Vector2(50, 0), fixedStick.handle.anchoredPosition);
        Assert.True(walker.transform.position.x > 0.03f);
        Assert.True(floating.background.gameObject.activeSelf);
        // The offset (50, 100) from the fixed pad has length about 112, so its input is cut to
        // length 1. The floating pad opened at the first touch, (350, 300), so it reads (0, 1)
        // with its handle at (0, 100).
        Input.SetTouch(new Vector2(350, 400));
        Step();
        Assert.Equal(1f, new Vector2(fixedStick.Horizontal, fixedStick.Vertical).magnitude, 4);
        Assert.Equal(new Vector2(0, 1), new Vector2(floating.Horizontal, floating.Vertical));
        Assert.Equal(new Vector2(0, 100), floating.handle.anchoredPosition);
        Input.ReleaseTouch();
        // On release both sticks read zero, the fixed handle goes back to centre and the floating
        // pad hides.
        Step();
        Assert.Equal(0f, fixedStick.Horizontal + floating.Vertical);
        Assert.Equal(Vector2.zero, fixedStick.handle.anchoredPosition);
        Assert.False(floating.background.gameObject.activeSelf);
    }

    [Fact]
    public void DebugSceneHoldsTheTimeScale()
    {
        Reset();
        // TimeSpeed 0.5 is applied on the first step and again after the test writes 1.
        new GameObject("Debug").AddComponent<DebugScene>().TimeSpeed = 0.5f;
        Step();
        Assert.Equal(0.5f, Time.timeScale);
        Time.timeScale = 1f;
        Step();
        Assert.Equal(0.5f, Time.timeScale);
    }
}

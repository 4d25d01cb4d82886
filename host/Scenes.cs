/*
 * Builds every scene in code when SceneManager reports it loaded. Setup registers Build, and Build
 * clears the root list, adds a tagged camera, then calls the builder chosen by the scene's name.
 * Builders create objects through Obj, which parks parentless ones inactive in roots. Template
 * takes an object back out of roots so it is never switched on and only sits in fields as a source
 * object. Shared state lives in static fields, so inside a builder Ui must run before any Btn, and
 * MeteorTemplates before Spawner or Enemy. Script fields are filled by reflection through Set,
 * which skips names the type lacks.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code with their inspector values, in place of the engine's scene
/// files (shared/scenes.md). Roots are built inactive and switched on together at the end, so every
/// Awake sees its fields set.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Parentless objects of the scene being built; Build clears it first and activates every entry
    /// last, so only this scene's objects are switched on.
    /// </summary>
    static readonly List<GameObject> roots = new List<GameObject>();
    /// <summary>
    /// Set by Ui and read by Btn, which adds this manager's click sound to every button; a builder
    /// that calls Btn before Ui would use the previous scene's manager.
    /// </summary>
    static UiManager ui;
    /// <summary>
    /// Set by MeteorTemplates and EnemyBulletTemplates and read by Spawner, Enemy and Tutorial, so
    /// those must come after them in the same builder.
    /// </summary>
    static GameObject smallMeteor, bigMeteor, ammoDot, cashDot, shadow, enemyBullet, enemyBulletHoming;

    /// <summary>
    /// Each key is taken as a field name on the ship and set by Wire through Set; a key the ship's
    /// type has no public field for is skipped.
    /// </summary>
    static readonly Dictionary<string, Color> colours = new Dictionary<string, Color>
    {
        { "defaultBlue", new Color(0.2f, 0.5f, 1f) }, { "reverseYellow", new Color(1f, 0.9f, 0.2f) }, { "boucePink", new Color(1f, 0.4f, 0.8f) },
        { "laserGreen", new Color(0.3f, 1f, 0.3f) }, { "shotgunOrange", new Color(1f, 0.6f, 0.1f) }, { "plazmaBlue", new Color(0.4f, 0.9f, 1f) },
        { "rocketPurple", new Color(0.6f, 0.3f, 1f) }, { "motherGreen", new Color(0.1f, 0.6f, 0.2f) },
    };

    public static void Setup()
    {
        Screen.width = 1920;
        Screen.height = 1080;
        Application.version = "1.0";
        // The array order gives the build indices, so the LoadScene(0) call in Program loads
        // "Loading".
        SceneManager.sceneNames = new[] { "Loading", "MainMenu", "Game", "Upgrades", "Options", "FirstStart", "Tutorial", "TutorialPlay" };
        // Removing before adding keeps exactly one Build handler if Setup runs more than once, so
        // a scene is never built twice.
        SceneManager.sceneLoaded -= Build;
        SceneManager.sceneLoaded += Build;
    }

    public static void Build(Scene scene, LoadSceneMode mode)
    {
        roots.Clear();
        // Every scene gets this camera at z = -10, tagged MainCamera, before its own builder runs.
        GameObject cam = Obj("Main Camera", null, 0, 0, -10);
        cam.AddComponent<Camera>();
        cam.tag = "MainCamera";
        switch (scene.name)
        {
            case "Loading": Loading(); break;
            case "MainMenu": MainMenu(); break;
            case "Game": Game(); break;
            case "Upgrades": Upgrades(); break;
            case "Options": Options(); break;
            case "FirstStart": FirstStart(); break;
            // Every other name, here "Tutorial" and "TutorialPlay", lands in Tutorial, which
            // chooses its button from the name.
            default: Tutorial(scene.name); break;
        }
        // Templates were taken out of roots, so they stay inactive; children follow their root.
        foreach (GameObject go in roots) go.SetActive(true);
    }

    // ---- helpers ----

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        // Only parentless objects are made inactive and listed in roots; a child keeps its own
        // active state and shows once its root does. The position is local, so for a root such as
        // Obj("MaxY", null, 0, 1) it is the world point (0, 1, 0).
        var go = new GameObject(name);
        if (parent == null)
        {
            go.SetActive(false);
            roots.Add(go);
        }
        else go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static GameObject Template(string name, string tag)
    {
        GameObject go = Obj(name);
        // Out of roots, the object is never activated by Build and stays an inactive source held
        // only by the fields it is assigned to.
        roots.Remove(go);
        go.tag = tag;
        return go;
    }

    static Text Txt(string name, GameObject parent = null)
    {
        // Without a parent the text object is a root and shows when Build activates roots.
        return Obj(name, parent).AddComponent<Text>();
    }

    static Button Btn(string name, UnityAction click, GameObject parent = null)
    {
        Button b = Obj(name, parent).AddComponent<Button>();
        // The click sound is added first, so on a click it plays before the button's own action.
        // ui must already hold this scene's manager.
        b.onClick.AddListener(ui.PlayClickSound);
        b.onClick.AddListener(click);
        return b;
    }

    static UiManager Ui()
    {
        // Also stores the manager in the static field that Btn reads.
        ui = Obj("UiManager").AddComponent<UiManager>();
        return ui;
    }

    static T Circle<T>(GameObject go, float radius, bool trigger = true) where T : Component
    {
        // The collider is a trigger unless false is passed, and it is added before the component
        // T, which is returned for setting its fields.
        CircleCollider2D c = go.AddComponent<CircleCollider2D>();
        c.radius = radius;
        c.isTrigger = trigger;
        return go.AddComponent<T>();
    }

    static GameObject Effect(string name)
    {
        // Explosion and other effect sources are untagged inactive templates.
        return Template(name, "Untagged");
    }

    static RectTransform Rect(string name, GameObject parent, float size)
    {
        // Not made through Obj, so it is never a root and always needs a parent; passing the
        // RectTransform type makes the transform a RectTransform, which the cast relies on. Size
        // 200 gives a 200 by 200 square.
        var go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent.transform);
        var rect = (RectTransform)go.transform;
        rect.sizeDelta = new Vector2(size, size);
        return rect;
    }

    // ---- shared templates ----

    static void MeteorTemplates()
    {
        // One shadow template shared by both meteors and by enemies.
        shadow = Template("Shadow", "Untagged");
        shadow.AddComponent<SpriteRenderer>();
        shadow.AddComponent<ShadowScript>();
        ammoDot = Drift("AmmoDot", "Ammo");
        cashDot = Drift("CashDot", "Cash");
        // An inactive holder whose four children are the pieces a big meteor leaves.
        GameObject parts = Template("MeteorParts", "Untagged");
        for (int i = 0; i < 4; i++)
        {
            // The four children sit at the corners: x is -0.3 for i 0 and 1, else 0.3, and y is
            // -0.3 for even i, so 0 is (-0.3, -0.3), 1 (-0.3, 0.3), 2 (0.3, -0.3) and 3 (0.3,
            // 0.3).
            GameObject part = Obj("Part" + i, parts, i < 2 ? -0.3f : 0.3f, i % 2 == 0 ? -0.3f : 0.3f);
            part.tag = "Meteor";
            PartOfMeteor p = Circle<PartOfMeteor>(part, 0.25f);
            p.type = i;
            p.speed = 1.5f;
            p.scoreForPartMeteor = 5;
            // Each part gets its own explosion template.
            p.vybuch = Effect("PartExplosion");
        }
        // The small meteor drops the ammo dot and the big one the cash dot, with type 1 against 2,
        // radius 0.3 against 0.6, speed 2 against 1.5 and score 10 against 20.
        smallMeteor = MeteorTemplate("SmallMeteor", "Meteor", 1, 0.3f, 2f, ammoDot, shadow, 10);
        bigMeteor = MeteorTemplate("BigMeteor", "BigMeteor", 2, 0.6f, 1.5f, cashDot, shadow, 20);
        // Only the big meteor carries the parts holder.
        bigMeteor.GetComponent<Meteor>().meteorDestroyed = parts;
    }

    static GameObject Drift(string name, string tag)
    {
        GameObject go = Template(name, tag);
        // The dots reuse Meteor with radius 0.2 and speed 1 and leave its other fields at their
        // defaults; only their tag, Ammo or Cash, tells them apart.
        Meteor m = Circle<Meteor>(go, 0.2f);
        m.speed = 1f;
        return go;
    }

    /// <summary>
    /// The shadow parameter hides the static field of the same name; every call here passes that
    /// same field.
    /// </summary>
    static GameObject MeteorTemplate(string name, string tag, int type, float radius, float speed, GameObject drop, GameObject shadow, int score)
    {
        GameObject go = Template(name, tag);
        Meteor m = Circle<Meteor>(go, radius);
        m.type = type;
        m.speed = speed;
        m.Ammo = drop;
        m.shadow = shadow;
        m.vybuch = Effect("MeteorExplosion");
        m.scoreForMeteor = score;
        return go;
    }

    /// <summary>
    /// Game passes 0 and Tutorial 2 for timeDestroy; both bullets share it.
    /// </summary>
    static void EnemyBulletTemplates(float timeDestroy)
    {
        enemyBullet = EnemyBulletTemplate("EnemyBullet", false, timeDestroy);
        enemyBulletHoming = EnemyBulletTemplate("EnemyBulletHoming", true, timeDestroy);
    }

    static GameObject EnemyBulletTemplate(string name, bool navigation, float timeDestroy)
    {
        // Tagged EnemyBullet, with a body and a trigger circle of radius 0.1 at speed 3; only
        // navigation differs.
        GameObject go = Template(name, "EnemyBullet");
        go.AddComponent<Rigidbody2D>();
        EnemyBullet b = Circle<EnemyBullet>(go, 0.1f);
        b.navigation = navigation;
        b.speed = 3f;
        b.timeDestroy = timeDestroy;
        b.vybuch = Effect("EnemyBulletExplosion");
        return go;
    }

    static GameObject Spawner(bool ammo)
    {
        GameObject go = Obj("Spawner");
        Spawner s = go.AddComponent<Spawner>();
        // Small meteors every 1.5 and big ones every 4 in the timer fields.
        s.SpawnSmall = true;
        s.SpawnBig = true;
        s.smallMeteor = smallMeteor;
        s.timeSmallAsteroid = 1.5f;
        s.bigMeteor = bigMeteor;
        s.timeBigAsteroid = 4f;
        // Only Game and Tutorial pass true; in MainMenu the ammo fields keep their defaults.
        if (ammo)
        {
            s.ammo = ammoDot;
            s.timeAmmo = 5f;
        }
        return go;
    }

    static GameObject Shot(string name, int typ, float radius, bool box = false)
    {
        GameObject go = Template(name, "Bullet");
        go.AddComponent<Rigidbody2D>();
        // The laser gets a 0.2 by 5 box, the others a circle; neither collider is set as a
        // trigger.
        if (box) go.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 5f);
        else go.AddComponent<CircleCollider2D>().radius = radius;
        Bullet b = go.AddComponent<Bullet>();
        b.typ = typ;
        b.speedForce = 5f;
        // The effect is named after the shot, so the "Laser" shot gets "LaserExplosion".
        b.vybuch = Effect(name + "Explosion");
        return go;
    }

    static GameObject Rocket(string name)
    {
        // A normal type-1 shot whose force drops from 5 to 2, with a Rocket component at speed 4
        // added.
        GameObject go = Shot(name, 1, 0.1f);
        go.GetComponent<Bullet>().speedForce = 2f;
        go.AddComponent<Rocket>().speed = 4f;
        return go;
    }

    static GameObject Plazma()
    {
        GameObject go = Shot("Plazma", 4, 0.5f);
        // This blast is a second "PlazmaExplosion" template: Shot already gave the Bullet an
        // untagged one, while this one is tagged Explosion, carries a ColliderExplosion with a
        // trigger circle of radius 0.1 and goes to the Plazma component.
        GameObject blast = Template("PlazmaExplosion", "Explosion");
        Circle<ColliderExplosion>(blast, 0.1f).increasedCollider = 0.05f;
        Plazma p = go.AddComponent<Plazma>();
        p.speedScale = 1f;
        p.lifespan = 100;
        p.speedForce = 2f;
        p.sizeOnStart = 0.5f;
        p.vybuch = blast;
        return go;
    }

    static void Set(object target, string field, object value)
    {
        // GetField with only a name finds public instance fields only. A missing field is ignored,
        // which lets one call list serve both ship types, but a value of the wrong type makes
        // SetValue throw.
        FieldInfo f = target.GetType().GetField(field);
        if (f != null) f.SetValue(target, value);
    }

    /// <summary>
    /// The ship's children, templates and colours, set on the fields of the same names as the
    /// scene's inspector would (Player and PlayerUpgradeMenu share them).
    /// </summary>
    static void Wire(MonoBehaviour ship, bool children, bool templates)
    {
        // Colours are always set; with children false nothing else is, as for the Loading ship.
        foreach (var colour in colours) Set(ship, colour.Key, colour.Value);
        if (!children) return;
        GameObject go = ship.gameObject;
        // LaserDelo sits at the same point as MainDelo; LaserPoint is 3.1 ahead.
        var guns = new List<GameObject> { Obj("MainDelo", go, 0, 0.6f), Obj("SideDeloL", go, -0.4f, 0.3f), Obj("SideDeloR", go, 0.4f, 0.3f), Obj("BackDelo", go, 0, -0.6f), Obj("LaserDelo", go, 0, 0.6f), Obj("LaserPoint", go, 0, 3.1f) };
        // Rotated 180 degrees so BackDelo faces backward.
        guns[3].transform.localRotation = Quaternion.Euler(0, 0, 180);
        // Shotgun1 to Shotgun4 get 10, 20, -10 and -20 degrees.
        float[] fan = { 10, 20, -10, -20 };
        for (int i = 1; i <= 4; i++)
        {
            guns.Add(Obj("Shotgun" + i, go, 0, 0.6f));
            guns[guns.Count - 1].transform.localRotation = Quaternion.Euler(0, 0, fan[i - 1]);
        }
        // Field names are the object names with the first letter lowered, so "MainDelo" goes to
        // mainDelo and "Shotgun1" to shotgun1.
        foreach (GameObject gun in guns) Set(ship, char.ToLower(gun.name[0]) + gun.name.Substring(1), gun);
        if (!templates) return;
        // Each template is built even if the ship has no matching field; it then stays inactive
        // and unused.
        Set(ship, "bullet", Shot("Bullet", 1, 0.1f));
        Set(ship, "bulletYellow", Shot("BulletYellow", 1, 0.1f));
        Set(ship, "bulletShotgun", Shot("BulletShotgun", 1, 0.1f));
        Set(ship, "bulletBounce", Shot("BulletBounce", 2, 0.1f));
        Set(ship, "bulletLaser", Shot("Laser", 3, 0, true));
        Set(ship, "bulletPlazma", Plazma());
        Set(ship, "bulletRocket", Rocket("Rocket"));
    }

    /// <summary>
    /// game false gives colours only, with no tag, collider or joystick, as in Loading; game true
    /// without templates, as in FirstStart, gives gun children and the joystick but no shot
    /// templates.
    /// </summary>
    static Player Ship(bool game, bool templates)
    {
        GameObject go = Obj("Ship");
        go.AddComponent<Rigidbody2D>().drag = 2f;
        go.AddComponent<SpriteGlow>();
        Player p = go.AddComponent<Player>();
        p.pS = go.AddComponent<ParticleSystem>();
        p.speedForce = 8f;
        p.speedOfRotate = 150f;
        Wire(p, game, templates);
        p.Red = new Color(1f, 0f, 0f);
        p.White = Color.white;
        p.Yellow = new Color(1f, 1f, 0f);
        if (!game) return p;
        go.tag = "Player";
        go.AddComponent<CircleCollider2D>().radius = 0.3f;
        // A separate root with the TouchFollower, made only with the game ship.
        Obj("Touch").AddComponent<TouchFollower>();
        GameObject joystick = Obj("Joystick");
        FloatingJoystick stick = joystick.AddComponent<FloatingJoystick>();
        // A 200 square background with an 80 square handle as its child, so the handle moves with
        // it.
        stick.background = Rect("JoystickBg", joystick, 200);
        stick.handle = Rect("JoystickHandle", stick.background.gameObject, 80);
        p.joystickGO = stick.background.gameObject;
        p.handleOfJoystick = stick.handle.gameObject;
        return p;
    }

    // ---- scenes ----

    static void Loading()
    {
        GameObject audio = Obj("AudioManager");
        // Sounds in the first list are flagged sfx; those in the second are neither music nor sfx.
        string[] sfx = { "Button", "1_2_3_5", "PowerLaser", "4", "6", "7", "8", "NoAmmo", "ChangeWeapon", "Green", "Orange", "Bounce" };
        string[] plain = { "Explosion_ship", "Explosion_bullet", "Explosion_meteor", "Explosion_PartOfMeteor" };
        // MainMusic is the only music sound and the only one that loops; it comes first in the
        // array.
        var sounds = new List<Sound> { new Sound { name = "MainMusic", clip = new AudioClip("MainMusic"), volume = 1, pitch = 1, music = true, loop = true } };
        foreach (string s in sfx) sounds.Add(new Sound { name = s, clip = new AudioClip(s), volume = 1, pitch = 1, sfx = true });
        foreach (string s in plain) sounds.Add(new Sound { name = s, clip = new AudioClip(s), volume = 1, pitch = 1 });
        audio.AddComponent<AudioManager>().sounds = sounds.ToArray();

        DefaultValues d = Obj("DefaultValues").AddComponent<DefaultValues>();
        d.lifeToAds = 8;
        // The chained assignment gives all three the same 0.75.
        d.soundsScale = d.musicScale = d.sfxScale = 0.75f;
        d.fireRateWeapon1And2 = d.fireRateWeapon3 = d.fireRateWeapon5 = 0.5f;
        d.fireRateWeapon4 = 0.1f;
        d.fireRateWeapon6 = 0.8f;
        d.fireRateWeapon7 = d.fireRateWeapon8 = 1f;
        d.fireRateWeapon9 = 0.7f;
        d.shieldAnimacion = 1;
        d.ammoPerDot = 5;
        d.cashDrop = 10;
        d.pravdepodobnostAmmo = 20;
        // All eight lockWeapon fields start at 1.
        d.lockWeapon1 = d.lockWeapon2 = d.lockWeapon3 = d.lockWeapon4 = d.lockWeapon5 = d.lockWeapon6 = d.lockWeapon7 = d.lockWeapon8 = 1;

        Text loadingTxt = Txt("Loading");
        LodingScene loading = loadingTxt.gameObject.AddComponent<LodingScene>();
        loading.loadingTxt = loadingTxt;
        loading.defaultTimer = 0.3f;
        loading.loadTimer = 2f;

        // Ship without gun children or templates, so only the colours are set.
        Ship(false, false);

        // w = 2 * 8.9 + 2 = 19.8 and h = 2 * 5 + 2 = 12.
        float w = 2 * 8.9f + 2, h = 2 * 5f + 2;
        for (int i = 1; i <= 8; i++)
        {
            GameObject edge = Obj("Edge" + i);
            edge.AddComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
            SetUpPanel panel = edge.AddComponent<SetUpPanel>();
            panel.Miesto = i;
            panel.hrubka = 0.5f;
            panel.maxAlfa = 0.5f;
            panel.rychlostSvetla = 0.005f;
            BoxCollider2D box = edge.AddComponent<BoxCollider2D>();
            // Edges 1, 2, 5 and 6 are one wide and tall; 3, 4, 7 and 8 are one high and wide.
            // Edges 5 to 8 are 6 longer, so edge 5 is 1 by 18 and edge 7 is 25.8 by 1.
            bool side = i == 1 || i == 2 || i == 5 || i == 6;
            box.size = side ? new Vector2(1f, h + (i > 4 ? 6 : 0)) : new Vector2(w + (i > 4 ? 6 : 0), 1f);
            // Edges 1 to 4 are solid walls; 5 to 8 are trigger zones with a Deleter.
            if (i <= 4) edge.tag = "Wall";
            else
            {
                edge.tag = "Deleter";
                box.isTrigger = true;
                edge.AddComponent<Deleter>();
            }
        }
    }

    static void MainMenu()
    {
        // Ui must come before the first Btn so the buttons get this scene's click sound.
        UiManager u = Ui();
        u.versionTxt = Txt("Version");
        UIScript uiScript = Obj("UIScript").AddComponent<UIScript>();
        Btn("PlayBtn", u.Play);
        Btn("OptionsBtn", u.Options);
        Btn("UpgradesBtn", u.Upgrades);
        Btn("ManualBtn", u.GameManual);
        Btn("FirstManualBtn", u.FirstManual);
        Btn("ExitBtn", u.Exit);
        Btn("AchievementsBtn", uiScript.ShowAchievemnts);
        Btn("LeaderboardBtn", uiScript.ShowLeaderboard);
        ScoreManager sm = Obj("ScoreManager").AddComponent<ScoreManager>();
        sm.bestScoreTxt = Txt("Best");
        sm.coinsTxt = Txt("Coins");
        sm.uImanagerScript = u;
        Obj("PlayGames").AddComponent<PlayGamesScript>();
        // The meteor templates must exist before Spawner reads them; false keeps ammo dots out of
        // the menu.
        MeteorTemplates();
        Spawner(false);
    }

    static void Game()
    {
        UiManager u = Ui();
        UIScript uiScript = Obj("UIScript").AddComponent<UIScript>();
        ShowAds ads = Obj("AdvManager").AddComponent<ShowAds>();
        // Rewards from this scene go to the Player, since no UpgradeManager is built here.
        ads.reward = 20;
        u.showAdsGO = ads.gameObject;

        // A root panel whose buttons and score texts are its children and show only when it does.
        GameObject panel = Obj("GameOverPanel");
        Btn("PlayAgainBtn", u.Play, panel);
        Btn("GameOverMenuBtn", u.Menu, panel);
        Btn("GameOverUpgradesBtn", u.Upgrades, panel);
        // Pause and Resume both call the same Pause method.
        Btn("PauseBtn", u.Pause);
        u.pauseMenu = Obj("PauseMenu");
        Btn("ResumeBtn", u.Pause, u.pauseMenu);
        Btn("MenuBtn", u.Menu, u.pauseMenu);
        u.googlePlayBtns = Obj("GooglePlayBtns");
        Btn("AchievementsBtn", uiScript.ShowAchievemnts, u.googlePlayBtns);
        Btn("LeaderboardBtn", uiScript.ShowLeaderboard, u.googlePlayBtns);
        // The rewarded-ad button's object is handed to the manager rather than the Button.
        u.showMoreCash = Btn("MoreCashBtn", ads.ShowRewardedAd).gameObject;

        ScoreManager sm = Obj("ScoreManager").AddComponent<ScoreManager>();
        sm.scoreTxt = Txt("Score");
        sm.bestScoreTxtGO = Txt("BestNow");
        sm.bestScoreTxt = Txt("Best", panel);
        sm.yourScoreTxt = Txt("YourScore", panel);
        sm.coinsTxt = Txt("Coins");
        sm.uImanagerScript = u;

        // The Joystick root exists only after this call, so the Find below must follow it; Find
        // returns the first root with that name.
        Player p = Ship(true, true);
        u.joystick = roots.Find(r => r.name == "Joystick");
        p.ammoTxt = Txt("Ammo");
        p.cashTxt = Txt("Cash");
        // The shield is an inactive template with two theme children; only the Player holds it.
        GameObject shield = Template("Shield", "Shield");
        Shield s = Circle<Shield>(shield, 0.6f);
        s.ShieldTheme1 = Obj("ShieldTheme1", shield);
        s.ShieldTheme2 = Obj("ShieldTheme2", shield);
        p.shield = shield;
        p.explosionBlue = Effect("ExplosionBlue");
        p.explosionYellow = Effect("ExplosionYellow");
        p.explosionGreen = Effect("ExplosionGreen");
        p.explosionPink = Effect("ExplosionPink");
        p.explosionOrange = Effect("ExplosionOrange");
        p.explosionBlueLight = Effect("ExplosionBlueLight");
        p.explosionPurple = Effect("ExplosionPurple");
        p.explosionMotherGreen = Effect("ExplosionMotherGreen");
        // The MotherGreen shot is a rocket template, not a plain bullet.
        p.bulletMotherGreen = Rocket("MotherGreen");

        GameObject path = Obj("Path");
        path.tag = "Path";
        path.AddComponent<Path>();

        // Templates first: Enemy reads cashDot and shadow, and the enemy list reads both bullet
        // templates.
        MeteorTemplates();
        Spawner(true);
        EnemyBulletTemplates(0);
        SpawnerEnemy se = Obj("SpawnerEnemy").AddComponent<SpawnerEnemy>();
        se.Spawner = true;
        // Enemy1 fires plain bullets and Enemy2 homing ones.
        se.Enemies = new[] { Enemy("Enemy1", enemyBullet), Enemy("Enemy2", enemyBulletHoming) };
        se.startEnemyTimer1 = 8f;
        se.defaultTimer1 = 10f;
        se.startEnemyTimer2 = 15f;
        se.defaultTimer2 = 12f;
        se.decreasedTime1value = se.decreasedTime2value = 0.001f;

        SpawnerWeapon sw = Obj("SpawnerWeapon").AddComponent<SpawnerWeapon>();
        sw.Spawner = true;
        sw.timeWeapons = 10f;
        sw.weapons = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            // Indices 0 to 7 hold Weapon2 to Weapon9, with TypeOfWeapon 2 to 9.
            GameObject weapon = Template("Weapon" + (i + 2), "Weapon");
            weapon.AddComponent<SpriteGlow>();
            weapon.AddComponent<GlowColorRandomizer>();
            Weapons wp = Circle<Weapons>(weapon, 0.3f);
            wp.TypeOfWeapon = i + 2;
            wp.speed = 1.5f;
            // The particle child stays inactive with its template.
            Obj("Particle", weapon).AddComponent<WeaponParticle>();
            sw.weapons[i] = weapon;
        }

        GameObject comet = Template("Comet", "Untagged");
        comet.AddComponent<Rigidbody2D>();
        Comet c = Circle<Comet>(comet, 0.5f);
        // The comet holds the ad object rather than the ShowAds component.
        c.advManager = ads.gameObject;
        // The comet faces the Path point with its bottom (rot_z + 90), so a negative force carries it toward that point.
        c.speedForce = -3f;
        SpawnComet sc = Obj("SpawnComet").AddComponent<SpawnComet>();
        sc.Spawner = true;
        sc.ObjectsToSpawn = new[] { comet };

        // ShieldIcon1 to ShieldIcon3 get valueForOn 1, 2 and 3.
        for (int i = 1; i <= 3; i++) Obj("ShieldIcon" + i).AddComponent<ShieldInPanelInfo>().valueForOn = i;
    }

    static GameObject Enemy(string name, GameObject shot)
    {
        // An enemy template tagged Enemy that drops the cash dot, shares the meteor shadow and
        // scores 30.
        GameObject go = Template(name, "Enemy");
        Enemy e = Circle<Enemy>(go, 0.4f);
        e.speed = 1f;
        e.rotationSpeed = 1f;
        e.Ammo = cashDot;
        e.shadow = shadow;
        e.vybuch = Effect("EnemyExplosion");
        e.scoreForMeteor = 30;
        // The gun child spawns the given bullet template with a defaultTimer of 2.5.
        GameObject gun = Obj("Gun", go);
        gun.AddComponent<EnemyDelo>();
        SpawnerUniversal su = gun.AddComponent<SpawnerUniversal>();
        su.Spawner = true;
        su.ObjectsToSpawn = new[] { shot };
        su.defaultTimer = 2.5f;
        return go;
    }

    static void Upgrades()
    {
        // Ui first, so every Btn below gets its click sound.
        UiManager u = Ui();
        Btn("MenuBtn", u.Menu);
        Btn("PlayBtn", u.Play);
        UpgradeManager um = Obj("UpgradeManager").AddComponent<UpgradeManager>();
        um.cashTxt = Txt("Cash");
        ShowAds ads = Obj("AdvManager").AddComponent<ShowAds>();
        ads.reward = 20;
        um.earnCashBtn = Btn("EarnCashBtn", ads.ShowRewardedAd);

        // Upgrade t takes labels[t - 1], so upgrade 1 shows "s fire rate" and upgrade 4 "% cash
        // drop".
        string[] labels = { "s fire rate", "shields", "ammo per dot", "% cash drop" };
        for (int t = 1; t <= 4; t++)
        {
            ButtonUpgrade b = Obj("Upgrade" + t).AddComponent<ButtonUpgrade>();
            b.type = t;
            b.UpMan = um;
            // Four levels, with prices doubling from 10 to 160.
            b.lvlMax = 4;
            b.price = 10;
            b.price1 = 20;
            b.price2 = 40;
            b.price3 = 80;
            b.price4 = 160;
            b.priceTxt = Txt("Upgrade" + t + "Price", b.gameObject);
            b.levelTxt = Txt("Upgrade" + t + "Level", b.gameObject);
            b.buttonTxt = Txt("Upgrade" + t + "Btn", b.gameObject);
            b.oldUpgradeTxt = Txt("Upgrade" + t + "Now", b.gameObject);
            b.newUpgradeTxt = Txt("Upgrade" + t + "Next", b.gameObject);
            // Both texts start with the same label.
            b.oldUpgradeTxt.text = b.newUpgradeTxt.text = labels[t - 1];
            b.buttonTxt.text = "Buy";
            // The Button sits on the upgrade object itself, not made through Btn, so its click
            // sound listener is added here by hand, ahead of BuyUpgrade.
            b.thisButton = b.gameObject.AddComponent<Button>();
            b.thisButton.onClick.AddListener(u.PlayClickSound);
            b.thisButton.onClick.AddListener(b.BuyUpgrade);
        }

        PlayerUpgradeMenu preview = PreviewShip();
        // unlocks[i - 1] belongs to weapon i for i from 1 to 7.
        UnityAction[] unlocks = { um.UnlockWeapon1, um.UnlockWeapon2, um.UnlockWeapon3, um.UnlockWeapon4, um.UnlockWeapon5, um.UnlockWeapon6, um.UnlockWeapon7 };
        var unlockButtons = new ButtonUnlockWeapon[7];
        var shows = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            // Declared inside the loop so each lambda keeps its own value; a lambda on i would see
            // the final value 8 and every button would show weapon 9.
            int weapon = i + 1;
            shows[i] = Btn("WeaponShow" + i, um.DeleteBullets).gameObject;
            // A click plays the sound, deletes bullets and then sets the preview to weapon i + 1,
            // in that order.
            shows[i].GetComponent<Button>().onClick.AddListener(() => preview.ChangeWeapon(weapon));
            if (i == 0) continue;
            // Only WeaponShow0 stays a root and is switched on; WeaponShow1 to WeaponShow7 stay
            // inactive.
            roots.Remove(shows[i]);
            ButtonUnlockWeapon b = Btn("Unlock" + i, unlocks[i - 1]).gameObject.AddComponent<ButtonUnlockWeapon>();
            b.type = i;
            // Unlock i costs 50 * i, so Unlock1 costs 50 and Unlock7 350.
            b.price = 50 * i;
            b.UpMan = um;
            b.thisButton = b.GetComponent<Button>();
            b.priceTxt = Txt("Unlock" + i + "Price", b.gameObject);
            unlockButtons[i - 1] = b;
        }
        um.btnWeapon1 = unlockButtons[0];
        um.btnWeapon2 = unlockButtons[1];
        um.btnWeapon3 = unlockButtons[2];
        um.btnWeapon4 = unlockButtons[3];
        um.btnWeapon5 = unlockButtons[4];
        um.btnWeapon6 = unlockButtons[5];
        um.btnWeapon7 = unlockButtons[6];
        // shows[0] is not given to the manager; weaponShow1 to weaponShow7 take the rest.
        um.weaponShow1 = shows[1];
        um.weaponShow2 = shows[2];
        um.weaponShow3 = shows[3];
        um.weaponShow4 = shows[4];
        um.weaponShow5 = shows[5];
        um.weaponShow6 = shows[6];
        um.weaponShow7 = shows[7];

        foreach (bool left in new[] { true, false })
        {
            BtnsRotate r = Obj(left ? "RotateLeft" : "RotateRight").AddComponent<BtnsRotate>();
            r.left = left;
            // Both rotate buttons turn the preview ship.
            r.ship = preview.gameObject;
        }
        GameObject upgradeCamera = Obj("UpgradeCamera");
        upgradeCamera.AddComponent<Camera>();
        upgradeCamera.AddComponent<CameraInUpgrade>();
        GameObject view = Obj("View");
        view.AddComponent<RawImage>();
        // ViewSetUp is given the upgrade camera object.
        view.AddComponent<ViewSetUp>().cameraUpgraded = upgradeCamera;
        Obj("MotherLucker").AddComponent<MotherLuckerDeleter>();
    }

    static PlayerUpgradeMenu PreviewShip()
    {
        GameObject go = Obj("ShipPreview");
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<SpriteGlow>();
        PlayerUpgradeMenu p = go.AddComponent<PlayerUpgradeMenu>();
        p.pS = go.AddComponent<ParticleSystem>();
        p.ammoTxt = Txt("PreviewAmmo");
        Wire(p, true, true);
        return p;
    }

    static void ModeButtons(UiManager u)
    {
        u.aktivna = new Color(0.3f, 1f, 0.3f);
        u.neaktivna = new Color(0.5f, 0.5f, 0.5f);
        // Each mode button also gets an Image; the manager keeps the Images, with aktivna and
        // neaktivna as their colours.
        u.btnFinger = Btn("FingerBtn", u.ClickFollowBtn).gameObject.AddComponent<Image>();
        u.btnClassic = Btn("ClassicBtn", u.ClickClassicBtn).gameObject.AddComponent<Image>();
        u.btnJoystick = Btn("JoystickBtn", u.JoyStick).gameObject.AddComponent<Image>();
    }

    static void Options()
    {
        UiManager u = Ui();
        ModeButtons(u);
        u.deleteAllPanel = Obj("DeleteAllPanel");
        // Yes calls ResetAllData and then DeleteAllPanelOFF, after the click sound.
        Btn("YesBtn", u.ResetAllData, u.deleteAllPanel).onClick.AddListener(u.DeleteAllPanelOFF);
        Btn("NoBtn", u.DeleteAllPanelOFF, u.deleteAllPanel);
        Btn("DeleteAllBtn", u.DeleteAllPanelOn);
        Btn("MenuBtn", u.Menu);
        OptionsManager om = Obj("OptionsManager").AddComponent<OptionsManager>();
        om.musicSlider = Obj("MusicSlider").AddComponent<Slider>();
        // Each slider and the toggle pass their changes to OptionsManager only through these
        // listeners.
        om.musicSlider.onValueChanged.AddListener(om.ChangeMusicScale);
        om.soundsSlider = Obj("SoundsSlider").AddComponent<Slider>();
        om.soundsSlider.onValueChanged.AddListener(om.ChangeSoundScale);
        om.sfxSlider = Obj("SfxSlider").AddComponent<Slider>();
        om.sfxSlider.onValueChanged.AddListener(om.ChangeSfxScale);
        om.shieldAni = Obj("ShieldToggle").AddComponent<Toggle>();
        om.shieldAni.onValueChanged.AddListener(om.ChangeShieldType);
        Btn("SaveBtn", om.SaveScales);
        Btn("DefaultBtn", om.ChangeScalesToDefault);
    }

    static void FirstStart()
    {
        UiManager u = Ui();
        ModeButtons(u);
        u.objectToDestroy = Obj("Taps");
        Btn("PlayBtn", u.Play);
        // Ship with children and joystick but no shot templates.
        Ship(true, false);
        // Found only after Ship has built the Joystick; each mode button then also calls
        // LoadOptions after its own UiManager handler.
        FloatingJoystick stick = roots.Find(r => r.name == "Joystick").GetComponent<FloatingJoystick>();
        foreach (Image mode in new[] { u.btnFinger, u.btnClassic, u.btnJoystick }) mode.GetComponent<Button>().onClick.AddListener(stick.LoadOptions);
    }

    static void Tutorial(string name)
    {
        UiManager u = Ui();
        // "Tutorial" returns to the menu; any other name routed here gets a Play button.
        if (name == "Tutorial") Btn("MenuBtn", u.Menu);
        else Btn("PlayBtn", u.Play);
        MeteorTemplates();
        Spawner(true);
        EnemyBulletTemplates(2);
        // A fixed gun at (0, 3) firing plain enemy bullets, which last with timeDestroy 2 here.
        SpawnerUniversal gun = Obj("EnemyGun", null, 0, 3).AddComponent<SpawnerUniversal>();
        gun.Spawner = true;
        gun.ObjectsToSpawn = new[] { enemyBullet };
        gun.defaultTimer = 2f;
        DotsInTutorial dot = Obj("Dot").AddComponent<DotsInTutorial>();
        dot.speed = 1f;
        // MaxY and MinY are roots at y = 1 and y = -1.
        dot.maxY = Obj("MaxY", null, 0, 1);
        dot.minY = Obj("MinY", null, 0, -1);
    }
}

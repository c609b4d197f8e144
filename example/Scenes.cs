// The engine's part that scene files would play: builds scene 0 (splash) and scene 1 (the game) in code.
// Art and sound are blank placeholders: a named Sprite or AudioClip.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds scene 1 in code and records its controls in the two dictionaries that Host reads. A click
/// finds buttons by method name in ButtonCalls. A slider command looks its slider up by name among
/// SliderHandlers' keys and runs the handler. Splash adds nothing to either dictionary.
/// </summary>
public static class Scenes
{
    /// <summary>What each settings slider calls when it is dragged, as its On Value Changed list would.</summary>
    public static readonly Dictionary<Slider, Action> SliderHandlers = new Dictionary<Slider, Action>();
    /// <summary>What each button calls when it is clicked, in order, as its On Click list would.</summary>
    public static readonly Dictionary<Button, string[]> ButtonCalls = new Dictionary<Button, string[]>();

    /// <summary>
    /// With ui true the object gets a RectTransform, which the casts to RectTransform further down
    /// rely on. The tag matters because show counts enemies, meteors and pickups by the tags
    /// "enemy", "meteor" and "bonus".
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, string tag = "Untagged", bool ui = false)
    {
        var go = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        go.tag = tag;
        if (parent != null) go.transform.SetParent(parent);
        return go;
    }
    static T Add<T>(GameObject go) where T : Component, new() => go.AddComponent<T>();
    /// <summary>
    /// Show lists every enabled Text on a live object that is active in the hierarchy, under the
    /// object's name. A label inside an inactive panel stays out of the output until the panel is
    /// activated.
    /// </summary>
    static Text Label(string name, Transform parent, string text = "") { var t = Add<Text>(Obj(name, parent, ui: true)); t.text = text; return t; }
    static Image Picture(string name, Transform parent) => Add<Image>(Obj(name, parent, ui: true));
    /// <summary>
    /// Panels start inactive unless active is passed as true, which hides them and every child from
    /// Find, Update and show.
    /// </summary>
    static GameObject Panel(string name, Transform parent, bool active = false) { var p = Obj(name, parent, ui: true); p.SetActive(active); return p; }
    /// <summary>
    /// Registers the methods the button runs, in order; registering the same button again replaces
    /// its list. Host.Click runs the whole list when asked for any one method in it.
    /// </summary>
    static Button Calls(GameObject go, params string[] methods) { var b = Add<Button>(go); ButtonCalls[b] = methods; return b; }
    /// <summary>One button a method, named after it.</summary>
    static void Buttons(Transform parent, params string[] methods) { foreach (string m in methods) Calls(Obj(m + "Button", parent, ui: true), m); }
    /// <summary>
    /// A sprite here is only a name, which show prints for the hook or a row's icon.
    /// </summary>
    static Sprite Art(string name) => new Sprite { name = name };
    /// <summary>
    /// Arts("meteor", 3) gives meteor0, meteor1 and meteor2.
    /// </summary>
    static Sprite[] Arts(string name, int count) => Enumerable.Range(0, count).Select(i => Art(name + i)).ToArray();
    static AudioClip Sound(string name, float length = 0.5f) => new AudioClip { name = name, length = length };
    /// <summary>
    /// A prefab and its children are kept out of the scene: Find, FindGameObjectsWithTag, Start,
    /// Update and contacts skip them, and only a copy made by Instantiate takes part.
    /// </summary>
    static GameObject Prefab(GameObject go) => EngineHost.MakePrefab(go);
    /// <summary>
    /// The collider is a circle whose reach is its radius times the largest scale of the object and
    /// its parents. A contact with a trigger on either side goes to OnTriggerEnter2D on both
    /// objects; otherwise it goes to OnCollisionEnter2D. A boss, for example, with radius 1.2 at
    /// scale 2, reaches 2.4.
    /// </summary>
    static Collider2D Body(GameObject go, float radius, bool trigger = false)
    {
        Add<SpriteRenderer>(go).sprite = Art(go.name);
        var c = Add<Collider2D>(go);
        c.radius = radius;
        c.isTrigger = trigger;
        return c;
    }

    /// <summary>
    /// Shared by both scenes; the splash passes no bonus prefabs and no explosion.
    /// </summary>
    static GameObject MeteorPrefab(GameObject[] bonus, Transform explosion)
    {
        var meteor = Obj("meteor", tag: "meteor");
        Body(meteor, 0.5f);
        Add<Rigidbody2D>(meteor).gravityScale = 0;
        Add<AudioSource>(meteor);
        var ms = Add<MeteorsScript>(meteor);
        ms.meteors = Arts("meteor", 3);
        ms.bonus = bonus;
        ms.explosion = explosion;
        ms.hitSound = Sound("hit");
        return Prefab(meteor);
    }

    /// <summary>Scene 0: the splash with decorative meteors, the version and the beta marker.</summary>
    public static void Splash()
    {
        var menu = Add<MainMenu>(Obj("MainMenu"));
        menu.meteor = MeteorPrefab(new GameObject[0], null);
        menu.meteorSprites = Arts("meteor", 3);
        menu.minMeteorCount = 3;
        menu.maxMeteorCount = 8;
        menu.position = new Vector2(8, 4);
        menu.minMaxMeteorSize = new Vector2(0.5f, 2);
        var canvas = Obj("Canvas", ui: true).transform;
        // The beta marker starts inactive, so show lists BetaLabel only once something activates
        // the marker.
        menu.betaMarker = Panel("BetaMarker", canvas);
        Label("BetaLabel", menu.betaMarker.transform, "BETA");
        menu.version = Label("Version", canvas);
    }

    /// <summary>
    /// Player lasers are tagged "weapon", the tag EnemyScript's OnTriggerEnter2D takes damage from.
    /// The enemy laser is tagged "enemyWearpon" instead, so it never damages an enemy. Each laser
    /// is a trigger with radius 0.15, and the prefab's transform is returned.
    /// </summary>
    static Transform Laser(string name, string tag, float speed, float damage)
    {
        var go = Obj(name, tag: tag);
        Body(go, 0.15f, true);
        var laser = Add<LaserScript>(go);
        laser.speed = speed;
        laser.damage = damage;
        laser.lifetime = 3;
        return Prefab(go).transform;
    }

    /// <summary>
    /// A boss gets scale 2 and radius 1.2, atCollisionDamege 100 instead of 10, and fires every 1.5
    /// seconds instead of 4. A null laser leaves wearpon null, so EnemyScript never fires, and a
    /// hookDistance of 0 turns its hook check off.
    /// </summary>
    static Transform Enemy(string name, byte type, float health, float score, float speed, Transform laser = null, float hookDistance = 0, bool boss = false)
    {
        var go = Obj(name, tag: "enemy");
        Body(go, boss ? 1.2f : 0.5f);
        if (boss) go.transform.localScale = new Vector3(2, 2, 1);
        var es = Add<EnemyScript>(go);
        es.enemyType = type;
        es.maxHealth = health;
        es.score = score;
        es.atCollisionDamege = boss ? 100 : 10;
        es.boss = boss;
        es.wearpon = laser == null ? null : laser.GetComponent<LaserScript>();
        es.timeBetweenFires = boss ? 1.5f : 4;
        es.hookDistance = hookDistance;
        // EnemyScript turns this mover off while the enemy is frozen and back on when the freeze
        // ends.
        var move = Add<MoveTowardsPlayer>(go);
        move.speed = speed;
        move.rotate = true;
        return Prefab(go).transform;
    }

    static GameObject Pickup(string name, byte type, GameObject drop)
    {
        var go = Obj(name, tag: "bonus");
        Body(go, 0.3f);
        var bs = Add<bonusScript>(go);
        bs.bonusType = type;
        bs.drop = drop;
        bs.playerPickUpSound = Sound("pickup");
        // The scale is set after Body, but reach is computed when contacts are tested, so the 0.3
        // radius reaches 0.15. Pickups are solid, not triggers.
        go.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        return Prefab(go);
    }

    /// <summary>Scene 1: the camera with the game's controllers, the music, the canvas and the prefabs.</summary>
    public static void Game()
    {
        // Game runs at every load of scene 1, so both dictionaries are emptied first and hold only
        // this build's controls.
        SliderHandlers.Clear();
        ButtonCalls.Clear();
        // Prefabs
        var explosion = Obj("explosion");
        Add<SpriteRenderer>(explosion).sprite = Art("explosion");
        Prefab(explosion);
        // One reload time per weapon index. The same array goes to the player and to
        // gc.wearponRealodTime, so both read the same values.
        float[] reload = { 0.3f, 0.12f, 1.2f };
        // Indexes 0 to 2 line up with reload, wearponSpeed and wearponDamage; laser1, for example,
        // flies at 14, does 0.6 damage and reloads in 0.12.
        Transform[] lasers = { Laser("laser0", "weapon", 10, 1), Laser("laser1", "weapon", 14, 0.6f), Laser("laser2", "weapon", 8, 3) };
        // The enemy laser's speed is -6, opposite in sign to the player lasers'.
        Transform enemyLaser = Laser("enemyLaser", "enemyWearpon", -6, 2);
        var iShield = Obj("iShield");
        Body(iShield, 1.5f, true);
        Add<bonusScript>(iShield).bonusType = 3;
        // With scale 0 the shield's reach is 0 (1.5 times 0), so it touches nothing until
        // something scales it up. It is not tagged "bonus", so show does not count it as a pickup.
        iShield.transform.localScale = new Vector3(0, 0, 1);
        Prefab(iShield);
        // Unlike the other pickups, the ice cube is a trigger at full scale and carries
        // iceCubeScript instead of bonusScript.
        var iceCube = Obj("iceCube", tag: "bonus");
        Body(iceCube, 0.3f, true);
        Add<iceCubeScript>(iceCube).playerPickUpSound = Sound("freeze");
        Prefab(iceCube);
        // The meteor's bonus prefabs, by index: double shot (type 0, drop null), star (type 1,
        // drop set to the first laser prefab), shield (type 2, drop set to iShield) and the ice
        // cube.
        GameObject[] bonus = { Pickup("bonusDoubleShot", 0, null), Pickup("bonusStar", 1, lasers[0].gameObject), Pickup("bonusShield", 2, iShield), iceCube };
        Transform meteor = MeteorPrefab(bonus, explosion.transform).transform;
        // Enemy types 0 to 2 match the kiledEnemys0 to kiledEnemys2 stat names. enemy0 has no
        // laser, enemy1 fires the enemy laser, and enemy2 hooks within 2.5.
        Transform[] enemies = { Enemy("enemy0", 0, 2, 5, 0.45f), Enemy("enemy1", 1, 3, 8, 0.3f, enemyLaser), Enemy("enemy2", 2, 4, 10, 0.35f, null, 2.5f) };
        // Both bosses fire the enemy laser; only boss1 hooks, within 3.
        Transform[] bosses = { Enemy("boss0", 0, 60, 100, 0.5f, enemyLaser, 0, true), Enemy("boss1", 1, 90, 150, 0.4f, enemyLaser, 3, true) };

        var ship = Obj("playerShip", tag: "Player");
        Body(ship, 0.5f);
        // The hook renderer must be the ship's first child, because Host.Ship reads child 0's
        // sprite to print the hook.
        Add<SpriteRenderer>(Obj("hook", ship.transform));
        var player = Add<PlayerScript>(ship);
        player.laser = lasers;
        player.timeBetweenFires = reload;
        player.explosion = explosion.transform;
        player.shootSound = new[] { Sound("shot0"), Sound("shot1"), Sound("shot2") };
        player.bonusPickUp = new[] { Sound("doubleShot") };
        player.powerDown = Sound("powerDown");
        player.lowLive = Sound("lowLive");
        player.userDestroy = Sound("userDestroy");
        player.hooks = Arts("hook", 4);
        Prefab(ship);

        // Camera and music
        var camera = Obj("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        var gc = Add<GameController>(camera);
        var translater = Add<Translater>(camera);
        var sounds = Add<AudioSource>(camera);
        Add<CameraShake>(camera);
        var standart = Add<Standart_SpawnController>(camera);
        var oneWave = Add<OneWave_SpawnController>(camera);
        // Both spawn controllers start disabled, and the host runs neither Start nor Update of a
        // disabled behaviour. Nothing spawns until one of them is enabled.
        standart.enabled = oneWave.enabled = false;
        standart.gameController = oneWave.gameController = gc;

        // Show finds this object by the name "Music". It reports this object's clip and volume,
        // the camera's source as sounds, and the background's material.
        var music = Add<MainCameraScript>(Obj("Music"));
        Add<AudioSource>(music.gameObject);
        // Clip lengths are 90, 120 and 60 seconds.
        music.musics = new[] { Sound("music0", 90), Sound("music1", 120), Sound("music2", 60) };
        music.bg = Add<MeshRenderer>(Obj("Background"));
        music.materials = new[] { new Material { name = "space0" }, new Material { name = "space1" }, new Material { name = "space2" } };
        music.soundSource = sounds;
        music.gameController = gc;

        // Canvas
        var canvas = Obj("Canvas", ui: true).transform;
        // Labels not stored in any field are still printed by show under their own names.
        Label("CONSOLE", canvas);
        standart.timer = oneWave.timer = Label("TimerText", canvas);
        Obj("progressBarLine", canvas, ui: true);
        Obj("progressBarLineInShop", canvas, ui: true);
        Label("levelProgress", canvas);
        Label("levelCounter", canvas);
        Label("levelCounterInShop", canvas);
        Label("GPGText", canvas);
        Label("CounterLive", canvas);
        // SplashLive starts fully transparent, as does waveText below; the game-over splash is
        // half-transparent black.
        Picture("SplashLive", canvas).color = new Color(1, 1, 1, 0);
        var shotRestart = Panel("ShotRestart", canvas, true);
        Picture("ShotRestartImage", shotRestart.transform);
        gc.scoreText = Label("Score", canvas);
        gc.waveText = Label("WaveText", canvas);
        gc.waveText.color = new Color(1, 1, 1, 0);
        gc.gameOverSplash = Picture("GameOverSplash", canvas);
        gc.gameOverSplash.color = new Color(0, 0, 0, 0.5f);

        // Objects made with ui true have a RectTransform, so this cast holds.
        var menuBody = Obj("MenuBody", canvas, ui: true);
        gc.menuBody = (RectTransform)menuBody.transform;
        var startLabel = Label("StartGameLabel", menuBody.transform);
        var infiniteLabel = Label("InfiniteModeLabel", menuBody.transform);
        var logInLabel = Label("LogInLabel", menuBody.transform);
        Buttons(menuBody.transform, "startGame", "openOrCloseShop", "openOrCloseSettings", "openOrCloseGPGMenu", "quit");

        var statBody = Obj("StatBody", canvas, ui: true);
        gc.statBody = (RectTransform)statBody.transform;
        // Each of these two rows is an inactive panel holding one label at child 0, so show prints
        // the label without an icon.
        gc.statTimeLeftInSession = Label("StatTime", Panel("StatTimeRow", statBody.transform).transform);
        gc.statXPInSession = Label("StatXP", Panel("StatXPRow", statBody.transform).transform);
        gc.statXPInSessionModifer = Panel("RecordMarker", statBody.transform);
        Label("RecordLabel", gc.statXPInSessionModifer.transform, "NEW RECORD");
        // There are eleven stat names, and the sprite arrays follow the same order. The modifier
        // array holds the bossMark sprite only at the two BOSS entries and null elsewhere.
        gc.statSpritesNames = new[] { "wave", "destroyMeteors", "kiledEnemys0", "kiledEnemys1", "kiledEnemys2", "kiledEnemysBOSS0",
            "kiledEnemysBOSS1", "kiledEnemysSUB0", "getBonus0", "getBonus1", "getBonus2" };
        gc.statSpritesImages = gc.statSpritesNames.Select(Art).ToArray();
        gc.statModiferImages = gc.statSpritesNames.Select(n => n.Contains("BOSS") ? Art("bossMark") : null).ToArray();
        // One inactive row per stat name: the Icon image at child 0, with Modifier under it so
        // that it does not shift the indexes, and the value label at child 1. Once the icon has a
        // sprite, show prints that sprite's name beside the value.
        gc.stats = Enumerable.Range(0, gc.statSpritesNames.Length).Select(i =>
        {
            var row = Panel("Stat" + i, statBody.transform).transform;
            Picture("Modifier", Picture("Icon", row).transform);
            Label("StatValue" + i, row);
            return row;
        }).ToArray();

        // Shop
        var shopMenu = Picture("shopMenu", canvas);
        var shopBody = Obj("shopBody", shopMenu.transform, ui: true).transform;
        gc.itemInfoImage = Picture("ItemImage", shopBody);
        // Each item bar uses the same layout as a stat row: icon at child 0, value label at child
        // 1.
        Transform Bar(string name) { var bar = Obj(name, shopBody, ui: true).transform; Picture(name + "Icon", bar); Label(name + "Value", bar); return bar; }
        gc.itemInfoBar1 = Bar("ItemBar1");
        gc.itemInfoBar2 = Bar("ItemBar2");
        gc.itemInfoBar3 = Bar("ItemBar3");
        var lvl = Obj("ItemLevelBar", shopBody, ui: true);
        Add<Image>(lvl);
        gc.lvlProgressBar = (RectTransform)lvl.transform;
        gc.lvlText = Label("ItemLevel", shopBody);
        gc.applyButton = Calls(Obj("ApplyButton", shopBody, ui: true), "selectShopItem");
        // Three ship slots and three weapon slots share one method per kind. A click only checks
        // that one of them is on screen and interactable, then calls the method once.
        gc.ShopItemsShips = Enumerable.Range(0, 3).Select(i => Calls(Obj("ShipItem" + i, shopBody, ui: true), "showItemInfoForShip")).ToArray();
        gc.ShopItemsWearpons = Enumerable.Range(0, 3).Select(i => Calls(Obj("WeaponItem" + i, shopBody, ui: true), "showItemInfoForWearpon")).ToArray();
        gc.EverydayBonusPanel = Panel("EverydayBonusPanel", shopBody);
        var bonusLabel = Label("DailyBonusLabel", gc.EverydayBonusPanel.transform);
        gc.EverydayBonusText = Label("EverydayBonusText", gc.EverydayBonusPanel.transform);
        gc.itemEnabled = new Color(0, 1, 0);
        gc.itemDisabled = new Color(0.5f, 0.5f, 0.5f);
        gc.speedIcon = Art("speed");
        gc.reloadTimeIcon = Art("reload");
        gc.hookResistIcon = Art("hookResist");
        gc.damageIcon = Art("damage");
        gc.regenerationIcon = Art("regeneration");

        // Panels
        gc.messageBotton = Panel("MessagePanel", canvas);
        gc.messageText = Label("MessageText", gc.messageBotton.transform);
        // The message panel holds two buttons for openOrCloseMessage: this one calls only that
        // method, and MessageButton1 calls it and then messageButtonClick. Click prefers the
        // shorter list, so "click openOrCloseMessage" uses this button while both are usable, and
        // "click messageButtonClick" runs both methods in order.
        Buttons(gc.messageBotton.transform, "openOrCloseMessage");
        gc.messageButton1 = Panel("MessageButton1", gc.messageBotton.transform);
        Label("MessageButton1Text", gc.messageButton1.transform);
        Calls(gc.messageButton1, "openOrCloseMessage", "messageButtonClick");
        // The GPG menu's buttons are images with a Button added, and each calls one method.
        gc.GPGMenuButtom = Panel("GPGMenu", canvas);
        Calls(Picture("ButtonLedearBoard", gc.GPGMenuButtom.transform).gameObject, "showLeaderboardUI");
        Calls(Picture("ButtonAchivments", gc.GPGMenuButtom.transform).gameObject, "showAchievementsUI");
        gc.ButtonLogin = Picture("ButtonLogin", gc.GPGMenuButtom.transform);
        Calls(gc.ButtonLogin.gameObject, "AuthenticateToGPG");
        gc.ButtonSync = Picture("ButtonSync", gc.GPGMenuButtom.transform);
        Calls(gc.ButtonSync.gameObject, "GetBackUp");
        gc.UserAvatar = Picture("UserAvatar", gc.GPGMenuButtom.transform);
        gc.UserName = Label("UserName", gc.GPGMenuButtom.transform);
        gc.GPGGuestName = "Guest";
        gc.GPGGuestAvatar = Art("guest");
        // GamePanel also has an openOrClosePause button, so either one on screen answers the
        // command.
        gc.PauseButtom = Panel("PausePanel", canvas);
        Label("PauseLabel", gc.PauseButtom.transform, "PAUSE");
        Buttons(gc.PauseButtom.transform, "openOrClosePause");
        gc.SettingsButtom = Panel("SettingsPanel", canvas);
        // A slider starts at value 0. The slider command sets its value and then runs the handler
        // registered here.
        Slider Volume(string name, Action handler)
        {
            var slider = Add<Slider>(Obj(name, gc.SettingsButtom.transform, ui: true));
            SliderHandlers[slider] = handler;
            return slider;
        }
        // VolumeAll runs both setters, music first; the other two sliders run one setter each.
        music.volumeAllSlider = Volume("VolumeAll", () => { music.setMusicVolume(); music.setSoundVolume(); });
        music.volumeMusicSlider = Volume("VolumeMusic", music.setMusicVolume);
        music.volumeSoundSlider = Volume("VolumeSound", music.setSoundVolume);
        // The boss HP panel is active, but its Animator's "Open" bool stays false until a boss's
        // Start sets it, so show reports the bar as closed. The bar's anchorMax starts at (1, 1),
        // which show prints as fill 1.00.
        var bossHP = Panel("CounterBossHP", canvas, true);
        gc.CounterBossHPAnim = Add<Animator>(bossHP);
        var bossLabel = Label("BossLabel", bossHP.transform);
        gc.CounterBossHPProgressBar = (RectTransform)Obj("BossHPBar", bossHP.transform, ui: true).transform;
        // The cheat panel starts inactive and is the only entry in betaOnly.
        var cheats = Panel("CheatPanel", canvas);
        Label("CheatLabel", cheats.transform, "CHEATS");
        Buttons(cheats.transform, "debug", "destroyEnemys", "destroyMeteors", "onOffAutoFire", "setSpeed", "setGodMode", "setDoubleShotBonus");
        gc.betaOnly = new[] { cheats };
        // GamePanel starts inactive; together with ShotRestart it makes up hideWithGameOver.
        var gamePanel = Panel("GamePanel", canvas);
        Buttons(gamePanel.transform, "openOrClosePause", "nextPlayerWearpon", "toMenu");
        gc.hideWithGameOver = new[] { shotRestart, gamePanel };
        translater.texts = new[] { startLabel, logInLabel, bossLabel, infiniteLabel, bonusLabel };

        // Game data
        gc.musicPlayer = music;
        gc.playerPrefab = ship;
        gc.enemy = enemies;
        gc.boss = bosses;
        gc.meteor = meteor;
        gc.nextWave = Sound("nextWave");
        gc.SCStandart = standart;
        gc.SCOneWave = oneWave;
        gc.playerLevelForWearpons = new[] { 0, 2, 5 };
        gc.playerLevelForShip = new[] { 0, 3, 8 };
        gc.playerSkins = Arts("ship", 3);
        // The ship arrays run over indexes 0 to 2, in step with playerSkins ship0 to ship2 and the
        // three ship slots.
        gc.shipSpeed = new[] { 3f, 4f, 5f };
        gc.shipRegenerationTime = new[] { 1f, 2f, 3f };
        gc.shipHookResistTime = new[] { 4f, 5f, 6f };
        gc.wearponSkins = Arts("weapon", 3);
        gc.wearponSpeed = new[] { 10f, 14f, 8f };
        gc.wearponDamage = new[] { 1f, 0.6f, 3f };
        gc.wearponRealodTime = reload;
        // Eight sprites, in this order: enemy0 to enemy2, boss0 and boss1 (each body's sprite,
        // named after its object), then the meteor prefab's meteor0 to meteor2.
        gc.statisticSprites = enemies.Concat(bosses).Select(e => e.GetComponent<SpriteRenderer>().sprite)
            .Concat(meteor.GetComponent<MeteorsScript>().meteors).ToArray();
    }
}

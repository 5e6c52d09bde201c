/*
 * Builds the one scene in code and resets the process to a fresh launch before each build. Load
 * first puts every static field of the scripts' assembly back to the value it held on the first
 * Load, resets the Host, clears the prefab table, and then has the Host load Build. Build sets
 * which layers collide and makes the prefab templates under an inactive root, registering each by
 * name for Program's spawn. It then adds the world objects, the UI canvas, the player and the
 * level manager, wiring each script's fields to the objects made earlier. The helpers at the end
 * create the shared shapes: children that take their parent's layer, UI nodes, sprites and
 * colliders.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

/// <summary>
/// The game's one scene, built in code as the editor's scene file would hold it: every object and prefab the
/// scripts reach, with their components, fields, names, tags and layers. Art and sound are named placeholders.
/// </summary>
public static class Scene
{
    // Layers, and which of them meet: each collider meets only what its scripts expect to touch.
    public const int PlayerLayer = 8, WallLayer = 9, BulletLayer = 10, MonsterLayer = 11, HitLayer = 12, PickupLayer = 13,
        CoinLayer = 14, SeekLayer = 15, SkillLayer = 16, ClearLayer = 17, GetbuffLayer = 18, BuffWallLayer = 19, CoinGetLayer = 20;

    /// <summary>
    /// Each row is a pair of layers allowed to collide; Build ignores every other pair. The player
    /// body never meets monsters directly. Its HitLayer child does, and bullets only ever meet
    /// monsters.
    /// </summary>
    static readonly int[,] meet =
    {
        { PlayerLayer, WallLayer }, { PlayerLayer, PickupLayer }, { PlayerLayer, CoinLayer },
        { MonsterLayer, WallLayer }, { MonsterLayer, BulletLayer }, { MonsterLayer, HitLayer }, { MonsterLayer, SeekLayer },
        { MonsterLayer, SkillLayer }, { MonsterLayer, ClearLayer },
        { PickupLayer, GetbuffLayer }, { PickupLayer, BuffWallLayer }, { CoinLayer, CoinGetLayer }
    };

    /// <summary>Half the side of the arena; the air walls stand just outside it.</summary>
    public const float Arena = 9f;

    /// <summary>
    /// Filled by Prefab as Build runs. A second template with the same name would replace the
    /// first.
    /// </summary>
    public static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();
    static Transform prefabRoot;

    /// <summary>
    /// A fresh launch: the scripts' statics as the program starts, the engine's state, PlayerPrefs read from
    /// their file, then the scene.
    /// </summary>
    public static void Load()
    {
        // Statics are restored first, so a second Load starts from the launch values and not from
        // the counters of the last run.
        ResetStatics(typeof(GamepLevel).Assembly);
        Host.Reset();
        Prefabs.Clear();
        Host.LoadScene(Build);
    }

    // The scripts' statics as they stood at launch, put back on every later load.
    static Dictionary<FieldInfo, object> launchStatics;

    /// <summary>
    /// The first call records every static field declared on each type of the assembly, of any
    /// visibility, leaving out const and readonly ones. Later calls write the recorded values back
    /// and return. Open generic types are skipped, because their fields cannot be read without type
    /// arguments. A value is copied both when it is recorded and when it is restored, so a game
    /// that changes an array or a list in place never alters the saved launch copy.
    /// </summary>
    static void ResetStatics(Assembly assembly)
    {
        if (launchStatics != null)
        {
            foreach (var pair in launchStatics)
                pair.Key.SetValue(null, Copy(pair.Value));
            return;
        }
        launchStatics = new Dictionary<FieldInfo, object>();
        foreach (Type type in assembly.GetTypes())
        {
            if (type.ContainsGenericParameters)
                continue;
            foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!f.IsLiteral && !f.IsInitOnly)
                    launchStatics[f] = Copy(f.GetValue(null));
            }
        }
    }

    /// <summary>
    /// Arrays get a shallow Clone, and generic lists a new instance of the same type filled from
    /// the old one. Anything else is returned as it is, so value types are kept by value and other
    /// objects stay shared.
    /// </summary>
    static object Copy(object value)
    {
        if (value is Array array)
            return array.Clone();
        if (value is IList list && value.GetType().IsGenericType)
            return Activator.CreateInstance(value.GetType(), list);
        return value;
    }

    static void Build()
    {
        // Every pair of the 32 layers is ignored first, and only the rows of meet are switched
        // back on. As a result, a pair collides only if it is listed.
        for (int a = 0; a < 32; a++)
        {
            for (int b = 0; b < 32; b++)
                Physics2D.IgnoreLayerCollision(a, b, true);
        }
        for (int i = 0; i < meet.GetLength(0); i++)
            Physics2D.IgnoreLayerCollision(meet[i, 0], meet[i, 1], false);

        // The templates sit under an inactive root, so they are not active in the hierarchy and
        // GameObject.Find cannot reach them. Each template keeps its own active flag set.
        var prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        prefabRoot = prefabs.transform;

        // ---- prefabs ----
        GameObject wudiChong = Prefab("WudiChong");
        // This charge shield is handed both to the Hero prefab and to the player's move script.
        wudiChong.AddComponent<followTarget_skill06>();
        wudiChong.AddComponent<Animator>();
        wudiChong.AddComponent<SortingGroup>();
        Art(wudiChong, "shield");

        GameObject blast = Prefab("Blast");
        blast.AddComponent<aoe_bullet>();
        AnimatedBody(blast, "blast");

        GameObject impact = SkillEffect("SkillImpact", null);
        // Only SkillShot is given a follow-up effect, SkillImpact; the other skill effects get
        // null.
        GameObject skillShot = SkillEffect("SkillShot", impact);
        GameObject fireAndIce = SkillEffect("FireAndIce", null);
        GameObject iceAoe = SkillEffect("IceAoe", null);
        GameObject tornadoBlast = SkillEffect("TornadoBlast", null);

        GameObject bullet01 = Bullet("Bullet01");
        // Bullet01 and BulletPoison05 get this tag; BulletIce02 does not.
        bullet01.tag = "playerbullet01";
        bullet01.AddComponent<Playerbullet01>().prefabAoe_effects = blast;

        GameObject iceHit = HitArea("IceHit");
        iceHit.AddComponent<bulletICE02HitColliider>();
        GameObject bulletIce = Bullet("BulletIce02");
        var ice = bulletIce.AddComponent<PlayerbulletICE02>();
        ice.prefabAoe_effects = blast;
        // The ice bullet carries its own IceHit hit area as a template.
        ice.myhitColl = iceHit;

        GameObject bulletPoison = Bullet("BulletPoison05");
        bulletPoison.tag = "playerbullet01";
        bulletPoison.AddComponent<bulletPoison05>().prefabAoe_effects = blast;

        GameObject fireHit = HitArea("FireHit");
        fireHit.AddComponent<bulletFire04hitCollider>();

        GameObject lightBeam = Prefab("LightBeam");
        lightBeam.AddComponent<bulletLight03>();
        Art(lightBeam, "lightning");
        GameObject fireBeam = Prefab("FireBeam");
        fireBeam.AddComponent<bulletfire04>();
        Art(fireBeam, "fire");

        GameObject tornado = HitArea("Tornado");
        tornado.AddComponent<Skillbullet05>().mySelfspineBoom = tornadoBlast;
        AnimatedBody(tornado, "tornado");

        GameObject coin = Prefab("Coin");
        coin.layer = CoinLayer;
        coin.AddComponent<coin01>();
        // The coin is frozen in place and its 0.3 trigger sits on CoinLayer, which meets only the
        // player's 1.5 CoinGet circle.
        coin.AddComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
        Circle(coin, 0.3f, true);
        Art(coin, "coin");

        GameObject monsterDead = Prefab("MonsterDead");
        var deadAnimator = monsterDead.AddComponent<Animator>();
        // One Animator state is added for each of the three colour names.
        foreach (string colour in new[] { "blue", "green", "purple" })
            deadAnimator.AddState(colour, 0.5f, new MonDeadAnimDes());
        monsterDead.AddComponent<MonDeadeffect>();
        Art(monsterDead, "monster_dead");

        // Hero reads this array by index, 0 to 8, so the order here and the indices in Hero must
        // stay in step. LightBeam, at 4, fills two fields.
        var shootPrefabs = new GameObject[] { bullet01, bulletIce, skillShot, tornado, lightBeam, fireBeam, fireHit, bulletPoison, blast };
        // With no shield, HeroForPlayer is marked ImPlayer and gets no HeroHit or followPlayer.
        // Hero gets both.
        GameObject heroForPlayer = Hero("HeroForPlayer", shootPrefabs, null);
        GameObject hero = Hero("Hero", shootPrefabs, wudiChong);

        // The two numbers are the MonHP id and the MonsterMove AI: Monster03, for example, has id
        // 1 and AI 3.
        GameObject monster01 = Monster("NewMonster01", 1, 1, monsterDead, iceAoe, blast, coin);
        GameObject monster02 = Monster("NewMonster02", 2, 1, monsterDead, iceAoe, blast, coin);
        GameObject monster03 = Monster("NewMonster03", 3, 2, monsterDead, iceAoe, blast, coin);
        GameObject rider03 = Monster("Monster03", 1, 3, monsterDead, iceAoe, blast, coin);
        GameObject rider04 = Monster("Monster04", 2, 3, monsterDead, iceAoe, blast, coin);

        GameObject heroPickup = Prefab("HeroPickup");
        heroPickup.layer = PickupLayer;
        Circle(heroPickup, 0.5f, true);
        var getHero = heroPickup.AddComponent<GetHeroS>();
        getHero.heroPrefab = hero;
        getHero.mySP = Art(Child("Sprite", heroPickup), "hero_pickup").transform;

        GameObject buffBase = Prefab("BuffBase");
        buffBase.AddComponent<Animator>();
        Art(buffBase, "buff_base");
        GameObject buffFrame = Prefab("BuffFrame");
        buffFrame.AddComponent<Animator>();
        Art(buffFrame, "buff_frame");
        GameObject buffPickup = Prefab("BuffPickup");
        buffPickup.layer = PickupLayer;
        // A 1 by 1 trigger on PickupLayer, which meets only the player's Getbuff circle and the
        // buff walls.
        var capsule = buffPickup.AddComponent<CapsuleCollider2D>();
        capsule.size = new Vector2(1f, 1f);
        capsule.isTrigger = true;
        var buff = buffPickup.AddComponent<thisBuff>();
        buff.mySprite = Art(Child("Icon", buffPickup), "buff_icon");
        buff.SPshootsprite01 = Sprite("skill_shoot");
        buff.SPshootsprite02 = Sprite("skill_flame");
        buff.SPshootsprite03 = Sprite("skill_blackhole");
        buff.SPshootsprite04 = Sprite("skill_iceberg");
        buff.SPshootsprite05 = Sprite("skill_tornado");
        buff.SPshootsprite06 = Sprite("skill_charge");
        buff.di = buffBase;
        buff.kuang = buffFrame;

        GameObject blackHoleSpine = Prefab("BlackHoleSpine");
        blackHoleSpine.AddComponent<Animator>();
        Art(blackHoleSpine, "blackhole");
        GameObject blackHole = Prefab("BlackHole");
        blackHole.layer = SkillLayer;
        // A solid circle of radius 3 on SkillLayer, which meets monsters.
        Circle(blackHole, 3f, false);
        blackHole.AddComponent<GateKillMons>().mySpine = blackHoleSpine;

        // Slots are x, y pairs local to the nest. NestH has six, NestBox four at the corners of a
        // 1.2 square, and NestCircular six on the unit circle 60 degrees apart, 0.87 being the
        // sine of 60.
        GameObject nestH = Nest("NestH", new[] { -0.8f, 0.8f, -0.8f, 0f, -0.8f, -0.8f, 0.8f, 0.8f, 0.8f, 0f, 0.8f, -0.8f });
        GameObject nestBox = Nest("NestBox", new[] { -0.6f, 0.6f, 0.6f, 0.6f, 0.6f, -0.6f, -0.6f, -0.6f });
        GameObject nestCircular = Nest("NestCircular", new[] { 0f, 1f, 0.87f, 0.5f, 0.87f, -0.5f, 0f, -1f, -0.87f, -0.5f, -0.87f, 0.5f });

        GameObject levelUpText = Prefab("LevelUpText", true);
        // The position is in canvas pixels, since this template has a RectTransform.
        levelUpText.transform.localPosition = new Vector3(540, 1100);
        levelUpText.AddComponent<Text>().text = "LEVEL UP";
        levelUpText.AddComponent<TextFly>();

        GameObject wall = Prefab("Wall");
        Art(wall, "wall");

        // Placed by a level designer: one monster at itself and each point below it.
        GameObject makeMons = Prefab("MakeMons01");
        makeMons.AddComponent<makeMons01>().monster01 = monster01;
        Child("Point1", makeMons, 1.5f, 0);
        Child("Point2", makeMons, -1.5f, 0);

        GameObject lizhi = Prefab("Lizhi");
        lizhi.AddComponent<Destroylizhi>();
        Art(lizhi, "particles");

        GameObject shootIce = Prefab("ShootICE");
        // A trigger-free circle of radius 3 on SeekLayer, which meets monsters.
        shootIce.layer = SeekLayer;
        Circle(shootIce, 3f, false);
        var iceShooter = shootIce.AddComponent<shootICE>();
        iceShooter.bullet03ice = bulletIce;
        iceShooter.myGun = Child("Gun", shootIce).transform;
        iceShooter.pos1 = Child("Pos1", iceShooter.myGun.gameObject, 0, 0.5f).transform;

        // ---- world ----
        var cameraObject = new GameObject("Main Camera");
        // With this tag, Camera.main finds this camera, and Show reads it from there.
        cameraObject.tag = "MainCamera";
        cameraObject.transform.position = new Vector3(0, 0, -10);
        cameraObject.AddComponent<Camera>().orthographicSize = 8.5f;
        cameraObject.AddComponent<FightCamera>();

        var backCamera = new GameObject("BackCamera");
        backCamera.transform.position = new Vector3(0, 0, -10);
        backCamera.AddComponent<Camera>().orthographicSize = 8.5f;
        backCamera.AddComponent<Cmerafollow>();

        // Show finds these four containers by these exact names, and Describe checks the
        // "Allwalls" name. AllotherS carries the AllmonsterS component too.
        new GameObject("AllmonsterS").AddComponent<AllmonsterS>();
        new GameObject("AllotherS").AddComponent<AllmonsterS>();
        new GameObject("AllbulletS").AddComponent<AllbulletS>();
        new GameObject("Allwalls").AddComponent<Allwalls>();
        new GameObject("Grid").AddComponent<UnityEngine.Grid>();

        var walls = new GameObject("Walls");
        // edge is 9.5 and span 20. The 1-thick air walls are centred at ±9.5, so their inner faces
        // lie on the arena edge at ±9, and a length of 20 closes the corners.
        float edge = Arena + 0.5f, span = 2 * Arena + 2;
        AirWall("AirWallTop", walls, 0, edge, span, 1);
        AirWall("AirWallBottom", walls, 0, -edge, span, 1);
        AirWall("AirWallLeft", walls, -edge, 0, 1, span);
        AirWall("AirWallRight", walls, edge, 0, 1, span);
        // The buff walls are 0.4-thick triggers at ±8.5, inside the air walls. Their layer meets
        // only pickups, so the player and monsters pass through them.
        BuffWall("BuffWallTop", walls, 0, Arena - 0.5f, span, 0.4f);
        BuffWall("BuffWallBottom", walls, 0, -Arena + 0.5f, span, 0.4f);
        BuffWall("BuffWallLeft", walls, -Arena + 0.5f, 0, 0.4f, span);
        BuffWall("BuffWallRight", walls, Arena - 0.5f, 0, 0.4f, span);

        var clearAll = new GameObject("KillAllmonster");
        clearAll.layer = ClearLayer;
        Circle(clearAll, 0.5f, false);
        clearAll.AddComponent<killAllmonster>();
        // The ring starts at 0.01 scale, so it is almost unseen until something scales it.
        Art(Child("Ring", clearAll), "clear_ring").transform.localScale = new Vector3(0.01f, 0.01f, 0);

        var heroBuffPoints = new GameObject("HeroBuffPoints");
        // HeroBuffPoint1 to 4 sit at (±5, ±5) and HeroBuffPoint5 at (0, 4).
        Points("HeroBuffPoint", heroBuffPoints, new[] { -5f, 5f, 5f, 5f, 5f, -5f, -5f, -5f, 0f, 4f });

        var neat = new GameObject("NeatBrushMonsterS");
        var brush = neat.AddComponent<NeatBrushMonsterS>();
        brush.mons01 = rider03;
        brush.mons02 = rider04;
        brush.mons03 = monster03;
        brush.nestH = nestH;
        brush.nestBox = nestBox;
        brush.nestCircular = nestCircular;
        // outside is 11, two units beyond the air walls. Each side gets four lanes at -6, -2, 2
        // and 6: LaneTop0 is at (-6, 11) and LaneLeft3 at (-11, 6). The four circle points sit at
        // the middle of each side.
        float outside = Arena + 2;
        float[] lanes = { -6f, -2f, 2f, 6f };
        brush.posH = new Transform[4];
        brush.posB = new Transform[4];
        brush.posR = new Transform[4];
        brush.posL = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            brush.posH[i] = Child("LaneTop" + i, neat, lanes[i], outside).transform;
            brush.posB[i] = Child("LaneBottom" + i, neat, lanes[i], -outside).transform;
            brush.posR[i] = Child("LaneRight" + i, neat, outside, lanes[i]).transform;
            brush.posL[i] = Child("LaneLeft" + i, neat, -outside, lanes[i]).transform;
        }
        brush.posC1 = Child("CircleRight", neat, outside, 0).transform;
        brush.posC2 = Child("CircleBottom", neat, 0, -outside).transform;
        brush.posC3 = Child("CircleLeft", neat, -outside, 0).transform;
        brush.posC4 = Child("CircleTop", neat, 0, outside).transform;

        var buffs = new GameObject("BuffController");
        var buffControl = buffs.AddComponent<buffController>();
        buffControl.buffPerfab = buffPickup;
        buffControl.heiGatefab = blackHole;
        buffControl.fireAndIce = fireAndIce;
        // BuffPos1 to 4 sit at (±4, 0) and (0, ±4).
        Points("BuffPos", buffs, new[] { -4f, 0f, 4f, 0f, 0f, 4f, 0f, -4f });

        var audioObject = new GameObject("AudioController");
        audioObject.AddComponent<AudioSource>();
        var audio = audioObject.AddComponent<Audio_Controller>();
        audio.bullet01 = Sound("bullet01");
        audio.bullet02 = Sound("bullet02");
        audio.bullet03 = Sound("bullet03");
        audio.bullet04 = Sound("bullet04");
        audio.bullet05 = Sound("bullet05");
        audio.button01 = Sound("button01");
        audio.button02 = Sound("button02");

        new GameObject("UmengLifeCycle").AddComponent<UmengAndroidLifeCycleCallBack>();
        new GameObject("Entry").AddComponent<Entry>();

        // ---- UI: a screen-space canvas, positions in pixels of a 1080 x 1920 screen ----
        var canvas = new GameObject("Canvas", typeof(RectTransform));
        canvas.AddComponent<Canvas>();

        GameObject fightUI = Ui("FightUI", canvas);
        // FightUI starts inactive, so its buttons cannot be found by name until a script turns it
        // on. StartUI is the first screen shown.
        fightUI.SetActive(false);

        GameObject stateUI = Ui("StartUI", canvas);
        var stat = stateUI.AddComponent<UIstat>();
        stat.heroPrefab = heroForPlayer;
        stat.fightUI = fightUI;
        // AllButton and UIPosition share the point (540, 400). The start buttons below are placed
        // relative to AllButton.
        stat.allbutton = Ui("AllButton", stateUI, 540, 400);
        stat.uiPosition = Ui("UIPosition", stateUI, 540, 400).GetComponent<RectTransform>();
        stat.logoimage = Picture(Ui("Logo", stateUI, 540, 1450), "logo");
        stat.PlayerSpriteA = Sprite("player_a");
        stat.PlayerSpriteB = Sprite("player_b");
        stat.SkillSpriteA = Sprite("skill_a");
        stat.SkillSpriteB = Sprite("skill_b");
        stat.HeroSpriteA = Sprite("hero_a");
        stat.HeroSpriteB = Sprite("hero_b");
        stat.MoneySpriteA = Sprite("money_a");
        stat.MoneySpriteB = Sprite("money_b");
        stat.buttonStrat = Button("StartButton", stat.allbutton, 0, 250, "start");
        // The four menu buttons are 240 pixels apart, from -360 to 360, below the start button at
        // 250.
        stat.Playerbutton1 = Button("PlayerButton", stat.allbutton, -360, 0, "player_a");
        stat.Skillbutton2 = Button("SkillButton", stat.allbutton, -120, 0, "skill_a");
        stat.HeroSbutton3 = Button("HeroButton", stat.allbutton, 120, 0, "hero_a");
        stat.Moneybutton4 = Button("MoneyButton", stat.allbutton, 360, 0, "money_a");
        // Each panel starts hidden, and its sprite takes the panel's own name.
        stat.playerUPbroad_Image = Panel("PlayerPanel", stateUI);
        stat.skillUPbroad_Image = Panel("SkillPanel", stateUI);
        stat.heroUPbroad_Image = Panel("HeroPanel", stateUI);
        stat.moneyUPbroad_Image = Panel("MoneyPanel", stateUI);
        stat.coinTxt = Label("CoinText", stateUI, 200, 1820);
        stat.vitalityTxt = Label("VitalityText", stateUI, 540, 1820);
        stat.topKill = Label("TopKillText", stateUI, 880, 1820);

        new GameObject("TssSystem").AddComponent<TssSystem>().myVitalityText = Label("VitalityTimeText", stateUI, 540, 1760);

        var gameOver = fightUI.AddComponent<UIGameOver>();
        gameOver.stateUI = stateUI;
        gameOver.hptext = Label("HpText", fightUI, 100, 1850);
        gameOver.gameOverUI = Picture(Ui("GameOverUI", fightUI, 540, 960), "revive_panel");
        gameOver.timeDeadCountdown = Label("Countdown", gameOver.gameOverUI, 0, 300);
        gameOver.tili_Button = Button("TiliButton", gameOver.gameOverUI, -200, -100, "revive_stamina");
        gameOver.coin_Button = Button("CoinButton", gameOver.gameOverUI, 200, -100, "revive_coin");
        gameOver.resCoin1 = Label("ResCoin1", gameOver.coin_Button.gameObject, 0, -60);
        gameOver.resCoin2 = Label("ResCoin2", gameOver.gameOverUI, 0, 100);
        gameOver.topShowCoin = Label("TopShowCoin", gameOver.gameOverUI, -200, 400);
        gameOver.topShowTili = Label("TopShowTili", gameOver.gameOverUI, 200, 400);
        gameOver.noTili_image = Picture(Ui("NoTili", gameOver.gameOverUI, 0, -300), "no_stamina");
        gameOver.noCoin_image = Picture(Ui("NoCoin", gameOver.gameOverUI, 0, -300), "no_coin");
        gameOver.settlementUI = Picture(Ui("SettlementUI", fightUI, 540, 960), "results_panel");
        gameOver.topkill_text = Label("TopKill", gameOver.settlementUI, 0, 300);
        gameOver.nowkill_text = Label("NowKill", gameOver.settlementUI, 0, 200);
        gameOver.levelcoin1 = Label("LevelCoin1", gameOver.settlementUI, 0, 100);
        gameOver.levelcoin2 = Label("LevelCoin2", gameOver.settlementUI, 0, 0);
        gameOver.endGame_button = Button("EndGameButton", gameOver.settlementUI, 0, -300, "results_ok");

        var show = fightUI.AddComponent<UIshowCoinKill>();
        show.coinImage = Picture(Ui("CoinImage", fightUI, 150, 1750), "coin_icon");
        show.coinText = Label("CoinCount", show.coinImage, 80, 0);
        show.killImage = Picture(Ui("KillImage", fightUI, 450, 1750), "kill_icon");
        show.killText = Label("KillCount", show.killImage, 80, 0);

        GameObject joyBack = Picture(Ui("JoyBack", fightUI, 540, 400), "joystick_area");
        GameObject joy = Picture(Ui("JoyStick", joyBack), "joystick");
        // maxDis is set to 100 canvas pixels.
        joy.AddComponent<JoyStick>().maxDis = 100;
        Picture(Ui("Knob", joy), "joystick_knob");
        joyBack.AddComponent<JoyStickback>().joystick = joy;

        Button tilt = Button("TiltButton", fightUI, 980, 1500, "tilt");
        Button("AttackSpeedButton", fightUI, 980, 1300, "attack_speed").gameObject.AddComponent<AttackSpeedButton>();

        GameObject expBar = Picture(Ui("ExpBar", fightUI, 540, 1860), "exp_bar");
        Label("LevelText", expBar, 0, 0);

        GameObject skillPanel = Picture(Ui("SkillPointPanel", fightUI, 540, -150), "skill_points");
        var levelup = skillPanel.AddComponent<LevelupForSkill>();
        levelup.uilevelupskill = skillPanel;
        levelup.button1 = Button("SkillPoint1", skillPanel, -300, 0, "skill_point");
        levelup.button2 = Button("SkillPoint2", skillPanel, 0, 0, "skill_point");
        levelup.button3 = Button("SkillPoint3", skillPanel, 300, 0, "skill_point");
        levelup.text_skillpoint = Label("SkillPointText", skillPanel, 0, 120);

        GameObject card = Picture(Ui("WallCard", fightUI, 100, 1300), "wall_card");
        card.AddComponent<Card_prefab>().wallPrefab = wall;

        GameObject guoguan = Picture(Ui("GuoGuan", fightUI, 540, 960), "level_clear");
        Button guoguan1 = Button("GuoGuanButton1", guoguan, -200, -200, "next");
        Button guoguan2 = Button("GuoGuanButton2", guoguan, 200, -200, "home");

        // ---- the player ----
        var player = new GameObject("Player");
        player.tag = "Player";
        player.layer = PlayerLayer;
        player.AddComponent<Rigidbody2D>();
        Art(player, "player");
        Circle(player, 0.45f, false);
        GameObject playerHit = Child("PlayerHit", player);
        playerHit.layer = HitLayer;
        Circle(playerHit, 0.4f, false);
        playerHit.AddComponent<PlayerHP>();
        GameObject playerAttack = Child("PlayerAttack", player);
        playerAttack.layer = HitLayer;
        // The attack circle starts disabled.
        Circle(playerAttack, 1f, false).enabled = false;
        playerAttack.AddComponent<SKill06_playerhitMon>();
        GameObject getbuff = Child("Getbuff", player);
        getbuff.layer = GetbuffLayer;
        Circle(getbuff, 0.8f, false);
        GameObject coinGet = Child("CoinGet", player);
        coinGet.layer = CoinGetLayer;
        Circle(coinGet, 1.5f, false);
        coinGet.AddComponent<GetCoin>();
        coinGet.AddComponent<GetAllCoin>();
        var playerMove = player.AddComponent<move>();
        playerMove.zhonglibutton = tilt;
        // FollowPos sits 0.8 below the player.
        playerMove.followPos = Child("FollowPos", player, 0, -0.8f).transform;
        playerMove.myhitMon = playerHit;
        playerMove.myAttMon = playerAttack;
        playerMove.wudi_chong_spine = wudiChong;

        // ---- the level manager, its spawn points and tables ----
        var levelObject = new GameObject("LevelManager");
        var tables = levelObject.AddComponent<txt_controller>();
        // Both tables are read from text files next to the executable. If either file is missing,
        // File.ReadAllText throws and Build stops there.
        tables.level_difficulty = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "level_difficulty.txt")));
        tables.endless_levels = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "endless_levels.txt")));
        var level = levelObject.AddComponent<GamepLevel>();
        level.mytxt_controller = tables;
        level.makeheroAndbuffPosS = heroBuffPoints;
        level.heroBuffprefab = heroPickup;
        level.buffprefab = buffPickup;
        level.denS = new[] { hero };
        level.Mon01 = monster01;
        level.Mon02 = monster02;
        level.Mon03 = monster03;
        // Mon04 is the same Monster04 prefab that NeatBrushMonsterS uses as mons02.
        level.Mon04 = rider04;
        level.levelUPperfab = levelUpText;
        level.expbang = expBar;
        level.guoguan = guoguan;
        level.guoguan1 = guoguan1;
        level.guoguan2 = guoguan2;
        // corner is 8 and side 8.5. The eight MonPos points go clockwise from MonPos1 at (-8, 8):
        // (0, 8.5), (8, 8), (8.5, 0), (8, -8), (0, -8.5), (-8, -8) and (-8.5, 0).
        float corner = Arena - 1, side = Arena - 0.5f;
        Points("MonPos", levelObject, new[] { -corner, corner, 0, side, corner, corner, side, 0, corner, -corner, 0, -side, -corner, -corner, -side, 0 });
    }

    // ---- helpers ----

    static GameObject Prefab(string name, bool ui = false)
    {
        // With ui set, the template gets a RectTransform, so canvas pixel positions apply to it.
        GameObject go = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        // prefabRoot must already exist, which Build makes sure of before its first call to
        // Prefab.
        go.transform.SetParent(prefabRoot, false);
        Prefabs[name] = go;
        return go;
    }

    static GameObject Child(string name, GameObject parent, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y);
        // The child takes its parent's layer, so any collider added to it acts on that layer until
        // the caller changes it.
        go.layer = parent.layer;
        return go;
    }

    static GameObject Ui(string name, GameObject parent, float x = 0, float y = 0)
    {
        // Unlike Child, this keeps the default layer and does not copy the parent's.
        var go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y);
        return go;
    }

    static Sprite Sprite(string name)
    {
        // A placeholder holding only a name; Show prints that name.
        return new Sprite { name = name };
    }

    static AudioClip Sound(string name)
    {
        return new AudioClip { name = name };
    }

    static GameObject Art(GameObject go, string sprite)
    {
        go.AddComponent<SpriteRenderer>().sprite = Sprite(sprite);
        return go;
    }

    static GameObject Picture(GameObject go, string sprite)
    {
        go.AddComponent<Image>().sprite = Sprite(sprite);
        return go;
    }

    static Text Label(string name, GameObject parent, float x, float y)
    {
        return Ui(name, parent, x, y).AddComponent<Text>();
    }

    static Button Button(string name, GameObject parent, float x, float y, string sprite)
    {
        GameObject go = Picture(Ui(name, parent, x, y), sprite);
        return go.AddComponent<Button>();
    }

    static GameObject Panel(string name, GameObject parent)
    {
        GameObject go = Picture(Ui(name, parent, 540, 950), name);
        go.SetActive(false);
        return go;
    }

    static CircleCollider2D Circle(GameObject go, float radius, bool trigger)
    {
        var c = go.AddComponent<CircleCollider2D>();
        c.radius = radius;
        c.isTrigger = trigger;
        return c;
    }

    static void Points(string name, GameObject parent, float[] xy)
    {
        // Values are read as x, y pairs and names are numbered from 1. A trailing odd value is
        // ignored, because Length / 2 rounds down.
        for (int i = 0; i < xy.Length / 2; i++)
            Art(Child(name + (i + 1), parent, xy[2 * i], xy[2 * i + 1]), "point");
    }

    static void AirWall(string name, GameObject parent, float x, float y, float w, float h)
    {
        GameObject go = Child(name, parent, x, y);
        go.tag = "airwall";
        go.layer = WallLayer;
        go.AddComponent<BoxCollider2D>().size = new Vector2(w, h);
    }

    static void BuffWall(string name, GameObject parent, float x, float y, float w, float h)
    {
        GameObject go = Child(name, parent, x, y);
        go.tag = "buffwall";
        go.layer = BuffWallLayer;
        var box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        box.isTrigger = true;
    }

    // A child that holds the art and the Animator that cced hands to the scripts above it.
    static GameObject AnimatedBody(GameObject parent, string sprite)
    {
        // The Animator and cced go on the Body child, under the object that holds the scripts.
        GameObject body = Art(Child("Body", parent), sprite);
        body.AddComponent<Animator>();
        body.AddComponent<cced>();
        return body;
    }

    // Colliders that hurt monsters are solid, so only a monster's trigger circle reports them: one hit each.
    static GameObject Bullet(string name)
    {
        // A solid circle of radius 0.2 on BulletLayer, which meets only monsters.
        GameObject go = Prefab(name);
        go.layer = BulletLayer;
        Circle(go, 0.2f, false);
        AnimatedBody(go, name);
        return go;
    }

    static GameObject HitArea(string name)
    {
        GameObject go = Prefab(name);
        go.layer = SkillLayer;
        Circle(go, 0.6f, false);
        return go;
    }

    static GameObject SkillEffect(string name, GameObject impact)
    {
        GameObject go = Prefab(name);
        go.layer = SkillLayer;
        go.AddComponent<Animator>();
        // The effect's radius-1 circle starts disabled.
        Circle(go, 1f, false).enabled = false;
        go.AddComponent<skillfireAndICE>()._Myprefab = impact;
        Art(go, name);
        return go;
    }

    static GameObject Hero(string name, GameObject[] shots, GameObject wudiChong)
    {
        GameObject go = Prefab(name);
        go.layer = SeekLayer;
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<AudioSource>();
        Circle(go, 0.5f, false);
        go.AddComponent<Hero_controller>();
        AnimatedBody(go, name);
        GameObject gun = Child("Gun", go, 0, 0.3f);
        var s = go.AddComponent<shoot>();
        s.ImPlayer = wudiChong == null;
        s.bullet01 = shots[0];
        s.bulletIce02 = shots[1];
        s.bulletSkill01 = shots[2];
        s.TornadobulletSkill5 = shots[3];
        s.LightbulletPrefab = shots[4];
        s.bulletLight03 = shots[4];
        s.firebulletPrefab = shots[5];
        s.firebulletHitColliider = shots[6];
        s.poisonbulletPrefab = shots[7];
        s.prefabAoe_effects = shots[8];
        s.myGun = gun.transform;
        // The fire points spread from the gun: Pos1 at the centre 0.3 up, Pos2 and Pos4 at ±0.15,
        // Pos3 and Pos5 at ±0.3, and Pos6 at 0.1.
        s.pos1 = Child("Pos1", gun, 0, 0.3f).transform;
        s.pos2 = Child("Pos2", gun, -0.15f, 0.25f).transform;
        s.pos3 = Child("Pos3", gun, -0.3f, 0.2f).transform;
        s.pos4 = Child("Pos4", gun, 0.15f, 0.25f).transform;
        s.pos5 = Child("Pos5", gun, 0.3f, 0.2f).transform;
        s.pos6 = Child("Pos6", gun, 0, 0.1f).transform;
        // Only the Hero prefab gets followPlayer. eventhings.RemoveNull calls that component on
        // every hero left in the chain.
        if (wudiChong != null)
        {
            GameObject hit = Child("HeroHit", go);
            hit.layer = HitLayer;
            Circle(hit, 0.4f, false);
            hit.AddComponent<HeroHP>().mytransform = go.transform;
            var follow = go.AddComponent<followPlayer>();
            follow.myhitMon = hit;
            follow.wudi_chong_spine = wudiChong;
        }
        return go;
    }

    // A monster's box is its solid body (walls, the screen clear, flame and ice); its circle is the trigger that
    // bullets, hit areas and the heroes' seek circles touch.
    static GameObject Monster(string name, int id, int ai, GameObject dead, GameObject iceAoe, GameObject blast, GameObject coin)
    {
        GameObject go = Prefab(name);
        go.tag = "Monster";
        go.layer = MonsterLayer;
        // The 0.8 box is solid and the 0.5 circle is a trigger.
        go.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.8f);
        Circle(go, 0.5f, true);
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<AudioSource>().clip = Sound("monster_hit");
        go.AddComponent<Animator>().AddState("canAttack", 0, new MonsterAttackAnim());
        var hp = go.AddComponent<MonHP>();
        hp.id = id;
        // Both current and maximum HP start at 10.
        hp.myHP = hp.MaxmyHP = 10;
        hp.effectsMonsterDead = dead;
        go.AddComponent<MonsterMove>().myAI = ai;
        go.AddComponent<MonsterAnim>();
        var debuff = go.AddComponent<MonsterSdebuff>();
        debuff.myOnIceAoe = iceAoe;
        debuff.myOnFireAoe = blast;
        go.AddComponent<trophies>().GoTrophies = coin;
        AnimatedBody(go, name);
        Child("Shadow", go).AddComponent<Animator>().gameObject.AddComponent<cced2>();
        GameObject hpCanvas = Ui("HpCanvas", go, 0, 0.7f);
        hpCanvas.AddComponent<Canvas>();
        // Program.Describe finds this text through GetComponentInChildren and prints it as the
        // monster's HP.
        Ui("HpText", hpCanvas).AddComponent<TextMeshProUGUI>();
        return go;
    }

    static GameObject Nest(string name, float[] slots)
    {
        GameObject go = Prefab(name);
        var nest = go.AddComponent<MonsterNest>();
        Art(go, name);
        // Each pair of values makes one slot, so a list of 12 gives six slots, named Slot1 to
        // Slot6.
        nest.myPosS = new Transform[slots.Length / 2];
        for (int i = 0; i < nest.myPosS.Length; i++)
            nest.myPosS[i] = Child("Slot" + (i + 1), go, slots[2 * i], slots[2 * i + 1]).transform;
        return go;
    }
}

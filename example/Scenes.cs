/*
 * Builds the three scenes in code. Register hands each builder to Engine, which runs it when that
 * scene loads and wakes the new scripts only after the builder returns, so a builder may fill a
 * script's fields after AddComponent in any order. Place positions a new object, relative to a
 * parent when one is given. The sprite, button, text, camera and audio helpers build on Place, and
 * Collider adds a sized box and returns it. The hero, civilian, enemy, bomb and effect templates
 * are built as scene objects and then passed to Engine.Prefab, which takes them out of the scene
 * so they serve only as originals to copy.
 */
using UnityEngine;

/// <summary>
/// The inspector's part, done in code: each scene's objects with their names, tags, layers, children,
/// field values and prefabs. Sprites, sound clips and animator controllers are blank placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Layer 8 holds the floors and the civilians' GroundHead boxes, and each of these also carries
    /// the tag Ground.
    /// </summary>
    public const int GroundLayer = 8;

    /// <summary>
    /// Must run before Engine.Start, which loads Boot by name through this table; a name registered
    /// twice keeps the later builder.
    /// </summary>
    public static void Register()
    {
        Engine.Register("Boot", BootScene);
        Engine.Register("Menu", MenuScene);
        Engine.Register("Main", MainScene);
    }

    static void BootScene()
    {
        CameraObject(0, 0);
        AllGame allGame = Place("AllGame", 0, 0).AddComponent<AllGame>();
        allGame._State = 0;
        allGame._enemyAnimation = new RuntimeAnimatorController[] {
            new RuntimeAnimatorController { name = "Hero1" }, new RuntimeAnimatorController { name = "Hero2" }, new RuntimeAnimatorController { name = "Hero3" } };
        GameObject soundObject = Place("SoundManager", 0, 0);
        Sound sound = soundObject.AddComponent<Sound>();
        // Each group is a set of children of SoundManager named by index, for example SoundFX0 to
        // SoundFX6 for the count 7, each holding one AudioSource.
        sound.SoundFXMulty = AudioObjects("SoundFXMulty", 2, soundObject);
        sound.SoundMC = AudioObjects("SoundMC", 5, soundObject);
        sound.SoundFX = AudioObjects("SoundFX", 7, soundObject);
        sound.SoundBG = AudioObjects("SoundBG", 2, soundObject);
        SpriteObject("Heart", -7.3f, -4.3f).AddComponent<UI_IN_GAME>();
        GameObject coin = SpriteObject("BGCoin", -5.8f, -4.3f);
        // Only the coin icon gets a collider, a 1 x 1 trigger, so Program.Click can pick it; the
        // heart has none and can never be clicked.
        Collider(coin, 1, 1, true);
        coin.AddComponent<UI_IN_GAME>();
    }

    static void MenuScene()
    {
        CameraObject(0, 0);
        MainMennu menu = Place("MainMennu", 0, 0).AddComponent<MainMennu>();
        // Panels are plain objects with their buttons as children, and a child's offset is added
        // to the panel's world position, so Play sits at (-2, 2).
        GameObject welcome = menu.Welcome = Place("Welcome", -2, 2);
        ButtonObject("Play", 0, 0, welcome, false);
        ButtonObject("Shop", 0, -1.5f, welcome, false);
        ButtonObject("Rating", -2.5f, -3, welcome, false);
        ButtonObject("Google", 0, -3, welcome, false);
        // When iconGame is true the button also gets IconGame; otherwise it is only a sprite with
        // a solid 1 x 1 collider.
        ButtonObject("ExitGame", 2.5f, -3, welcome, true);
        GameObject shop = menu.IAP = Place("IAP", 0, -1);
        // Each caption is a child 0.8 below its button: Item1 lands at (-3, -1) in the world,
        // because the shop panel is at (0, -1), and TextItem1 lands at (-3, -1.8).
        menu._textItem1 = TextObject("TextItem1", 0, -0.8f, ButtonObject("Item1", -3, 0, shop, false));
        menu._textItem2 = TextObject("TextItem2", 0, -0.8f, ButtonObject("Item2", 0, 0, shop, false));
        menu._textItem3 = TextObject("TextItem3", 0, -0.8f, ButtonObject("Item3", 3, 0, shop, false));
        ButtonObject("ButtonCoin", 0, -2, shop, false);
        ButtonObject("ExitIap", 5, 3, shop, false);
        GameObject cash = menu.IAPCash = Place("IAPCash", 0, -1);
        // For i = 0 to 2 this gives buttons IAP1 to IAP3 at x = -3, 0 and 3, each carrying a
        // sprite Item4 to Item6 with IconHaveText.
        for (int i = 0; i < 3; i++)
            SpriteObject("Item" + (4 + i), 0, -0.8f, ButtonObject("IAP" + (1 + i), 3 * i - 3, 0, cash, false)).AddComponent<IconHaveText>();
        ButtonObject("ButtonItem", 0, -2, cash, false);
        ButtonObject("ExitIapCash", 5, 3, cash, true);
        GameObject confirm = menu.ConfirmExit = Place("ConfirmExit", 0, 0);
        ButtonObject("YesExit", -1.5f, 0, confirm, true);
        ButtonObject("NoExit", 1.5f, 0, confirm, true);
        GameObject ads = menu.MyAds = Place("MyAds", 0, 0);
        ButtonObject("MyAds", -1.5f, 0, ads, true);
        ButtonObject("NoMyAds", 1.5f, 0, ads, true);
        menu.NewScore = SpriteObject("NewScore", 5, 2);
        menu._textCoin = TextObject("TextCoin", -6, 4);
        menu._textStartZombie = TextObject("TextStartZombie", -6, 3.4f);
        menu._textBestZombie = TextObject("TextBestZombie", -6, 2.8f);
        menu._textCurrentZombie = TextObject("TextCurrentZombie", -6, 2.2f);
        menu._sound = new Sprite[] { new Sprite { name = "SoundOn" }, new Sprite { name = "SoundOff" } };
        ButtonObject("ButtonSound", 0, 0, null, false).AddComponent<Aligment>().position = Aligment.ScreenPosition.UpperRight;
        Place("IAPStore", 0, 0).AddComponent<IAP>();
        Place("EffectObject", 0, 0).AddComponent<EffectObject>();
        MenuState state = Place("MenuState", 0, 0).AddComponent<MenuState>();
        state._Coin = TextObject("MenuStateCoin", 6, -4);
        state._MaxHeroes = TextObject("MenuStateMaxHeroes", 6, -4.5f);
        Place("DontDestroyAgain", 0, 0).AddComponent<DontDestroyAgain>();
        Place("FPSDisplay", 0, 0).AddComponent<FPSDisplay>();
    }

    static void MainScene()
    {
        // The camera is made first because Place needs a parent to exist: Rain, the pause panel
        // and the three HUD texts are its children.
        GameObject cam = CameraObject(0, 0);
        cam.AddComponent<MainCamera>();
        GameObject rain = SpriteObject("Rain", 0, 0, cam);
        GameObject pause = Place("PauseInGame", 0, 0, cam);
        ButtonObject("PauseInGame", -1.5f, 0, pause, true);
        ButtonObject("Sound", 1.5f, 0, pause, true);
        ButtonObject("PauseGame", 0, 0, null, true).AddComponent<Aligment>().position = Aligment.ScreenPosition.UpperLeft;
        GameObject plane = SpriteObject("maybay", -8, 3.5f);
        plane.AddComponent<Maybay>();
        // Deactivated before the load finishes, so Engine wakes none of the plane's scripts with
        // the scene; game.maybay below keeps a reference to it.
        plane.SetActive(false);
        Place("Gold", 0, 0).AddComponent<Gold>();

        GameObject hero = SpriteObject("MC", 0, 0);
        // The tag, body and collider go on the template, so every copy made from it has them too.
        hero.tag = "MC";
        hero.AddComponent<Rigidbody2D>();
        Collider(hero, 0.6f, 0.8f, false);
        hero.AddComponent<Animator>();
        // groundLayer is a bit mask, not a layer number: 1 << 8 = 256 selects layer 8 alone.
        hero.AddComponent<MC>().groundLayer = 1 << GroundLayer;
        // Prefab removes the hero from the scene, so the main scene starts with no live MC, only
        // this template in PoolMC.
        Place("PoolMC", 0, 0).AddComponent<PoolMC>().Pool = Engine.Prefab(hero);
        // Six templates: the Hit and Die effects, which get no collider because trigger is false,
        // and four civilians.
        Place("PoolPlayer", 0, 0).AddComponent<PoolPlayer>().Pool = new GameObject[] {
            PrefabObject("Hit", typeof(Glass), false), PrefabObject("Die", typeof(Glass), false),
            Civilian("Civilian4"), Civilian("Civilian8"), Civilian("Civilian12"), Civilian("Civilian16") };
        PoolEnemyTay enemies = Place("PoolEnemyTay", 0, 0).AddComponent<PoolEnemyTay>();
        enemies.Pool = Enemy();
        enemies.PoolDanThuong = Civilian("Civilian");
        // Of the PrefabObject templates, only the bomb and TenLua are built with trigger set, so
        // only they get a 0.6 x 0.6 trigger.
        Place("PoolBom", 0, 0).AddComponent<PoolBom>().Pool = PrefabObject("Bom", typeof(Bomb), true);
        Place("PoolTenLua", 0, 0).AddComponent<PoolTenLua>().Pool = PrefabObject("TenLua", typeof(TenLua), true);
        Effect effect = Place("Effect", 0, 0).AddComponent<Effect>();
        effect.Pool = PrefabObject("Effect", typeof(Glass), false);
        effect.PoolBom = PrefabObject("Explosion", typeof(TimedBomb), false);

        // Made after the pools, so their Start has filled them when MainGame's Start spawns the heroes.
        MainGame game = Place("MainGame", -2, -2).AddComponent<MainGame>();
        game.Rain = rain;
        game.PauseInGame = pause;
        game.maybay = plane;
        game._numberCurrentHeroes = TextObject("TextNumberHeroes", -3, 4, cam);
        game._Coin = TextObject("TextCoin", 0, 4, cam);
        game._MaxHeroes = TextObject("TextMaxHeroes", 3, 4, cam);
        Ground ground = Place("Ground", 0, 0).AddComponent<Ground>();
        // Segments are centred at 0, 106 and 212, and each spans 106 units, so their edges meet at
        // 53 and 159 with no overlap.
        for (int i = 0; i < 3; i++) ground.Grounds.Add(Segment(106 * i).transform);
    }

    /// <summary>One 106-unit stretch of the run, centred on x: floor with a gap, coins, a civilian zone and bombs.</summary>
    static GameObject Segment(float x)
    {
        GameObject segment = Place("Segment", x, 0);
        // The first floor spans x - 53 to x + 35 (centre -9, width 88) and the second spans x +
        // 37.5 to x + 53 (centre 45.25, width 15.5), which leaves a 2.5-unit gap; both tops are at
        // y = -3 (centre -3.5, height 1).
        Floor(segment, -9, 88);
        Floor(segment, 45.25f, 15.5f);
        GameObject coins = Place("MainCoin", 5, 0, segment);
        // This trigger is 1 x 10 around (x + 5, 0), so it reaches from y = -5 to y = 5.
        Collider(coins, 1, 10, true);
        coins.AddComponent<MainCoin>();
        // Five coins at x + 8 to x + 12, each a 0.5 x 0.5 trigger and built inactive; y = -2.4 is
        // 0.6 above the floor top.
        for (int i = 0; i < 5; i++)
        {
            GameObject coin = SpriteObject("Coin", 3 + i, -2.4f, coins);
            Collider(coin, 0.5f, 0.5f, true);
            coin.AddComponent<Coin>();
            coin.SetActive(false);
        }
        GameObject zone = Place("CumEnemy", 15, 0, segment);
        Collider(zone, 1, 10, true);
        zone.AddComponent<CumEnemy>();
        // Spawn points land at x + 22, 24, 26, 28 and 25, all on the first floor; the children
        // keep this order, with 25 last.
        foreach (float spawn in new float[] { 7, 9, 11, 13, 10 }) Place("SpawnPoint", spawn, -2.4f, zone);
        GameObject bombs = Place("BombCluster", 40, 0, segment);
        Collider(bombs, 1, 10, true);
        bombs.AddComponent<BombCluster>();
        // Both points, x + 46 and x + 49, lie over the second floor, past the gap.
        Place("SpawnPoint", 6, -2.6f, bombs);
        Place("SpawnPoint", 9, -2.6f, bombs);
        return segment;
    }

    static void Floor(GameObject segment, float x, float width)
    {
        GameObject floor = Place("Floor", x, -3.5f, segment);
        floor.tag = "Ground";
        floor.layer = GroundLayer;
        Collider(floor, width, 1, false);
    }

    static GameObject Civilian(string name)
    {
        GameObject civilian = SpriteObject(name, 0, 0);
        Collider(civilian, 0.8f, 1.2f, false);
        civilian.AddComponent<Animator>();
        DanThuong danThuong = civilian.AddComponent<DanThuong>();
        // The dialog sits 1.3 above the civilian, and its health text sits at the dialog's own
        // position.
        danThuong._Dialog = SpriteObject("Dialog", 0, 1.3f, civilian);
        danThuong._textHealthy = TextObject("TextHealthy", 0, 0, danThuong._Dialog);
        GameObject head = Place("GroundHead", 0, 0.7f, civilian);
        head.tag = "Ground";
        head.layer = GroundLayer;
        // The body is 1.2 tall around the centre, so its top is at 0.6; this 0.2-high box centred
        // at 0.7 covers 0.6 to 0.8, a ground strip right on top. The box is kept in groundHead.
        danThuong.groundHead = Collider(head, 0.8f, 0.2f, false);
        return Engine.Prefab(civilian);
    }

    static GameObject Enemy()
    {
        GameObject enemy = SpriteObject("EnemyBoxer", 0, 0);
        enemy.tag = "Enemy";
        // Two boxes of equal height: a 3-wide trigger and a 0.8-wide solid body, the same body
        // size a civilian has.
        Collider(enemy, 3, 1.2f, true);
        Collider(enemy, 0.8f, 1.2f, false);
        enemy.AddComponent<Animator>();
        enemy.AddComponent<EnemyTay>();
        return Engine.Prefab(enemy);
    }

    /// <summary>
    /// Every template gets an Animator; it gets a collider only when trigger is set, and then that
    /// collider is a trigger.
    /// </summary>
    static GameObject PrefabObject(string name, System.Type script, bool trigger)
    {
        GameObject prefab = SpriteObject(name, 0, 0);
        if (trigger) Collider(prefab, 0.6f, 0.6f, true);
        prefab.AddComponent<Animator>();
        prefab.AddComponent(script);
        return Engine.Prefab(prefab);
    }

    static GameObject Place(string name, float x, float y, GameObject parent = null)
    {
        GameObject g = new GameObject(name);
        // Without a parent, x and y are world coordinates; with a parent they are offsets from its
        // world position, so MainCoin at (5, 0) under a segment at 106 lands at x = 111.
        if (parent == null) g.transform.position = new Vector3(x, y, 0);
        else
        {
            g.transform.parent = parent.transform;
            g.transform.position = parent.transform.position + new Vector3(x, y, 0);
        }
        return g;
    }

    static GameObject SpriteObject(string name, float x, float y, GameObject parent = null)
    {
        GameObject g = Place(name, x, y, parent);
        // Each placeholder sprite takes the object's name, which is what Describe prints.
        g.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        return g;
    }

    static GameObject ButtonObject(string name, float x, float y, GameObject parent, bool iconGame)
    {
        GameObject button = SpriteObject(name, x, y, parent);
        // The solid 1 x 1 box matches the placeholder sprite's size, and it is the collider that
        // Program.Click and the frame's mouse test look for.
        Collider(button, 1, 1, false);
        if (iconGame) button.AddComponent<IconGame>();
        return button;
    }

    static tk2dTextMesh TextObject(string name, float x, float y, GameObject parent = null)
    {
        return Place(name, x, y, parent).AddComponent<tk2dTextMesh>();
    }

    /// <summary>
    /// The box is returned so a caller can keep it, as Civilian does for groundHead; one object may
    /// get several, as the enemy does.
    /// </summary>
    static BoxCollider2D Collider(GameObject g, float width, float height, bool trigger)
    {
        BoxCollider2D box = g.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    static GameObject CameraObject(float x, float y)
    {
        GameObject cam = Place("Main Camera", x, y);
        // The stub's Camera.main looks for this tag; without it the frame ignores the mouse and
        // Program.Click has no camera to use.
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        return cam;
    }

    static GameObject[] AudioObjects(string name, int count, GameObject parent)
    {
        GameObject[] sources = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            sources[i] = Place(name + i, 0, 0, parent);
            sources[i].AddComponent<AudioSource>();
        }
        return sources;
    }
}

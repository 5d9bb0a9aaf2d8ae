using UnityEngine;

/// <summary>
/// The project settings and the scene list, built in code, as the engine would read them from its
/// assets. There is no art: names stand for clips and sprites.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Body looks layers up by name, so these must exist before a level is built. Tests rely on
        // 8 for a live hero and 11 for a dead body; the markers use 10 directly.
        Engine.layers[0] = "Default";
        Engine.layers[8] = "player";
        Engine.layers[9] = "enemy";
        Engine.layers[10] = "turn";
        Engine.layers[11] = "nothing";
        Engine.AddScene(0, "splash", Splash);
        Engine.AddScene(1, "menu", Menu);
        // The four levels share one layout.
        Engine.AddScene(2, "a", Level);
        Engine.AddScene(3, "b", Level);
        Engine.AddScene(4, "c", Level);
        Engine.AddScene(5, "d", Level);
        Engine.AddScene(6, "demo", () => Make("Demo").AddComponent<DemoScript>());
    }

    static void Splash()
    {
        Make("Audio").AddComponent<AudioControl>();
        Make("Splash").AddComponent<splControl>();
    }

    static void Menu()
    {
        MenuControl menu = Make("Menu").AddComponent<MenuControl>();
        menu.pl = Make("pl");
        menu.more = Make("more");
        menu.slnv = Make("slnv");
        // The tiles made below are its children, so they are inactive in the hierarchy too.
        menu.slnv.SetActive(false);
        GameObject video = Make("VideoPanel");
        video.SetActive(false);
        for (int i = 0; i < 4; i++)
        {
            nvsprControl tile = Make("Tile" + i, menu.slnv.transform).AddComponent<nvsprControl>();
            tile._spr = tile.gameObject.AddComponent<UISprite>();
            // Tile i uses sprites "nv" + i and "nv" + i + "_locked", for i from 0 to 3.
            tile.name1 = "nv" + i;
            tile.name2 = "nv" + i + "_locked";
            tile.index = i;
            tile.showvideo = video;
        }
    }

    /// <summary>
    /// The hero at 0 facing right with a reach of 1.5; the ranged enemy within that reach and the
    /// melee enemy further on, both facing the hero, between turn markers; the exit beyond.
    /// </summary>
    static void Level()
    {
        GameObject camera = Make("Camera", null, 0, 0);
        camera.AddComponent<Camera>();
        CameraMoveControl follow = camera.AddComponent<CameraMoveControl>();
        follow.MaxX = 20;
        follow.MaxY = 1;

        GameManager manager = Make("GameManager").AddComponent<GameManager>();
        manager.GO = Make("GO");
        manager.WIN = Make("WIN");
        manager.hspanel = Make("hspanel");
        manager.PausePanel = Make("PausePanel");
        manager.GO.SetActive(false);
        manager.WIN.SetActive(false);
        manager.hspanel.SetActive(false);
        manager.PausePanel.SetActive(false);
        // Must match the number of enemies made below; one kill leaves 1.
        manager.CountEnemy = 2;
        Make("UI").AddComponent<UIControl>();
        hpControl hp = Make("HpBar").AddComponent<hpControl>();
        hp.bar = hp.gameObject.AddComponent<UISprite>();

        GameObject hero = Body(Make("Player"), "player");
        hero.tag = "Player";
        PlayerControl player = hero.AddComponent<PlayerControl>();
        player._ani = hero.AddComponent<Animator>();
        player._rig = hero.GetComponent<Rigidbody2D>();
        player._origin = Make("_origin", hero.transform).transform;
        // The hero's reach: 1.5 ahead of it.
        player._target = Make("_target", hero.transform, 1.5f).transform;
        player.speedMove = 3;
        player.hp = 10;

        // At x 3 it is outside the hero's reach; the ranged enemy at 1.2 is inside it.
        Enemy<Enemy1Control>("Enemy1", 3, 2);
        Enemy2Control ranged = Enemy<Enemy2Control>("Enemy2", 1.2f, 1);
        // Mirrored because the enemy faces left: 1.2 - 0.5 puts thrown daos at world x 0.7.
        ranged.PossCallAtttack = Make("PossCallAtttack", ranged.transform, 0.5f).transform;
        ranged.dao = Body(Engine.Prefab("dao"), "Default");
        daoControl dao = ranged.dao.AddComponent<daoControl>();
        dao._rig = ranged.dao.GetComponent<Rigidbody2D>();
        dao.effhit = Effect("effdao");

        // Turn markers at -3 and 7 bound where the enemies walk.
        Make("TurnLeft", null, -3).AddComponent<BoxCollider2D>().gameObject.layer = 10;
        Make("TurnRight", null, 7).AddComponent<BoxCollider2D>().gameObject.layer = 10;
        GameObject ground = Make("Ground", null, 10, -1);
        ground.tag = "ground";
        // Centred at x 10, so 40 wide spans -10 to 30.
        ground.AddComponent<BoxCollider2D>().size = new Vector2(40, 1);
        GameObject exit = Make("Exit", null, 15);
        exit.tag = "next";
        CheckNextControl next = exit.AddComponent<CheckNextControl>();
        next.killAll = Make("killAll");
        next._boz = exit.AddComponent<BoxCollider2D>();
    }

    static T Enemy<T>(string name, float x, float hp) where T : enemyControl
    {
        GameObject body = Body(Make(name, null, x), "enemy");
        // Yaw 180 faces left, toward the hero at 0.
        body.transform.eulerAngles = new Vector2(0, 180);
        T enemy = body.AddComponent<T>();
        enemy._ani = body.AddComponent<Animator>();
        enemy._rig = body.GetComponent<Rigidbody2D>();
        enemy._center = Make("_center", body.transform).transform;
        // Also mirrored: 0.8 in front of the enemy is world x - 0.8.
        enemy._posAttack = Make("_posAttack", body.transform, 0.8f).transform;
        enemy.hp = hp;
        enemy.speed = 1;
        enemy.dame = 2;
        // For example, "Enemy1_attack".
        enemy.nameSoundAttack = name + "_attack";
        enemy.effHit = Effect("effHit");
        return enemy;
    }

    static GameObject Body(GameObject body, string layer)
    {
        body.layer = LayerMask.NameToLayer(layer);
        body.AddComponent<Rigidbody2D>();
        // 0.6 wide: a contact at x 0.3 from the centre is at the side.
        body.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 1);
        return body;
    }

    static GameObject Effect(string name)
    {
        GameObject effect = Engine.Prefab(name);
        effect.AddComponent<desthis>();
        return effect;
    }

    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0)
    {
        GameObject made = new GameObject(name);
        // The parent is set first, since that setter keeps the world position; localPosition is
        // then taken as relative to the parent.
        made.transform.parent = parent;
        made.transform.localPosition = new Vector3(x, y, 0);
        return made;
    }
}

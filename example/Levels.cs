/*
 * Builds each level in code and plays touches into the running frames. Register maps level names
 * to builder methods. Each builder creates objects through Obj and wires component fields, either
 * directly or, for numbered fields, by reflection through Set. Templates go through Scene.Prefab.
 * The touch helpers find where an object shows on screen, replace Input.touches with a single
 * touch, advance one frame with Scene.Frame and then call afterFrame, so a watcher sees every
 * frame that a touch drives. Tap is a Began frame and an Ended frame at one point; Drag adds
 * evenly spaced Moved frames between them.
 */
using System;
using UnityEngine;

/// <summary>
/// The engine host's part: the levels that the scripts load by name, set up in code from the game's
/// own components (no scene file exists, and none is written), and the touches that a player gives.
/// Objects are made in the order their Start must run: the touch manager first, so that the
/// controls read this frame's touch, and the menu's Play last, since it puts the player to sleep.
/// </summary>
public static class Levels
{
    // Called after each frame that a touch runs, for a host that watches the session.
    public static Action afterFrame = delegate { };

    /// <summary>
    /// Each key is a name that Program later passes to Application.LoadLevel, so this must run
    /// before the first load.
    /// </summary>
    public static void Register()
    {
        Application.levels["Loading"] = Loading;
        Application.levels["Ilha"] = Ilha;
        Application.levels["LoadingMidway"] = LoadingMidway;
        Application.levels["Midway"] = Midway;
        Application.levels["Inventory"] = Inventory;
    }

    /// <summary>
    /// Returns the first object in Scene.objects' order with exactly this name, or null when none
    /// has it. Program.Text and Program.Watch rely on that null to treat an object as absent.
    /// </summary>
    public static GameObject Find(string name)
    {
        return Scene.objects.Find(go => go.name == name);
    }

    /// <summary>
    /// Unlike Find, a missing name gives no null: GetComponent is called on the null result and
    /// throws.
    /// </summary>
    public static T Find<T>(string name) where T : Component
    {
        return Find(name).GetComponent<T>();
    }

    // The loading bar, which opens the city.
    static void Loading()
    {
        NewCamera("Camera", Vector3.zero);
        // LoadingBar's completion text and bar are set right after AddComponent, before any frame
        // runs.
        var bar = Obj("LoadingBar", Vector3.zero).AddComponent<LoadingBar>();
        bar.completion = Text("TextoCarregando", null, 0, 1);
        bar.bar = Obj("Barra", new Vector3(0, 0, 10));
    }

    static void LoadingMidway()
    {
        NewCamera("Camera", Vector3.zero);
        // This level holds only a camera and the LazyLoad object; Program waits for Midway from
        // here without ever loading that name itself.
        Obj("LazyLoad", Vector3.zero).AddComponent<LazyLoad>();
    }

    // The city: the mission menu, the Boeing with its HUD, the airports and the scenery.
    static void Ilha()
    {
        // TGTouchManager copies the first touch into its static state and pos, which moveairplane
        // and the HUD controls read.
        new GameObject("TouchManager").AddComponent<TGTouchManager>();
        // The follow camera starts at the Boeing's x, 10 units higher and 40 further along z than
        // the Boeing's spawn point (-355.6, 500, -2300); it also takes the AudioListener.
        Camera cameraPlane = NewCamera("CameraPlane", new Vector3(-355.6f, 510, -2260));
        cameraPlane.gameObject.AddComponent<AudioListener>();
        cameraPlane.gameObject.AddComponent<SmoothFollow>();
        Camera cockpit = NewCamera("CameraCockpit", Vector3.zero), wing = NewCamera("CameraWing", Vector3.zero);
        Camera tower = NewCamera("CameraTower", new Vector3(-449, 350, -3700));
        // The HUD and menu cameras sit far below the world, and their controls are children at
        // local z 10 with small x and y. A HUD button at local (-8, -3, 10) is therefore at world
        // (-8, -5003, 10), 10 units from its camera.
        Camera hud = NewCamera("CameraHud", new Vector3(0, -5000, 0)), menu = NewCamera("CameraMenu", new Vector3(0, -10000, 0));
        // Only the follow, HUD and menu cameras stay enabled at the start. Levels.On looks only at
        // Camera.allCameras, so objects seen only by the other three cannot be tapped until
        // something enables those cameras.
        cockpit.enabled = wing.enabled = tower.enabled = false;
        // Both go through Scene.Prefab. The explosion is shared by the plane's LifeManager,
        // PlayerKill and the gear's TouchThefloor, and the fire by both engines.
        GameObject explosao = Prefab("Explosao"), fogo = Prefab("Fogo");

        GameObject boeing = Plane("Boeing", new Vector3(-355.6f, 500, -2300), cameraPlane, explosao, Box(4, 4, 20));
        // Program.Watch finds the player by this tag, so the spelling must match there.
        boeing.tag = "PlayerColider";
        GameObject modelo = Obj("Modelo", Vector3.zero, boeing);
        modelo.AddComponent<Animation>();
        modelo.AddComponent<BoeingAnimations>();
        // The engines hang 8 units to either side of the centre, 1 below and 2 forward, each with
        // a 2-unit box collider.
        TurbinaOnFire esquerda = Engine("TurbinaEsquerda", -8, boeing, fogo), direita = Engine("TurbinaDireita", 8, boeing, fogo);
        // Only the left engine is flagged; the right one keeps the field's default.
        esquerda.iAmLeft = true;
        // Each wing is tied to the engine on its own side.
        Obj("AsaEsquerda", new Vector3(-14, 0, 0), boeing, Box(8, 1, 4)).AddComponent<AsaOnFire>().turbina = esquerda;
        Obj("AsaDireita", new Vector3(14, 0, 0), boeing, Box(8, 1, 4)).AddComponent<AsaOnFire>().turbina = direita;
        GameObject trem = Obj("Trem", new Vector3(0, -3, 0), boeing, Box(2, 1, 2));
        trem.AddComponent<AudioSource>();
        trem.AddComponent<TouchThefloor>().explosionPrefab = explosao.transform;

        // The throttle, gear and camera-change buttons carry tags. The brake, slide, four camera
        // buttons and menu button keep Untagged.
        GameObject throttle = Obj("Acelerador", new Vector3(-8, -3, 10), hud.gameObject, Box(2, 2, 2), "Throttle");
        throttle.AddComponent<AudioSource>();
        var throttleAction = throttle.AddComponent<ThrottleAction>();
        // The lever sits 0.1 above the throttle box. The same transform is handed to TroteCockpit
        // as alavancaPrincipal, so both components hold one lever.
        throttleAction.alavanca = Obj("Alavanca", new Vector3(0, 0.1f, 0), throttle).transform;
        GameObject gear = Obj("BotaoTrem", new Vector3(-8, 2, 10), hud.gameObject, Box(1.5f, 1.5f, 1.5f), "Gear");
        gear.AddComponent<AudioSource>();
        GameObject gearLever = Obj("AlavancaTrem", Vector3.zero, gear);
        gearLever.AddComponent<AudioSource>();
        gear.AddComponent<GearAction>().lever = gearLever.transform;
        GameObject brake = Obj("BotaoFreio", new Vector3(-8, 4.5f, 10), hud.gameObject, Box(1, 1, 1));
        brake.AddComponent<BreakAction>().lever = Obj("AlavancaFreio", Vector3.zero, brake).transform;
        GameObject slide = Obj("Slide", new Vector3(-3, -4.5f, 10), hud.gameObject, Box(1, 1, 1));
        var slideAction = slide.AddComponent<SlideAction>();
        slideAction.cameraFollow = cameraPlane.gameObject;
        // The slide's end marker mirrors the slide at x 3 on the same row, 6 units to its right.
        slideAction.slideEnd = Obj("FimSlide", new Vector3(3, -4.5f, 10), hud.gameObject);
        Velocimetro(hud.gameObject);
        TextMesh fps = Text("TextoFPS", hud.gameObject, 0, 5);
        fps.gameObject.AddComponent<FPSCounter>().fpsCounterLbl = fps;
        Minimap(hud.gameObject, boeing);

        GameObject cockpitLayer = Obj("Cockpit", Vector3.zero, cockpit.gameObject);
        var trote = cockpitLayer.AddComponent<TroteCockpit>();
        trote.alavancaPrincipal = throttleAction.alavanca;
        trote.alavanca = Obj("AlavancaCockpit", Vector3.zero, cockpitLayer).transform;
        var cameras = Obj("Cameras", Vector3.zero).AddComponent<ChangeCamerasHudController>();
        Camera[] views = { cameraPlane, cockpit, wing, tower };
        string[] names = { "cameraPlane", "cameraCockpit", "cameraWing", "cameraTower" };
        // Fills cameraPlane..cameraTower and cam0..cam3 by name, with the two arrays matched by
        // index. The four buttons form a column at x 8 with y at 2, 0.5, -1 and -2.5, and each
        // button knows its index.
        for (int i = 0; i < 4; i++)
        {
            Set(cameras, names[i], views[i]);
            var click = Obj("Camera" + i, new Vector3(8, 2 - i * 1.5f, 10), hud.gameObject, Box(1, 1, 1)).AddComponent<CameraClick>();
            click.cameraController = cameras;
            click.indice = i;
            Set(cameras, "cam" + i, click.gameObject);
        }
        cameras.selectionCamera = Obj("Selecao", Vector3.zero, hud.gameObject);
        cameras.slide = slide;
        cameras.airplane = modelo;
        cameras.cockpitLayer = cockpitLayer;
        cameras.scrollLayer = Obj("Rolagem", Vector3.zero, hud.gameObject);
        cameras.scrollArrow = Obj("SetaRolagem", Vector3.zero, hud.gameObject);
        cameras.scrollLayer.AddComponent<Renderer>();
        cameras.scrollArrow.AddComponent<Renderer>();
        // The camera-change button sits at (8, 4), above the camera buttons; its label sits just
        // below it at y 3.2.
        var troca = Obj("TrocaCamera", new Vector3(8, 4, 10), hud.gameObject, Box(1, 1, 1), "CameraButton").AddComponent<CameraChangeAction>();
        troca.tipeOfCam = Text("TipoCamera", hud.gameObject, 8, 3.2f);
        troca.airplane = modelo;
        troca.cameraPlane = cameraPlane;
        troca.cameraCockpit = cockpit;
        troca.cockpitLayer = cockpitLayer;
        var quality = Obj("Qualidade", Vector3.zero).AddComponent<QualityManager>();
        Camera[] all = { cameraPlane, cockpit, wing, tower, menu };
        // QualityManager's camera fields are numbered from 1: cam1 is the follow camera and cam5
        // the menu camera. The HUD camera is left out.
        for (int i = 0; i < 5; i++) Set(quality, "cam" + (i + 1), all[i]);
        // Four detail objects, unparented at the origin, fill invisibleLayer0..3.
        for (int i = 0; i < 4; i++) Set(quality, "invisibleLayer" + i, Obj("Detalhes" + i, Vector3.zero));

        GameObject airport0 = Obj("Aeroporto0", new Vector3(-449.61f, 287.64f, -3788.85f));
        GameObject airport1 = Obj("Aeroporto1", new Vector3(-1646.78f, 329.16f, -5537.03f));
        GameObject parking = Obj("Estacionamento", Vector3.zero);
        // The mission's end marker shares Aeroporto0's x and z and stands 2.36 above it.
        var stop = Obj("FimDaMissao", new Vector3(-449.61f, 290, -3788.85f)).AddComponent<MissionStop>();
        // Three buildings stand 60 apart, at x -300, -240 and -180. Each gets its own ten new
        // materials, Predio0..Predio9, in mat0..mat9.
        for (int i = 0; i < 3; i++)
        {
            GameObject predio = Obj("Predio" + i, new Vector3(-300 + i * 60, 300, -3000));
            predio.AddComponent<Renderer>();
            var building = predio.AddComponent<CreateBuilding>();
            for (int m = 0; m < 10; m++) Set(building, "mat" + m, new Material("Predio" + m));
        }
        var ground = Obj("Terreno", Vector3.zero).AddComponent<ChangeActivness>();
        ground.Aircraft = boeing;
        ground.planeSize = 1000;
        ground.maxDistance = 1600;
        // Nine 1000-unit tiles form a 3x3 grid centred on the Boeing's start. i % 3 - 1 picks the
        // column and i / 3 - 1 the row, so i = 5 gives column 1, row 0, at (644.4, 0, -2300).
        // planeSize matches the tile size.
        for (int i = 0; i < 9; i++)
            Set(ground, "obj" + i, Obj("Chao" + i, new Vector3(-355.6f + (i % 3 - 1) * 1000, 0, -2300 + (i / 3 - 1) * 1000), null, Box(1000, 1, 1000)));
        // The tower stands 30 below the tower camera, at the same x and z.
        Obj("Torre", new Vector3(-449, 320, -3700)).AddComponent<GirarTorre>();
        Obj("Cenario", Vector3.zero).AddComponent<RodarCenario>();
        var luzes = Obj("Luzes", new Vector3(-449, 288, -3700)).AddComponent<LuzPiscando>();
        // Nine lights, luz0..luz8, are placed 10 apart along the parent's local z.
        for (int i = 0; i < 9; i++)
        {
            GameObject luz = Obj("Luz" + i, new Vector3(0, 0, i * 10), luzes.gameObject);
            luz.AddComponent<Renderer>();
            Set(luzes, "luz" + i, luz);
        }
        GameObject farol = Obj("Farol", new Vector3(-449, 330, -3700));
        var pisca = farol.AddComponent<Pisca>();
        // Pisca is given the Light added to its own object, with vezes set to 30.
        pisca.luz = farol.AddComponent<Light>();
        pisca.vezes = 30;
        GameObject sol = Obj("Sol", Vector3.zero);
        sol.AddComponent<CockpitEffects>().sunLight = Obj("LuzDoSol", Vector3.zero, sol).AddComponent<Light>();
        GameObject ads = Obj("Anuncios", Vector3.zero);
        // AdMobAndroidManager delivers the queued AdMob answers in its Update, so the ad events
        // are raised only while this level runs and a frame passes.
        ads.AddComponent<AdMobAndroidManager>();
        var admob = ads.AddComponent<AdmobManager>();
        admob.useAds = admob.useInterstitial = true;

        // The menu is a child of the menu camera, at world y -10000 plus each item's local offset.
        GameObject menuMesh = Obj("MenuPrincipal", Vector3.zero, menu.gameObject);
        GameObject play = Obj("Jogar", new Vector3(6, -3, 10), menuMesh, Box(1.5f, 1.5f, 1.5f));
        // Missions are numbered 1 to 4 and stacked at x -6 with y at 3, 1, -1 and -3. Every
        // mission shares the Play button, and all four descriptions sit at the same spot on the
        // menu.
        for (int i = 1; i <= 4; i++)
        {
            var mission = Obj("Missao" + i, new Vector3(-6, 5 - 2 * i, 10), menuMesh, Box(1.5f, 1.5f, 1.5f)).AddComponent<ClickMission>();
            mission.indiceMissao = i;
            mission.playButton = play;
            mission.locked = Obj("Cadeado" + i, Vector3.zero, mission.gameObject);
            mission.locked.AddComponent<Renderer>();
            mission.descricao = Text("Descricao" + i, menuMesh, 0, 3).gameObject;
        }
        var clickPlay = play.AddComponent<ClickPlay>();
        clickPlay.cameraMenu = menu;
        clickPlay.cameraGame = cameraPlane;
        clickPlay.jogador = boeing;
        clickPlay.parkingFinger = parking;
        clickPlay.loading = Obj("Carregando", Vector3.zero, menuMesh);
        clickPlay.mainMenuMesh = menuMesh;
        clickPlay.airport0 = airport0;
        clickPlay.airport1 = airport1;
        clickPlay.slide = slideAction;
        // The Boeing's LifeManager was added inside Plane and is fetched back here. It,
        // MissionStop and the HUD menu button all hold the one ClickPlay.
        boeing.GetComponent<LifeManager>().clickPlay = clickPlay;
        stop.clickplay = clickPlay;
        Obj("BotaoMenu", new Vector3(5, -4.5f, 10), hud.gameObject, Box(1, 1, 1)).AddComponent<LevelMenuAction>().clickPlay = clickPlay;
    }

    // The combat: five planes of which USER_PLANE picks one, its gun, and the enemies' spawner.
    static void Midway()
    {
        new GameObject("TouchManager").AddComponent<TGTouchManager>();
        var config = Obj("MissionConfig", Vector3.zero).AddComponent<MissionConfig>();
        config.missionName = "Midway";
        config.goalMissao = 3;
        // The follow camera starts 10 above and 40 behind, along z, the point (0, 100, 0) where
        // all five planes appear.
        Camera cameraPlane = NewCamera("CameraPlane", new Vector3(0, 110, -40));
        cameraPlane.gameObject.AddComponent<SmoothFollow>();
        // The bullet is one object shared by the players' guns and the enemy's. It goes through
        // Scene.Prefab, and every gun is handed the same reference.
        GameObject explosao = Prefab("Explosao"), bala = Obj("Bala", Vector3.zero, null, Box(1, 1, 1));
        bala.AddComponent<Rigidbody>();
        bala.AddComponent<Bullet>().hitParticle = explosao;
        Scene.Prefab(bala);
        // Every plane is built at the same point, with a gun 12 ahead and two leg transforms. P47
        // also gets a front leg and GearP47, Spitfire gets GearSpitfire and F4U gets TremDePouso;
        // P51 and P40 keep their legs with no gear component. Each plane ends in the MissionConfig
        // field "plane" plus its name, which must exist or Set throws.
        foreach (string name in new[] { "P51", "P47", "P40", "Spitfire", "F4U" })
        {
            GameObject plane = Plane(name, new Vector3(0, 100, 0), cameraPlane, explosao, Box(4, 4, 16));
            var gun = Obj("Arma", new Vector3(0, 0, 12), plane).AddComponent<Metralhadora>();
            gun.projetil = bala;
            gun.particulaExplosao = explosao;
            Transform left = Obj("PernaEsquerda", Vector3.zero, plane).transform, right = Obj("PernaDireita", Vector3.zero, plane).transform;
            if (name == "P47")
            {
                var legs = plane.AddComponent<GearP47>();
                legs.left = left;
                legs.right = right;
                legs.front = Obj("PernaFrente", Vector3.zero, plane).transform;
            }
            else if (name == "Spitfire")
            {
                var legs = plane.AddComponent<GearSpitfire>();
                legs.left = left;
                legs.right = right;
            }
            else if (name == "F4U")
            {
                var legs = plane.AddComponent<TremDePouso>();
                legs.left = left;
                legs.right = right;
            }
            Set(config, "plane" + name, plane);
        }
        Obj("Missao", Vector3.zero).AddComponent<Mission1>().thisMission = 1;
        GameObject hud = NewCamera("CameraHud", new Vector3(0, -5000, 0)).gameObject;
        Velocimetro(hud);
        var kills = Obj("Kills", Vector3.zero, hud).AddComponent<KillsCount>();
        kills.label = Text("RotuloKills", hud, 6, 4.5f);
        kills.self = Text("TextoKills", hud, 6, 4);
        // The minimap and the enemy spawner are both tied to planeP51.
        Minimap(hud, config.planeP51);

        // Program.Watch finds enemies by this tag and reads their LifeManager. The enemy has 5
        // life against the player plane's 10, and it names itself as toDestroy.
        GameObject inimigo = Obj("Inimigo", Vector3.zero, null, Box(16, 16, 16), "EnemyColider");
        inimigo.AddComponent<AudioSource>();
        var life = inimigo.AddComponent<LifeManager>();
        life.life = 5;
        life.explosionParticle = explosao;
        life.toDestroy = inimigo;
        var enemy = inimigo.AddComponent<EnemyScirpt>();
        enemy.deadParticle = Prefab("Fumaca");
        enemy.enemyMesh = Obj("MalhaInimigo", Vector3.zero, inimigo);
        GameObject enemyGun = Obj("ArmaInimigo", Vector3.zero, inimigo);
        enemyGun.AddComponent<AudioSource>();
        var gunInimigo = enemyGun.AddComponent<Metralhadora>();
        gunInimigo.isEnemy = true;
        // fireRate 10 is set on the enemy's gun only; the players' guns keep the component's
        // default.
        gunInimigo.fireRate = 10;
        gunInimigo.projetil = bala;
        gunInimigo.particulaExplosao = explosao;
        // The spawner stands 300 along z ahead of the planes' start, at the same height. It holds
        // the template that Scene.Prefab returns for the enemy.
        var spawn = Obj("Spawn", new Vector3(0, 100, 300)).AddComponent<EnemySpawn>();
        spawn.heroi = config.planeP51;
        spawn.enemy = Scene.Prefab(inimigo);
        spawn.timeToSpawn = 60;
    }

    // NGUI's inventory examples: a character with equipment, a database, a storage and slots.
    static void Inventory()
    {
        // UICamera on this camera raycasts each touch and sends OnClick to an object that the
        // touch both began and ended on. The slots and the button below therefore need box
        // colliders and a Tap.
        GameObject cam = NewCamera("CameraUI", Vector3.zero).gameObject;
        cam.AddComponent<UICamera>();
        var db = Obj("Itens", Vector3.zero).AddComponent<InvDatabase>();
        // Item ids run from 1 to 3, one per slot. EquipItems below names ids 1 and 2, the Weapon
        // and Shield entries; the Head entry is not among them.
        db.items.Add(Item(1, "Espada", InvBaseItem.Slot.Weapon));
        db.items.Add(Item(2, "Escudo", InvBaseItem.Slot.Shield));
        db.items.Add(Item(3, "Elmo", InvBaseItem.Slot.Head));
        // The character stands 50 along z. Its three attachment points, one per slot, are
        // children, which InvEquipment.Replace finds with GetComponentsInChildren.
        GameObject personagem = Obj("Personagem", new Vector3(0, 0, 50));
        var equipment = personagem.AddComponent<InvEquipment>();
        Obj("Mao", new Vector3(1, 0, 0), personagem).AddComponent<InvAttachmentPoint>().slot = InvBaseItem.Slot.Weapon;
        Obj("Braco", new Vector3(-1, 0, 0), personagem).AddComponent<InvAttachmentPoint>().slot = InvBaseItem.Slot.Shield;
        Obj("Cabeca", new Vector3(0, 1, 0), personagem).AddComponent<InvAttachmentPoint>().slot = InvBaseItem.Slot.Head;
        personagem.AddComponent<EquipItems>().itemIDs = new[] { 1, 2 };
        var storage = Obj("Mochila", Vector3.zero).AddComponent<UIItemStorage>();
        // UIItemStorage.Replace hands back any item given for a slot outside 0..3.
        storage.maxItemCount = 4;
        var weaponSlot = Obj("SlotArma", new Vector3(-3, 2, 10), cam, Box(1.5f, 1.5f, 1.5f)).AddComponent<UIEquipmentSlot>();
        weaponSlot.equipment = equipment;
        // A click on this slot swaps UIItemSlot.carriedItem with the Weapon item. Program taps it
        // and then the storage slot to move the item across.
        weaponSlot.slot = InvBaseItem.Slot.Weapon;
        weaponSlot.label = Text("TextoSlotArma", cam, -3, 3);
        var storageSlot = Obj("SlotMochila", new Vector3(3, 2, 10), cam, Box(1.5f, 1.5f, 1.5f)).AddComponent<UIStorageSlot>();
        storageSlot.storage = storage;
        storageSlot.label = Text("TextoSlotMochila", cam, 3, 3);
        Obj("BotaoAleatorio", new Vector3(0, -3, 10), cam, Box(1.5f, 1.5f, 1.5f)).AddComponent<EquipRandomItem>().equipment = equipment;
    }

    static InvBaseItem Item(int id, string name, InvBaseItem.Slot slot)
    {
        // Item levels run from 1 to 10 here, not up to maxItemLevel's default of 50. Each
        // attachment is a prefab named Modelo plus the item's name, for example ModeloEspada.
        return new InvBaseItem { id = id, name = name, slot = slot, minItemLevel = 1, maxItemLevel = 10, attachment = Prefab("Modelo" + name) };
    }

    // A player's plane: its flight, life, crash and the fuselage that a hit destroys.
    static GameObject Plane(string name, Vector3 at, Camera follow, GameObject explosao, Vector3 fuselage)
    {
        // Used for the Boeing and the five combat planes. One explosion object serves both
        // LifeManager and PlayerKill. The fuselage box gives the collider's size, and the
        // propeller sits half its length ahead of the centre, so a 20-long fuselage puts it at z
        // 10.
        GameObject plane = Obj(name, at);
        plane.AddComponent<moveairplane>();
        plane.AddComponent<Rigidbody>();
        plane.AddComponent<AudioSource>();
        var life = plane.AddComponent<LifeManager>();
        life.life = 10;
        life.explosionParticle = explosao;
        var kill = plane.AddComponent<PlayerKill>();
        kill.cameraOnPlayer = follow;
        kill.deadParticle = explosao;
        Obj("Fuselagem", Vector3.zero, plane, fuselage).AddComponent<VerificaVidaAviao>();
        Obj("Helice", new Vector3(0, 0, fuselage.z / 2), plane).AddComponent<GirarHelice>();
        return plane;
    }

    static TurbinaOnFire Engine(string name, float x, GameObject plane, GameObject fogo)
    {
        // Each engine is a 2-unit box 1 below and 2 ahead of the plane's centre, at the given x,
        // and holds the fire template's transform.
        var engine = Obj(name, new Vector3(x, -1, 2), plane, Box(2, 2, 2)).AddComponent<TurbinaOnFire>();
        engine.explosionPrefab = fogo.transform;
        return engine;
    }

    static void Velocimetro(GameObject hud)
    {
        // The speed and altitude texts sit at (-3, 5) and (3, 5) on the HUD; the sound source is
        // on the speedometer's own object.
        var velocimetro = Obj("Velocimetro", Vector3.zero, hud).AddComponent<UpdateVelocimetro>();
        velocimetro.som = velocimetro.gameObject.AddComponent<AudioSource>();
        velocimetro.texto = Text("TextoVelocidade", hud, -3, 5);
        velocimetro.altimetro = Text("TextoAltitude", hud, 3, 5);
    }

    static void Minimap(GameObject hud, GameObject heroi)
    {
        // The minimap sits at (6, -1) on the HUD. Its fifteen markers, Marcador0..14, fill
        // inimigo0..14, the names Program counts when it reports visible markers. Both distance
        // texts sit at the minimap's centre.
        var mapa = Obj("Minimapa", new Vector3(6, -1, 10), hud).AddComponent<CalculateMiniMapa>();
        mapa.heroi = heroi.transform;
        mapa.heroiMinimap = Obj("HeroiMinimapa", Vector3.zero, mapa.gameObject).transform;
        for (int i = 0; i < 15; i++) Set(mapa, "inimigo" + i, Obj("Marcador" + i, Vector3.zero, mapa.gameObject));
        mapa.airport1 = Text("Distancia1", mapa.gameObject, 0, 0);
        mapa.airport2 = Text("Distancia2", mapa.gameObject, 0, 0);
    }

    static Camera NewCamera(string name, Vector3 at)
    {
        // The camera is left unparented, so its position is a world position.
        return Obj(name, at).AddComponent<Camera>();
    }

    static GameObject Prefab(string name)
    {
        // The new object is passed through Scene.Prefab, and Scene.Prefab's return value is what
        // is handed back.
        return Scene.Prefab(new GameObject(name));
    }

    // An object at a local position; a box size also gives it a collider of that size.
    static GameObject Obj(string name, Vector3 at, GameObject parent = null, Vector3? box = null, string tag = "Untagged")
    {
        // The tag is set at creation, Untagged unless one is given. The parent is set before the
        // position, so at is local to the parent, and a world position only when there is no
        // parent.
        var go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = at;
        // A box size becomes the local scale and comes with a Collider. UICamera's raycast can hit
        // only such objects, so every clickable inventory object is built with one.
        if (box.HasValue)
        {
            go.transform.localScale = box.Value;
            go.AddComponent<Collider>();
        }
        return go;
    }

    static Vector3 Box(float x, float y, float z)
    {
        return new Vector3(x, y, z);
    }

    static TextMesh Text(string name, GameObject parent, float x, float y)
    {
        // Every text is placed 10 along z from its parent, or in the world when the parent is
        // null. Its Renderer is added before its TextMesh.
        GameObject go = Obj(name, new Vector3(x, y, 10), parent);
        go.AddComponent<Renderer>();
        return go.AddComponent<TextMesh>();
    }

    // Sets a numbered field (mat0, obj3, inimigo14...) as the scene's inspector does.
    static void Set(object target, string field, object value)
    {
        // GetField finds only public fields. A wrong name gives null and throws a
        // NullReferenceException, and a value of the wrong type throws from SetValue.
        target.GetType().GetField(field).SetValue(target, value);
    }

    // The touches: the screen point where an object shows, from the enabled camera that has it on
    // screen, and a touch for one frame.
    public static Vector2 On(GameObject go)
    {
        // Cameras are tried in Camera.allCameras' order, and the first that sees the point wins. z
        // > 0 means the point is in front of the camera, and x and y must lie in the screen
        // rectangle, edges included. The depth is dropped on return to Vector2.
        foreach (Camera cam in Camera.allCameras)
        {
            Vector3 p = cam.WorldToScreenPoint(go.transform.position);
            if (p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height) return p;
        }
        throw new InvalidOperationException(go.name + " is not on screen");
    }

    public static void Touch(Vector2 at, TouchPhase phase)
    {
        // Each call replaces the whole touch array with one touch, so only one finger is ever
        // down; TGTouchManager and UICamera both read touch 0.
        Input.touches = new[] { new Touch { position = at, phase = phase } };
        Scene.Frame();
        // afterFrame runs after the frame, so Program.Watch also sees the frames that touches
        // drive, not only those from its own Run.
        afterFrame();
    }

    public static void Tap(GameObject go)
    {
        // The point is found once, so both frames touch the same pixel. UICamera needs this to
        // send OnClick, because press and release must hit the same object.
        Vector2 at = On(go);
        Touch(at, TouchPhase.Began);
        Touch(at, TouchPhase.Ended);
    }

    // A drag over some frames, then the finger lifts.
    public static void Drag(Vector2 from, Vector2 to, int frames)
    {
        Touch(from, TouchPhase.Began);
        // Moved positions step by (to - from) / frames, and the last one lands on to; a 150-pixel
        // drag over 60 frames moves 2.5 pixels a frame. With frames at 0 or less the loop is
        // skipped, leaving only Began and Ended, so the division never runs.
        for (int i = 1; i <= frames; i++) Touch(from + (to - from) * ((float)i / frames), TouchPhase.Moved);
        Touch(to, TouchPhase.Ended);
    }
}

/*
 * Main plays a fixed script through the levels. It loads each level by name, advances frames with
 * Run or with the touch helpers in Levels, and taps or drags objects found by name. Watch runs
 * after every frame, both from Run and through Levels.afterFrame. It compares static game state
 * with copies held in Program's fields and prints only changes. Each copy is updated right after
 * its comparison, so an event prints once. Equipped reads the inventory.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One session played by touches alone: the loading bar, mission 1 in the city with the throttle
/// and a pull on the stick, the combat at Midway until a kill or a crash, then the inventory. Once
/// a second it prints what the HUD shows, and it prints what happens as it happens.
/// </summary>
public static class Program
{
    /// <summary>
    /// level starts null, so the first Watch always prints the loaded level. onMenu starts true, so
    /// in Ilha the first change reported is leaving the menu.
    /// </summary>
    static string level, loadingText;
    static bool onMenu = true, dead;
    static int alive, kills;
    static readonly Dictionary<LifeManager, int> enemyLife = new Dictionary<LifeManager, int>();

    public static void Main()
    {
        Levels.Register();
        Levels.afterFrame = Watch;
        Application.RegisterLogCallback((text, stack, type) =>
        {
            Console.WriteLine("        log: " + text);
            if (text == "interstitialPresentingScreenEvent") Say("an interstitial is shown");
        });

        Application.LoadLevel("Loading");
        // Run checks the condition before each frame, and Watch sets level. This stops on the
        // first check after Ilha has been seen, or after 100 frames.
        Run(100, () => level == "Ilha");
        Run(20);
        Say("touch: mission 1");
        Levels.Tap(Levels.Find("Missao1"));
        Say("touch: Play");
        Levels.Tap(Levels.Find("Jogar"));
        Run(30);
        Say("drag: the throttle up");
        Vector2 throttle = Levels.On(Levels.Find("Acelerador"));
        Levels.Drag(throttle, throttle + new Vector2(0, 150), 60);
        Run(30);
        Say("drag: the stick back, to climb");
        // The Began frame records (400, 200), so each of the 30 Moved frames moves 2 pixels. When
        // no HUD control claims the drag, moveairplane pitches by -2 × 0.2 = -0.4 degrees a frame,
        // -12 in all.
        Levels.Drag(new Vector2(400, 200), new Vector2(400, 260), 30);
        Run(90);

        Say("to Midway, through the lazy loader");
        Application.LoadLevel("LoadingMidway");
        // Stops on the first kill or crash, but only once Watch has seen Midway; kills and dead
        // are Watch's copies.
        Run(3000, () => level == "Midway" && (kills > 0 || dead));
        Run(60);

        Application.LoadLevel("Inventory");
        Run(2);
        Equipped();
        Say("touch: equip a random item");
        Levels.Tap(Levels.Find("BotaoAleatorio"));
        Equipped();
        Say("touch: the weapon slot, to pick its item up");
        Levels.Tap(Levels.Find("SlotArma"));
        Say("touch: the first storage slot, to put it there");
        Levels.Tap(Levels.Find("SlotMochila"));
        Equipped();
        Say("the session is over");
    }

    /// <summary>
    /// With a condition that is already true, the loop runs no frame.
    /// </summary>
    static void Run(int frames, Func<bool> until = null)
    {
        for (int i = 0; i < frames && (until == null || !until()); i++)
        {
            Scene.Frame();
            Watch();
        }
    }

    static void Say(string what)
    {
        Console.WriteLine(string.Format("[{0,5:F1} s] {1}", Time.time, what));
    }

    static string Text(string name)
    {
        GameObject go = Levels.Find(name);
        return go == null ? "-" : go.GetComponent<TextMesh>().text;
    }

    static void Watch()
    {
        if (Application.loadedLevelName != level)
        {
            level = Application.loadedLevelName;
            Say("level loaded: " + level);
        }
        if (level == "Loading" && Text("TextoCarregando") != loadingText)
        {
            loadingText = Text("TextoCarregando");
            Say(loadingText + ", bar " + Levels.Find("Barra").transform.localScale.x);
        }
        if (level == "Ilha" && ClickPlay.isOnMenu != onMenu)
        {
            onMenu = ClickPlay.isOnMenu;
            Say(onMenu ? "the menu shows" : "mission " + ClickMission.indiceSelecionado + " started");
        }
        if (EnemySpawn.qtdeInimigos > alive) Say("an enemy is spawned, " + EnemySpawn.qtdeInimigos + " alive");
        alive = EnemySpawn.qtdeInimigos;
        // A hit is printed only for an enemy that an earlier Watch saw with higher life; a first
        // sighting only records its life. Entries for destroyed enemies stay in enemyLife.
        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("EnemyColider"))
        {
            var life = enemy.GetComponent<LifeManager>();
            int before;
            if (life != null && enemyLife.TryGetValue(life, out before) && life.life < before) Say("an enemy is hit, its life " + life.life);
            if (life != null) enemyLife[life] = life.life;
        }
        if (KillsCount.enemiesDestroyed > kills) Say("an enemy is destroyed, kills " + KillsCount.enemiesDestroyed);
        kills = KillsCount.enemiesDestroyed;
        GameObject player = GameObject.FindGameObjectWithTag("PlayerColider");
        // A missing player counts as not dead, so a level without one resets dead.
        bool nowDead = player != null && player.GetComponent<moveairplane>().playerIsDead;
        if (nowDead && !dead) Say("the plane crashed");
        dead = nowDead;
        // The HUD line prints on frames whose count is a multiple of captureFramerate.
        if (Time.frameCount % Time.captureFramerate == 0)
        {
            int markers = 0;
            for (int i = 0; i < 15; i++) if (Levels.Find("Marcador" + i) != null && Levels.Find("Marcador" + i).activeSelf) markers++;
            Say(string.Format("HUD: speed {0}, altitude {1}, kills {2}, minimap markers {3}", Text("TextoVelocidade"), Text("TextoAltitude"), Text("TextoKills"), markers));
        }
    }

    static void Equipped()
    {
        var equipment = Levels.Find<InvEquipment>("Personagem");
        foreach (string point in new[] { "Mao", "Braco", "Cabeca" })
        {
            var slot = Levels.Find<InvAttachmentPoint>(point).slot;
            InvGameItem item = equipment.GetItem(slot);
            // The model is the first object whose parent is that attachment point.
            GameObject model = Scene.objects.Find(go => go.transform.parent == Levels.Find(point).transform);
            Say(string.Format("equipped {0}: {1}, model {2}", slot, item == null ? "nothing" : item.name, model == null ? "none" : model.name));
        }
        Say("storage slot 0: " + Text("TextoSlotMochila") + "; carried: " + (UIItemSlot.carriedItem == null ? "nothing" : UIItemSlot.carriedItem.name));
    }
}

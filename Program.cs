/*
 * Reads standard input line by line and runs one Engine.Step per line with the names on that line
 * as pressed. After each frame it prints a one-line summary, but only when it differs from the
 * last one printed. BuildScene links the scripts through public fields, and through reflection in
 * Set for private ones. Status looks objects up again every frame by tag and type, so the player,
 * GameManager, DoorOpenDevice and UIController must stay in the scene and active, or Status throws
 * on a null lookup.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// The start: builds the example scene from the scripts, as the engine's editor would, and runs
/// one frame for each line of standard input, whose words are the keys and buttons pressed.
/// </summary>
public static class Program
{
    public static void Main()
    {
        BuildScene();
        // last starts as null and Status never returns null, so frame 1 is always printed.
        string line, last = null;
        for (int frame = 1; (line = System.Console.ReadLine()) != null; frame++)
        {
            // Runs of spaces produce no empty names, and a blank line still runs a frame with
            // nothing pressed.
            Engine.Step(line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries));
            string status = Status();
            if (status != last) System.Console.WriteLine("frame " + frame + ": " + status);
            last = status;
        }
    }

    // The player stands at the origin facing +z; along its way lie the pickups, the items, the
    // trigger zone, the enemy, the reactive target and, out of its sight, the boss.
    public static void BuildScene()
    {
        Engine.Reset();

        GameObject gracz = new GameObject("Gracz") { tag = "Player" };
        gracz.AddComponent<CharacterController>().radius = 1f;
        DaneGracza dane = gracz.AddComponent<DaneGracza>();
        dane.healthbar = Obj<HealthBar>("HealthBar");
        dane.healthbar.slider = Obj<Slider>("HealthSlider");
        dane.energybar = Obj<EnergyBar>("EnergyBar");
        dane.energybar.slider = Obj<Slider>("EnergySlider");
        dane.BlyskEkranu = Obj<Image>("BlyskEkranu");
        Abilities abilities = gracz.AddComponent<Abilities>();
        abilities.Text = Obj<Text>("ZaMaloEnergii").gameObject;
        abilities.Text.SetActive(false);
        abilities.BlyskEkranuHeal = Obj<Image>("BlyskEkranuHeal");
        abilities.abilityFlash = Obj<ParticleSystem>("BlyskUmiejetnosci");
        // Abilities' private Pocisk field gets a template that is kept out of the scene: a trigger
        // of radius 0.2 with speed 20 and damage 25.
        Set(abilities, "Pocisk", Projectile("Pocisk", 0.2f, 20f, 25));
        gracz.AddComponent<DeviceOperator>();

        GameObject drzwi = Obj("Drzwi", 2f, 0, 1f, false);
        Set(drzwi.AddComponent<DoorOpenDevice>(), "dPos", new Vector3(0, 1, 0));

        // The pickups are triggers of radius 0.3 on the player's +z path. With the player's radius
        // of 1, the first one is entered once the player passes z = 1.2 (2.5 - 1.3).
        Obj("Energia", 0, 2.5f, 0.3f, true).AddComponent<AddEnergy>();
        Obj("Zdrowie", 0, 3.5f, 0.3f, true).AddComponent<AddHealth>();
        Set(Obj("Klucz", 0, 4.5f, 0.3f, true).AddComponent<CollectibleItem>(), "itemName", "klucz");
        Set(Obj("Moneta", 0, 5.5f, 0.3f, true).AddComponent<CollectibleItem>(), "itemName", "moneta");
        Set(Obj("Strefa", 0, 7f, 0.3f, true).AddComponent<DeviceTrigger>(), "targets", new[] { drzwi });

        // The Rigidbody lets the engine push this enemy out of solids it overlaps, while solids
        // without one stay where they are.
        GameObject wrog = Obj("Wrog", 0, 12f, 1f, false);
        wrog.AddComponent<Rigidbody>();
        wrog.AddComponent<Animator>();
        wrog.AddComponent<Enemy>();

        GameObject cel = Obj("Cel", 0, 18f, 1f, false);
        cel.AddComponent<CelReaktywny>();
        cel.AddComponent<PodstawowyAI>();

        GameObject boss = Obj("Boss", 0, 36f, 1f, false);
        // Turning 90 degrees about y makes the boss's forward +x, across the player's path instead
        // of along it.
        boss.transform.rotation = Quaternion.Euler(0, 90, 0);
        boss.AddComponent<Rigidbody>();
        boss.AddComponent<Animator>();
        // The boss's Enemy health and its slider's maxValue are both 600, and a slider value above
        // maxValue would be clamped to it.
        boss.AddComponent<Enemy>().health = 600f;
        Boss bossScript = boss.AddComponent<Boss>();
        bossScript.healthbar = Obj<Slider>("BossHealthbar");
        bossScript.healthbar.maxValue = 600f;
        Set(bossScript, "fireballPrefab", Projectile("Fireball", 0.25f, 10f, 20));

        Obj("Sciana", 0, 45f, 3f, false);
        Obj("Sciana", 0, -10f, 3f, false);

        GameObject controller = new GameObject("Controller") { tag = "Controller" };
        controller.AddComponent<UIController>().scoreLabel = Obj<Text>("Wynik");
        controller.GetComponent<UIController>().scoreLabel.text = "0";
        GameManager gameManager = controller.AddComponent<GameManager>();
        gameManager.EndGamePage = new GameObject("EndGamePage");
        gameManager.EndGamePage.SetActive(false);
        gameManager.GameOverPage = new GameObject("GameOverPage");
        gameManager.GameOverPage.SetActive(false);
        // Managers requires an InventoryManager, which AddComponent adds first, so Managers' Awake
        // can find it.
        controller.AddComponent<Managers>();
        controller.AddComponent<BasicUI>();

        AudioManager audio = Obj<AudioManager>("AudioManager");
        audio.mixerGroup = new AudioMixerGroup { name = "Master" };
        audio.sounds = new[] { new Sound { name = "umiejetnosc3", clip = new AudioClip { name = "umiejetnosc3" } } };

        Obj<WFX_LightFlicker>("Swiatlo");
        Obj<CFX_AutoDestructShuriken>("Efekt");
    }

    /// <summary>
    /// Places a named object at (x, 0, z) with one sphere collider of the given radius. With
    /// trigger set to true, the collider reports enters and exits instead of blocking.
    /// </summary>
    static GameObject Obj(string name, float x, float z, float radius, bool trigger)
    {
        GameObject g = new GameObject(name);
        g.transform.position = new Vector3(x, 0, z);
        Collider c = g.AddComponent<Collider>();
        c.radius = radius;
        c.isTrigger = trigger;
        return g;
    }

    /// <summary>
    /// Creates a bare object at the origin with a single component and no collider, so it never
    /// touches anything.
    /// </summary>
    static T Obj<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    static GameObject Projectile(string name, float radius, float speed, int damage)
    {
        GameObject g = Obj(name, 0, 0, radius, true);
        Pocisk pocisk = g.AddComponent<Pocisk>();
        pocisk.speed = speed;
        pocisk.damage = damage;
        return Engine.Prefab(g);
    }

    // Sets a private [SerializeField] field, as the editor does.
    static void Set(object o, string field, object value) =>
        o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, value);

    /// <summary>
    /// A destroyed boss compares equal to null through Object's ==, so the summary shows its health
    /// as 0 once it is gone. Positions print with two decimals.
    /// </summary>
    static string Status()
    {
        GameObject gracz = GameObject.FindWithTag("Player");
        DaneGracza dane = gracz.GetComponent<DaneGracza>();
        GameManager gameManager = GameObject.FindObjectOfType<GameManager>();
        Boss boss = GameObject.FindObjectOfType<Boss>();
        List<string> shown = new List<string>();
        if (gracz.GetComponent<Abilities>().Text.activeSelf) shown.Add("low energy");
        if (gameManager.EndGamePage.activeSelf) shown.Add("WIN");
        if (gameManager.GameOverPage.activeSelf) shown.Add("GAME OVER");
        return "player " + gracz.transform.position + " health " + dane.currentHealth + " energy " + dane.currentEnergy
            + " | ui: " + string.Join(", ", Engine.drawn)
            + " | door " + GameObject.FindObjectOfType<DoorOpenDevice>().transform.position
            + " | boss " + (boss != null ? boss.GetComponent<Enemy>().health : 0)
            + " | score " + GameObject.FindObjectOfType<UIController>().scoreLabel.text
            + (shown.Count > 0 ? " | " + string.Join(", ", shown) : "");
    }
}

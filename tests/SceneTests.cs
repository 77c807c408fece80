/*
 * Builds the example scene and plays it frame by frame with pressed keys, then checks the player,
 * pickups, inventory, audio, enemies, boss, door and effects. Each test starts with Start, steps
 * the engine with key names through Engine.Step or Frames, and reads state through the static
 * Player, Dane and Find helpers. Printed captures console output so that logged messages can be
 * asserted.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's world is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Tests of what the example scene offers a player, driven by keys and frames as a user plays it.
public class SceneTests
{
    /// <summary>
    /// Looked up anew on every access, so after a rebuild it returns the current scene's player.
    /// </summary>
    static GameObject Player => GameObject.FindWithTag("Player");
    static DaneGracza Dane => Player.GetComponent<DaneGracza>();
    /// <summary>
    /// Returns null when no object of that type exists, and Unity's equality treats destroyed
    /// objects as null, so the `== null` checks prove removal.
    /// </summary>
    static T Find<T>() where T : UnityEngine.Object => GameObject.FindObjectOfType<T>();

    /// <summary>
    /// Every frame gets the same keys: Frames(6, "4") holds key 4 for six frames, and Frames(60)
    /// runs sixty frames with no keys.
    /// </summary>
    static void Frames(int count, params string[] keys)
    {
        for (int i = 0; i < count; i++) Engine.Step(keys);
    }

    /// <summary>
    /// The finally block puts the old writer back even when the action throws, so later tests do
    /// not write into a discarded buffer.
    /// </summary>
    static string Printed(Action action)
    {
        StringWriter output = new StringWriter();
        TextWriter old = System.Console.Out;
        System.Console.SetOut(output);
        try { action(); } finally { System.Console.SetOut(old); }
        return output.ToString();
    }

    /// <summary>
    /// One idle frame after the build, so the scene has run once before any test reads its state.
    /// </summary>
    static void Start()
    {
        Program.BuildScene();
        Engine.Step();
    }

    [Fact]
    public void AbilitiesDashHealFireAndGiveEnergy()
    {
        Start();
        Abilities abilities = Player.GetComponent<Abilities>();
        // Health drops to 70, and key 2 then costs 35 energy (150 to 115) and heals 25 (70 to 95).
        Dane.Hurt(30);
        Engine.Step("2");
        Assert.Equal(115, Dane.currentEnergy);
        Assert.Equal(95, Dane.currentHealth);
        Assert.Equal(new Color(0f, 1f, 0f, 0.1f), abilities.BlyskEkranuHeal.color);
        Engine.Step();
        Assert.Equal(Color.clear, abilities.BlyskEkranuHeal.color);

        Frames(60);
        Assert.False(abilities.abilityFlash.IsAlive(true));
        // The shot costs 60 energy, which takes 115 down to 55.
        Assert.Contains("Playing umiejetnosc3", Printed(() => Engine.Step("3")));
        Assert.Equal(55, Dane.currentEnergy);
        Assert.True(abilities.abilityFlash.IsAlive(true));
        Assert.Equal(0.5f, Find<Pocisk>().transform.position.x, 3);
        Assert.Equal(4f, Find<Pocisk>().transform.position.z, 3);

        Engine.Step("4");
        // Key 4 adds 10, which takes 55 up to 65.
        Assert.Equal(65, Dane.currentEnergy);

        // Once the shot has landed, the dash lasts ten frames and goes dashDistance; the energy
        // pickup on the way gives 10.
        Frames(30);
        Engine.Step("1");
        // The dash costs 20 (65 to 45), and the pickup on its path brings the energy back to 55
        // below.
        Assert.Equal(45, Dane.currentEnergy);
        Frames(10);
        Assert.Equal(10f, Player.transform.position.z, 3);

        // Too little energy: nothing is spent and the text shows for one second.
        Engine.Step("3");
        // 55 is below the shot's cost of 60, so the energy is unchanged.
        Assert.Equal(55, Dane.currentEnergy);
        Assert.True(abilities.Text.activeSelf);
        // Counting the frame with key 3, the text stays up for 60 frames and is hidden on the
        // 61st.
        Frames(59);
        Assert.True(abilities.Text.activeSelf);
        Engine.Step();
        Assert.False(abilities.Text.activeSelf);
    }

    [Fact]
    public void PlayerStateSetsBarsFlashesStopsAtMaximaAndEndsTheGame()
    {
        Start();
        Assert.Equal(150, Dane.energybar.slider.value);
        Assert.Equal(150, Dane.energybar.slider.maxValue);
        Assert.Equal(100, Dane.healthbar.slider.value);

        Dane.Hurt(30);
        Engine.Step();
        Assert.Equal(70, Dane.healthbar.slider.value);
        Assert.Equal(new Color(1f, 0f, 0f, 0.1f), Dane.BlyskEkranu.color);
        Engine.Step();
        // After one frame the red flash has faded from 0.1 into this range.
        Assert.InRange(Dane.BlyskEkranu.color.a, 0.08f, 0.095f);

        // Both values clamp at their maxima: 70 + 50 gives 100, and 150 + 10 stays 150.
        Dane.AddHealth(50);
        Dane.AddEnergy(10);
        Assert.Equal(100, Dane.currentHealth);
        Assert.Equal(150, Dane.currentEnergy);

        // Without a flash image the game still ends.
        Dane.BlyskEkranu = null;
        // 100 − 120 floors at 0 instead of going negative.
        Dane.Hurt(120);
        Engine.Step();
        Assert.Equal(0, Dane.currentHealth);
        Assert.True(Find<GameManager>().GameOverPage.activeSelf);
        Assert.False(Find<GameManager>().EndGamePage.activeSelf);
    }

    [Fact]
    public void PickupsGiveEnergyAndHealthAndAreRemoved()
    {
        Start();
        Dane.Hurt(30);
        Engine.Step("1");
        Engine.Step();
        // 150 − 20 for the dash + 10 from the energy pickup.
        Assert.Equal(140, Dane.currentEnergy);
        Assert.True(Find<AddEnergy>() == null);
        Engine.Step();
        // The health pickup is reached one frame later: 70 + 10.
        Assert.Equal(80, Dane.currentHealth);
        Assert.True(Find<AddHealth>() == null);
    }

    [Fact]
    public void ItemsGoIntoTheInventoryThatBasicUIDraws()
    {
        Start();
        // Engine.drawn holds the labels drawn for the inventory, and an empty inventory draws a
        // single placeholder.
        Assert.Equal(new[] { "No Items" }, Engine.drawn);
        Engine.Step("1");
        Frames(4);
        Assert.True(Find<CollectibleItem>() == null);
        Assert.Equal(new[] { "(1) Icons/klucz", "(1) Icons/moneta" }, Engine.drawn);

        // Items count up; one without an icon shows only its count.
        Managers.Inventory.AddItem("klucz");
        Managers.Inventory.AddItem("kamien");
        Engine.Step();
        // Entries keep their insertion order, and the item without an icon is drawn as its bare
        // count.
        Assert.Equal(new[] { "(2) Icons/klucz", "(1) Icons/moneta", "(1)" }, Engine.drawn);
        // An item that was never added counts as 0, not an error.
        Assert.Equal(0, Managers.Inventory.GetItemCount("miecz"));
    }

    [Fact]
    public void AudioManagerPlaysVariedSoundsWarnsOfUnknownOnesAndStaysSingle()
    {
        Start();
        AudioManager audio = Find<AudioManager>();
        AudioSource source = audio.GetComponent<AudioSource>();
        Assert.Same(audio.mixerGroup, source.outputAudioMixerGroup);
        Assert.Same(audio.sounds[0].clip, source.clip);

        Assert.Contains("Playing umiejetnosc3", Printed(() => audio.Play("umiejetnosc3")));
        // Volume and pitch vary around 1 within these bounds, and the pitch check below shows a
        // variation was applied.
        Assert.InRange(source.volume, 0.95f, 1.05f);
        Assert.InRange(source.pitch, 0.95f, 1.05f);
        Assert.NotEqual(1f, source.pitch);
        Assert.Contains("Warning: Sound: brak not found!", Printed(() => audio.Play("brak")));

        // A second manager is destroyed within one frame, and the static instance stays on the
        // first.
        AudioManager second = new GameObject("AudioManager").AddComponent<AudioManager>();
        second.sounds = new Sound[0];
        Engine.Step();
        Assert.True(second == null);
        Assert.Same(audio, AudioManager.instance);
    }

    [Fact]
    public void BossComesTurnsAndFiresUntilThePlayerDies()
    {
        Start();
        Boss boss = Find<Boss>();
        // The final distance check depends on this spacing.
        boss.odstepOdGracza = 5f;
        Engine.Step("1");
        Frames(60);
        Assert.True(boss.transform.position.z < 36f - 4f);
        Assert.True(boss.transform.forward.z < -0.99f);
        Assert.True(boss.GetComponent<Animator>().GetBool("walk"));
        Assert.Equal("Fireball(Clone)", Find<Pocisk>().gameObject.name);

        // Capped at 1500 frames, so a game that never ends fails instead of hanging.
        for (int i = 0; i < 1500 && !Find<GameManager>().GameOverPage.activeSelf; i++) Engine.Step();
        Assert.True(Find<GameManager>().GameOverPage.activeSelf);
        // It keeps its distance from the player.
        Assert.InRange(Vector3.Distance(boss.transform.position, Player.transform.position), 4.9f, 5f);
    }

    [Fact]
    public void ShotBossEntersPhaseTwoAndIsBeaten()
    {
        Start();
        Boss boss = Find<Boss>();
        Enemy enemy = boss.GetComponent<Enemy>();
        // Each round holds key 4 for six frames, fires with key 3, and waits 100 frames. Meanwhile
        // the health bar must track health, and the attack speed must switch from 1 to 5 once
        // health reaches faza2.
        for (int shots = 0; shots < 40 && enemy.health > 0; shots++)
        {
            Assert.Equal(enemy.health, boss.healthbar.value);
            Assert.Equal(enemy.health <= boss.faza2 ? 5f : 1f, boss.attackspeed);
            Frames(6, "4");
            Engine.Step("3");
            Frames(100);
        }
        Assert.Equal(0f, enemy.health);
        // The beaten boss's movement speed is 6.
        Assert.Equal(6f, boss.predkoscRuchu);
        Assert.True(Find<GameManager>().EndGamePage.activeSelf);
        Assert.False(Find<GameManager>().GameOverPage.activeSelf);
    }

    [Fact]
    public void EnemyTakesDamageDiesScoresAndIsRemoved()
    {
        Start();
        Enemy enemy = Find<Enemy>();
        Engine.Step("3");
        Frames(30);
        // Each shot takes 25, so two shots bring the enemy from 50 to 0.
        Assert.Equal(25f, enemy.health);
        Engine.Step("3");
        Frames(30);
        Assert.Equal(0f, enemy.health);
        Assert.False(enemy.GetComponent<Rigidbody>().detectCollisions);
        Assert.True(enemy.GetComponent<Animator>().GetBool("die"));
        Assert.True(enemy.GetComponent<Animator>().GetBool("death_krolik"));
        enemy.TakeDamage(25f); // a hit during the death delay adds no score
        Assert.Equal("1", Find<UIController>().scoreLabel.text);
        // Removal comes between 200 and 240 frames after these checks.
        Frames(200);
        Assert.True(enemy != null);
        Frames(40);
        Assert.True(enemy == null);
    }

    [Fact]
    public void ReactiveTargetWandersAndOnAHitStopsTiltsAndGoes()
    {
        Start();
        CelReaktywny cel = Find<CelReaktywny>();
        float start = cel.transform.position.z;
        Engine.Step("3");
        Frames(30);
        Engine.Step("3");
        Frames(30);
        // Over roughly sixty frames the target wanders more than 0.9 units along z.
        Assert.True(cel.transform.position.z > start + 0.9f);

        Frames(3, "4");
        Engine.Step("3");
        // Waits up to 100 frames for the target to tilt until its forward vector points nearly
        // straight up.
        for (int i = 0; i < 100 && cel.transform.forward.y < 0.9f; i++) Engine.Step();
        Vector3 hit = cel.transform.position;
        Engine.Step();
        // Once tilted, the target no longer moves and is gone six frames later.
        Assert.Equal(hit, cel.transform.position);
        Frames(4);
        Assert.True(cel != null);
        Engine.Step();
        Assert.True(cel == null);
    }

    [Fact]
    public void DoorIsOperatedAndOpenedByTheTriggerZone()
    {
        Start();
        DoorOpenDevice door = Find<DoorOpenDevice>();
        Engine.Step("Fire3");
        // Fire3 toggles the door: the first press raises it to 1, and the second lowers it to 0.
        Assert.Equal(1f, door.transform.position.y);
        Engine.Step("Fire3");
        Assert.Equal(0f, door.transform.position.y);

        Engine.Step("1");
        Frames(4);
        // Key 1 moves the player into the trigger zone, and the door opens on the fifth frame
        // after the key.
        Assert.Equal(0f, door.transform.position.y);
        Engine.Step();
        Assert.Equal(1f, door.transform.position.y);
        door.Activate();
        // Activate on an open door and Deactivate on a closed one leave it where it is.
        Assert.Equal(1f, door.transform.position.y);

        Frames(3);
        Assert.Equal(0f, door.transform.position.y);
        door.Deactivate();
        Assert.Equal(0f, door.transform.position.y);
    }

    [Fact]
    public void EffectsDestroyOrDeactivateThemselvesAndTheLightFlickers()
    {
        Start();
        CFX_AutoDestructShuriken effect = Find<CFX_AutoDestructShuriken>();
        // The effect is destroyed between frame 50 and frame 100.
        Frames(50);
        Assert.True(effect != null);
        Frames(50);
        Assert.True(effect == null);

        Light light = Find<WFX_LightFlicker>().GetComponent<Light>();
        int toggles = 0;
        for (int i = 0; i < 60; i++)
        {
            bool was = light.enabled;
            Engine.Step();
            if (light.enabled != was) toggles++;
        }
        // Across 60 frames the light switches on or off between 15 and 20 times.
        Assert.InRange(toggles, 15, 20);

        // A new build brings a fresh effect, and the first one is already destroyed, so Find
        // returns the new one.
        Program.BuildScene();
        effect = Find<CFX_AutoDestructShuriken>();
        effect.OnlyDeactivate = true;
        Frames(100);
        // With OnlyDeactivate set, the object is switched off but not destroyed.
        Assert.False(effect.gameObject.activeSelf);
        Assert.True(effect != null);
    }
}

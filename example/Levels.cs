/*
 * Registers with Engine a build action for each level name, and each action makes objects with
 * Thing, fits them with scripts, clips, bodies and templates, then passes only the level's own
 * objects to Engine.Place. Objects never placed, such as the enemies, blood, god, demon and bean,
 * stay templates that scripts copy with Instantiate. Fields lets a level fill every public field a
 * script declares by that field's name alone. Registering only stores the actions; nothing is
 * built until Engine.Load runs one.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's levels, named as the scripts load them, built in code in place of Unity's scene files.
/// Art is left out, and each sound is a placeholder clip of its field's name.
/// </summary>
public static class Levels
{
    public static void Register()
    {
        // The lambda delays making the CiController object until the level is loaded, and that
        // object is the whole level.
        Engine.Register("ci", () => Engine.Place(Thing<CiController>("ci").gameObject));
        Engine.Register("title", Title);
        Engine.Register("main", MainLevel);
        Engine.Register("uramain", UraMain);
        Engine.Register("asparamain", AsparaMain);
    }

    static void Title()
    {
        var tap = Thing<TitleTapController>("title");
        tap.tapSE = new AudioClip("tapSE");
        tap.uratapSE = new AudioClip("uratapSE");
        tap.gameObject.AddComponent<AudioSource>();
        var fade = Thing<FadeIn>("fade", "Fade");
        fade.fadeInfadeOutZ = 0.5f;
        // One fade object carries both FadeIn and UraFadeIn, each with a z step of 0.5.
        fade.gameObject.AddComponent<UraFadeIn>().fadeInfadeOutZ = 0.5f;
        Engine.Place(tap.gameObject, fade.gameObject);
    }

    static void MainLevel()
    {
        var sound = Thing<SoundController>("SoundController", "SoundController");
        sound.gameObject.AddComponent<AudioSource>();
        // Each declared field gets a clip of its own name, so a field bloodSE plays as "played
        // bloodSE" in the log.
        foreach (var clip in Fields<SoundController>()) clip.SetValue(sound, new AudioClip(clip.Name));
        var blood = Thing<Blood>("blood").gameObject;
        var generator = Thing<EnemyGenerator>("EnemyGenerator");
        foreach (var template in Fields<EnemyGenerator>())
        {
            // For a field enemyAFIREprefab the kind is enemyAFIRE, which contains FIRE and gets
            // EnemyFIREMove; enemyAprefab gives enemyA with EnemyMove. Every kind shares the one
            // blood template.
            string kind = template.Name.Replace("prefab", "");
            template.SetValue(generator, kind.Contains("FIRE")
                ? Creature<EnemyFIREMove>(kind, "Enemy", blood).gameObject
                : Creature<EnemyMove>(kind, "Enemy", blood).gameObject);
        }
        var tap = Thing<TapController>("TapController");
        tap.gameObject.AddComponent<AudioSource>();
        tap.voicebaa = new AudioClip("voicebaa");
        var god = Creature<EnemyGodMove>("god", "EnemyGod", blood);
        tap.godprefab = god.gameObject;
        // One effect object is the template for both the tap controller and the god script, and
        // demonEff below works the same way.
        tap.godEffprefab = god.godEffprefab = new GameObject("godEff");
        var demon = Creature<EnemyDemonMove>("demon", "EnemyDemon", blood);
        tap.demonprefab = demon.gameObject;
        tap.demonEffprefab = demon.demonEffprefab = new GameObject("demonEff");
        tap.mameprefab = Bean();
        // The ball at x 2.5 and the balloon at x -2.5 are 5 units apart, beyond the 1 unit at
        // which bodies touch. Their Rigidbody puts them under the engine's gravity and contact
        // checks.
        var ball = Thing<Ball>("ball", "Ball", 2.5f);
        ball.gameObject.AddComponent<Rigidbody>();
        var balloon = Thing<Balloon>("balloon", "Balloon", -2.5f);
        balloon.gameObject.AddComponent<Rigidbody>();
        // Place runs each object's Awake and Main in this order, so the cover's come first.
        Engine.Place(Cover(), sound.gameObject, generator.gameObject, tap.gameObject, ball.gameObject, balloon.gameObject);
    }

    static void UraMain()
    {
        var fade = Thing<AsparaFadeIn>("fade", "Fade");
        fade.fadeInfadeOutZ = 0.5f;
        var generator = Thing<MameGenerator>("MameGenerator");
        generator.mameprefab = Bean();
        Engine.Place(Cover(), fade.gameObject, generator.gameObject);
    }

    static void AsparaMain()
    {
        var generator = Thing<AsparagusGenerator>("AsparagusGenerator");
        foreach (var template in Fields<AsparagusGenerator>())
        {
            var asparagus = Thing<Asparamove>(template.Name.Replace("prefab", ""));
            asparagus.gameObject.AddComponent<Animation>();
            template.SetValue(generator, asparagus.gameObject);
        }
        Engine.Place(Cover(), generator.gameObject);
    }

    /// <summary>
    /// A new object, with the script T, that is a template until it is placed in the level.
    /// </summary>
    static T Thing<T>(string name, string tag = "Untagged", float x = 0) where T : MonoBehaviour, new()
    {
        var thing = new GameObject(name) { tag = tag };
        thing.transform.position = new Vector3(x, 0, 0);
        return thing.AddComponent<T>();
    }

    static T Creature<T>(string name, string tag, GameObject blood) where T : MonoBehaviour, new()
    {
        var creature = Thing<T>(name, tag);
        creature.gameObject.AddComponent<Animation>();
        creature.gameObject.AddComponent<Rigidbody>();
        // The field is found by name through reflection because T is known here only as a
        // MonoBehaviour.
        typeof(T).GetField("bloodPrefab").SetValue(creature, blood);
        return creature;
    }

    /// <summary>
    /// DeclaredOnly leaves out the inherited public string field name, which would not take a clip
    /// or a template.
    /// </summary>
    static FieldInfo[] Fields<T>() => typeof(T).GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public);

    static GameObject Bean()
    {
        // A bare body with no script. Each call makes a separate template.
        var bean = new GameObject("bean");
        bean.AddComponent<Rigidbody>();
        return bean;
    }

    static GameObject Cover()
    {
        var cover = Thing<FadeOut>("cover");
        // The FadeOut step is 0.5 on y, which the tests read as 5 units after 10 frames.
        cover.fadeInfadeOutY = 0.5f;
        return cover.gameObject;
    }
}

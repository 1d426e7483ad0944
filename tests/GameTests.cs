/*
 * Checks the game by loading levels that Levels registers, driving Engine.Frame and button
 * presses, and then asserting on the level's objects and on counts of regex matches in the console
 * log. The constructor sends console output to a StringWriter, and Load clears it, so each count
 * starts at the latest level load. Timings are given in frames of 0.02 s, so 50 frames make one
 * second. Because the engine's state is static, each test reloads a level before it acts.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// One test for each job of the game, on the levels as example/ builds them, read from the level's
/// objects and the stand-in's log.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Engine.Log writes with Console.WriteLine, so every log line ends up in this writer.
    /// </summary>
    readonly StringWriter log = new StringWriter();

    public GameTests()
    {
        // This must happen before any engine call, or the first log lines go to the real console.
        Console.SetOut(log);
        Levels.Register();
    }

    void Load(string level)
    {
        // The log is cleared before the load, so the level's own "level … loaded" line is kept and
        // all earlier lines are gone.
        log.GetStringBuilder().Clear();
        Engine.Load(level);
    }

    /// <summary>
    /// The main level with its generator held still, so that only the test's creatures are in it.
    /// </summary>
    EnemyGenerator LoadMainWithoutSpawns()
    {
        Load("main");
        var generator = Find("EnemyGenerator").GetComponent<EnemyGenerator>();
        // Frame skips Start and Update for disabled scripts, so nothing spawns after this. Its
        // Awake and Main already ran when the level was placed.
        generator.enabled = false;
        return generator;
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    /// <summary>
    /// The object is still in the level after the first frames, and gone after the frames more.
    /// </summary>
    static void AssertRemoved(GameObject o, int stays, int more)
    {
        // Destroy takes effect at the end of a frame, so stays 45 and more 10 place the removal
        // somewhere in frames 46 to 55.
        Frames(stays);
        Assert.Contains(o, Engine.Objects);
        Frames(more);
        Assert.DoesNotContain(o, Engine.Objects);
    }

    /// <summary>
    /// The pattern is a regex, so parentheses must be escaped, as in "bean\(Clone\)".
    /// </summary>
    int Count(string pattern) => Regex.Matches(log.ToString(), pattern).Count;

    static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

    static GameObject Spawn(GameObject template, Vector3 position) => Object.Instantiate(template, position, new Quaternion(0, 0, 0, 1));

    [Fact]
    public void SplashLoadsTheTitleAfterFourSeconds()
    {
        Load("ci");
        // Four seconds is 200 frames, and 195 and 205 frames fall on either side of it.
        Frames(195);
        Assert.Equal(0, Count("level title loaded"));
        Frames(10);
        Assert.Equal(1, Count("level title loaded"));
    }

    [Fact]
    public void TitleFadesIntoTheStageOfTheButtonPressed()
    {
        foreach (var (button, clip, level) in new[] { ("Fire1", "tapSE", "main"), ("Fire2", "uratapSE", "uramain") })
        {
            Load("title");
            // Press holds the button for the next frame only, so this is a single tap.
            Engine.Press(button);
            Frames(60);
            Assert.Equal(1, Count("played " + clip + " "));
            Assert.Equal(1, Count("level " + level + " loaded"));
            // The only lines containing "level" are the title's load and the target's load.
            Assert.Equal(2, Count("level"));
        }
        // With no press, nothing plays within 2 s (100 frames) and the title object stays.
        Load("title");
        Frames(100);
        Assert.Equal(0, Count("played"));
        Assert.Equal(1, Count("level"));
        Assert.NotNull(Find("title"));
    }

    [Fact]
    public void GeneratorSpawnsOnItsFirstFrameAndAgainAfterItsWait()
    {
        Load("main");
        Frames(1);
        // The first frame spawns 1 to 3 enemies, then none for 0.9 s, and more within 100 s.
        int first = Count("instantiated enemy");
        Assert.InRange(first, 1, 3);
        Frames(45);
        Assert.Equal(first, Count("instantiated enemy"));
        Frames(5000);
        Assert.True(Count("instantiated enemy") > first);
    }

    [Fact]
    public void CreaturesThatKeepBumpingDie()
    {
        // Every creature kind is tried against every tag it can bump, with a fresh main level for
        // each pair.
        var voices = new[] { ("Enemy", "voice[A-E]type"), ("EnemyGod", "voiceGodtype"), ("EnemyDemon", "voiceDemontype") };
        foreach (string kind in new[] { "enemyA", "enemyAFIRE", "god", "demon" })
        {
            foreach (var (tag, voice) in voices)
            {
                var generator = LoadMainWithoutSpawns();
                var tap = Find("TapController").GetComponent<TapController>();
                var template = new[] { generator.enemyAprefab, generator.enemyAFIREprefab, tap.godprefab, tap.demonprefab }.First(t => t.name == kind);
                // At z -10 the creature is over 10 units from the ball and balloon, so only the
                // test's body touches it.
                var creature = Spawn(template, new Vector3(0, 0, -10));
                var other = new GameObject(tag) { tag = tag };
                other.AddComponent<Rigidbody>();
                Engine.Place(other);
                int bumps = 0;
                // Physics reports a pair only when it was apart on the frame before, so moving the
                // body 5 units away and back gives a new bump every two frames. The loop ends once
                // the creature has risen to y 1 or more.
                for (; creature.transform.position.y < 1; bumps++)
                {
                    Assert.True(bumps < 1100, kind + " never died");
                    other.transform.position = creature.transform.position + new Vector3(0, 0, 5);
                    Frames(1);
                    other.transform.position = creature.transform.position;
                    Frames(1);
                }
                // Even the shortest life, one second, lasts 50 bumps of one frame each.
                Assert.True(bumps >= 50, kind + " died at once");
                Assert.Equal(bumps, Count("played voice"));
                Assert.Equal(bumps, Count("played " + voice));
                // Dying puts the creature at y 2 exactly, and the blood is made at that height.
                Assert.Equal(2, creature.transform.position.y);
                Assert.Equal(1, Count(@"instantiated blood\(Clone\) at \([^,]+, 2\.00,"));
                Assert.Equal(1, Count("played bloodSE"));
                Assert.Equal(1, Count("animation Death played on " + Regex.Escape(creature.name)));
                Assert.Equal(kind == "god" ? 1 : 0, Count(@"instantiated godEff\(Clone\)"));
                Assert.Equal(kind == "demon" ? 1 : 0, Count(@"instantiated demonEff\(Clone\)"));
                // The body is moved far off so that no bump comes during the removal check.
                other.transform.position = new Vector3(20, 0, 20);
                AssertRemoved(creature, 45, 10);
            }
        }
    }

    [Fact]
    public void CreaturesSendTheBallAndTheBalloonUp()
    {
        foreach (string name in new[] { "ball", "balloon" })
        {
            var generator = LoadMainWithoutSpawns();
            var target = Find(name);
            // Spawning on the target's own position makes them touch on the first Physics step.
            Spawn(generator.enemyAprefab, target.transform.position);
            Frames(3);
            // With mass 1, an impulse of 100 gives a speed of 100, which is 2 units in a single
            // frame, so y > 1 shows the hit.
            Assert.True(target.transform.position.y > 1, name + " stayed down");
            Assert.Equal(0, Count("error"));
        }
    }

    [Fact]
    public void BloodIsRemovedTwoSecondsAfterItAppears()
    {
        var blood = Spawn(LoadMainWithoutSpawns().enemyAprefab.GetComponent<EnemyMove>().bloodPrefab, new Vector3(0, 2, 0));
        // Two seconds is 100 frames, which falls between the 95th and the 105th.
        AssertRemoved(blood, 95, 10);
    }

    [Fact]
    public void TapsSummonEveryHundredAndDropABeanEveryThousand()
    {
        Load("main");
        // Each tap plays voicebaa once. Every 100th tap summons a god or a demon along with its
        // effect and voice, and the 1000th also drops a bean.
        for (int taps = 1; taps <= 1000; taps++)
        {
            Engine.Press("Fire1");
            Frames(1);
            Assert.Equal(taps, Count("played voicebaa"));
            int gods = Count(@"instantiated god\(Clone\)"), demons = Count(@"instantiated demon\(Clone\)");
            Assert.Equal(taps / 100, gods + demons);
            Assert.Equal(gods, Count(@"instantiated godEff\(Clone\)"));
            Assert.Equal(gods, Count("played voiceGodEfftype"));
            Assert.Equal(demons, Count(@"instantiated demonEff\(Clone\)"));
            Assert.Equal(demons, Count("played voiceDemonEfftype"));
            Assert.Equal(taps / 1000, Count(@"instantiated bean\(Clone\)"));
        }
    }

    [Fact]
    public void CoverRisesAndIsRemovedAtTwenty()
    {
        Load("asparamain");
        var cover = Find("cover");
        Frames(10);
        // After 10 frames at 0.5 a frame the cover is at y 5.
        Assert.Equal(5, cover.transform.position.y);
        // It reaches y 20 on frame 40: it is still present after 39 frames and gone after the
        // 40th.
        AssertRemoved(cover, 29, 1);
    }

    [Fact]
    public void BeansFallAndTheThreeHundredthLeadsToAsparamain()
    {
        Load("uramain");
        var fade = Find("fade");
        // The loop stops at 299 beans counted, with a cap of 20000 frames.
        for (int frame = 0; frame < 20000 && Count("instantiated bean") < 299; frame++) Frames(1);
        // One frame more: a message from the generator reaches the fade after the fade's own Update.
        Frames(1);
        Assert.Equal(0, fade.transform.position.z);
        // Find returns the first bean clone, which has fallen to the ground at y 0.
        Assert.Equal(0, Find("bean(Clone)").transform.position.y);
        Assert.Equal(0, Count("level asparamain loaded"));
        // The load must come within 200 frames, which is 4 s.
        for (int frame = 0; frame < 200 && Count("level asparamain loaded") == 0; frame++) Frames(1);
        Assert.Equal(1, Count("level asparamain loaded"));
    }

    [Fact]
    public void AsparagusSproutThirtyOneTimesThenStop()
    {
        Load("asparamain");
        var generator = Find("AsparagusGenerator").GetComponent<AsparagusGenerator>();
        // The loop runs until the generator disables itself, with a cap. The 5000 frames after it
        // show that no more asparagus sprouts.
        for (int frame = 0; frame < 31 * 5000 && generator.enabled; frame++) Frames(1);
        Frames(5000);
        Assert.Equal(31, Count("instantiated asparagus"));
        Assert.Equal(31, Count("animation AsparagusBorn played"));
    }
}

/*
 * Plays levels 3, 4, 5, 6, 8, 9 and 10 and checks how each is won or lost, driving the game only
 * through Play's typed commands. Results are read back as scene indices, names of spawned objects,
 * sprite names, sound play counts and the run's score and lives. Every test begins with playLevel
 * or Play.start, which reset the shared static run state, so results never carry over between
 * tests. A loss shows as scene 2 with lives down from 3 to 2, and a win as the score reaching 1.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MinigameTests
{
    /// <summary>
    /// Clicks start at the menu, loads the level and runs 3.1 s; the instruction test below shows a
    /// level appears between 2.9 s and 3.1 s, so the level is live when this returns.
    /// </summary>
    static void playLevel(int index, int seed = 1)
    {
        Play.start(seed);
        Play.type("click start", "load " + index, "run 3.1");
    }

    /// <summary>
    /// Null once no Person is left, which the right-gift test uses to see the person gone.
    /// </summary>
    static Person person => Object.FindObjectOfType<Person>();

    static AssignObject[] things => Object.FindObjectsOfType<AssignObject>();

    [Fact]
    public void assignRightThingMakesThePersonHappyAndWins()
    {
        // With seed 2 the drop comes late, and its win's wait runs past the bomb timer's end.
        foreach (var (seed, wait) in new[] { (1, "0.02"), (2, "5.5") })
        {
            playLevel(3, seed);
            Play.type("run " + wait);
            // The spawned mood and gift objects are named from the first word of the person's
            // name, so it is read before the person goes.
            var (look, fitting) = (person.gameObject.name.Split(' ')[0], person.fitting);
            var right = things.First(t => t.fitting == fitting);
            // A thing flagged with triggerHappyState2 brings the happy2 reaction instead of happy.
            string mood = right.triggerHappyState2 ? " happy2" : " happy";
            Play.drag(right.gameObject, person.transform.position);
            Assert.Single(Play.named(look + mood + "(Clone)"));
            // The gift object appears exactly when the thing has a goodState.
            Assert.Equal(right.goodState != null, Play.named(look + " gift given(Clone)").Length == 1);
            Assert.Null(person);
            Play.type("run 1.9");
            // After the drop the scene stays at 3 for 1.9 s, and the win is counted only 0.2 s
            // later.
            Assert.Equal(3, Play.scene);
            Play.type("run 0.2");
            Assert.Equal(1, GameMaster.currGame.score);
        }
    }

    [Fact]
    public void assignWrongThingMakesThePersonSadAndLoses()
    {
        playLevel(3);
        Play.type("run 0.02");
        string look = person.gameObject.name.Split(' ')[0];
        Play.drag(things.First(t => t.fitting != person.fitting).gameObject, person.transform.position);
        Assert.Single(Play.named(look + " sad(Clone)"));
        Play.type("run 2.1");
        // Scene 2 with 2 lives and one fail sound means a loss, reached 2.1 s after the wrong
        // drop.
        Assert.Equal((2, 2, 1), (Play.scene, GameMaster.currGame.lives, Play.plays("fail sound")));
    }

    [Fact]
    public void assignThingDroppedAwayStaysAndTheBombTimerLoses()
    {
        playLevel(3);
        Play.type("run 0.02");
        var thing = things[0];
        Play.drag(thing.gameObject, new Vector3(-2, 0, 0));
        // A drop away from every person leaves the thing where it was let go, and all three things
        // remain.
        Assert.Equal(new Vector3(-2, 0, 0).ToString(), thing.transform.position.ToString());
        Assert.Equal(3, things.Length);
        // Nothing is assigned, so the level runs to 6.82 s and the loss follows within 0.3 s more.
        Play.type("run 6.8");
        Assert.Equal(3, Play.scene);
        Play.type("run 0.3");
        Assert.Equal((2, 2), (Play.scene, GameMaster.currGame.lives));
    }

    [Fact]
    public void assignSeveralGivesEachPersonAThingThatFitsAndEndsOnTheFirstGift()
    {
        foreach (int seed in new[] { 1, 2, 3, 4, 5 })
        {
            playLevel(8, seed);
            // For each of five seeds, every person has at least one thing that fits.
            Assert.All(Object.FindObjectsOfType<Person>(), p => Assert.Contains(things, t => t.fitting == p.fitting));
        }
        foreach (var (right, score, lives) in new[] { (true, 1, 3), (false, 0, 2) })
        {
            playLevel(8);
            // right chooses a fitting thing or a non-fitting one, so one loop covers both
            // outcomes.
            var thing = things.First(t => (t.fitting == person.fitting) == right);
            Play.drag(thing.gameObject, person.transform.position);
            Play.type("run 0.02");
            // One drop ends the level at once: a fitting thing scores 1 with 3 lives, a wrong one
            // leaves the score at 0 and lives at 2.
            Assert.Equal((score, lives), (GameMaster.currGame.score, GameMaster.currGame.lives));
        }
    }

    [Fact]
    public void phoneZombieWinsByOutlastingThePassersByAndLosesOnBumpingIntoOne()
    {
        // With seed 1 no passer-by stands in the walker's way; with seed 2 one does.
        playLevel(4, 1);
        Play.type("run 1");
        var passerBy = Object.FindObjectOfType<Enemy>().gameObject;
        Play.type("run 2.5");
        // By 3.5 s the passer-by's object tests false, as a destroyed Unity object does.
        Assert.False(passerBy);
        Play.type("run 3.2");
        Assert.Equal(4, Play.scene);
        Play.type("run 0.3");
        Assert.Equal(1, GameMaster.currGame.score);

        playLevel(4, 2);
        Play.type("run 7");
        // With seed 2 the walker meets a passer-by within 7 s, which loses a life and plays the
        // fail sound once.
        Assert.Equal((2, 2, 1), (Play.scene, GameMaster.currGame.lives, Play.plays("fail sound")));
    }

    [Fact]
    public void princessSavedOnHerSideWinsAfterTheCutscene()
    {
        // After a wait of 5 s, the cutscene and its wait run past the bomb timer's end.
        foreach (string wait in new[] { "0", "5" })
        {
            playLevel(5);
            float side = Play.named("princess")[0].transform.position.x;
            // Walks toward the princess's side, taken from the sign of her x.
            Play.type("run " + wait, "axis " + (side < 0 ? -1 : 1), "run 0.8");
            Assert.True(Play.named("cutscene")[0].transform.position.y >= -10);
            // The sound on the object named player guy has played exactly once.
            Assert.Equal(1, Play.plays("player guy"));
            Play.type("run 1.6");
            Assert.Equal((1, 3), (GameMaster.currGame.score, GameMaster.currGame.lives));
        }
    }

    [Fact]
    public void princessSideWithThePrinceLosesASecondLater()
    {
        playLevel(5);
        float side = Play.named("prince")[0].transform.position.x;
        Play.type("axis " + (side < 0 ? -1 : 1), "run 0.5");
        // The loss is decided 0.5 s in, with the fail sound, but the scene stays at 5 until the
        // next second.
        Assert.Equal((5, 1), (Play.scene, Play.plays("fail sound")));
        Play.type("run 1");
        Assert.Equal((2, 2), (Play.scene, GameMaster.currGame.lives));
    }

    [Fact]
    public void playerFeetStepWhileWalking()
    {
        playLevel(5);
        var guy = Play.named("player guy")[0];
        Play.type("axis 1", "run 0.02");
        string first = Play.sprite(guy);
        Play.type("run 0.02");
        // Sorting makes the check pass whichever of the two step sprites shows first.
        Assert.Equal(new[] { "step right", "step right 2" }, new[] { first, Play.sprite(guy) }.OrderBy(s => s));
        Assert.Equal(2, Play.plays("step 1 sound") + Play.plays("step 2 sound"));
        Play.type("axis 0.5", "run 0.05");
        // Half tilt still walks, so the sprite stays one of the step frames.
        Assert.StartsWith("step right", Play.sprite(guy));
        Play.type("axis 0", "run 0.02");
        Assert.Equal("standing right", Play.sprite(guy));
    }

    [Fact]
    public void duckFacePhotoAtTheDuckFrameShowsTheDuckAndWins()
    {
        playLevel(6);
        var face = Play.named("duck face")[0];
        // Polls in 0.02 s frames, at most 600 of them, that is 12 s, until the face shows face 3.
        for (int frame = 0; frame < 600 && Play.sprite(face) != "face 3"; frame++)
        {
            Play.type("run 0.02");
        }
        Play.type("jump", "run 0.4");
        // A photo at the right frame swaps the face to duck photo and the thumb to shutter 3.
        Assert.Equal(("duck photo", "shutter 3"), (Play.sprite(face), Play.sprite(Play.named("thumb")[0])));
        Assert.Single(Play.named("sparkles"));
        Play.type("run 2");
        Assert.Equal(1, GameMaster.currGame.score);
    }

    [Fact]
    public void duckFacePhotoAtAnotherFrameLoses()
    {
        playLevel(6);
        // Jumping right away, before face 3, takes the photo at another frame.
        Play.type("jump", "run 0.4");
        Assert.Equal((2, 1), (Play.scene, Play.plays("fail sound")));
    }

    [Fact]
    public void stormtrooperAimDriftsOntoYodiAndHisHitLosesThreeSecondsLater()
    {
        playLevel(9);
        // The hit is still pending at 3.4 s and the loss lands within 0.3 s more.
        Play.type("down", "run 3.4");
        Assert.Equal(9, Play.scene);
        Play.type("run 0.3");
        Assert.Equal(2, Play.scene);
    }

    [Fact]
    public void stormtrooperBulletThatHitsSomethingElseFirstIsHarmlessAndGoes()
    {
        playLevel(9);
        Play.type("run 2");
        // A collider placed 2 s in; Physics.Raycast returns the nearest active collider along a
        // ray.
        var crate = new GameObject("crate").AddComponent<Collider>();
        crate.transform.position = new Vector3(1.5f, -1, 0);
        Play.type("down", "run 7.9");
        // One bullet is still present after 9.9 s, the run is not lost, and 0.2 s later the bullet
        // is gone.
        Assert.Single(Play.named("bullet(Clone)"));
        Play.type("run 0.2");
        Assert.Equal(9, Play.scene);
        Assert.Empty(Play.named("bullet(Clone)"));
    }

    [Fact]
    public void orcKillerTurnsToThePointerAndShootsAtIt()
    {
        playLevel(10);
        var killer = Object.FindObjectOfType<OrcKiller>().transform;
        Play.type("mouse 4 3", "run 0.02", "down", "run 0.5");
        // Expected aim point for a pointer at (4, 3).
        Vector3 pointer = new Vector3(4, 3, 4.5f) - killer.position;
        Vector3 flight = Play.named("bullet(Clone)")[0].transform.position - killer.position;
        foreach (Vector3 heading in new[] { killer.rotation * Vector3.forward, flight })
        {
            // Directions are scaled to unit length and compared as printed text, both for the
            // killer's facing and for the bullet's travel.
            Assert.Equal((pointer / length(pointer)).ToString(), (heading / length(heading)).ToString());
        }
        Play.type("run 7.6");
        // The bullet no longer exists 7.6 s later.
        Assert.Empty(Play.named("bullet(Clone)"));
    }

    /// <summary>
    /// Euclidean length, for normalising the two directions above.
    /// </summary>
    static float length(Vector3 v) => (float)System.Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);

    [Fact]
    public void instructionStartsTheLevelAfterItsShowTimeAndGoes()
    {
        Play.start();
        Play.type("click start", "load 6", "run 2.9");
        // At 2.92 s after loading, the instruction still shows and the level has not begun.
        Assert.Empty(Play.named("duck face"));
        Play.type("run 0.2");
        Assert.Single(Play.named("duck face"));
        // Once the level starts, both the instruction and its frame are removed.
        Assert.Empty(Play.named("instruction"));
        Assert.Empty(Play.named("instruction frame"));
    }
}

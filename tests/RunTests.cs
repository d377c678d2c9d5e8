/*
 * Checks the menu flow and whole runs: random starts, the ordered full run, the options screen,
 * what a loss shows and where a run goes when its last life is lost. Wins and losses are forced
 * with GameMaster.winGame and GameMaster.looseGame rather than by playing, and each step is
 * followed by a short run so the scene change takes effect.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests
{
    [Fact]
    public void startFromMenuPlaysRandomLevelsNeverTheSameTwice()
    {
        Play.start();
        Play.type("click start", "run 0.02");
        // A new run starts with score 0 and 3 lives.
        Assert.Equal((0, 3), (GameMaster.currGame.score, GameMaster.currGame.lives));
        for (int win = 1; win <= 10; win++)
        {
            int before = Play.scene;
            // Each random pick is one of scenes 3 to 6 and always differs from the scene just
            // played.
            Assert.InRange(before, 3, 6);
            GameMaster.winGame();
            Play.type("run 0.02");
            Assert.NotEqual(before, Play.scene);
            Assert.Equal(win, GameMaster.currGame.score);
        }
    }

    [Fact]
    public void fullRunPlaysTheLevelsInOrderAndStartsOver()
    {
        Play.start();
        // Four wins in a full run visit 3, 4, 5 and 6, then return to 3.
        Assert.Equal(new[] { 3, 4, 5, 6, 3 }, play("full", 4));
        // A start after a full run picks levels at random, and the next full run begins at 3 again.
        Assert.NotEqual(new[] { 4, 5, 6, 3, 4, 5 }, play("start", 5));
        Assert.Equal(3, play("full", 0)[0]);
    }

    /// <summary>
    /// Returns the scene the button leads to, followed by the scene after each forced win, so wins
    /// + 1 entries in all.
    /// </summary>
    static int[] play(string button, int wins)
    {
        // Loading scene 0 returns to the menu before clicking, whatever scene the previous call
        // ended on.
        Play.type("load 0", "run 0.02", "click " + button, "run 0.02");
        var played = new[] { Play.scene }.ToList();
        for (int win = 0; win < wins; win++)
        {
            GameMaster.winGame();
            Play.type("run 0.02");
            played.Add(Play.scene);
        }
        return played.ToArray();
    }

    [Fact]
    public void optionsGoBackToMenuAndStartAPickedLevel()
    {
        Play.start();
        Play.type("click options", "run 0.02");
        Assert.Equal(1, Play.scene);
        Play.type("click menu", "run 0.02");
        Assert.Equal(0, Play.scene);
        // Each of the two clicks played the click sound once.
        Assert.Equal(2, Play.plays("click sound"));
        Play.type("click options", "run 0.02", "level 9", "run 0.02");
        Assert.Equal(9, Play.scene);
    }

    [Fact]
    public void lossShowsHeartsThenGoesOnOrEndsTheRun()
    {
        Play.start();
        Play.type("click start", "run 0.02");
        GameMaster.looseGame();
        Play.type("run 0.02");
        Assert.Equal((2, 2), (Play.scene, GameMaster.currGame.lives));
        // With 2 lives left, hearts 0 and 1 exist while hearts 2 and 3 are gone.
        Assert.Equal(new[] { true, true, false, false }, Enumerable.Range(0, 4).Select(i => Play.named("heart " + i).Length == 1));
        Assert.Equal(new Vector3(1, 0, -1).ToString(), Play.named("disappearing heart(Clone)")[0].transform.position.ToString());
        Play.type("run 2.9");
        Assert.Equal(2, Play.scene);
        // Scene 2 shows for about 3 s, then a random level in 3 to 6 follows.
        Play.type("run 0.2");
        Assert.InRange(Play.scene, 3, 6);

        // A loss with 1 life left ends the run: with score 5 it goes to scene 7, with score 4 to
        // scene 1.
        foreach (var (score, next) in new[] { (5, 7), (4, 1) })
        {
            GameMaster.currGame = new GameRun { lives = 1, score = score };
            GameMaster.looseGame();
            Play.type("run 3.2");
            Assert.Equal(next, Play.scene);
        }
    }

    [Fact]
    public void fameSceneGoesOnToOptions()
    {
        Play.start();
        Play.type("load 7", "run 2");
        Assert.Equal(7, Play.scene);
        // Scene 7 lasts longer than 2 s and has gone on to scene 1 by 3 s.
        Play.type("run 1");
        Assert.Equal(1, Play.scene);
    }
}

using UnityEngine;
using UnityEngine.SceneManagement;

public static class GameMaster
{
    public static GameRun currGame;
    public static HealthBar currHealthBar;
    private static int lastLevelIndex;
    public static bool isFullRun = false;
    private static int levelCount = 6;
    public static int currFullRun = 3;

    public static void startGame()
    {
        // Each start makes a fresh GameRun, resetting score and lives.
        currGame = new GameRun();
        if (isFullRun)
        {
            loadNextLevel();
        }
        else
        {
            loadRandomLevel();
        }
    }

    //load the options scene
    public static void openOptions()
    {
        SceneManager.LoadScene(1);
    }

    //scenes 0-startmenu,1-options,2-defeat are not levels
    // load the repeating levels, pick a random one and make sure not to duplicate (from 3 until levelCount for non full runs)
    public static void loadRandomLevel()
    {
        // Random.Range with ints excludes the max, so this picks build indices 3 through
        // levelCount; with levelCount 6 that is 3, 4, 5 or 6.
        int rand = Random.Range(3, levelCount + 1);
        // Rerolls until the pick differs from the previous level, so the same level never plays
        // twice in a row; needs at least two levels in the range or it never ends.
        while (rand == lastLevelIndex)
        {
            rand = Random.Range(3, levelCount + 1);
        }
        lastLevelIndex = rand;
        SceneManager.LoadScene(rand);
    }

    //win the game by advancing to the next level
    public static void winGame()
    {
        currGame.score++;
        if (isFullRun)
        {
            loadNextLevel();
        }
        else
        {
            loadRandomLevel();
        }
    }

    //loose the game witch lowers the player lives and loads the losing scene
    public static void looseGame()
    {
        // Losing from outside a run still shows the defeat scene but changes no lives.
        if (currGame != null)
        {
            currGame.lives--;
        }
        SceneManager.LoadScene(2);
    }


    //go back to the main menu
    public static void backToMenu()
    {
        SceneManager.LoadScene(0);
    }

    //start the full game run
    public static void fullRun()
    {
        isFullRun = true;
        currFullRun = 3;
        startGame();
    }

    //load the next level in the sequance or back to the first level if reached final
    public static void loadNextLevel()
    {
        // The scene is loaded before the counter moves, so currFullRun always holds the next level
        // to play; after 6 it wraps back to 3.
        SceneManager.LoadScene(currFullRun);
        currFullRun++;
        if (currFullRun > levelCount)
        {
            currFullRun = 3;
        }
    }

    //load the highscore scene
    public static void loadFameScene()
    {
        SceneManager.LoadScene(7);
    }
  
}

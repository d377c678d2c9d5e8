/// <summary>
/// Holds a run's score and remaining lives, starting at three.
/// </summary>
public class GameRun {
    public int score;
    public int lives = 3;
}

/*
 * Button handlers for the menu, each forwarding to GameMaster and playing the click sound.
 * WrapperStartGame sets isFullRun to false before starting, so that game uses random levels rather
 * than the full sequence.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public AudioSource clickSound;

    public void WrapperStartGame()
    {
        GameMaster.isFullRun = false;
        GameMaster.startGame();
        playSound();
    }

    public void WrapperOptions()
    {
        playSound();
        GameMaster.openOptions();
    }

    public void WrapperBackToMenu()
    {
        playSound();
        GameMaster.backToMenu();
    }

    public void WrapperFullRun()
    {
        GameMaster.fullRun();
        playSound();
    }

    private void playSound() {
        clickSound.Play();
    }
}

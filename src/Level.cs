using UnityEngine;
using UnityEngine.SceneManagement;

public class Level : MonoBehaviour
{
    //levelnum in the std order
    public int levelIndex;
    public bool isFinished;

    /// <summary>
    /// Loads the build index stored in levelIndex; the scene must be in the build settings.
    /// </summary>
    public void startLevel()
    {
        SceneManager.LoadScene(levelIndex);
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }
}

/*
 * Counts down a round as a visible fuse. It shows the burn-down animation for 5 seconds, then the
 * explosion animation, and after 2 more seconds reports a loss. The whole sequence takes seven
 * seconds unless this object is destroyed first, which stops the coroutine.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class BombTimer : MonoBehaviour
{
    public GameObject burnDownAnim, explosionAnim;

    void Start()
    {
        StartCoroutine(animationPlay());
    }

    IEnumerator animationPlay()
    {
        GameObject currBurnDownAnim = Instantiate(burnDownAnim, gameObject.transform.position - Vector3.forward, Quaternion.identity);
        yield return new WaitForSeconds(5);
        Destroy(currBurnDownAnim);
        Instantiate(explosionAnim, gameObject.transform.position - Vector3.forward, Quaternion.identity);
        yield return new WaitForSeconds(2);
        GameMaster.looseGame();

    }
}

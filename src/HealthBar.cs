/*
 * Shows the lives left between levels and then chooses the next scene. Start switches on hearts 0
 * through lives, then WaitRoutine hides heart index lives behind a vanishing animation. With 2
 * lives, hearts 0 to 2 appear and heart 2 disappears, leaving two. After about three seconds the
 * run ends if no lives are left: the fame scene opens for a score of 5 or more, and options
 * otherwise. If lives remain, the next or a random level loads, depending on isFullRun.
 */
using UnityEngine;
using System.Collections;

public class HealthBar : MonoBehaviour {
    public GameObject[] hearths;
    public GameObject dissappearingHearthAnim;

    void Start() {
        int liveCount = GameMaster.currGame.lives;
        for (int i = 0; i < liveCount + 1; i++) {
            hearths[i].SetActive(true);
        }
        StartCoroutine(WaitRoutine(2));
    }

    IEnumerator WaitRoutine(float waitTime) {
        GameObject animationHearth = Instantiate(dissappearingHearthAnim, hearths[GameMaster.currGame.lives].transform.position - Vector3.forward, Quaternion.identity);
        hearths[GameMaster.currGame.lives].SetActive(false);
        yield return new WaitForSeconds(waitTime);
        Destroy(animationHearth);
        yield return new WaitForSeconds(1);
        int liveCount = GameMaster.currGame.lives;
        if (liveCount <= 0) {
            if(GameMaster.currGame.score >= 5){
                GameMaster.loadFameScene();
            } else {
                GameMaster.openOptions();
            }
        } else if(GameMaster.isFullRun){
            GameMaster.loadNextLevel();
        } else {
            GameMaster.loadRandomLevel();
        }
    }
}

/*
 * Shows a logo for 1.5 seconds, hides it, waits two more seconds, then loads the menu scene: 3.5
 * seconds in all.
 */
using System.Collections;
using UnityEngine;

public class LoadingMenuScene : MonoBehaviour {

    public GameObject alverenLogo;

    void Start()
    {
        StartCoroutine(loadMenuScene());
    }

    IEnumerator loadMenuScene()
    {
        yield return new WaitForSeconds(1.5f);

        alverenLogo.SetActive(false);

        yield return new WaitForSeconds(2);
        Application.LoadLevel("menuScene");
    }


}

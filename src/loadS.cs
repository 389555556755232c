/*
 * Shows the current scene for two seconds, then replaces it with MenuScene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class loadS : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(LoadMenu());
    }

    IEnumerator LoadMenu()
    {
        // Counts scaled time, so a timeScale of zero holds off the load.
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene("MenuScene");
    }
}

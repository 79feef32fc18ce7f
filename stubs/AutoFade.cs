// Stand-in for the AutoFade scene-fade helper: loads the scene once the fade-out time has passed in real time.
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AutoFade : MonoBehaviour
{
    static AutoFade _fading;

    public static void LoadLevel(string scene, float fadeOut, float fadeIn, Color colour)
    {
        if (_fading) return;
        GameObject go = new GameObject("AutoFade");
        DontDestroyOnLoad(go);
        _fading = go.AddComponent<AutoFade>();
        _fading.StartCoroutine(_fading._load(scene, fadeOut));
    }

    IEnumerator _load(string scene, float fadeOut)
    {
        yield return new WaitForSecondsRealtime(fadeOut);
        SceneManager.LoadScene(scene);
        Destroy(gameObject);
    }
}

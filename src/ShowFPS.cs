/*
 * Draws a smoothed frame time and frame rate in the top-left corner using immediate-mode GUI.
 */
using UnityEngine;

public class ShowFPS : MonoBehaviour
{
    float deltaTime = 0.0f;


    void Update()
    {
       
        // An exponential average that keeps 90% of the old value; unscaled time keeps it right
        // when timeScale changes.
        deltaTime += (Time.unscaledDeltaTime - deltaTime) * 0.1f;
   }

    void OnGUI()
    {
        int w = Screen.width;
        int h = Screen.height;

        GUIStyle style = new GUIStyle();

        Rect rect = new Rect(0, 0, w, h * 2 / 50);
        style.alignment = TextAnchor.UpperLeft;
        // Text height is 4% of the screen height, for example 43 px at 1080 rows.
        style.fontSize = h * 2 / 50;
        style.normal.textColor = new Color(255f, 0.0f, 0.5f, 255.0f);
        float msec = deltaTime * 1000.0f;
        float fps = 1.0f / deltaTime;
        string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
        GUI.Label(rect, text, style);
    }
}

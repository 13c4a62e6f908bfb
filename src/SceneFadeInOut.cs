/*
 * Fades a full-screen UI image and its "FrogPrince" child image from black to clear when the scene
 * starts, and back toward black through EndScene. Each fade step moves both colors a fraction
 * fadeSpeed*deltaTime of the remaining distance, so a fade only advances while it keeps being
 * called; Update drives the opening fade until it finishes.
 */
using UnityEngine;

public class SceneFadeInOut : MonoBehaviour
{
    private UnityEngine.UI.Image screenFader;
    private UnityEngine.UI.Image screenFaderFrog;
    public float fadeSpeed = 20f;          
    private bool sceneStarting = true;      

    void Awake()
    {
        screenFader = GetComponent<UnityEngine.UI.Image>();
        screenFaderFrog = transform.FindChild("FrogPrince").GetComponent<UnityEngine.UI.Image>();
        screenFader.color = Color.black;
    }


    void Update()
    {
        if (sceneStarting)
            StartScene();
    }

    void FadeToClear()
    {
        // Lerp clamps its factor to 1; with fadeSpeed 20 at 60 fps the factor is about 0.33, so
        // alpha loses a third of what remains each frame.
        screenFader.color = Color.Lerp(screenFader.color, Color.clear, fadeSpeed * Time.deltaTime);
        screenFaderFrog.color = Color.Lerp(screenFaderFrog.color, Color.clear, fadeSpeed * Time.deltaTime);
    }

    void FadeToBlack()
    {
        screenFader.color = Color.Lerp(screenFader.color, Color.black, fadeSpeed * Time.deltaTime);
        screenFaderFrog.color = Color.Lerp(screenFaderFrog.color, Color.black, fadeSpeed * Time.deltaTime);
    }

    void StartScene()
    {
        FadeToClear();
        // Such an approach never reaches zero exactly, so a 0.05 threshold ends the fade and snaps
        // both images to clear.
        if (screenFader.color.a <= 0.05f)
        {
            screenFader.color = Color.clear;
            screenFaderFrog.color = Color.clear;
            screenFader.enabled = false;
            screenFaderFrog.enabled = false;
            sceneStarting = false;
        }
    }

    /// <summary>
    /// One call moves only one step, so it must be called every frame until black.
    /// </summary>
    public void EndScene()
    {
        screenFader.enabled = true;
        screenFaderFrog.enabled = true;
        FadeToBlack();
        if (screenFader.color.a >= 0.95f)
        {
            screenFader.color = Color.black;
            screenFaderFrog.color = Color.black;
        }
    }
}

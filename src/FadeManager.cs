/*
 * Draws a full-screen white overlay whose alpha moves step by step from a start value to an end
 * value, then optionally loads a named scene. One shared instance comes from GetInstance.
 * StartFadeout sets the range and the per-call step, Update advances alpha once per call, and
 * RenderOnGUI must run from OnGUI to draw it.
 */
using UnityEngine;

public class FadeManager {

    // フェードアウト用のテクスチャ
    private Texture2D FadeoutTexture;
    // フェード用のアルファ値
    private float FadeoutAlpha;
    // 終了アルファ値
    private float EndAlpha;
    // フェードの速度
    private float FadeDelta;

    private float Timer;
    // 次の面
    private string Next;

    // フェード中かどうか
    private bool isFade = false;
    // フェード時間
    public float FadeTime;

    private static FadeManager Instance = null;

    public FadeManager() {
        if (FadeoutTexture == null) {
            FadeoutTexture = new Texture2D(1, 1,TextureFormat.RGB24, false);
            FadeoutTexture.SetPixel(0, 0,Color.white);
            FadeoutTexture.Apply();
        }
    }

    public void StartFadeout(float startAlpha,float endAlpha, float time,string nextLoadLevel) {
        FadeoutAlpha = startAlpha;
        EndAlpha = endAlpha;
        FadeTime = time;
        // The step assumes one Update call per frame at Application.targetFrameRate; for example,
        // 0 to 1 over 2 s at 60 fps gives 1/120 per call.
        FadeDelta = ((endAlpha - startAlpha) / (Application.targetFrameRate * time));
        Next = nextLoadLevel;
        isFade = true;
    }

    public static FadeManager GetInstance() {
        if (Instance == null) {
            Instance = new FadeManager();
        }
        return Instance;
    }


    public bool Update() {
        if (isFade) {
            FadeoutAlpha += FadeDelta;
            // The sign of the step picks the direction, so alpha may overshoot EndAlpha before the
            // fade stops.
            if (FadeDelta > 0) {
                if (FadeoutAlpha >= EndAlpha) {
                    isFade = false;
                    // An empty name ends the fade without loading.
                    if (Next != string.Empty) {
                        Application.LoadLevel(Next);
                    }
                    return true;
                }
            }
            else {
                if (FadeoutAlpha <= EndAlpha) {
                    isFade = false;
                    if (Next != string.Empty) {
                        Application.LoadLevel(Next);
                    }
                    return true;
                }
            }
        }

        return false;
    }


    /// <summary>
    /// フェードアウト描画.
    /// onguiからこれを呼び出して
    /// </summary>
    public void RenderOnGUI() {
        GUI.color = new Color(1f, 1f, 1f, FadeoutAlpha);
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), FadeoutTexture);
    }


}

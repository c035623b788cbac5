/*
 * Runs a screen wipe by animating the texture tiling and offset of this object's material: CLOSE
 * grows tiling from 1 toward 120 and then loads the scene given to Close, OPEN shrinks it back to
 * 1. Steps grow or shrink by 0.1 per frame through ratio, which carries over from one phase to the
 * next. TitleOpen skips its first call.
 */
using UnityEngine;

public class SceneChangeManager : MonoBehaviour {

    private Vector2 Tiling;
    private Vector2 Offset;

    private FADE_STATE FadeState;
    private enum FADE_STATE : int {
        STOP = 0,
        OPEN,
        CLOSE
    };

    private string NextScene;
    private float ratio = 1f;

    private bool isFirst = true;

    void Start () {
        Tiling = new Vector2(1f, 1f);
        Offset = new Vector2(0f, 0f);
    }

    void Update () {

        if (FadeState == FADE_STATE.STOP) {
            return;
        } else if (FadeState == FADE_STATE.OPEN) {
            if (Tiling.x > 1f && Tiling.y > 1f) {
				Tiling = new Vector2(Tiling.x - 0.1f * ratio, Tiling.y - 0.1f * ratio);
				Offset = new Vector2(Offset.x + 0.05f * ratio, Offset.y + 0.05f * ratio);
                ratio--;
            } else {
                FadeState = FADE_STATE.STOP;
                Tiling = new Vector2(1f, 1f);
                Offset = new Vector2(0f, 0f);
            }
        } else if (FadeState == FADE_STATE.CLOSE) {
            if (Tiling.x < 120f && Tiling.y < 120f) {
                // Steps are 0.1, 0.2, 0.3 and so on, so tiling goes 1.1, 1.3, 1.6; passing 120
                // takes 49 frames, and the frame after snaps it to 120.
                Tiling = new Vector2(Tiling.x + 0.1f * ratio, Tiling.y + 0.1f * ratio);
                // Offset moves by half the tiling step, staying at -(tiling-1)/2 so the texture
                // stays centred; 120 gives -59.5.
                Offset = new Vector2(Offset.x - 0.05f * ratio, Offset.y - 0.05f * ratio);
                ratio++;
            }
            else {
                FadeState = FADE_STATE.STOP;
                Tiling = new Vector2(120f, 120f);
                Offset = new Vector2(-59.5f, -59.5f);

                if (NextScene != string.Empty) {
                    string name = NextScene;
                    NextScene = string.Empty;
                    Application.LoadLevel(name);
                }
            }
        }

        Material material = this.gameObject.renderer.material;
        material.SetTextureScale("_MainTex", this.Tiling);
        material.SetTextureOffset("_MainTex", this.Offset);
    }


    public void Close(string next) {
        FadeState = FADE_STATE.CLOSE;
        NextScene = next;
    }
    public void Open() {
        FadeState = FADE_STATE.OPEN;
    }

    public void TitleOpen() {
		if(!isFirst){
			Open();
		}
        isFirst = false;
    }
}

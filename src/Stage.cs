/*
 * Each frame, scrolls this object's texture by the vector given to StartScroll, and swaps the
 * texture from Resources on request.
 */
using UnityEngine;

public class Stage : MonoBehaviour {

    Vector2 uv;
    Vector2 scroll;

    void Start() {

    }

    void Update() {
        Material material = this.gameObject.renderer.material;
        material.SetTextureOffset("_MainTex", uv);
        uv -= scroll;

        // Only x wraps, keeping it within -1 to 1; y is not wrapped.
        if (uv.x < -1f) uv.x += 1;
        if (uv.x > 1f) uv.x -= 1; 
    }

    public void StartScroll(Vector2 vec) {
        scroll = vec;
    }
    public void StopScroll() {

    }

    public void ChangeTexture(string textureName) {

        this.GetComponent<MeshRenderer>().renderer.material.mainTexture = Resources.Load("Textures/"+textureName) as Texture;

    }
}

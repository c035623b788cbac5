using UnityEngine;
using System.Collections;
using System.IO;

public class ResultButtonManager : MonoBehaviour
{
    // The last screenshot shown, destroyed when the next one replaces it.
    private Texture2D screenShot;

    void Start() {
        // The run's distance is added to the total once, before the missions are checked.
        GameObject.Find("ScoreManager").GetComponent<ScoreManager>().Save();
        MissionData missionData = MissionData.GetInstance();
        missionData.DisplayClearMission();
        new Scene.ResultScene().Initialize(null);
        GameObject.Find("SceneChange").GetComponent<SceneChangeManager>().Open();
    }

    public void OnClick_ReviewButton() {
        // レビューのお礼：次のプレイの最初の3回は魚
        SaveManager.Save("REVIEW", true);
    }

    public void OnClick_TwitterButton() {
        // twitter認証されているか
        if(Singleton<SysemTwitter>.I.GetRequestToken() == false) {
            GameObject.Find("DornelioController").GetComponent<Twitter>().InputPinCode(true);
        }
    }

    public void OnClick_TwitterPinCodeSubmitButton() {
        GameObject.Find("DornelioController").GetComponent<Twitter>().InputPinCode(false);
        // Hides the PIN input, then exchanges the entered PIN text for an access token.
        Singleton<SysemTwitter>.I.GetAccessToken(GameObject.Find("PinCode").GetComponent<UILabel>().text);
    }

    public IEnumerator OnClick_LineButton() {
        // スクリーンショットを撮影
        // The screen can be read only once the frame is drawn.
        yield return new WaitForEndOfFrame();
        Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.ARGB32, false);
        texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        texture.Apply();
        Destroy(screenShot);
        screenShot = texture;
        GameObject.Find("Texture").GetComponent<UITexture>().mainTexture = texture;        
        if (Singleton<SysemTwitter>.I.PostTweetMedia("te123", texture.EncodeToPNG())) {
            // シェアのお礼：次のプレイは魚が増える
            SaveManager.Save("SHARED", true);
        }
    }


    public void OnClick_LobiButton() {
        lobiController controller = GameObject.Find("DornelioController").GetComponent<lobiController>();
        controller.PresentLobiPost("test1", "test2", 1, "rec_yokeneko_1");
    }

    public void OnClick_GParaButton() {
    }

    public void OnClick_RestartButton() {
    }

    public void OnClick_TitleButton() {
        Scene.ResultScene.ResultButtonEnable(false);
        GameObject.Find("SceneChange").GetComponent<SceneChangeManager>().Close("GamePlay");
    }

    public IEnumerator TwitterPost() {
        string textureUrl = Application.persistentDataPath + "/ScreenShot.png";
        // The capture is written after the frame ends, so the post waits for this call's file.
        File.Delete(textureUrl);
        Application.CaptureScreenshot("ScreenShot.png");
        while (!File.Exists(textureUrl)) {
            yield return null;
        }
        SocialPost.twitter( "test iphone", textureUrl);
    }
}

using UnityEngine;
using System.Collections;

public class ResultButtonManager : MonoBehaviour
{
    public void OnClick_ReviewButton() {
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

    public void OnClick_LineButton() {
        // スクリーンショットを撮影
        Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.ARGB32, false);
        texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        texture.Apply();
        GameObject.Find("Texture").GetComponent<UITexture>().mainTexture = texture;        
        Singleton<SysemTwitter>.I.PostTweetMedia("te123", texture.EncodeToPNG());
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
        GetComponent<GamePlayManager>().GameState = GamePlayManager.GAME_STATE.TITLE;
    }

    public IEnumerator TwitterPost() {
        Application.CaptureScreenshot("ScreenShot.png");
        // Waiting for the end of the frame gives the capture time to happen before its file path
        // is used.
        yield return new WaitForEndOfFrame();
        string textureUrl = Application.persistentDataPath + "/ScreenShot.png";
        SocialPost.twitter( "test iphone", textureUrl);
    }
}

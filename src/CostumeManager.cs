using UnityEngine;

/// <summary>
/// Drives the costume screen: a tap on the costume button takes the next costume, and the player
/// runs out with ChangeCostume, which asks for the new texture, then back with StopChangeCostume,
/// which ends the change.
/// </summary>
public class CostumeManager : MonoBehaviour
{
    private enum CHANGE_STATE {
        NONE,
        CHANGE,
        STOP,
    };

    // 衣装のテクスチャ（Inspectorで設定する）
    public Texture[] CostumeTextures;

    private CHANGE_STATE changeState = CHANGE_STATE.NONE;
    private int costumeIndex = 0;

    private Player player;

    public Player PlayerObject {
        get {
            if (player == null) {
                player = GameObject.Find("Player").GetComponent<Player>();
            }
            return player;
        }
    }

	// Use this for initialization
    void Start()
    {
        // 遷移エフェクト
        GameObject.Find("SceneChange").GetComponent<SceneChangeManager>().Open();
    }

    // Update is called once per frame
	void Update ()
	{
        if (changeState == CHANGE_STATE.CHANGE) {
            PlayerObject.ChangeCostume(this);
        } else if (changeState == CHANGE_STATE.STOP) {
            PlayerObject.StopChangeCostume(this);
        }
	}

    // 衣装ボタン
    public void OnClick_CostumeButton()
    {
        costumeIndex = (costumeIndex + 1) % CostumeTextures.Length;
        changeState = CHANGE_STATE.CHANGE;
    }

    /// <summary>
    /// Called by Player.ChangeCostume once the cat is off screen; from here the cat comes back.
    /// </summary>
    public Texture GetNekoTexture()
    {
        changeState = CHANGE_STATE.STOP;
        return CostumeTextures[costumeIndex];
    }

    public void EndChangeCostume()
    {
        changeState = CHANGE_STATE.NONE;
    }

    // タイトルに戻る
    public void OnClick_ReturnButton()
    {
        GameObject.Find("SceneChange").GetComponent<SceneChangeManager>().Close("GamePlay");
    }
}

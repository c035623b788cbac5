/*
 * Keeps one persistent sound object across scene loads and routes play, stop, volume and clip
 * calls by channel to the BGM or SE1 AudioSource. Two flags, loaded from saved preferences in
 * Awake and written back whenever one is set, decide whether PlaySound starts a source: SOUND
 * follows the BGM flag and the SE channels follow the SE flag.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    //チャネルの用途分け
    public enum SOUND_CHANNEL : int {
        SOUND = 0,
        SE1 = 1,
        SE2 = 2,
        SE3 = 3,
    }

    private static SoundManager Instance = null;
	
	private string BGM_SAVE_KEY = "BGM";
	private string SE_SAVE_KEY = "SE";

	private bool BGMFlag = true;
	private bool SEFlag = true;
	
    private AudioSource bgm;

    public AudioSource BGM {
        get {
            if (bgm == null) {
                bgm = GameObject.Find("BGM").GetComponent<AudioSource>();
            }
            return bgm;
        }
    }

    AudioSource se1;

    public AudioSource SE1 {
        get {
            if (se1 == null) {
                se1 = GameObject.Find("SE1").GetComponent<AudioSource>();
            }
            return se1;
        }
    }

    void Awake(){
        // The first instance survives scene loads; any later copy destroys its own object.
        if(Instance == null){
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }else {
            Destroy(gameObject);
        }

		//セーブしてある場合は読み込んで登録する。
		if(PlayerPrefs.HasKey(BGM_SAVE_KEY)){
			BGMFlag = SaveManager.GetBool(BGM_SAVE_KEY);
		}

		if(PlayerPrefs.HasKey(SE_SAVE_KEY)){
			SEFlag = SaveManager.GetBool(SE_SAVE_KEY);
		}
    }

    void Start() {
       
    }

    void Update(){

    }

    /// <summary>
    /// SE以外で使用するため、ある程度使い回しがきくように作る
    /// </summary>
    private AudioSource GetAudioSource(SOUND_CHANNEL channel) {

        AudioSource obj = null;

        // Only SOUND and SE1 have a source; SE2, SE3 and any other value return null.
        switch (channel) {
            case SOUND_CHANNEL.SOUND:
                obj = BGM;
                break;
            case SOUND_CHANNEL.SE1:
                obj = SE1;
                break;
            default:
                break;
        }
        return obj;
    }

	public void SetAudioClip(SOUND_CHANNEL channel, AudioClip clip){

		AudioSource source = GetAudioSource(channel);
		source.clip = clip;

		// Setting a clip also plays it, subject to the channel's flag.
		PlaySound (channel);
	}

	public void SetVolume(SOUND_CHANNEL channel, float value){

		AudioSource source = GetAudioSource(channel);
		source.volume = value;
	}
	
	public void StopSound(SOUND_CHANNEL channel){

		AudioSource source = GetAudioSource(channel);
		source.Stop ();
	}
	
	public void PlaySound(SOUND_CHANNEL channel){
		AudioSource source = GetAudioSource(channel);
		
		// The flag is checked here only: StopSound and SetVolume ignore it, and changing a flag
		// does not stop a source already playing.
		if(CheckFlag(channel)){
			source.Play();
		}
	}

	public void SetBGMFlag(bool enable){
		BGMFlag = enable;
		save();
	}

	public void SetSEFlag(bool enable){
		SEFlag = enable;
		save();
	}


	public bool GetBGMFlag(){
		return BGMFlag;
	}
	
	public bool GetSEFlag(){
		return SEFlag;
	}

	private bool CheckFlag(SOUND_CHANNEL channel){

		switch(channel){
		case SOUND_CHANNEL.SOUND:
			return BGMFlag;
		case SOUND_CHANNEL.SE1:
		case SOUND_CHANNEL.SE2:
		case SOUND_CHANNEL.SE3:
			return SEFlag;
		default:
			return false;
		}
	}
	
	public void save() {
		SaveManager.Save(BGM_SAVE_KEY, BGMFlag);
		SaveManager.Save(SE_SAVE_KEY, SEFlag);
	}
}

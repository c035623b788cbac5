/*
 * Wraps PlayerPrefs in static helpers that store int, float, string and bool values. The read
 * helpers return a default for a missing key: 0, 0.0f, an empty string or false.
 */
using UnityEngine;

/**
 * データを管理するクラス
 */
public class SaveManager {
	
	/**
	 * コンストラクタ
	 */
	public SaveManager () {
		
	}
			
	/**
	 * キーが登録されているか確認する
	 */
	public static bool HasKey (string key) {
		return PlayerPrefs.HasKey (key);
	}
	
	/**
	 * Int型で保存
	 */
	public static void Save (string key, int value) {
		PlayerPrefs.SetInt (key, value);
	}
	
	/**
	 * Float型で保存
	 */
	public static void Save (string key, float value) {
		PlayerPrefs.SetFloat (key, value);
	}
	
	/**
	 * String型で保存
	 */
	public static void Save (string key, string value) {
		PlayerPrefs.SetString (key, value);
	}
	
	/**
	 * Bool型で保存
	 */
	public static void Save (string key, bool value) {
		// A bool is stored as an int under the same key, 1 for true and 0 for false, so GetInt on
		// that key also reads it.
		if (value == true) {
			Save (key, 1);
		} else {
			Save (key, 0);
		}
	}
	
	
	/**
	 * Int型で読み込み
	 */
	public static int GetInt (string key) {
		if (HasKey (key) == true) {			
			return PlayerPrefs.GetInt (key);
		}
		return 0;
	}
	
	/**
	 * Float型で読み込み
	 */
	public static float GetFloat (string key) {
		if (HasKey (key) == true) {
			return PlayerPrefs.GetFloat (key);
		}
		return 0.0f;
	}
	
	/**
	 * String型で読み込み
	 */
	public static string GetString (string key) {
		if (HasKey (key) == true) {
			return PlayerPrefs.GetString (key);
		}
		return string.Empty;
	}
	
	/**
	 * Bool型で読み込み
	 */
	public static bool GetBool (string key) {
		// Only a stored 1 counts as true; a key saved as 2 through Save(key, int) reads as false.
		if (HasKey (key) == true && GetInt (key) == 1) {
			return true;
		}
		return false;
	}
}

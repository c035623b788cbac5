using UnityEngine;

namespace Scene
{
	/// <summary>
	///     シーンクラスが継承するべきインターフェース
	/// </summary>
	interface SceneBase
	{
		/// <summary>
		///     シーンを初期化する
		/// </summary>
		/// <param name="gameManager"> ゲームマネージャのインスタンス </param>
		void Initialize(GamePlayManager gameManager);

		/// <summary>
		///     毎フレームごとの更新処理
		/// </summary>
		void Update();
		
		/// <summary>
		///     OnGUIで呼ぶ処理
		/// </summary>
		void OnGUI();
	}
}

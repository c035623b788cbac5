// Test helpers: each test gets fresh statics and its own data folder, then plays the game's levels
// on the engine stand-in as the host example does. A small server on 127.0.0.1, set as the proxy,
// answers the game's requests from Files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class GameTest : IDisposable {
	protected Dictionary<string, byte[]> Files = new Dictionary<string, byte[]> ();
	protected int Requests;
	readonly TcpListener listener;

	protected GameTest () {
		listener = Serve ();
		Environment.SetEnvironmentVariable ("LOBI_REC_SUPPORTED", null);
		Environment.SetEnvironmentVariable ("GAME_DATA", Path.Combine (Path.GetTempPath (), "game-test-" + Guid.NewGuid ()));
		Fresh ();
	}

	public virtual void Dispose () {
		listener.Stop ();
		Directory.Delete (Application.persistentDataPath, true);
		Assert.Empty (Engine.Errors);
	}

	/// <summary>A new launch: the static fields of the game and the stand-ins back to their defaults.</summary>
	protected static void Fresh () {
		foreach (Type t in typeof (Engine).Assembly.GetTypes ().Append (typeof (Singleton<SysemTwitter>))) {
			if (t.IsGenericTypeDefinition || t.Name.Contains ('<')) continue;
			foreach (FieldInfo f in t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue (null, f.FieldType.IsValueType ? Activator.CreateInstance (f.FieldType) : null);
			}
		}
	}

	/// <summary>Startup, then the title of GamePlay.</summary>
	protected void Launch () {
		Engine.LoadLevel ("Startup");
		Frames (2);
	}

	/// <summary>From the title through the opening and how-to to stage 1.</summary>
	protected void ToStage () {
		Launch ();
		Tap ("StartButton");
		Until (() => Manager.GameState == GamePlayManager.GAME_STATE.HOWTOPLAY);
		Tap ("HowToPlay");
	}

	protected static void Frames (int n) {
		for (int i = 0; i < n; i++) Engine.Frame ();
	}

	protected static void Until (Func<bool> done, int frames = 3000) {
		for (int i = 0; i < frames && !done (); i++) Engine.Frame ();
		Assert.True (done ());
	}

	protected static void Tap (string name) {
		Assert.True (Engine.Tap (name), name);
	}

	/// <summary>A shot of the enemy's prefab with this tag made at the player, then one frame for the overlap.</summary>
	protected void Hit (string tag) {
		Enemy enemy = Get<Enemy> ("EnemyMove");
		GameObject prefab = tag == "Item" ? enemy.fishPrefab : tag == "Item2" ? enemy.GoldFishPrefab : enemy.bulletPrefab;
		UnityEngine.Object shot = UnityEngine.Object.Instantiate (prefab, Cat.transform.position, Quaternion.identity);
		Frames (1);
		UnityEngine.Object.Destroy (shot);
	}

	protected static T Get<T> (string name) where T : Component {
		return GameObject.Find (name).GetComponent<T> ();
	}

	protected static bool Shown (string name) {
		return Get<UISprite> (name).enabled;
	}

	protected static string Sprite (string name) {
		return Get<UISprite> (name).spriteName;
	}

	protected static bool Logged (string text) {
		return Engine.Lines.Any (l => l.Contains (text));
	}

	protected static string Day (int days) {
		return DateTime.Now.AddDays (days).ToString ("yyyy-MM-dd");
	}

	protected static GamePlayManager Manager { get { return Get<GamePlayManager> ("GameManager"); } }
	protected static Player Cat { get { return Get<Player> ("Player"); } }
	protected static ScoreManager Score { get { return Get<ScoreManager> ("ScoreManager"); } }
	protected static lobiController Lobi { get { return Get<lobiController> ("DornelioController"); } }
	protected static AudioSource BGM { get { return Get<AudioSource> ("BGM"); } }
	protected static AudioSource SE { get { return Get<AudioSource> ("SE1"); } }

	/// <summary>A server of this test's own, so that requests left over from another test do not reach it.</summary>
	TcpListener Serve () {
		TcpListener l = new TcpListener (IPAddress.Loopback, 0);
		l.Start ();
		HttpClient.DefaultProxy = new WebProxy ("http://127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port);
		new Thread (() => {
			while (true) {
				TcpClient accepted;
				try {
					accepted = l.AcceptTcpClient ();
				} catch (Exception e) when (e is SocketException || e is InvalidOperationException) {
					return;
				}
				using (TcpClient client = accepted) {
					NetworkStream stream = client.GetStream ();
					StreamReader reader = new StreamReader (stream);
					string url = reader.ReadLine ().Split (' ')[1];
					while (reader.ReadLine () != "") {
					}
					Interlocked.Increment (ref Requests);
					byte[] body;
					bool found = Files.TryGetValue (new Uri (url).AbsolutePath, out body);
					string head = found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found";
					body = body ?? new byte[0];
					stream.Write (Encoding.ASCII.GetBytes (head + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
					stream.Write (body);
				}
			}
		}) { IsBackground = true }.Start ();
		return l;
	}

	/// <summary>The two promotion flag files that GamePlayManager.DownLoad asks for.</summary>
	protected void Promotion (string amoAd, string gameFeat) {
		Files["/ad/002/applipromotion_and_YOUR_AMOAD_ANDROID_GUIDANCE_ID_v1.1.0.txt"] = Encoding.ASCII.GetBytes (amoAd);
		Files["/ad/002/gamefeat_and_YOUR_GAMEFEAT_ANDROID_MEDIA_ID_v1.1.0.txt"] = Encoding.ASCII.GetBytes (gameFeat);
	}
}

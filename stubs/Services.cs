// Stand-ins for what the engine and the store services hand the game (Unity's components, UI,
// PlayerPrefs and Resources; Unity Ads, Chartboost, Play Games and Social sign-in), none of which is
// available here. What leaves the game prints one line on standard output; sign-in answers false
// unless the environment variable PLAY_GAMES_SIGN_IN is "ok".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Material : Object { }
	public class Sprite : Object { }
	public class Renderer : Component { public Material material; }
	public class GUIText : Behaviour { public string text; public Vector2 pixelOffset; }
	public class AudioSource : Behaviour { public bool mute; }
	public static class AudioListener { public static bool pause; }

	public enum WrapMode { Once = 1, Loop = 2 }
	public class AnimationClip : Object { public float length; }
	public class AnimationState { public float speed = 1; public WrapMode wrapMode; }
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		readonly Dictionary<string, AnimationState> states = new();
		public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();
		public void Play(string animation) => Console.WriteLine("[animation] play " + animation);
		public void CrossFade(string animation) => Console.WriteLine("[animation] cross-fade " + animation);
	}

	public static class Application
	{
		public static void OpenURL(string url) => Console.WriteLine("[url] " + url);
		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
	}

	/// <summary>Kept in a text file beside the program, one key=value a line.</summary>
	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> Read() =>
			File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new();
		public static int GetInt(string key) => Read().GetValueOrDefault(key);
		public static void SetInt(string key, int value)
		{
			var prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
		public static void DeleteAll() => File.Delete(file);
	}

	/// <summary>Loads Resources/&lt;path&gt;.png from the output folder as an object named after it.</summary>
	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"))) return null;
			var o = (Object)Activator.CreateInstance(systemTypeInstance);
			o.name = Path.GetFileName(path);
			return o;
		}
	}

	public static class Social
	{
		public static readonly SocialPlatforms.LocalUser localUser = new();
		public static void ShowLeaderboardUI() => Console.WriteLine("[leaderboard] shown");
		public static void ShowAchievementsUI() => Console.WriteLine("[achievements] shown");
	}
}

namespace UnityEngine.SocialPlatforms
{
	public class LocalUser
	{
		public void Authenticate(Action<bool> callback)
		{
			bool ok = Environment.GetEnvironmentVariable("PLAY_GAMES_SIGN_IN") == "ok";
			Console.WriteLine("[sign-in] " + (ok ? "signed in" : "refused"));
			callback(ok);
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour { public Sprite sprite; }
	public class Button : Behaviour { public bool interactable = true; }
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Initialize(string gameId) => Console.WriteLine("[ads] initialized " + gameId);
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static void Activate() => Console.WriteLine("[play games] activated");
	}
}

namespace ChartboostSDK
{
	public enum CBLocation { MainMenu }
	public static class Chartboost
	{
		public static void showInterstitial(CBLocation location) => Console.WriteLine("[chartboost] interstitial shown at " + location);
	}
}

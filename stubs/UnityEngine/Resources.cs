// Stand-in for the Unity engine (UnityEngine): Resources and assets. Text data is read for real from the output's
// Resources/ folder; art that is not there (textures, atlases, clips, prefabs, particles) is a blank placeholder.
using System;
using System.IO;

namespace UnityEngine {
	public static class Resources {
		public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string path) {
			// Without a type, the path prefix picks one. Unity's untyped Load returns whatever
			// asset is at the path.
			return Load(path, path.StartsWith("Prefabs/") ? typeof(GameObject) : path.StartsWith("Sounds/") ? typeof(AudioClip) : typeof(TextAsset));
		}

		public static Object Load(string path, Type type) {
			Object o = null;
			if(type == typeof(TextAsset)) {
				string file = Path.Combine(root, path + ".txt");
				if(File.Exists(file)) o = new TextAsset(File.ReadAllBytes(file));
			} else if(type == typeof(GameObject)) {
				o = new GameObject(path.Substring(path.LastIndexOf('/') + 1), true);
			} else {
				// Other types always get a new blank object, so Load never returns null for them,
				// unlike Unity for a missing asset.
				o = (Object)Activator.CreateInstance(type);		// 빈 그림, 소리 없는 클립, 빈 아틀라스
			}
			if(o != null) o.name = path.Substring(path.LastIndexOf('/') + 1);
			return o;
		}
	}

	public class TextAsset : Object {
		public byte[] bytes;
		public TextAsset(byte[] b) { bytes = b; }
		public override string ToString() { return text; }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
	}

	public class Texture : Object {
		public int width = 64;
		public int height = 64;
	}

	public class Texture2D : Texture {
	}

	public class Shader : Object {
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object {
		public Texture mainTexture;
		public Shader shader;
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public float panLevel;
		public float pan;
		public bool loop;
		public bool isPlaying;
		public void Play() { isPlaying = clip != null; }
	}

	public class ParticleSystem : Component {
		public float startDelay;
		public float startLifetime = 1;
		public bool loop;
		float tmStart = -1;

		public float time { get { return tmStart < 0 ? 0 : Time.realtimeSinceStartup - tmStart; } }
		public void Play() { tmStart = Time.realtimeSinceStartup; }
		public void Stop() { tmStart = -1; }
		public void Clear() { }
		public bool IsAlive() { return tmStart >= 0 && (loop || time < startDelay + startLifetime); }
	}

	public class WWW {
		/// <summary>
		/// Every request fails with this error and nothing is fetched.
		/// </summary>
		public string error = "Could not resolve host: there is no network here";
		public Texture2D texture;
		public WWW(string url) {
		}
	}

	public class AndroidJavaObject {
		public void Call(string method, params object[] args) {
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) {
		}
		public T GetStatic<T>(string field) where T : new() { return new T(); }
	}
}

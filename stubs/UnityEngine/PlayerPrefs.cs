// Stand-in for the Unity engine's PlayerPrefs: ints and floats by key, written to a file beside
// the program on Save, so values last between runs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		/// <summary>
		/// Values are stored in a tab-separated text file beside the program, unlike Unity, which
		/// keeps them in a platform store such as the Windows registry.
		/// </summary>
		static readonly string path = Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, object> ();
					if (File.Exists (path))
						foreach (string[] p in File.ReadAllLines (path).Select (line => line.Split ('\t')))
							values [p [0]] = p [1] == "f" ? float.Parse (p [2], CultureInfo.InvariantCulture) : (object)int.Parse (p [2]);
				}
				return values;
			}
		}

		public static int GetInt (string key, int defaultValue = 0) => Values.TryGetValue (key, out object v) && v is int i ? i : defaultValue;

		public static float GetFloat (string key, float defaultValue = 0) => Values.TryGetValue (key, out object v) && v is float f ? f : defaultValue;

		public static void SetInt (string key, int value) => Values [key] = value;

		public static void SetFloat (string key, float value) => Values [key] = value;

		public static void Save () => File.WriteAllLines (path, Values.Select (kv => kv.Key + (kv.Value is float f
			? "\tf\t" + f.ToString ("R", CultureInfo.InvariantCulture) : "\ti\t" + kv.Value)));

		public static void DeleteAll ()
		{
			values = new Dictionary<string, object> ();
			File.Delete (path);
		}
	}
}

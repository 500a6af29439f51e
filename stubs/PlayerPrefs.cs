// Stand-in for Unity's PlayerPrefs: integers kept in a plain key=value file in the working folder,
// written on each change.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		const string File = "playerprefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, int>();
					if (System.IO.File.Exists(File)) {
						foreach (string line in System.IO.File.ReadAllLines(File)) {
							int eq = line.LastIndexOf('=');
							if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int v)) {
								values[line.Substring(0, eq)] = v;
							}
						}
					}
				}
				return values;
			}
		}

		// Forgets what was read, as a new start of the program would.
		internal static void Reload()
		{
			values = null;
		}

		public static int GetInt(string key, int defaultValue)
		{
			return Values.TryGetValue(key, out int v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		static void Save()
		{
			System.IO.File.WriteAllLines(File, Values.Select(p => p.Key + "=" + p.Value));
		}
	}
}

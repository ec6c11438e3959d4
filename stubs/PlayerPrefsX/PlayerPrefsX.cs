// Replacement for the community script PlayerPrefsX: int and string arrays kept through PlayerPrefs.
using System.Globalization;
using UnityEngine;

/// <summary>
/// Ints are kept joined by ',', strings joined by '|' (no name or date holds one). A key never set
/// gives an empty array.
/// </summary>
public class PlayerPrefsX {
	public static int[] GetIntArray(string key) {
		string[] parts = GetStringArray(key, ',');
		int[] values = new int[parts.Length];
		for (int i = 0; i < parts.Length; i++) {
			values[i] = int.Parse(parts[i], CultureInfo.InvariantCulture);
		}
		return values;
	}

	public static string[] GetStringArray(string key) {
		return GetStringArray(key, '|');
	}

	public static void SetIntArray(string key, int[] values) {
		string[] parts = new string[values.Length];
		for (int i = 0; i < values.Length; i++) {
			parts[i] = values[i].ToString(CultureInfo.InvariantCulture);
		}
		PlayerPrefs.SetString(key, string.Join(",", parts));
	}

	public static void SetStringArray(string key, string[] values) {
		PlayerPrefs.SetString(key, string.Join("|", values));
	}

	private static string[] GetStringArray(string key, char separator) {
		string saved = PlayerPrefs.GetString(key);
		return saved.Length == 0 ? new string[0] : saved.Split(separator);
	}
}

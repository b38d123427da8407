// Stand-in for Unity's PlayerPrefs (UnityEngine): int settings kept in a plain text file beside
// the program, one "key=value" a line, read when the program starts. Not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly string file=Path.Combine(AppContext.BaseDirectory,"PlayerPrefs.txt");
		static readonly Dictionary<string,int> prefs=File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0],p => int.Parse(p[1]))
			: new Dictionary<string,int>();

		public static int GetInt(string key) { return GetInt(key,0); }
		public static int GetInt(string key,int defaultValue) { return prefs.TryGetValue(key,out int value) ? value : defaultValue; }
		public static void SetInt(string key,int value) { prefs[key]=value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void Save() { File.WriteAllLines(file,prefs.Select(p => p.Key+"="+p.Value)); }
		public static void DeleteAll() { prefs.Clear(); }
	}
}

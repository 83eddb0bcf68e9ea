using System;
using System.IO;
using Newtonsoft.Json;

namespace jalneLio.Common
{
	public static class FileUtil
	{
		/// <summary>
		/// The program's own folder, wherever it is started from.
		/// </summary>
		public static string GetCurrentDirPath()
		{
			return AppDomain.CurrentDomain.BaseDirectory;
		}

		/// <summary>
		/// Reads the JSON file; a missing or invalid file throws.
		/// </summary>
		public static T DeserializeFromFile<T>(this string path)
		{
			return JsonConvert.DeserializeObject<T>(File.ReadAllText(path));
		}
	}
}

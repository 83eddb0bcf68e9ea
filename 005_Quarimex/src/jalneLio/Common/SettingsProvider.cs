using System.Configuration;
using System.Globalization;

namespace jalneLio.Common
{
	/// <summary>
	/// The program's appSettings; a missing key reads as null, and a number as invariant text.
	/// </summary>
	public static class SettingsProvider
	{
		public static string GetStringValue(string key)
		{
			return ConfigurationManager.AppSettings[key];
		}

		public static int GetIntValue(string key)
		{
			return int.Parse(GetStringValue(key), CultureInfo.InvariantCulture);
		}

		public static int? GetNullableIntValue(string key)
		{
			var value = GetStringValue(key);
			return string.IsNullOrEmpty(value) ? (int?)null : int.Parse(value, CultureInfo.InvariantCulture);
		}

		public static bool GetBoolValue(string key)
		{
			return bool.Parse(GetStringValue(key));
		}

		public static float GetFloatValue(string key)
		{
			return float.Parse(GetStringValue(key), CultureInfo.InvariantCulture);
		}
	}
}

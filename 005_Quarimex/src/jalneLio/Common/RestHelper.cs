using System;

namespace jalneLio.Common
{
	public static class RestHelper
	{
		/// <summary>
		/// The enum value of that name, in any case; any other text throws.
		/// </summary>
		public static T ToEnum<T>(this string value) where T : struct
		{
			return (T)Enum.Parse(typeof(T), value, true);
		}
	}
}

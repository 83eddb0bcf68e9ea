using System;
using System.Linq;

namespace jalneLio.Common
{
	public static class EnumUtils
	{
		/// <summary>
		/// The enum's last value.
		/// </summary>
		public static T GetLast<T>() where T : struct
		{
			return Enum.GetValues(typeof(T)).Cast<T>().Last();
		}
	}
}

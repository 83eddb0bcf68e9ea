using System;
using System.Linq;

namespace Brarovo.Framework.Common
{
	public static class StringExtensions
	{
		public static bool IsNullOrWhiteSpace(this string value)
		{
			return string.IsNullOrWhiteSpace(value);
		}

		/// <summary>
		/// Whether the value is one of the values.
		/// </summary>
		public static bool In<T>(this T value, params T[] values)
		{
			return values.Contains(value);
		}
	}
}

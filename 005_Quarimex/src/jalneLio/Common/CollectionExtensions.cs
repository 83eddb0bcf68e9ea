using System;
using System.Collections.Generic;
using System.Linq;

namespace jalneLio.Common
{
	public static class CollectionExtensions
	{
		/// <summary>
		/// Null counts as empty.
		/// </summary>
		public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
		{
			return source == null || !source.Any();
		}

		/// <summary>
		/// Each value that occurs more than once, once.
		/// </summary>
		public static IEnumerable<T> GetDuplicates<T>(this IEnumerable<T> source)
		{
			return source.GroupBy(x => x).Where(g => g.Count() > 1).Select(g => g.Key);
		}

		/// <summary>
		/// The message of the exception and of each inner one.
		/// </summary>
		public static string GetErrorMessage(this Exception exception)
		{
			var messages = new List<string>();
			for (var current = exception; current != null; current = current.InnerException)
				messages.Add(current.Message);
			return string.Join(" ", messages);
		}
	}
}

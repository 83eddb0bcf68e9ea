using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Brarovo.Framework.Common.CardProcessor
{
	public enum MaskMatcherCaptureKind
	{
		/// <summary>
		/// The first captured group of the first mask that matches.
		/// </summary>
		FirstCapture
	}

	/// <summary>
	/// Matches a card's identifier against card masks, which are regular expressions.
	/// </summary>
	public class MaskMatcher
	{
		private readonly List<Regex> masks;

		/// <summary>
		/// FirstCapture is the one kind of capture there is.
		/// </summary>
		public MaskMatcher(IEnumerable<string> masks, MaskMatcherCaptureKind kind)
		{
			this.masks = masks.Select(mask => new Regex(mask)).ToList();
		}

		/// <summary>
		/// What the first matching mask captures of the value; empty when no mask matches or the
		/// one that does captures nothing.
		/// </summary>
		public IList<string> GetCaptures(string value)
		{
			var match = masks.Select(mask => mask.Match(value)).FirstOrDefault(m => m.Success);
			if (match == null || !match.Groups[1].Success)
				return new List<string>();

			return new List<string> { match.Groups[1].Value };
		}
	}
}

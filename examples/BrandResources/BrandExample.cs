/*
 * Prints five lookups through BrandResourcesHelper.GetString: a known key, a missing key with a
 * fallback, a missing key without one (a null answer shows as "(null)"), and a known and a missing
 * key under the invariant culture.
 */
using System;
using System.Globalization;
using Loyalty.Brand.Resources;

namespace Loyalty.Brand.Examples
{
	/// <summary>
	/// Prints branded strings through BrandResourcesHelper.
	/// </summary>
	public static class BrandExample
	{
		public static void Main()
		{
			Console.WriteLine("LoyaltyApp:             " + BrandResourcesHelper.GetString("LoyaltyApp"));
			Console.WriteLine("missing, with fallback: " + BrandResourcesHelper.GetString("NoSuchKey", key => "<" + key + ">"));
			Console.WriteLine("missing, no fallback:   " + (BrandResourcesHelper.GetString("NoSuchKey") ?? "(null)"));
			Console.WriteLine("PosInstallerName, invariant culture: " + BrandResourcesHelper.GetString("PosInstallerName", CultureInfo.InvariantCulture));
			// Quotes delimit the answer, so an empty string stays visible in the output.
			Console.WriteLine("missing, invariant culture: \"" + BrandResourcesHelper.GetString("NoSuchKey", CultureInfo.InvariantCulture) + "\"");
		}
	}
}

/*
 * Checks branded string lookup: keys resolve with or without a culture, and a missing key yields
 * the fallback's result, null without a culture, or an empty string with one.
 */
using System.Globalization;
using Loyalty.Brand.Resources;
using Xunit;

namespace Loyalty.Tests
{
	public class BrandResourcesTests
	{
		[Fact]
		public void BrandedStringLookup()
		{
			Assert.Equal(BrandInfo.LoyaltyPosInstallerName, BrandResourcesHelper.GetString("PosInstallerName"));
			Assert.Equal(BrandInfo.LoyaltyPos, BrandResourcesHelper.GetString("ServiceDisplayName", CultureInfo.InvariantCulture));
			Assert.Equal("no:Missing", BrandResourcesHelper.GetString("Missing", key => "no:" + key));
			Assert.Null(BrandResourcesHelper.GetString("Missing"));
			Assert.Equal("", BrandResourcesHelper.GetString("Missing", CultureInfo.InvariantCulture));
		}
	}
}

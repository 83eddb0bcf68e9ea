using System.Globalization;

namespace Brarovo.Framework.Common.Currency
{
	/// <summary>
	/// Money as the user interface shows it, in the current culture.
	/// </summary>
	public static class CurrencyHelper
	{
		public static string GuiCurrencyName => CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;

		public static string MoneyToString(decimal value)
		{
			return value.ToString("N2", CultureInfo.CurrentCulture);
		}
	}
}

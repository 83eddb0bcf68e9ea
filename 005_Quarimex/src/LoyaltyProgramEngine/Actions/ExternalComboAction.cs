using System;
using LoyaltyProgramEngine.Actions.ExternalCombo;
using Newtonsoft.Json;

namespace LoyaltyProgramEngine.Actions
{
	/// <summary>
	/// A combo defined outside the loyalty system: its products sold together at one price.
	/// </summary>
	public class ExternalComboAction
	{
		public Guid Id { get; set; }

		public ExternalComboSettings Settings { get; private set; }

		/// <summary>
		/// Reads the JSON settings; invalid JSON throws JsonReaderException.
		/// </summary>
		public void FromString(string settings)
		{
			Settings = JsonConvert.DeserializeObject<ExternalComboSettings>(settings);
		}

		/// <summary>
		/// What is wrong with the settings, or null when they make a combo.
		/// </summary>
		public string ValidateSettings()
		{
			if (Settings == null)
				return "Combo settings are empty";
			if (Settings.ProductIds == null || Settings.ProductIds.Length < 2)
				return "Combo must have at least two products";
			if (Settings.Price <= 0)
				return "Combo price must be positive";
			return null;
		}
	}
}

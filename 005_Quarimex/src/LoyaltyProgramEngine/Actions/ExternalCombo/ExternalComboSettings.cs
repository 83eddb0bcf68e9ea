/*
 * JSON settings of an external combo: the ids of its products and the one price they sell at
 * together.
 */
using System;
using Newtonsoft.Json;

namespace LoyaltyProgramEngine.Actions.ExternalCombo
{
	public class ExternalComboSettings
	{
		[JsonProperty("productIds")]
		public Guid[] ProductIds { get; set; }

		[JsonProperty("price")]
		public decimal Price { get; set; }
	}
}

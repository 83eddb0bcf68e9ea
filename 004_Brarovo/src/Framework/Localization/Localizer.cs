using System.Reflection;
using System.Resources;

namespace Brarovo.Framework.Localization
{
	/// <summary>
	/// Texts of a .resx embedded in an assembly under its base name, in the current UI culture.
	/// </summary>
	public class Localizer
	{
		private readonly ResourceManager resourceManager;

		private Localizer(ResourceManager resourceManager)
		{
			this.resourceManager = resourceManager;
		}

		public static Localizer Create(string resxFileName, string baseName, Assembly assembly)
		{
			return new Localizer(new ResourceManager(baseName, assembly));
		}

		public string GetStringFromResources(string key)
		{
			return resourceManager.GetString(key);
		}
	}
}

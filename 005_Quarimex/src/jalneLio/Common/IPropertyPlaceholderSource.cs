namespace jalneLio.Common
{
	public interface IPropertyPlaceholderSource
	{
	}

	/// <summary>
	/// The source of placeholders overridden in a config section group.
	/// </summary>
	public class AppSettingsFormattedXmlPropertyPlaceholderSource : IPropertyPlaceholderSource
	{
		public AppSettingsFormattedXmlPropertyPlaceholderSource(string sectionGroup, string section)
		{
		}
	}
}

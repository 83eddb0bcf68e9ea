/*
 * Registers the source of overridable app-setting placeholders, built from the two given section
 * names.
 */
using midaRex.Pos.Common.DI.Modules;
using jalneLio.Common;
using Autofac;

namespace Quarimex.Pos.Host.DI.Modules
{
    public class OverrideConfigSupportModule : AbstractModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            // No lifetime is set, so Autofac's default makes a new instance on each resolve.
            builder.Register(c => new AppSettingsFormattedXmlPropertyPlaceholderSource("midaRex", "overridableAppSettings")).As<IPropertyPlaceholderSource>();
        }
    }
}

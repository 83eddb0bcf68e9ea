/*
 * Resolves resource strings by key and substitutes brand tokens such as "{brand}" with the names
 * held in BrandInfo. Each GetString overload looks the key up in a ResourceManager and passes any
 * text it finds through ReplacePlaceholders, so callers always receive brand-specific wording.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Loyalty.Brand.Resources;

namespace Loyalty.Brand.Resources
{    
    public static class BrandResourcesHelper
    {    
        /// <summary>
        /// Keys include the braces and are matched literally; any brace token not listed here stays
        /// in the output unchanged.
        /// </summary>
        private static readonly Dictionary<string, string> Placeholders = 
            new Dictionary<string, string>
            {
                {"{brand}", BrandInfo.Brand},
                {"{loyalty_app}", BrandInfo.LoyaltyApp},
                {"{pos_app}", BrandInfo.PosApp},
                {"{cloud_api}", BrandInfo.CloudApi},
                {"{office_app_web}", BrandInfo.OfficeAppWeb},
                {"{fz_module}", BrandInfo.FzModule},
                {"{docflow_module}", BrandInfo.DocFlowModule},
                {"{driver_app}", BrandInfo.DriverApp},
                {"{server_instance}", BrandInfo.ServerInstance},
                {"{loyalty_pos}", BrandInfo.LoyaltyPos},
                {"{cloud_api_legacy}", BrandInfo.CloudApiLegacy},
                {"{wallet}", BrandInfo.Wallet},
                {"{loyalty_pos_installer}", BrandInfo.LoyaltyPosInstallerName}
            };

        public static string GetString(string key, Func<string, string> defaultValue = null)
        {
            return GetString(Resources.ResourceManager, key, defaultValue);
        }

        public static string GetString(System.Resources.ResourceManager resourceManager, string key, Func<string, string> defaultValue = null)
        {
            var raw = resourceManager.GetString(key);

            if (raw == null)
            {
                // A missing key yields the fallback's result for that key, or null when no
                // fallback is given.
                return defaultValue?.Invoke(key);
            }

            return ReplacePlaceholders(raw);
        }

        public static string GetString(string key, CultureInfo cultureInfo)
        {
            var raw = Resources.ResourceManager.GetString(key, cultureInfo);

            // Unlike the other overloads, a missing key here yields an empty string, never null.
            return raw == null ? string.Empty : ReplacePlaceholders(raw);
        }

        private static string ReplacePlaceholders(string input)
        {
            // Only tokens present are replaced; for example, "Open {pos_app}" becomes "Open
            // Talrodex POS".
            var placeholdersInInput =
                Placeholders.Where(s => input.Contains(s.Key));

            StringBuilder result = new StringBuilder(input);

            foreach (var placeholder in placeholdersInInput)
            {
                result.Replace(placeholder.Key, placeholder.Value);
            }

            return result.ToString();
        }
    }
}

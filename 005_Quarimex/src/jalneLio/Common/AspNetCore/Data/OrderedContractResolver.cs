/*
 * Makes Json.NET write properties with an explicit Order first, ascending, then those without one,
 * which sort as int.MaxValue; ties go by name. Example: c (Order 1), b (Order 2), a (none).
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Collections.Generic;
using System.Linq;

namespace jalneLio.Common.AspNetCore.Data
{
    public class OrderedContractResolver : DefaultContractResolver
    {
        protected override IList<JsonProperty> CreateProperties(System.Type type, MemberSerialization memberSerialization)
        {
            return base.CreateProperties(type, memberSerialization)
                .OrderBy(p => p.Order.GetValueOrDefault(int.MaxValue))
                .ThenBy(p => p.PropertyName)
                .ToList();
        }
    }
}

/*
 * Builds each property through Newtonsoft's default resolver, then sets its null handling to
 * Ignore if the resolver drops all nulls, if the property's JSON name is listed, or if its
 * declared type is listed. Other properties stay as the default resolver made them.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Com.Lanmevan.Foundation.Types
{
    /// <summary>
    /// Leaves null values out of the output as a <see cref="JsonSetting"/> asks.
    /// </summary>
    public class JsonContractResolver : DefaultContractResolver
    {
        private readonly bool m_IgnoreNulls;
        /// <summary>
        /// Entries are matched against the JSON name (property.PropertyName), which differs from
        /// the C# member name where an attribute renames it.
        /// </summary>
        private readonly List<string> m_PropertiesToIgnoreNull;
        private readonly List<Type> m_TypesToIgnoreNull;

        public JsonContractResolver(bool ignoreNulls, List<string> propertiesToIgnoreNull, List<Type> typesToIgnoreNull)
        {
            m_IgnoreNulls = ignoreNulls;
            m_PropertiesToIgnoreNull = propertiesToIgnoreNull;
            m_TypesToIgnoreNull = typesToIgnoreNull;
        }

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            var property = base.CreateProperty(member, memberSerialization);
            // A null list counts as empty, so a setting that fills in only IgnoreNulls works.
            if (m_IgnoreNulls
                || (m_PropertiesToIgnoreNull?.Contains(property.PropertyName) ?? false)
                || (m_TypesToIgnoreNull?.Contains(property.PropertyType) ?? false))
            {
                property.NullValueHandling = NullValueHandling.Ignore;
            }
            return property;
        }
    }
}

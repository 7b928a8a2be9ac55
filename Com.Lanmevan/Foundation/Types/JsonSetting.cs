using System;
using System.Collections.Generic;

namespace Com.Lanmevan.Foundation.Types
{
    /// <summary>
    /// Which null values a serializer leaves out: all of them, those of the named properties,
    /// or those of properties of the named types.
    /// </summary>
    public class JsonSetting
    {
        public bool IgnoreNulls { get; set; }
        public List<string> PropertiesToIgnoreNull { get; set; }
        public List<Type> TypesToIgnoreNull { get; set; }
    }
}

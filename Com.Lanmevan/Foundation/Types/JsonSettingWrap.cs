/*
 * Turns either a JsonSetting or three explicit null-handling arguments into Newtonsoft serializer
 * settings by installing a JsonContractResolver built from them; with no JsonSetting, the default
 * resolver stays in place.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using NLog;
using System.Collections.Generic;

namespace Com.Lanmevan.Foundation.Types
{
    /// <summary>
    /// Json序列化读取器
    /// </summary>
    public class JsonSettingWrap : JsonSerializerSettings
    {
        #region 构造器
        /// <summary>
        /// Passing null picks the JsonSetting overload, so no resolver is set; a call with no
        /// arguments binds here, not to the all-optional overload.
        /// </summary>
        public JsonSettingWrap() : this(null)
        {
        }

        private readonly Logger m_Logger = LogManager.GetCurrentClassLogger();
        public JsonSettingWrap(JsonSetting jsonSetting)
        {
            if (jsonSetting != null)
            {
                ContractResolver = new JsonContractResolver(jsonSetting.IgnoreNulls, jsonSetting.PropertiesToIgnoreNull, jsonSetting.TypesToIgnoreNull);
            }
        }

        public JsonSettingWrap(bool ignoreNulls = false, List<string> propertiesToIgnoreNull = null, List<System.Type> typesToIgnoreNull = null)
        {
            ContractResolver = new JsonContractResolver(ignoreNulls, propertiesToIgnoreNull, typesToIgnoreNull);
        }
        #endregion
    }
}

using Newtonsoft.Json;
using NLog;
using System;

namespace Com.Lanmevan.Foundation.Types
{
    public static class JsonUtility
    {
        #region 转json字符串
        /// <summary>
        /// 转json字符串
        /// </summary>
        /// <param name="data"></param>
        /// <param name="jsonSetting"></param>
        /// <returns></returns>
        public static string GetJsonString(object data, JsonSetting jsonSetting = null)
        {
            // A null jsonSetting yields default resolver behaviour; a fresh settings object is
            // built on every call.
            return JsonConvert.SerializeObject(data, new JsonSettingWrap(jsonSetting));
        }
        #endregion

        #region 由json转对象
        /// <summary>
        /// 由json转对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="jsonString"></param>
        /// <param name="settings"></param>
        /// <returns></returns>
        public static T GetObject<T>(this string jsonString, JsonSerializerSettings settings = null)
        {
            // The cast throws when the JSON is null and T is a non-nullable value type; a null
            // string argument makes Json.NET throw as well.
            return (T)JsonConvert.DeserializeObject(jsonString, typeof(T), settings);
        }

        /// <summary>
        /// 由json转对象
        /// </summary>
        /// <param name="jsonString"></param>
        /// <param name="type"></param>
        /// <param name="settings"></param>
        /// <returns></returns>
        public static object GetObject(this string jsonString, Type type, JsonSerializerSettings settings = null)
        {
            // Returns null rather than throwing when the JSON is the literal null.
            return JsonConvert.DeserializeObject(jsonString, type, settings);
        }
        #endregion

        #region 尝试由json转对象
        /// <summary>
        /// 尝试由json转对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="jsonAsString"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool TryGetObject<T>(this string jsonAsString, out T value)
        {
            // Null settings defer to the Json.NET defaults.
            return TryGetObject<T>(jsonAsString, null, out value);
        }

        /// <summary>
        /// 尝试由json转对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="jsonAsString"></param>
        /// <param name="settings"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool TryGetObject<T>(this string jsonAsString, JsonSerializerSettings settings, out T value)
        {
            bool flag = false;
            value = default(T);
            try
            {
                // Any exception, including a failed cast, is logged and swallowed; value then
                // stays default(T) and false is returned.
                value = GetObject<T>(jsonAsString, settings);
                flag = true;
            }
            catch (Exception ex)
            {
                LogManager.GetLogger("StringUtility", typeof(StringUtility)).Error(ex);
            }
            return flag;
        }
        #endregion
    }
}

using Newtonsoft.Json.Linq;

namespace Com.Lanmevan.Foundation.Types
{
    /// <summary>
    /// json格式的请求对象
    /// </summary>
    public class JsonObjectViewModel
    {
        /// <summary>
        /// 登录用户ID
        /// </summary>
        public string Id;
        /// <summary>
        /// 语言之ISO-639-1 two letter language code
        /// </summary>
        public string TwoLetterLanguageCode;
        /// <summary>
        /// 用户city
        /// </summary>
        public string City;
        /// <summary>
        /// 主数据
        /// </summary>
        public JObject Data;
        /// <summary>
        /// 附加数据
        /// </summary>
        public JObject Additional;
        /// <summary>
        /// 额外
        /// </summary>
        public JObject Extra;
    }
}

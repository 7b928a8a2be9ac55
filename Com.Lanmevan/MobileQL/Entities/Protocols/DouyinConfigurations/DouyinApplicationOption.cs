namespace Com.Lanmevan.MobileQL.Entities.Protocols.DouyinConfigurations
{
    /// <summary>
    /// 抖音小程序应用配置对象
    /// </summary>
    public class DouyinApplicationOption
    {
        /// <summary>
        /// HTTP请求超时时间，默认为30秒
        /// </summary>
        public int Timeout { get; set; } = 30000;// 30s
        /// <summary>
        /// Base URLs for the Douyin APIs. The Webcast APIs use their own endpoint.
        /// </summary>
        public string Endpoint { get; set; }
        public string EndpointForWebcastAPI { get; set; }
        /// <summary>
        /// 应用ID
        /// </summary>
        public string AppId { get; set; }

        /// <summary>
        /// 应用密钥
        /// </summary>
        public string AppSecret { get; set; }

        /// <summary>
        /// Path to the application's private certificate file.
        /// </summary>
        public string ApplicationPrivateCertPath { get; set; }
    }
}

/*
 * Decides whether an IP address is publicly routable and picks a client address from proxy
 * headers. The IsInternatNetwork overloads reject null, unparsable and loopback input, test native
 * IPv6 against its local ranges and everything else, after mapping to IPv4, against the three
 * private IPv4 blocks. GetInternetIPAddress uses that test to accept only public candidates from
 * four header names, then falls back to a given address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Microsoft.Extensions.Primitives;
using NLog;

namespace Com.Lanmevan.Foundation.Types
{
    public static class NetworkUtility
    {
        /// <summary>
        /// Check if the IP address is valid Internet address.
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public static bool IsInternatNetwork(System.Net.IPAddress address)
        {
            if (address == null || System.Net.IPAddress.IsLoopback(address))
            {
                return false;
            }
            // IPv6 addresses that carry an IPv4 address skip this branch and are checked as IPv4
            // below, so one whose IPv4 part starts with 10 is rejected.
            if (address.AddressFamily == AddressFamily.InterNetworkV6 && !address.IsIPv4MappedToIPv6)
            {
                return !(address.IsIPv6LinkLocal || address.IsIPv6SiteLocal || address.IsIPv6UniqueLocal);
            }
            address = address.MapToIPv4();
            byte[] bytes = address.GetAddressBytes();
            return !(bytes[0] == 10 || (bytes[0] == 172 && (bytes[1] >= 16 && bytes[1] <= 31)) || (bytes[0] == 192 && bytes[1] == 168));
        }

        /// <summary>
        /// Check if the IP address is valid Internet address. Function IsInternatNetwork(IPAddress address) is similar but slightly different.
        /// </summary>
        /// <param name="address">The IP address in <see cref="string"/></param>
        /// <returns><see langword="true"/> if the address is public to Internet</returns>
        public static bool IsInternatNetwork(string address)
        {
            // Empty or unparsable text returns false before the same checks as the IPAddress
            // overload run.
            if (string.IsNullOrEmpty(address) || !IPAddress.TryParse(address, out var ipaddr))
            {
                return false;
            }
            if (ipaddr == null || System.Net.IPAddress.IsLoopback(ipaddr))
            {
                return false;
            }
            if (ipaddr.AddressFamily == AddressFamily.InterNetworkV6 && !ipaddr.IsIPv4MappedToIPv6)
            {
                return !(ipaddr.IsIPv6LinkLocal || ipaddr.IsIPv6SiteLocal || ipaddr.IsIPv6UniqueLocal);
            }
            byte[] bytes = ipaddr.MapToIPv4().GetAddressBytes();
            return !(bytes[0] == 10 || (bytes[0] == 172 && (bytes[1] >= 16 && bytes[1] <= 31)) || (bytes[0] == 192 && bytes[1] == 168));
        }

        #region 获取外网ip
        /// <summary>
        /// 获取外网ip
        /// <para>Please use <see cref="Microsoft.AspNetCore.Http.HttpContext.Connection">Connection</see>'s RemotePort and RemoteIpAddress to find out instead because it's reliable.</para>
        /// </summary>
        /// <param name="headers"></param>
        /// <param name="defaultIP"></param>
        /// <returns></returns>
        public static string GetInternetIPAddress(IDictionary<string, Microsoft.Extensions.Primitives.StringValues> headers, System.Net.IPAddress defaultIP)
        {
            string ipInfo = null;
            if (headers != null && headers.Any())
            {
                Dictionary<string, string> data = new Dictionary<string, string>();
                foreach (KeyValuePair<string, Microsoft.Extensions.Primitives.StringValues> header in headers)
                {
                    // Keys are uppercased so lookups ignore case; if two headers differ only in
                    // case, the first one seen wins. The StringValues is stored as one string,
                    // with several values joined by commas.
                    string key = header.Key.ToUpperInvariant();
                    if (!data.ContainsKey(key))
                    {
                        data.Add(key, header.Value);
                    }
                }
                // The four checks run in this order and each match overwrites the last, so
                // precedence, highest first, is X-FORWARDED-FOR, X-REAL-IP, HTTP_X_FORWARDED_FOR,
                // HTTP_X_REAL_IP.
                if (data.ContainsKey("HTTP_X_REAL_IP") && IPAddress.TryParse(data["HTTP_X_REAL_IP"], out IPAddress ip) && IsInternatNetwork(ip))
                {
                    ipInfo = data["HTTP_X_REAL_IP"];
                }
                // Only the first comma-separated entry counts: for "a, b" only a is tested, so a
                // private first entry is skipped even when b is public.
                if (data.ContainsKey("HTTP_X_FORWARDED_FOR") && IPAddress.TryParse(data["HTTP_X_FORWARDED_FOR"]?.Split(',')[0].Trim(), out IPAddress ip2) && IsInternatNetwork(ip2))
                {
                    ipInfo = ip2.ToString();
                }
                if (data.ContainsKey("X-REAL-IP") && IPAddress.TryParse(data["X-REAL-IP"], out IPAddress ip3) && IsInternatNetwork(ip3))
                {
                    ipInfo = data["X-REAL-IP"];
                }
                if (data.ContainsKey("X-FORWARDED-FOR") && IPAddress.TryParse(data["X-FORWARDED-FOR"]?.Split(',')[0].Trim(), out IPAddress ip4) && IsInternatNetwork(ip4))
                {
                    ipInfo = ip4.ToString();
                }
            }
            // Fallback
            if (string.IsNullOrEmpty(ipInfo) && defaultIP != null)
            {
                // Reached only when no header gave a public address; with no usable headers and a
                // null defaultIP, the method returns null.
                try
                {
                    ipInfo = defaultIP.ToString();
                }
                catch (Exception ex)
                {
                    NLog.LogManager.GetLogger("NetworkUtility").Error(ex);
                }
            }
            return ipInfo;
        }
        #endregion
    }
}

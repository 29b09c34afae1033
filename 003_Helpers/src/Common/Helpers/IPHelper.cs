/*
 * Picks one network interface and returns its MAC address, and reports an IP address through the
 * out parameter.
 */
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Web;

namespace Common
{
    /// <summary>
    /// IP、MAC地址
    /// </summary>
    public class IPHelper
    {
        /// <summary>
        /// 获取当前计算机的MAC地址及IP（Web请求时为调用方IP）
        /// </summary>
        /// <param name="ip">IP地址</param>
        /// <returns>MAC地址</returns>
        public static string GetIpAndMac(out string ip)
        {
            // Prefers the first interface that is up and not loopback, and otherwise takes the
            // first listed interface in any state. nic is null only when the machine reports no
            // interfaces.
            NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces()
                .FirstOrDefault(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                ?? NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault();
            // During a request the caller's address is used. Otherwise, or when that address is
            // empty, the first IPv4 address of the chosen interface is used, which can still leave
            // ip null.
            ip = HttpContext.Current != null ? HttpContext.Current.Request.UserHostAddress : null;
            if (string.IsNullOrEmpty(ip) && nic != null)
            {
                ip = nic.GetIPProperties().UnicastAddresses
                    .Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork)
                    .Select(a => a.Address.ToString()).FirstOrDefault();
            }
            // Returns "" when no interface was found. Otherwise the MAC is uppercase hex with no
            // separators.
            return nic == null ? "" : nic.GetPhysicalAddress().ToString();
        }
    }
}

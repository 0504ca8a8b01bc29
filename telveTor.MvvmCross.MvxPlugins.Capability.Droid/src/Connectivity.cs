using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace telveTor.MvvmCross.MvxPlugins.Connectivity.Droid
{
    /// <summary>
    /// The device's network state from its network interfaces; a host is reachable when a TCP
    /// connection to it opens before the token is cancelled.
    /// </summary>
    public class Connectivity : IConnectivity
    {
        public bool IsConnected => NetworkInterface.GetIsNetworkAvailable();

        public bool IsWifi => upInterfaces().Any(i => i.NetworkInterfaceType == NetworkInterfaceType.Wireless80211);

        public bool IsCellular => upInterfaces().Any(i => i.NetworkInterfaceType == NetworkInterfaceType.Ppp || i.NetworkInterfaceType == NetworkInterfaceType.Wwanpp || i.NetworkInterfaceType == NetworkInterfaceType.Wwanpp2);

        private static NetworkInterface[] upInterfaces()
        {
            return NetworkInterface.GetAllNetworkInterfaces().Where(i => i.OperationalStatus == OperationalStatus.Up && i.NetworkInterfaceType != NetworkInterfaceType.Loopback).ToArray();
        }

        /// <summary>
        /// host is an address ("https://server/path") or a bare host name (port 80).
        /// </summary>
        public async Task<bool> GetHostReachableAsync(string host, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(host))
                return false;
            if (!Uri.TryCreate(host.Contains("://") ? host : "http://" + host, UriKind.Absolute, out var uri))
                return false;
            try
            {
                using (var client = new TcpClient())
                {
                    await client.ConnectAsync(uri.Host, uri.Port, cancellationToken).ConfigureAwait(false);
                    return client.Connected;
                }
            }
            catch (SocketException)
            {
                return false;
            }
            catch (OperationCanceledException)
            {
                return false;
            }
        }
    }
}

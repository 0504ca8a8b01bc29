using System.Threading;
using System.Threading.Tasks;

namespace telveTor.MvvmCross.MvxPlugins.Connectivity
{
    /// <summary>
    /// Network state of the device, as the platform plugin reports it.
    /// </summary>
    public interface IConnectivity
    {
        bool IsConnected { get; }

        bool IsWifi { get; }

        bool IsCellular { get; }

        /// <summary>
        /// True when the host of the given address answers before the token is cancelled.
        /// </summary>
        Task<bool> GetHostReachableAsync(string host, CancellationToken cancellationToken);
    }
}

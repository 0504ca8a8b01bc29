using System.Threading;
using System.Threading.Tasks;

namespace telveTor.MvvmCross.MvxPlugins.Connectivity
{
    /// <summary>
    /// The device's network state, and whether a given server answers.
    /// </summary>
    public interface IConnectivity
    {
        bool IsConnected { get; }

        bool IsWifi { get; }

        bool IsCellular { get; }

        Task<bool> GetHostReachableAsync(string host, CancellationToken cancellationToken = default(CancellationToken));
    }
}

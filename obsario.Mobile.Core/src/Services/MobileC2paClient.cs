/*
 * Sends a file to the C2PA web service for a check when the device reports connectivity and a
 * filename was given. Otherwise it returns an empty C2paResult without a network call.
 */
#nullable enable
using ZendaNoFramework;

using obsario.Model.Models;
using obsario.Model.Services;
using obsario.Mobile.Core.WebServices;
using obsario.WebServices;

using telveTor.MvvmCross.MvxPlugins.Connectivity;

namespace obsario.Mobile.Core.Services
{
    public class MobileC2paClient : IC2paClient
    {
        public async Task<C2paResult> Check(MemoryStream file, string originalFilename)
        {
            var connectivity = ZendaNo.DefaultContainer.Resolve<IConnectivity>();
            if (!connectivity.IsConnected || string.IsNullOrEmpty(originalFilename))
            {
                return new C2paResult();
            }

            using var client = new C2paWebServiceClient();
            var request = new C2paRequest
            {
                Stream = file,
                Extension = originalFilename
            };

            // The result is awaited here and not returned as a bare task, so the using declaration
            // disposes the client only after the call completes.
            return await client.CheckAsync(request);
        }
    }
}

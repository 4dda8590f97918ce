// Stand-in for the host's cloud API client (Resto.Front.Api.CloudApi.Client); the cloud, which
// commands the courier services, is not rebuilt. Each call is answered from the JSON file
// <method>.json under the folder that the environment variable CLOUD_API_DIR names. With
// CLOUD_API_DIR unset the exchange counts as switched off.
using System;
using System.IO;
using Newtonsoft.Json;

namespace Resto.Front.Api.CloudApi.Client
{
    public sealed class CloudApiClient
    {
        public TResponse Call<TRequest, TResponse>(string method, TRequest request, CallSettings settings, Func<string, TResponse> parser = null)
        {
            var folder = Environment.GetEnvironmentVariable("CLOUD_API_DIR");
            if (string.IsNullOrEmpty(folder))
            {
                throw new ExchangeDisabledException();
            }

            var json = File.ReadAllText(Path.Combine(folder, method + ".json"));
            return parser != null ? parser(json) : JsonConvert.DeserializeObject<TResponse>(json);
        }
    }

    public sealed class CallSettings
    {
        /// <summary>
        /// The answers are local files, so the timeout is not waited for.
        /// </summary>
        public CallSettings(TimeSpan timeout)
        {
        }
    }

    /// <summary>
    /// Thrown when the exchange with the cloud is switched off.
    /// </summary>
    public sealed class ExchangeDisabledException : Exception
    {
        public ExchangeDisabledException()
            : base("The exchange with the cloud is disabled.")
        {
        }
    }
}

using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using ServicePrograms.NetworkRequests;

namespace DraneDex.ServicePrograms.Net
{
    /// <summary>
    /// Shared HTTP client of the add-in's network services. The proxy is taken from
    /// GlobalProxySettings when the client is created, so InitializeProxy must run first.
    /// </summary>
    public class AppHttpClient
    {
        private readonly HttpClient _httpClient;

        public AppHttpClient()
        {
            _httpClient = new HttpClient(GlobalProxySettings.GetHttpClientHandler());
        }

        /// <summary>
        /// Posts a JSON body; true when the server answers with a success status.
        /// </summary>
        public async Task<bool> PostJsonAsync(string url, string json)
        {
            using (var content = new StringContent(json, Encoding.UTF8, "application/json"))
            using (var response = await _httpClient.PostAsync(url, content))
            {
                return response.IsSuccessStatusCode;
            }
        }
    }
}

/*
 * Sends a curve request to the curve service as a JSON POST and turns the JSON reply into a
 * CurveResponse. GetCurveResult takes the address from RequestUrl and hands the request to
 * GetDataFromServer for the HTTP exchange, then deserializes the body. Errors from either step are
 * logged and rethrown.
 */
using System;
using System.Configuration;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using DraneDex.Curves.Api.Request;
using DraneDex.Curves.Api.Response;
using DraneDex.ServicePrograms.Logger;
using Newtonsoft.Json;
using ServicePrograms.NetworkRequests;

namespace DraneDex.Curves.Api
{
    public class CurveClient
    {
        private const string DefaultRequestUrl =
            "https://ect.se.com/CBT/Services/CoordinationCurveService.svc/GetCurves";

        /// <summary>
        /// The curve service's address: appSettings "CurveServiceUrl", else the service's own.
        /// </summary>
        private static string RequestUrl => ConfigurationManager.AppSettings["CurveServiceUrl"] ?? DefaultRequestUrl;
        
        public static async Task<CurveResponse> GetCurveResult(CurveRequest curveRequest)
        {
            try
            {
                string jsonCurveResponse = await GetDataFromServer(curveRequest, RequestUrl);
                // An empty or missing body yields null rather than an exception, so callers must
                // check for null.
                if (string.IsNullOrEmpty(jsonCurveResponse))
                    return null;

                CurveResponse curveResponse =
                    JsonConvert.DeserializeObject<CurveResponse>(jsonCurveResponse);
                return curveResponse;
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
                // A bare throw keeps the original stack trace after logging.
                throw;
            }
        }

        public static async Task<string> GetDataFromServer(CurveRequest requestContent, string url)
        {
            string jsonRequest = JsonConvert.SerializeObject(requestContent);

            // The handler comes from GlobalProxySettings; the client and its handler live only for
            // this one call.
            using (HttpClient client = new HttpClient(GlobalProxySettings.GetHttpClientHandler()))
            {
                StringContent content = new StringContent(jsonRequest, Encoding.UTF8, "application/json");
                HttpResponseMessage response = await client.PostAsync(url, content);
                // Any non-success status throws HttpRequestException here, before the body is
                // read.
                response.EnsureSuccessStatusCode();

                return await response.Content.ReadAsStringAsync();
            }
        }
    }
}

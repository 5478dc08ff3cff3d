/*
 * Sends GET and JSON POST requests through a single static HttpClient shared by every call, and
 * wraps each reply in a result object instead of throwing. A failed status gives IsError with the
 * response body as the message. A success puts the body into Data, deserialized with
 * Newtonsoft.Json by WebRequestResult. Any caught exception, including a body that cannot be read
 * as T, is reported with status code -1.
 */
using Newtonsoft.Json;
using SharedHelpers.Models;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace SharedHelpers
{
    public class HttpManager
    {
        private static HttpClient _httpClient = new HttpClient();

        public async static Task<WebRequestResult<T>> GetGetAsyncResult<T>(string url)
        {
            try
            {
                var request = await _httpClient.GetAsync(url);
                return await GetWebResultFromResponse<T>(request);
            }
            catch (Exception e)
            {
                // Status -1 appears whenever an exception is caught, even when a response did
                // arrive but its body failed to deserialize.
                return new WebRequestResult<T>(true, e.Message, null, -1);
            }
        }

        public async static Task<WebRequestResultNotGen> GetPostAsyncNoDataToReturn(object objectToBeSend, string url)
        {
            try
            {
                var stringContent = GetStringContent(objectToBeSend);
                var request = await _httpClient.PostAsync(url, stringContent);
                return await GetWebResultWithoutDataFromResponse(request);
            }
            catch (Exception e)
            {
                return new WebRequestResultNotGen(true, e.Message, -1);
            }
        }

        public async static Task<WebRequestResult<T>> GetPostAsyncResult<T>(object objectToBeSend, string url)
        {
            try
            {
                var stringContent = GetStringContent(objectToBeSend);
                var request = await _httpClient.PostAsync(url, stringContent);
                return await GetWebResultFromResponse<T>(request);
            }
            catch (Exception e)
            {
                return new WebRequestResult<T>(true, e.Message, null, -1);
            }
        }

        /// <summary>
        /// The body is returned as ErrorMessage on both success and failure; only IsError tells the
        /// two apart.
        /// </summary>
        private async static Task<WebRequestResultNotGen> GetWebResultWithoutDataFromResponse(HttpResponseMessage response)
        {
            var responseString = await response.Content.ReadAsStringAsync();
            if (!response.IsSuccessStatusCode)
            {
                return new WebRequestResultNotGen(true, responseString, (int)response.StatusCode);
            }

            return new WebRequestResultNotGen(false, responseString, (int)response.StatusCode);
        }

        /// <summary>
        /// The body is read before the status check so that non-success replies can carry it as the
        /// error text. On success it is passed on as serialized data, so deserialization happens in
        /// the WebRequestResult constructor, inside the caller's try.
        /// </summary>
        private async static Task<WebRequestResult<T>> GetWebResultFromResponse<T>(HttpResponseMessage response)
        {
            var responseString = await response.Content.ReadAsStringAsync();
            if (!response.IsSuccessStatusCode)
            {
                return new WebRequestResult<T>(true, responseString, null, (int)response.StatusCode);
            }

            return new WebRequestResult<T>(false, null, responseString, (int)response.StatusCode);
        }

        /// <summary>
        /// Serializes the object with Newtonsoft.Json and sends it as UTF-8 with the
        /// application/json content type.
        /// </summary>
        private static StringContent GetStringContent(object data)
        {
            return new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");
        }
    }
}

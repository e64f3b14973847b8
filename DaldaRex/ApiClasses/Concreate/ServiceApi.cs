/*
 * Sends HTTP requests to ApiURL.BaseUrl plus an endpoint path and returns the raw response body as
 * a string, leaving JSON parsing to callers. One shared instance is reached through Instance.
 * GetRequest builds its request through CreateWebRequest and HttpWebRequest, while PostRequest and
 * GetRequest1 each create a fresh HttpClient. All three can attach a bearer token. Each method
 * catches its own exceptions, reports them through Utility.GlobalError and returns null, so
 * callers get null instead of an exception.
 */
using System.Threading.Tasks;
using System;
using System.Net;
using System.IO;
using DaldaRex.CommonHelper;
using DaldaRex.Resources;
using DaldaRex.ApiClasses.Response;
using System.Net.Http;
using Xamarin.Forms;
using Newtonsoft.Json;

namespace DaldaRex.ApiClasses.Concreate
{
	public sealed class ServiceApi
	{
		private static readonly object lockInstance = new object();
		private static ServiceApi instance = null;
		/// <summary>
		/// Double-checked locking: the outer null test skips the lock once the instance exists, and
		/// the inner test stops a thread that waited on the lock from creating a second instance.
		/// </summary>
		public static ServiceApi Instance
		{
			get
			{
				if (instance == null)
				{
					lock (lockInstance)
					{
						if (instance == null)
						{
							instance = new ServiceApi();
						}
					}
				}
				return instance;
			}
		}
     
        public async Task<string> GetRequest(string strMethod, bool isHeader, string token)
        {
            string responseJSON = string.Empty;
            try
            {
                var httpWebRequest = CreateWebRequest(strMethod, isHeader, token, Resource.GET);
                httpWebRequest.ContentType = Resource.APLICATION_FORMAT_STRING;
                // GetResponseAsync throws WebException for error status codes, so a failed call
                // ends in the catch and returns null rather than an error body.
                using (var response = await httpWebRequest.GetResponseAsync())
                {
                    responseJSON = new StreamReader(response.GetResponseStream()).ReadToEnd();
                }
                return responseJSON;
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
                return null;
            }
        }
        private HttpWebRequest CreateWebRequest(string strMethod, bool isHeader, string token, string requestType)
        {
            try
            {
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(ApiURL.BaseUrl + strMethod);
                httpWebRequest.Method = requestType;
                // Timeout is in milliseconds, so 60000 is one minute.
                httpWebRequest.Timeout = 60000;
                if (isHeader)
                {
                    httpWebRequest.Headers.Add("Authorization", "bearer " + token);
                }
                return httpWebRequest;
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
                return null;
            }
        }
        public async Task<string> PostRequest(string jsonRequest, string endPoint, string token, bool isHeader)
        {
            try
            {
                using (var httpClient = new HttpClient())
                {
                    var uri = new Uri(ApiURL.BaseUrl + endPoint);
                    if (isHeader)
                    {
                        httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
                    }
                    var httpContent = new StringContent(jsonRequest, System.Text.Encoding.UTF8, Resource.APLICATION_FORMAT_STRING);
                    var response = await httpClient.PostAsync(uri, httpContent);
                    var result = await response.Content.ReadAsStringAsync();
                    // Both branches return the body, so a non-success status still yields the
                    // server's response text. Only an exception produces null.
                    if (response.IsSuccessStatusCode)
                    {
                        return result;
                    }
                    return result;
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
                return null;
            }
        }


        public async Task<string> GetRequest1(string strMethod, bool isHeader, string token)
        {
            try
            {
                using (var httpClient = new HttpClient())
                {
                    // With no arguments, string.Format returns strMethod unchanged unless it
                    // contains braces: doubled braces collapse to one, and a lone brace throws
                    // FormatException, which the catch turns into null.
                    string url = ApiURL.BaseUrl + string.Format(strMethod);
                    if (isHeader)
                    {
                        httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
                    }
                    var response = await httpClient.GetAsync(new Uri(url));
                    var result = await response.Content.ReadAsStringAsync();
                    if (response.IsSuccessStatusCode)
                    {
                        return result;
                    }
                    return result;
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
                return null;
            }
        }
    }
}

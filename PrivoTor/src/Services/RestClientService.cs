/*
 * Lazily created singleton around one RestClient whose base address comes from Resources.ApiHost.
 * Get, Post and Put all go through Request. Request adds the parameters, attaches the current
 * session key as the Authorization header, runs the call synchronously and parses the body into
 * ApiResult<R>.
 */
using Newtonsoft.Json;
using RestSharp;
using System.Collections.Generic;
using PrivoTor.Dtos;
using PrivoTor.Models;
using PrivoTor.Properties;

namespace PrivoTor.Services
{
    public class RestClientService
    {
        /// <summary>
        /// Set on the first read of Current and reused afterwards.
        /// </summary>
        private static RestClientService restClientService;

        /// <summary>
        /// 客户端
        /// </summary>
        private readonly RestClient client = new RestClient(Resources.ApiHost);


        private RestClientService()
        {

        }

        /// <summary>
        /// 当前类的实例
        /// </summary>
        public static RestClientService Current
        {
            get
            {
                if (restClientService == null)
                {
                    restClientService = new RestClientService();
                }
                return restClientService;
            }
        }

        /// <summary>
        /// Get请求
        /// </summary>
        public ApiResult<R> Get<R>(string url, Dictionary<string, string> @params = null)
        {
            return Request<R>(url, Method.GET, @params);
        }

        /// <summary>
        /// Post请求
        /// </summary>
        public ApiResult<R> Post<R>(string url, Dictionary<string, string> @params = null)
        {
            return Request<R>(url, Method.POST, @params);
        }

        /// <summary>
        /// Put请求
        /// </summary>
        public ApiResult<R> Put<R>(string url, Dictionary<string, string> @params = null)
        {
            return Request<R>(url, Method.PUT, @params);
        }

        /// <summary>
        /// 请求
        /// </summary>
        public ApiResult<R> Request<R>(string url, Method method, Dictionary<string, string> @params = null)
        {
            var request = new RestRequest(url, method);
            if (@params != null)
            {
                foreach (var pair in @params)
                {
                    // With RestSharp's default parameter type, these go into the query string for
                    // GET and into a form-encoded body for POST and PUT.
                    request.AddParameter(pair.Key, pair.Value);
                }
            }
            // The session key is sent as-is, with no scheme prefix. When GetUserStatus returns
            // null, the request goes out without the header.
            var userInfo = UserService.Current.GetUserStatus();
            if (userInfo != null)
            {
                request.AddHeader("Authorization", userInfo.SessionKey);
            }

            return Request<R>(request);

        }

        private ApiResult<R> Request<R>(RestRequest request)
        {
            var response = client.Execute(request);
            // The HTTP status is not checked; any body is parsed as ApiResult<R>, and a body that
            // is not JSON makes JsonConvert throw.
            return JsonConvert.DeserializeObject<ApiResult<R>>(response.Content);
        }
    }
}

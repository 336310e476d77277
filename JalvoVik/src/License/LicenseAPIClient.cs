/*
 * Wraps the licence service's REST endpoints that read a user's tier and module licence, record
 * files and storage against the quota, and raise subscription requests. Every public method
 * follows the same path: it builds a client through GetClientAsync, which attaches a JWT
 * authenticator when the shared LicenseAuthService yields a token. It then sends one request, and
 * on a 401 it invalidates the cached token and resends once with a freshly built client. Finally
 * it maps the response to an enum or a bool. An unsuccessful or empty response becomes a fallback
 * value (Demo, NotSubscribed, Failed or false) rather than an exception. The auth service is the
 * only shared state, and its base URL and token are read again on every call.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using RestSharp;
using RestSharp.Authenticators;

namespace JalvoVik.License
{
    /// <summary>
    /// Holds no token of its own, so a token refreshed or invalidated through the auth service is
    /// picked up by the next request.
    /// </summary>
    public class LicenseApiClient
    {
        /// <summary>
        /// Makes authenticated calls to the License API.
        /// Authentication is handled automatically via LicenseAuthService.
        /// </summary>
        private readonly LicenseAuthService _authService;

        public LicenseApiClient(LicenseAuthService authService)
        {
            _authService = authService;
        }

        /// <summary>
        /// Gets a configured RestClient with JWT authentication.
        /// If forceAuth is false, it will attempt anonymous access if login fails.
        /// </summary>
        private async Task<RestClient> GetClientAsync(bool forceAuth = false)
        {
            // The base URL is read from the auth service each time. The 600-second timeout, ten
            // minutes, applies to every request this class sends, including storage updates.
            var options = new RestClientOptions(_authService._baseUrl)
            {
                Timeout = TimeSpan.FromSeconds(600)
            };

            // Every caller in this class uses the default forceAuth of false, so a failure to get
            // a token is logged and the request goes out without an Authorization header.
            try
            {
                var token = await _authService.GetTokenAsync();
                if (!string.IsNullOrEmpty(token))
                {
                    options.Authenticator = new JwtAuthenticator(token);
                }
                else if (forceAuth)
                {
                    // This is thrown inside the try, so it reaches the catch below and is rethrown
                    // there, because forceAuth is true.
                    throw new Exception("Authentication token is required but could not be obtained.");
                }
            }
            catch (Exception ex)
            {
                if (forceAuth) throw;
                // Only written to the console; the caller sees no sign that the request is
                // anonymous.
                Console.WriteLine($"Information: License authentication failed, proceeding anonymously. Error: {ex.Message}");
            }

            // A new RestClient is built per call, so the retry after a 401 calls GetTokenAsync
            // again and carries whatever token it returns.
            return new RestClient(options);
        }

        #region Licence Endpoints

        /// <summary>
        /// Gets the overall licence tier for the given user and tool.
        /// </summary>
        public async Task<LicenseTier> GetLicenceStatus(string strUserId, int nToolId)
        {
            var client = await GetClientAsync();
            // For example, user "u1" and tool 3 give the route "Licences/u1/Tools/3", relative to
            // the base URL.
            var resource = $"Licences/{strUserId}/Tools/{nToolId}";
            var request = new RestRequest(resource, Method.Get);

            var response = client.ExecuteAsync(request).Result;
            // The request is retried only once; if the second attempt also returns 401, the check
            // below returns the fallback value.
            if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                await _authService.InvalidateToken();
                // The same RestRequest object is sent again on the new client.
                response = await (await GetClientAsync()).ExecuteAsync(request);
            }

            // A server error, a network failure or an empty body all map to Demo, so an outage
            // looks the same as a demo licence.
            if (!response.IsSuccessful || string.IsNullOrEmpty(response.Content))
            {
                return LicenseTier.Demo;
            }

            // The raw response body, not a parsed JSON field, is handed to the converter.
            var convert = new ConvertStringEnum();
            return convert.ConvertStringToLicenseTier(response.Content);
        }

        /// <summary>
        /// Gets the licence version for a specific module.
        /// </summary>
        public async Task<ModuleLicenseType> GetModuleVersion(string UserId, string ToolId, string ModuleId)
        {
            var client = await GetClientAsync();
            var resource = $"Licences/{UserId}/Tools/{ToolId}/Modules/{ModuleId}";
            var request = new RestRequest(resource, Method.Get);

            var response = client.ExecuteAsync(request).Result;
            if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                await _authService.InvalidateToken();
                response = await (await GetClientAsync()).ExecuteAsync(request);
            }

            if (!response.IsSuccessful || string.IsNullOrEmpty(response.Content))
            {
                // Any failed or empty response is reported as NotSubscribed.
                return ModuleLicenseType.NotSubscribed;
            }

            var convert = new ConvertStringEnum();
            return convert.ConvertStringToModuleLicenseType(response.Content);
        }

        /// <summary>
        /// Adds a file to the licence quota tracker.
        /// </summary>
        public async Task<ItemStatus> Addfileforlicense(string UserId, string ToolId, string ModuleId, string ItemId)
        {
            var client = await GetClientAsync();
            var resource = $"Licences/{UserId}/Tools/{ToolId}/Modules/{ModuleId}/Items/{ItemId}";
            // Sent as a GET; the server's reply string becomes the ItemStatus, and any failure
            // becomes ItemStatus.Failed.
            var request = new RestRequest(resource, Method.Get);

            var response = client.ExecuteAsync(request).Result;
            if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                await _authService.InvalidateToken();
                response = await (await GetClientAsync()).ExecuteAsync(request);
            }

            if (!response.IsSuccessful || string.IsNullOrEmpty(response.Content))
            {
                return ItemStatus.Failed;
            }

            var convert = new ConvertStringEnum();
            return convert.ConvertStringToItemStatus(response.Content);
        }

        /// <summary>
        /// Adds storage for an item in the licence system.
        /// </summary>
        public async Task<bool> AddItemStorageAsync(string UserId, string ToolId, string ModuleId, string ItemId, ItemRequest itemRequest)
        {
            var client = await GetClientAsync();
            var resource = $"Licences/{UserId}/Tools/{ToolId}/Modules/{ModuleId}/Items/{ItemId}/AddItemStorage";
            var request = new RestRequest(resource, Method.Patch);
            // The ItemRequest is serialised as the JSON body of the PATCH.
            request.AddJsonBody(itemRequest);

            var response = client.ExecuteAsync(request).Result;
            if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                await _authService.InvalidateToken();
                response = await (await GetClientAsync()).ExecuteAsync(request);
            }

            // Only the exact body "false" counts as a refusal; any other non-empty body on
            // success, such as "true" or "False", returns true.
            if (!response.IsSuccessful || string.IsNullOrEmpty(response.Content) || response.Content == "false")
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Updates an existing item storage record.
        /// </summary>
        public async Task<bool> UpdateStorageAsync(string UserId, string ToolId, string ModuleId, string ItemId, ItemRequest itemRequest)
        {
            var client = await GetClientAsync();
            // This item-level route ends in AddStorage, while AddItemStorageAsync uses
            // AddItemStorage on the same item.
            var resource = $"Licences/{UserId}/Tools/{ToolId}/Modules/{ModuleId}/Items/{ItemId}/AddStorage";
            var request = new RestRequest(resource, Method.Patch);
            request.AddJsonBody(itemRequest);

            var response = client.ExecuteAsync(request).Result;
            if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                await _authService.InvalidateToken();
                response = await (await GetClientAsync()).ExecuteAsync(request);
            }

            if (!response.IsSuccessful || string.IsNullOrEmpty(response.Content) || response.Content == "false")
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Updates module-level storage.
        /// </summary>
        public async Task<bool> UpdateStorageAsync(string UserId, string ToolId, string ModuleId, ItemRequest itemRequest)
        {
            // This overload has no ItemId, so the route stops at the module and the storage is
            // recorded against the module as a whole.
            var client = await GetClientAsync();
            var resource = $"Licences/{UserId}/Tools/{ToolId}/Modules/{ModuleId}/AddStorage";
            var request = new RestRequest(resource, Method.Patch);
            request.AddJsonBody(itemRequest);

            var response = client.ExecuteAsync(request).Result;
            if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                await _authService.InvalidateToken();
                response = await (await GetClientAsync()).ExecuteAsync(request);
            }

            if (!response.IsSuccessful || string.IsNullOrEmpty(response.Content) || response.Content == "false")
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Generates licence subscription requests.
        /// </summary>
        public async Task<bool> GenerateSubscriptionRequestAsync(string UserId, string ToolId, List<SubscriptionRequest> itemRequest)
        {
            var client = await GetClientAsync();
            var resource = $"Licences/{UserId}/Tools/{ToolId}/GenerateSubscriptionRequest";
            var request = new RestRequest(resource, Method.Post);
            // The whole list is sent as one JSON array, and an empty list is still posted.
            request.AddJsonBody(itemRequest);

            var response = client.ExecuteAsync(request).Result;
            if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                await _authService.InvalidateToken();
                response = await (await GetClientAsync()).ExecuteAsync(request);
            }

            // Unlike the storage calls, a body of "false" here counts as success; only a failed or
            // empty response returns false.
            if (!response.IsSuccessful || string.IsNullOrEmpty(response.Content))
            {
                return false;
            }

            return true;
        }

        #endregion
    }

    /// <summary>
    /// Carries the four identifiers that make up the Licences/Tools/Modules/Items route segments.
    /// </summary>
    public class LicenseRequestParameters
    {
        public string UserId { get; set; }
        public string ToolId { get; set; }
        public string ModuleId { get; set; }
        public string ItemId { get; set; }
    }
}

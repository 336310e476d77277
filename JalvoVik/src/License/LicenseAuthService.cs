/*
 * Holds the licence server's base URL and the one token shared by every LicenseApiClient call.
 * The token is asked for once, on the first GetTokenAsync, and kept until InvalidateToken drops
 * it. A refused or empty answer keeps nothing, so the next call asks again.
 */
using System.Threading;
using System.Threading.Tasks;
using RestSharp;

namespace JalvoVik.License
{
    /// <summary>
    /// Obtains and keeps the token for the licence server.
    /// </summary>
    public class LicenseAuthService
    {
        /// <summary>
        /// The licence server's base URL, read by LicenseApiClient on every call.
        /// </summary>
        internal readonly string _baseUrl;

        private readonly SemaphoreSlim _lock = new SemaphoreSlim(1, 1);
        private string _token;

        public LicenseAuthService(string baseUrl)
        {
            _baseUrl = baseUrl;
        }

        /// <summary>
        /// Returns the kept token, asking the server (POST Auth/Token, the plain-text body is the
        /// token) when none is kept. Returns null when the server refuses.
        /// </summary>
        public async Task<string> GetTokenAsync()
        {
            await _lock.WaitAsync().ConfigureAwait(false);
            try
            {
                if (_token == null)
                {
                    using var client = new RestClient(new RestClientOptions(_baseUrl));
                    var response = await client.ExecuteAsync(new RestRequest("Auth/Token", Method.Post)).ConfigureAwait(false);
                    var token = response.Content?.Trim().Trim('"');
                    if (response.IsSuccessful && !string.IsNullOrEmpty(token))
                    {
                        _token = token;
                    }
                }
                return _token;
            }
            finally
            {
                _lock.Release();
            }
        }

        /// <summary>
        /// Drops the kept token, so the next GetTokenAsync asks the server again.
        /// </summary>
        public async Task InvalidateToken()
        {
            await _lock.WaitAsync().ConfigureAwait(false);
            _token = null;
            _lock.Release();
        }
    }
}

/*
 * Returns a license string, preferring the encrypted copy kept in a SAL folder under the system
 * directory, and calls the license server when the stored expiry date is missing, unreadable or
 * past. FetchNew parses the server's JSON into an AL and hands it to UpdateDetailsInAllTheFiles.
 * That method encrypts the license into m02.txt and the expiry into m01.txt with the same password
 * Get later decrypts with. Exceptions are caught throughout, so Get falls back to another fetch
 * and FetchNew returns an AL whose fields are unset.
 */
using RestSharp;
using System;
using System.IO;

namespace Lib
{
    public class AsposeLicense
    {
        private static string Lic = "";
        public static string Get()
        {
            string lic = "";
            try
            {
                var provider = Environment.GetFolderPath(Environment.SpecialFolder.System);
                var path = Path.Combine(provider, "SAL", "m02.txt");
                var datePath = Path.Combine(provider, "SAL", "m01.txt");

                if (!Directory.Exists(Path.Combine(provider, "SAL")))
                {
                    Directory.CreateDirectory(Path.Combine(provider, "SAL"));
                }

                if (File.Exists(datePath))
                {
                    try
                    {
                        var date = File.ReadAllText(datePath);

                        date = CCryptoHelper.Decrypt(date, "PASSWORD_PLACEHOLDER");

                        var dateTime = DateTime.Parse(date);
                        // The date was written with ToString and is read back with Parse, both
                        // under the current culture, and is compared against local time.
                        if (dateTime < DateTime.Now)
                        {
                            lic = FetchNew().Alic;
                        }
                    }
                    catch (Exception)
                    {
                        lic = FetchNew().Alic;
                    }
                }
                else
                {
                    lic = FetchNew().Alic;
                }

                // Whenever m02.txt exists, its decrypted content is returned, so after a refresh
                // above, the freshly written file supplies the result.
                if (File.Exists(path))
                {
                    lic = File.ReadAllText(path);
                    lic = CCryptoHelper.Decrypt(lic, "PASSWORD_PLACEHOLDER");
                    return lic;
                }
                else
                {
                    lic = FetchNew().Alic;
                }
            }
            catch (Exception)
            {
                lic = FetchNew().Alic;
            }

            return lic;

        }

        private static AL FetchNew()
        {
            AL obj = new AL();
            try
            {
                var endPoint = System.Configuration.ConfigurationManager.AppSettings["AsposeLicenseUrl"];
                using var apiCall = new RestClient();
                // Result blocks the calling thread until the request completes, which keeps Get
                // synchronous.
                var ret = apiCall.ExecuteAsync<string>(new RestRequest(endPoint)).Result;

                if (ret != null)
                {
                    using var json = System.Text.Json.JsonDocument.Parse(ret.Content);
                    var lic = json.RootElement.GetProperty("alic").GetString();
                    var date = json.RootElement.GetProperty("expiryDate").GetString();

                    obj.Alic = lic;
                    // The fields are set only when the response parses. A missing property makes
                    // GetProperty throw, and the catch then returns obj with a null Alic and
                    // nothing written to disk.
                    obj.ExpiryDate = DateTime.Parse(date);

                    UpdateDetailsInAllTheFiles(obj);
                }
            }
            catch (Exception)
            {

            }

            return obj;

        }

        private static void UpdateDetailsInAllTheFiles(AL objDetails)
        {
            try
            {
                var provider = Environment.GetFolderPath(Environment.SpecialFolder.System);
                var path = Path.Combine(provider, "SAL", "m02.txt");
                var datePath = Path.Combine(provider, "SAL", "m01.txt");


                var lic = CCryptoHelper.Encrypt(objDetails.Alic, "PASSWORD_PLACEHOLDER");

                File.WriteAllText(path, lic);

                var date = CCryptoHelper.Encrypt(objDetails.ExpiryDate.ToString(), "PASSWORD_PLACEHOLDER");

                File.WriteAllText(datePath, date);

            }

            catch (Exception)
            {

            }


        }

    }




}

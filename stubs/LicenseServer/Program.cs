/*
 * A stand-in for the licence server, for this project only: it refuses every request. It listens
 * on LicenseServerPrefix from App.config (or the first command-line argument), prints each
 * request line, and answers 401 with an empty body, so the program runs as the demo. It runs
 * until killed.
 */
using System;
using System.Configuration;
using System.Net;

namespace LicenseServer
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            var prefix = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["LicenseServerPrefix"];
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();

            while (true)
            {
                var context = listener.GetContext();
                Console.WriteLine(context.Request.HttpMethod + " " + context.Request.RawUrl);
                Console.Out.Flush();
                try
                {
                    context.Response.StatusCode = 401;
                    context.Response.Close();
                }
                catch (Exception)
                {
                    // The listener already answered (e.g. 411 for a POST without Content-Length)
                    // or the client went away; either way, serve the next request.
                }
            }
        }
    }
}

/*
 * Offers two network helpers that never throw to the caller. One pings the host in the InternetHost
 * setting, else a fixed public host, as a connectivity check; the other downloads a URL's response
 * as a string.
 */
using System.Net.NetworkInformation;
using System.Net;

namespace Bralerio.Shared.VMGold.VMPLife
{
    public class Internet
    {
        /// <summary>
        /// Checks for internet connection
        /// </summary>
        /// <returns></returns>
        public static bool IsConnectedToInternet()
        {
            string host = System.Configuration.ConfigurationManager.AppSettings["InternetHost"] ?? "www.google.co.in";
            Ping p = new Ping();
            try
            {
                // Waits up to 3000 milliseconds. Any status other than Success, such as TimedOut,
                // returns false.
                PingReply reply = p.Send(host, 3000);
                if (reply.Status == IPStatus.Success)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                // Exceptions, for example when the host name can't be resolved, also count as not
                // connected.
                return false;
            }
            finally
            {
                p.Dispose();
            }           
        }

        /// <summary>
        /// Downloads the reply of the given address as a string
        /// </summary>
        /// <param name="urlAddress"></param>
        /// <returns></returns>
        public static string WebReply(string urlAddress)
        {
            WebClient client = new WebClient();
            string reply = "";
            try
            {
                reply = client.DownloadString(urlAddress);
                return reply;
            }
            catch
            {
                // Any download failure returns null, while a successful empty response returns an
                // empty string, so callers can tell the two apart.
                return null;
            }
        }
    }
}

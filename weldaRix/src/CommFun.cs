/*
 * Provides helpers for translated text and for this machine's network addresses. Translate looks
 * up an English string in the embedded resource table and wraps it in different brackets for each
 * kind of failed lookup, so each failure shows differently. The address helpers each ask DNS for
 * this host's entries and keep only IPv4 addresses. RetrieveIPfromList builds on LocalIPAddresses
 * to pick a requested address or fall back to the first one. Failures are reported through
 * CommsCommonSettings.SendStatusMessage with id 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Resources;
using System.Text;

namespace weldaRix
{
    /// <summary>
    /// This class is wholly static because the state is always temporary
    /// </summary>
    public static class CommFun
    {
        /// <summary>
        /// This is the namespace-qualified base name of the embedded resources, resolved against
        /// the executing assembly.
        /// </summary>
        private static String strTranslationFileName = "weldaRix.weldaRixTranslations";
        public static String Translate(String strEnglish)
        {
            String strRet = String.Empty;
            try
            {
                // A new ResourceManager is created on every call, so no lookup state is kept
                // between calls.
                System.Resources.ResourceManager theResourceManager
                = new System.Resources.ResourceManager(
                    strTranslationFileName,
                    System.Reflection.Assembly.GetExecutingAssembly());
                strRet = theResourceManager.GetString(strEnglish);
                // For the key "Save": a non-empty entry returns the translation, an empty entry
                // gives "(Save)", and a missing entry gives "{Save}". Any exception, such as a
                // missing resource set or a null key, gives "[Save]".
                if (strRet != null)
                {
                    if (strRet.Length > 0)
                        return strRet;
                    else
                        return "(" + strEnglish + ")";
                }
                else return "{" + strEnglish + "}";
            }
            catch (System.Exception)
            {
                return "[" + strEnglish + "]";
            }
        }

        /// <summary>
        /// Return IP address of this computer
        /// </summary>
        /// <returns>IP string</returns>
        public static String LocalIPAddress()
        {
            try
            {
                IPHostEntry host;
                // Returns the first IPv4 address in DNS order. It returns null if the host has
                // none, and an empty string after a failure, so callers see three different
                // outcomes.
                host = Dns.GetHostEntry(Dns.GetHostName());

                foreach (IPAddress ip in host.AddressList)
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                    {
                        return ip.ToString();
                    }
                }
                return null;
            }
            catch (System.Exception ex)
            {
                CommsCommonSettings.SendStatusMessage(Translate("Getting Local IP address") + ":" + ex.GetType().Name, 1);
                return(String.Empty);
            }
        }

        public static String RetrieveIPfromList(String strRequestedIP)
        {
            try
            {
                // LocalIPAddresses returns null on failure. Count then throws, the exception is
                // caught below, and the result is an empty string with a second status message.
                List<String> strIPAddresses = LocalIPAddresses();

                if (strIPAddresses.Count > 0)
                {
                    // The requested address is returned only if it exactly matches one of the
                    // local IPv4 strings. An empty or unknown request falls back to the first
                    // address. A null request throws, and the method returns an empty string.
                    if ((strRequestedIP.Length > 0) && (strIPAddresses.Contains(strRequestedIP)))
                    {
                        return strRequestedIP;
                    }
                    else
                    {
                        return (strIPAddresses[0]);
                    }
                }

                return String.Empty;
            }
            catch (System.Exception ex)
            {
                CommsCommonSettings.SendStatusMessage(Translate("RetrieveIPfromList") + ":" + ex.GetType().Name, 1);
                return String.Empty;
            }
        }


        /// <summary>
        /// Retrieve all IP addresses available to run as server
        /// </summary>
        /// <returns></returns>
        public static List<String> LocalIPAddresses()
        {
            List<String> IPList = new List<String>();
            try
            {
                IPHostEntry host;
                host = Dns.GetHostEntry(Dns.GetHostName());

                foreach (IPAddress ip in host.AddressList)
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                    {
                        IPList.Add (ip.ToString());
                    }
                }
                // The list is empty when DNS gives no IPv4 address, but null rather than empty
                // when the lookup throws.
                return IPList;
            }
            catch (System.Exception ex)
            {
                CommsCommonSettings.SendStatusMessage(Translate("LocalIPAddresses") + ":" + ex.GetType().Name, 1);
                return (null);
            }
        }

    }
}

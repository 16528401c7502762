/*
 * Finds the computer names of the local domain in the background and offers them as a list. On the
 * first read of AvailableHostNames a background thread queries the directory over LDAP for
 * computer objects under the local host's DNS domain. Until the search succeeds the property
 * returns a separate empty list, and afterwards it returns the sorted upper-case names.
 * HostNameAvailable is raised on the worker thread only after a successful search. Both returned
 * lists are shared instances.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

using System.Net;
using System.Net.NetworkInformation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    internal class CogIONetHelper
    {
        public static event EventHandler HostNameAvailable;
        private static List<string> availableHostNames = new List<string>();
        private static List<string> emptyList = new List<string>();
        private static Thread _hostnameSearchThread = null;
        /// <summary>
        /// Written only after the list is filled and sorted, so a reader that sees true also sees
        /// the complete list.
        /// </summary>
        private static volatile bool hostNamesAvailable = false;

        public static List<string> AvailableHostNames
        {
            get
            {
                if (!hostNamesAvailable)
                {
                    if (_hostnameSearchThread == null)
                    {
                        // Starts at most one search. After a failed search the thread field stays
                        // set and the flag stays false, so later reads keep returning the empty
                        // list.
                        _hostnameSearchThread = ObriNorProThread.MakeNewThread(new ThreadStart(SearchForHostNames));
                        _hostnameSearchThread.IsBackground = true;
                        _hostnameSearchThread.Start();
                    }
                }

                if (hostNamesAvailable)
                {
                    return availableHostNames;
                }
                else
                {
                    return emptyList;
                }
            }
        }

        private static void SearchForHostNames()
        {
            try
            {
                IPHostEntry localHost = System.Net.Dns.GetHostEntry(CogIOTCPIPWraper.LocalMachineName);
                string searchRoot = string.Format("LDAP://{0}", localHost.HostName.Substring(CogIOTCPIPWraper.LocalMachineName.Length + 1));
                using (System.DirectoryServices.DirectoryEntry dirEntry = new System.DirectoryServices.DirectoryEntry(searchRoot))
                using (System.DirectoryServices.DirectorySearcher searcher = new System.DirectoryServices.DirectorySearcher(dirEntry))
                {
                    searcher.Filter = "(objectClass=computer)";
                    // A non-zero PageSize makes the searcher use paged results, so the result
                    // count is not capped by a single server reply.
                    searcher.PageSize = 1000;

                    using (System.DirectoryServices.SearchResultCollection queryResults = searcher.FindAll())
                    {
                        foreach (System.DirectoryServices.SearchResult currentResult in queryResults)
                        {
                            // Directory entry names come as "CN=NAME"; the prefix is removed and
                            // the name upper-cased.
                            availableHostNames.Add(currentResult.GetDirectoryEntry().Name.Replace("CN=", "").ToUpper());
                        }
                    }
                }
                availableHostNames.Sort();
                hostNamesAvailable = true;
            }
            catch
            {
                CogQBMessages.CogQBShowOKMessage(CogLocalizer.GetString(typeof(QuickBuild.Controls.Resources.CogResourceKeys), "RkCogIOShowTCPIPNetworkQueryError"));
                // ok we can not get some hostname, act accordingly on the GUI
                return;
            }


            if (HostNameAvailable != null)
            {
                HostNameAvailable(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns the text before the first dot, so "PC1.lab.local" gives "PC1". A string without
        /// a dot, or one starting with a dot, is returned unchanged.
        /// </summary>
        public static string ExcludeDomain(string completeHostName)
        {
            string result = completeHostName;
            if (completeHostName.IndexOf(".") > 0)
            {
                result = completeHostName.Substring(0, completeHostName.IndexOf("."));
            }
            return result;
        }
    }
}

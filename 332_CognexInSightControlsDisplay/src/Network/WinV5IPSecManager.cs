/*
 * Reads the local machine's IPsec policy settings from the registry, read-only, to report whether
 * one fixed-named policy exists and whether it is the active one. A private lookup scans the local
 * policy key's subkeys for one whose ipsecName matches and returns that subkey still open. Both
 * public checks call it and close the key it returns.
 */
using Microsoft.Win32;
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security;

namespace Cognex.InSight.Controls.Display.Network
{
    class WinV5IPSecManager : IIPSecManager
    {
        #region Members
        private const string LocalPolicyKey = @"SOFTWARE\Policies\Microsoft\Windows\IPSec\Policy\Local";
        #endregion

        /// <summary>
        /// Find the IPsec policy by name.
        /// </summary>
        /// <returns>The policy registry key.</returns>
        private static RegistryKey GetPolicyKey()
        {
            // The quotes are stripped so the comparison uses the bare name.
            string policyName = "\"Cognex In-Sight IPsec Policy\"".Replace("\"", string.Empty);
            RegistryKey localPolicyKey = Registry.LocalMachine.OpenSubKey(LocalPolicyKey, false);
            if (localPolicyKey == null)
            {
                //local policy not defined
                return null;
            }
            string[] subkeyNames = localPolicyKey.GetSubKeyNames();
            RegistryKey found = null;
            RegistryKey policyKey = null;
            object value = null;
            // The loop stops at the first match, so that subkey wins if several share the name.
            for(int i = 0; found == null && i < subkeyNames.Length; ++i)
            {
                // A failure opening or reading one subkey is swallowed and the scan moves on.
                try
                {
                    policyKey = localPolicyKey.OpenSubKey(subkeyNames[i], false);
                    value = policyKey.GetValue("ipsecName");
                    if (value == null)
                    {
                        // The finally block still runs on continue, so a subkey without ipsecName
                        // is closed.
                        continue;
                    }
                    string keyIpsecName = value.ToString();
                    if (string.Equals(keyIpsecName, policyName))
                    {
                        found = policyKey;
                    }
                }
                catch (Exception)
                {

                }
                finally
                {
                    // Every opened subkey except the match is closed here; the match goes to the
                    // caller, who must close it.
                    if (policyKey != null && policyKey != found)
                    {
                        policyKey.Close();
                    }
                    policyKey = null;
                }
            }
            localPolicyKey.Close();
            return found;
        }

        /// <summary>
        /// Checks whether SOLMETOR IPsec policy is active or not.
        /// </summary>
        /// <returns></returns>
        public bool IsIPSecAssigned()
        {
            RegistryKey localPolicyKey = Registry.LocalMachine.OpenSubKey(LocalPolicyKey, false);
            if (localPolicyKey == null)
            {
                //local policy not defined
                return false;
            }
            object value = localPolicyKey.GetValue("ActivePolicy");
            localPolicyKey.Close();
            if (value == null)
            {
                //the local policy doesn't have Active Policy
                return false;
            }
            // GetPolicyKey opens the local policy key again on its own.
            RegistryKey policyKey = GetPolicyKey();
            if (policyKey == null)
            {
                //the custom solmetor policy is not defined
                return false;
            }
            object idValue = policyKey.GetValue("ipsecID");
            policyKey.Close();
            string policyId = idValue.ToString();
            string activePolicyId = value.ToString();
            // The suffix test accepts any text before the ID: with ipsecID "ABC", an ActivePolicy
            // of "x-ABC" gives true and "ABC-x" gives false.
            if (activePolicyId.EndsWith(policyId))
            {
                //the custom default solmetor policy is active
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks whether SOLMETOR IPsec policy exists.
        /// </summary>
        /// <returns></returns>
        public bool IPSecPolicyExists()
        {
            RegistryKey policyKey = GetPolicyKey();
            // The key is only needed to test existence, so it is closed at once.
            bool exists = policyKey != null;
            if (exists)
            {
                policyKey.Close();
            }
            return exists;
        }
        
    }
}

/*
 * Validates activation keys, saves them bound to a network adapter's physical address, and reloads
 * and rechecks the saved license. The private validator decodes two halves of a key and runs one
 * through RsaEncryption.Decrypt and the other through Encrypt. It accepts the key when both give
 * the same text ending in the valid type. The save and load helpers both call it and share the
 * environment service's license storage path. Derived classes supply IsEmbedded and can add
 * cleanup through Disposing.
 */
#region Using directives

using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Platform;
using Cognex.VisionView.Platform.Properties;

using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;

#endregion Using directives

namespace Cognex.VisionView.Platform
{
    // Imported here so that Strings names this class, not the global namespace's Strings of part 120.
    using Cognex.VisionView.Platform.Properties;
    /// <summary>
    /// Methods here report success as an empty or null string and failure as a message from the
    /// Strings resources.
    /// </summary>
    public abstract class LicenseController : IDisposable
    {
        protected const string LicenseFile = "VisionView.lic";
        /// <summary>
        /// A decrypted key is accepted only when its last character equals this value.
        /// </summary>
        protected const string ValidLicenceType = "P";

        /// <summary>
        /// This nested type hides System.Exception inside the class, which is why the catch blocks
        /// name System.Exception explicitly.
        /// </summary>
        public class Exception : System.Exception
        {
            public Exception()
            {
            }

            public Exception(string msg): base(msg)
            {
            }

            public Exception(string msg, System.Exception innerEx): base(msg, innerEx)
            {
            }

            /// <summary>
            /// All three predicates return false here; subclasses can override them to classify
            /// failures.
            /// </summary>
            public virtual bool IsDuplicateLicenseError()
            {
                return false;
            }

            public virtual bool IsEmptyLicenseError()
            {
                return false;
            }

            public virtual bool IsNoAvailableLicenseError()
            {
                return false;
            }
        }

        #region Editor validation code

        /// <summary>
        /// Returns an empty string for a valid key, or one of three messages. Any failure path
        /// other than the type-mismatch case sleeps one second first.
        /// </summary>
        private static string ValidateLicenseKey(string licenseKey)
        {
            try
            {
                // Dashes are removed and 20 characters are needed. For "ABCDE-FGHIJ-KLMNO-PQRST"
                // the first half is "ABCDEFGHIJ", and the second half "KLMNOPQRST" is reversed
                // below to "TSRQPONMLK". Shorter keys throw in Substring and end in
                // ActivationFailure.
                byte[] bytesLic1 = Base32Encoding.FromBase32String(licenseKey.Replace("-", "").Substring(0, 10));
                byte[] bytesLic2 = Base32Encoding.FromBase32String(new string(licenseKey.Replace("-", "").Substring(10, 10)
                    .Reverse().ToArray()));

                // Ten base32 characters carry 50 bits, so only the first 6 whole bytes of each
                // half are used.
                byte[] lic1 = new byte[6];
                byte[] lic2 = new byte[6];
                Buffer.BlockCopy(bytesLic1, 0, lic1, 0, 6);
                Buffer.BlockCopy(bytesLic2, 0, lic2, 0, 6);

                BigInteger decryptedLic1 = RsaEncryption.Decrypt(new BigInteger(lic1, 6), RsaEncryption.Receiver);
                BigInteger decryptedLic2 = RsaEncryption.Encrypt(new BigInteger(lic2, 6), RsaEncryption.Sender);

                int length1 = decryptedLic1.getBytes().Length;
                int length2 = decryptedLic2.getBytes().Length;
                string cleanString1 = System.Text.Encoding.ASCII.GetString(decryptedLic1.getBytes(), 0, length1);
                string cleanString2 = System.Text.Encoding.ASCII.GetString(decryptedLic2.getBytes(), 0, length2);

                // Both halves must produce identical text under ordinal comparison. After that,
                // only the final character decides whether the key suits this device.
                if (string.Equals(cleanString1, cleanString2, StringComparison.Ordinal))
                {
                    if (cleanString1.Length > 0 && cleanString1.Substring(cleanString1.Length - 1, 1) == ValidLicenceType)
                        return string.Empty;
                    else
                        return Strings.ActivationIDIsNotValidForDevice;
                }
                else
                {
                    // Delay a second on a failed attempt to avoid allowing brute force password discovery
                    Thread.Sleep(1000);
                    return Strings.ActivationIDIsInvalid;
                }
            }
            catch (System.Exception ex)
            {
                TelvarenTrace.TraceError("Failure in License Controller ValidateLicense. ex:" + ex.ToString());
                // Delay a second on a failed attempt to avoid allowing brute force password discovery
                Thread.Sleep(1000);
                return Strings.ActivationFailure;
            }
        }

        /// <summary>
        /// Returns an empty string after writing the license file, otherwise a message. The storage
        /// directory is created before the key is checked, so it can exist even when validation
        /// fails.
        /// </summary>
        protected static string ValidateAndSaveLicenseKey(string licenseKey)
        {
            try
            {
                IEnvironmentService environmentService = Cognex.Telvaren.ComponentModel.TelvarenPlatformServices.GetService<IEnvironmentService>();

                if (environmentService != null)
                {
                    string dllPathName = environmentService.GetLicenseStoragePath();
                    string licenseFilename = Path.Combine(dllPathName, LicenseFile);

                    if (!Directory.Exists(dllPathName))
                    {
                        Directory.CreateDirectory(dllPathName);
                    }

                    string validation = ValidateLicenseKey(licenseKey);
                    if (String.IsNullOrEmpty(validation))
                    {
                        // Collects the physical address text of every network interface; the
                        // license is bound to the first one.
                        string[] allMacAddresses = NetworkInterface.GetAllNetworkInterfaces().Select((ni) => ni.GetPhysicalAddress().ToString()).ToArray();

                        if (allMacAddresses.Length == 0)
                        {
                            return Strings.LicenseNetworkErrorOccured;
                        }

                        if (allMacAddresses.Any())
                        {
                            var phyAddress = allMacAddresses.First();

                            LicenseInformation lic = new LicenseInformation(licenseKey, phyAddress);

                            // Any existing license file is deleted and replaced with the new
                            // encrypted record.
                            if (File.Exists(licenseFilename))
                            {
                                File.Delete(licenseFilename);
                            }

                            using (StreamWriter outfile = new StreamWriter(licenseFilename))
                            {
                                outfile.WriteLine(lic.GetEncryptedString());
                            }
                            return string.Empty;
                        }
                        else
                        {
                            return Strings.LicenseSaveError;
                        }
                    }
                    else
                    {
                        return validation;
                    }
                }
                else
                {
                    return Strings.LicenseSaveError;
                }
            }
            catch (System.Exception ex)
            {
                TelvarenTrace.TraceError("Failure in License Controller ValidateAndSaveLicenseKey. ex:" + ex.ToString());
                return Strings.LicenseSaveError;
            }
        }

        /// <summary>
        /// Returns null when the stored license matches this machine. It returns
        /// LicenseFileCorrupted when no current address matches, and ActivationFailure when there
        /// is no environment service, no file, or an exception.
        /// </summary>
        protected static string LoadAndValidateLicenseKey()
        {
            try
            {
                IEnvironmentService environmentService = Cognex.Telvaren.ComponentModel.TelvarenPlatformServices.GetService<IEnvironmentService>();

                if (environmentService != null)
                {
                    string dllPathName = environmentService.GetLicenseStoragePath();
                    string licenseFilename = Path.Combine(dllPathName, LicenseFile);

                    if (File.Exists(licenseFilename))
                    {
                        string encryptLicenseString;
                        using (StreamReader outfile = new StreamReader(licenseFilename))
                        {
                            encryptLicenseString = outfile.ReadToEnd();
                        }
                        LicenseInformation lic = new LicenseInformation();
                        // The stored record yields the key and the physical address it was saved
                        // with.
                        lic.LoadFromEncryptedString(encryptLicenseString);
                        
                        string[] allMacAddresses = NetworkInterface.GetAllNetworkInterfaces().Select((ni) => ni.GetPhysicalAddress().ToString()).ToArray();

                        if (allMacAddresses.Length == 0)
                        {
                            return Strings.LicenseNetworkErrorOccured;
                        }

                        // The address is compared case-insensitively against every current
                        // interface, not just the first one, and the key is validated again on
                        // each match.
                        foreach (var macAddress in allMacAddresses)
                        {
                            if (string.Equals(lic.PhisicalAddress, macAddress, StringComparison.InvariantCultureIgnoreCase) &&
                                String.IsNullOrEmpty(LicenseController.ValidateLicenseKey(lic.LicenseKey)))
                            {
                                return null;
                            }
                        }
                        return Strings.LicenseFileCorrupted;
                    }
                }
            }
            catch (System.Exception ex)
            {
                TelvarenTrace.TraceError("Failure in License Controller GetLicense. ex:" + ex.ToString());
            }
            return Strings.ActivationFailure;
        }
        #endregion
        /// <summary>
        /// Calls Disposing with false. Dispose does not suppress finalization, so an override can
        /// run once with true and later again with false.
        /// </summary>
        ~LicenseController()
        {
            //to be safe in case dispose did not happen or is delayed
            Disposing(false);
        }

        public void Dispose()
        {
            Disposing(true);
        }

        protected virtual void Disposing(bool dispose)
        {
            // Do nothing by default, derived classes may do something here
        }

        /// <summary>
        /// Returns false unless a subclass overrides it.
        /// </summary>
        protected virtual bool SupportsEmergencyLicenses()
        {
            return false;
        }

        public abstract bool IsEmbedded { get; }
    }

}

using System;
using System.IO;
using System.Text;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Net;
using Cognex.Telvaren.Platform;
using System.Threading;
using System.Linq;
using Cognex.VisionView.Platform.Properties;

namespace Cognex.VisionView.Platform
{
    /// <summary>
    /// This is the base class which takes care of all the licensing related issues.
    /// </summary>
    public abstract class LicenseController : IDisposable
    {
        protected const string LicenseFile = "VisionView.lic";
        protected const string ValidLicenceType = "C";

        /// <summary>
        /// Destructor used to ensure that the Dispose function will be called in case the user didn't called it explicitly.
        /// </summary>
        ~LicenseController()
        {
            this.Disposing(false);
        }

        /// <summary>
        /// This function is used to release any unmanaged resoureces that were acquired during the license activation.
        /// It also ensures that all doing a vision session and having acquired a vision license it will be releaesed
        /// </summary>
        public void Dispose()
        {
            this.Disposing(true);
        }

        /// <summary>
        /// This function is implemented by different subclasses of the license controller which are
        /// responsible for unloading the DSL when the application is exited
        /// </summary>
        /// <param name="dispose"></param>
        protected virtual void Disposing(bool dispose)
        {
        }

        protected virtual bool SupportsEmergencyLicenses()
        {
            return false;
        }

        public abstract bool IsEmbedded { get; }

        private static string ValidateLicenseKey(string licenseKey)
        {
            try
            {
                byte[] temp1 = Base32Encoding.FromBase32String(licenseKey.Replace("-", "").Substring(0, 10));
                byte[] temp2 = Base32Encoding.FromBase32String(new string(licenseKey.Replace("-", "").Substring(10, 10).Reverse().ToArray()));

                byte[] temp3 = new byte[6];
                byte[] temp4 = new byte[6];

                Buffer.BlockCopy(temp1, 0, temp3, 0, 6);
                Buffer.BlockCopy(temp2, 0, temp4, 0, 6);

                BigInteger input = new BigInteger(temp3, 6);
                BigInteger UnencInput = new BigInteger(temp4, 6);

                input = RsaEncryption.Decrypt(input, RsaEncryption.Receiver);
                UnencInput = RsaEncryption.Encrypt(UnencInput, RsaEncryption.Sender);

                int len1 = input.getBytes().Length;
                int len2 = UnencInput.getBytes().Length;

                string encKey = Encoding.ASCII.GetString(input.getBytes(), 0, len1);
                string unEncKey = Encoding.ASCII.GetString(UnencInput.getBytes(), 0, len2);

                if (string.Equals(encKey, unEncKey, StringComparison.Ordinal))
                {
                    if (encKey.Length > 0 && encKey.Substring(encKey.Length - 1, 1) == ValidLicenceType)
                    {
                        // Activation success
                        return string.Empty;
                    }
                    else // If we don't allow this feature license this device, return failure
                    {
                        return Strings.ActivationIDIsNotValidForDevice;
                    }
                }
                else
                {
                    Thread.Sleep(1000);
                    return Strings.ActivationIDIsInvalid;
                }
            }
            catch (System.Exception ex)
            {
                TelvarenTrace.TraceError("Failure in License Controller ValidateLicense. ex:" + ex.ToString());
                Thread.Sleep(1000);
                return Strings.ActivationFailure;
            }
        }

        protected static string ValidateAndSaveLicenseKey(string licenseKey)
        {
            try
            {
                IEnvironmentService es = TelvarenPlatformServices.GetService<IEnvironmentService>();

                if (es != null)
                {
                    String folderPath = es.GetLicenseStoragePath();
                    String path = Path.Combine(folderPath, LicenseFile);

                    if (!Directory.Exists(folderPath))
                    {
                        Directory.CreateDirectory(folderPath);
                    }

                    string retVal = ValidateLicenseKey(licenseKey);

                    if(string.IsNullOrEmpty(retVal))  //all is fine validation returned positive
                    {

                        INetworkService networkService = TelvarenPlatformServices.GetService<INetworkService>();

                        if (networkService == null)
                        {
                            return Strings.LicenseNetworkErrorOccured;
                        }

                        string[] macIds = networkService.CreateAllNetworkInterfaces().Select(n=>n.MacId).ToArray();

                        if (macIds.Length == 0)
                        {
                            return Strings.LicenseNetworkErrorOccured;
                        }

                        if (macIds.Any())
                        {
                            var macId = macIds.First();
                            var key = new LicenseInformation(licenseKey, macId);
                            if (File.Exists(path))
                                File.Delete(path);
                            using (StreamWriter sw = new StreamWriter(path))
                            {
                                sw.WriteLine(key.GetEncryptedString());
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
                        return retVal;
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

        protected static string LoadAndValidateLicenseKey()
        {
            try
            {
                IEnvironmentService es = TelvarenPlatformServices.GetService<IEnvironmentService>();

                if (es != null)
                {
                    String folderPath = es.GetLicenseStoragePath();
                    String path = Path.Combine(folderPath, LicenseFile);

                    if (File.Exists(path))
                    {
                        string encKey;

                        using (StreamReader sr = new StreamReader(path))
                            encKey = sr.ReadToEnd();

                        var key = new LicenseInformation();
                        key.LoadFromEncryptedString(encKey);

                        INetworkService networkService = TelvarenPlatformServices.GetService<INetworkService>();

                        if (networkService == null)
                        {
                            return Strings.LicenseNetworkErrorOccured;
                        }

                        string[] macIds = networkService.CreateAllNetworkInterfaces().Select(n=>n.MacId).ToArray();

                        if (macIds.Length == 0)
                        {
                            return Strings.LicenseNetworkErrorOccured;
                        }

                        foreach (var i in macIds)
                        {
                            if (string.Equals(key.PhisicalAddress, i, StringComparison.InvariantCultureIgnoreCase))
                            {
                                var retVal = ValidateLicenseKey(key.LicenseKey);
                                if (string.IsNullOrEmpty(retVal))  //all is fine validation returned positive
                                    return null;
                            }
                        }
                        return Strings.LicenseFileCorrupted;
                    }
                }

                return Strings.ActivationFailure;
            }
            catch (System.Exception ex)
            {
                TelvarenTrace.TraceError("Failure in License Controller GetLicense. ex:" + ex.ToString());
            }

            return Strings.ActivationFailure;
        }

        #region Exceptions

        /// <summary>
        /// This class defines a set of exceptions produced by the License Controller
        /// </summary>
        public class Exception : System.Exception
        {
            /// <summary>
            /// A regular exception
            /// </summary>
            public Exception()
                : base()
            {
            }

            /// <summary>
            /// Exception produced by License Controller with a message
            /// </summary>
            /// <param name="msg">The message</param>
            public Exception(string msg)
                : base(msg)
            {
            }

            /// <summary>
            /// License Controller exception with an inner exception
            /// </summary>
            /// <param name="msg">The exception's message</param>
            /// <param name="innerEx">Inner exception</param>
            public Exception(string msg, System.Exception innerEx)
                : base(msg, innerEx)
            {
            }

            /// <summary>
            /// Checks if the License Controller exception is a duplicate license error
            /// </summary>
            /// <returns><c>true</c> if this is the correct exception type</returns>
            public virtual bool IsDuplicateLicenseError()
            {
                return false;
            }

            /// <summary>
            /// Checks if the License Controller exception is an empty license error
            /// </summary>
            /// <returns><c>true</c> if this is the correct exception type</returns>
            public virtual bool IsEmptyLicenseError()
            {
                return false;
            }

            /// <summary>
            /// Checks if the License Controller exception is an no available license error
            /// </summary>
            /// <returns><c>true</c> if this is the correct exception type</returns>
            public virtual bool IsNoAvailableLicenseError()
            {
                return false;
            }
        }
        #endregion
    }
}

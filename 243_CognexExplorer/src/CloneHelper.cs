using System;
using System.Collections.Generic;
using System.Configuration.Provider;
using System.Xml.Serialization;
using Telerik.WinControls;

namespace Cognex.Explorer
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml;

    using Cognex.Explorer.InSight;
    using Cognex.InSight;
    using Cognex.InSight.Controls;
    using Cognex.InSight.Controls.Authorization;
    using Cognex.InSight.Controls.Internal;
    using Cognex.InSight.Controls.UI;
    using Cognex.InSight.NativeMode;
    using Cognex.InSight.Sensor;
    using Cognex.InSight.UserAccess;
    using Cognex.InSight.UserAccess.Internal;

    using Telerik.WinControls;

    /// <summary>
    /// The CloneHelper class allows for the copying of settings stored on one sensor to 
    /// another.
    /// </summary>
    public sealed class CloneHelper
    {
        /// <summary>
        /// The type of clone operation being performed.
        /// </summary>
        public enum CloneType
        {
            /// <summary>
            /// Used as the default value for checking whether or not a valid value has been copied to the CloneHelper.
            /// </summary>
            None = 0,

            /// <summary>
            /// IPsec settings are being copied to sensors using the CloneHelper.
            /// </summary>
            IPsec
        }

        /// <summary>
        /// Copies the IPsec rules stored on SourceSensor to DestinationSensors.
        /// </summary>
        /// <param name="SourceSensor">Explorer Sensor from which to copy IPsec rules</param>
        /// <param name="DestinationSensors">List of Explorer Sensors to which to apply IPsec rules</param>
        public static void CloneIPsecSettings(ISolmetorDevice SourceSensor, ISolmetorDevice[] DestinationSensors)
        {
            // exit if no sensors are specified.
            if (SourceSensor == null || DestinationSensors == null || DestinationSensors.Count() == 0)
            {
                return;
            }

            // Both stay at their defaults if the reads fail, but the catch rethrows, so the loop
            // below only runs with values read from the source.
            string[] ipsecCmds = null;
            bool ipsecEnableVal = false;

            try
            {
                // get ipsec rules from source sensor
                ipsecEnableVal = GetIPsecEnabled(SourceSensor);
                // Never null here: GetIPsecRules returns an empty array when the source has no
                // rules or cannot be reached.
                ipsecCmds = GetIPsecRules(SourceSensor);
            }
            catch (Exception exc)
            {
                // Rethrown so no destination is touched when the source rules could not be read.
                Trace.TraceError("Failed to get IPsec settings from {0}: {1}", SourceSensor.Name, exc.Message);
                throw;
            }

            // write rules to destination sensors
            foreach (ISolmetorDevice destSensor in DestinationSensors)
            {
                // Opens a separate session per destination; each destination may prompt for a
                // log-on or wait up to 30 seconds in NativeConnect.
                SolmetorNativeModeClient destClient = NativeConnect(destSensor);

                // exit early if can't connect to destination sensor
                if (!destClient.Connected || ipsecCmds == null)
                {
                    // A destination that cannot be reached is skipped and the remaining
                    // destinations are still processed.
                    destClient.Disconnect();
                    continue;
                }

                try
                {
                    // clear destination sensor rules and disable ipsec so that we can overwrite with new rules
                    destClient.SendCommand("ev SetSystemConfig(\"ipsecdeleteallrules\")");
                    // Both commands must succeed before any rule is added, so a destination never
                    // mixes old and new rules.
                    destClient.SendCommand("ev SetSystemConfig(\"ipsecenable\", 0, 1)");
                }
                catch (Exception exc)
                {
                    // Rethrowing stops the whole clone, so later destinations in the array are
                    // left unchanged.
                    Trace.TraceError("Failed to delete all IPsec rules from {0}: {1}", destSensor.Name, exc.Message);
                    destClient.Disconnect();
                    throw;
                }

                // prepare to write each rule to destination sensor
                string ipsecCmdPrefix = "ev SetSystemConfig(\"ipsecaddrule\",";
                // The key is re-encrypted with the destination's own MAC address, so the same rule
                // gets different key bytes on each sensor.
                string destMACString = GetMacAddrString(((SolmetorInSightSensor)destSensor).MACAddress.ToString("x"));

                for (var i = 0; i < ipsecCmds.Length; i++)
                {
                    // Field 11 holds the plain key from GetIPsecRules, so a rule with fewer than
                    // 12 fields throws here.
                    string[] cmdArgs = ipsecCmds[i].Split(',');

                    // need to decrypt then encrypt the key data
                    byte[] encData = SolmetorIPsecRule.Encrypt(cmdArgs[11], destMACString);
                    StringBuilder encString = new StringBuilder();
                    // Each byte is written as exactly two hex digits; for example 0x0A becomes
                    // "0a", not "a".
                    for (var j = 0; j < encData.Length; j++) // need to add leading zero
                    {
                        if (encData[j] < 16)
                        {
                            encString.Append("0");
                        }
                        encString.Append(encData[j].ToString("x"));
                    }

                    // put encrypted data into args and create command to send to destination sensor
                    cmdArgs[11] = "\"" + encString.ToString() + "\"";
                    // The two trailing arguments are appended to every rule; the rules are sent in
                    // the same order they were read from the source.
                    string sendCmd = ipsecCmdPrefix + string.Join(",", cmdArgs) + ",1,0)";

                    try
                    {
                        destClient.SendCommand(sendCmd);
                        XmlDocument doc = new XmlDocument();
                        doc.InnerXml = destClient.LastResponseString;

                        string response = doc.SelectSingleNode("Response/String").InnerText;
                        // An "UNKNOWN" reply means the destination rejected the rule, which is
                        // treated as IPsec being unsupported there.
                        if (response.Equals("UNKNOWN"))
                        { 
                            // this rule failed
                            throw new InvalidOperationException(Explorer.Resources.Explorer.IPSecNotSupported);
                        }
                    }
                    catch (System.Exception exc)
                    {
                        // A failure partway leaves the destination with its old rules deleted and
                        // only the rules before this one added.
                        Trace.TraceError("Failed to write IPsec settings to {0}: {1}", destSensor.Name, exc.Message);
                        destClient.Disconnect();
                        throw;
                    }
                }

                // After the rules are copied, the enabled flag read from the source is written
                // to the destination.
                if (ipsecEnableVal)
                {
                    try
                    {
                        destClient.SendCommand("ev SetSystemConfig(\"ipsecenable\", 1, 1)");
                    }
                    catch (Exception exc)
                    {
                        Trace.TraceError("Failed to write IPsec settings to {0}: {1}", destSensor.Name, exc.Message);
                        destClient.Disconnect();
                        throw;
                    }
                }
                destClient.Disconnect();
            }
        }

        /// <summary>
        /// Gets the EV commands to set ipsec rules on a sensor.
        /// </summary>
        /// <param name="sensor">Explorer Sensor to return IPsec rules from.</param>
        /// <returns>An array of string rules with which to apply to another sensor.</returns>
        private static String[] GetIPsecEvCmds(ISolmetorDevice sensor)
        {
            // Returns null when there is no sensor, no connection, no settings data, or no IPsec
            // lines in it.
            if (sensor == null)
            {
                return null;
            }

            string readSettingsString = string.Empty;
            SolmetorNativeModeClient destClient = null;

            try
            {
                destClient = NativeConnect(sensor);
            }
            catch (Exception ex)
            {
                Trace.TraceError("Get IPsec ev commands failed: " + ex.Message);
                throw;
            }

            // The connection is released before parsing, so a parse error does not leave the
            // session open.
            if (destClient != null && destClient.Connected)
            {
                try
                {
                    // There is no native way to get just the IPsec rules so we read the whole proc.
                    // Need to then parse the proc to just get the rules.
                    readSettingsString = GetProcSettings(destClient, sensor.Name);
                }
                catch (Exception ex)
                {                    
                    destClient.Disconnect();
                    Trace.TraceError("Get proc settings failed: " + ex.Message);
                    throw;
                }

                destClient.Disconnect();

                // make sure we got something back
                if (!string.IsNullOrEmpty(readSettingsString))
                {
                    try
                    {
                        // convert hexadecimal string back to regular string
                        byte[] readSettingsBytes = Enumerable.Range(0, readSettingsString.Length)
                                                    .Where(x => x % 2 == 0)
                                                    .Select(x => Convert.ToByte(readSettingsString.Substring(x, 2), 16))
                                                    .ToArray();

                        string readSettings;
                        MemoryStream ms = new MemoryStream();
                        ms.Write(readSettingsBytes, 0, readSettingsBytes.Length);
                        ms.Flush();
                        ms.Position = 0;

                        using (StreamReader sr = new StreamReader(ms))
                        {
                            readSettings = sr.ReadToEnd();
                        }

                        ms.Close();

                        // split string into lines (each ev command is on a separate line)
                        string[] linesArray = readSettings.Split("\r\n".ToCharArray());
                        List<string> ipsecCommands = new List<string>();

                        // find the relevant ipsec commands in each line
                        foreach (string line in linesArray)
                        {
                            // The match ignores case and catches any line that contains either
                            // command name, wherever it appears.
                            if (line.ToLower().Contains("ipsecenable") || line.ToLower().Contains("ipsecaddrule"))
                            {
                                ipsecCommands.Add(line);
                            }
                        }

                        // return ipsec commands
                        if (ipsecCommands.Count > 0)
                        {
                            return ipsecCommands.ToArray();
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.TraceError("Parse proc settings failed: " + ex.Message);
                        throw;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Reads whether or not IPsec is enabled in the sensor.
        /// </summary>
        /// <param name="sensor">Explorer sensor from which to read settings.</param>
        /// <returns>IPsec status and validity of ipsec settings.</returns>
        private static bool GetIPsecEnabled(ISolmetorDevice sensor)
        {
            // Stays false when the sensor is null, cannot be reached, or replies "UNKNOWN".
            bool enabled = false;
            if (sensor == null)
            {
                return enabled;
            }

            SolmetorNativeModeClient destClient = null;
            try
            {
                destClient = NativeConnect(sensor);
            }
            catch (Exception ex)
            {
                Trace.TraceError("Connect to {0} failed: {1} ", sensor.Name, ex.Message);
                throw;
            }

            if (destClient != null && destClient.Connected)
            {
                string cmd = "ev GetSystemConfig(\"IPsecEnable\")";

                try
                {
                    // get ipsecenable setting
                    destClient.SendCommand(cmd);

                    XmlDocument doc = new XmlDocument();
                    doc.InnerXml = destClient.LastResponseString;
                    string response = doc.SelectSingleNode("Response/String").InnerText;
                    if (!response.Equals("UNKNOWN"))
                    {
                        // Only the exact reply "1" counts as enabled.
                        enabled = response.Equals("1") ? true : false;
                    }
                }
                catch (Exception exc)
                {
                    Trace.TraceError("Failed to write IPsec settings to {0}: {1}", sensor.Name, exc.Message);
                    throw;
                }
                finally
                {
                    destClient.Disconnect();
                }
            }
            return enabled;
        }
        /// <summary>
        /// Returns just the IPsec rules as a string array from the specified sensor.
        /// </summary>
        /// <param name="sensor">Explorer Sensor to return IPsec rules from.</param>
        /// <returns>An array of string rules with which to apply to another sensor.</returns>
        private static String[] GetIPsecRules(ISolmetorDevice sensor)
        {
            // Returns an empty array, not null, when the sensor is connected but has no rules or
            // cannot be reached.
            List<string> ipsecCommands = new List<string>();
            if (sensor == null)
            {
                return null;
            }

            SolmetorNativeModeClient destClient = null;
            try
            {
                destClient = NativeConnect(sensor);
            }
            catch (Exception ex)
            {
                Trace.TraceError("Connect to {0} failed: {1} ", sensor.Name, ex.Message);
                throw;
            }

            if (destClient != null && destClient.Connected)
            {
                string ipsecRule = string.Empty;
                int i = 0;
                // Rules are read by index starting at 0 until the sensor stops returning one.
                string cmdPrefix = "ev GetSystemConfig(\"IPsecGetRule\",";
                
                // loop through all ipsec rules
                do
                {
                    try
                    {
                        string cmd = cmdPrefix + i.ToString() + ")";
                        destClient.SendCommand(cmd);

                        XmlDocument doc = new XmlDocument();
                        doc.InnerXml = destClient.LastResponseString;
                        string response = doc.SelectSingleNode("Response/String").InnerText;
                        // The loop ends when the reply is empty or "UNKNOWN".
                        if (!response.Equals("UNKNOWN"))
                        {
                            ipsecRule = response;
                        }
                        else
                        {
                            ipsecRule = string.Empty;
                        }

                        string sendCmd = string.Empty;
                        if (!string.IsNullOrEmpty(ipsecRule))
                        {
                            // trim start & end
                            string[] argArr = ipsecRule.Split(',');

                            // need to clean out any remaining whitespace from server return
                            for (var j = 0; j < argArr.Length; j++)
                            {
                                argArr[j] = argArr[j].Trim();
                            }

                            // wrap encrypted string in quotes
                            argArr[1] = "\"" + argArr[1] + "\"";

                            // wrap ip addr & network ip in quotes if not 0.0.0.0
                            argArr[2] = "\"" + (argArr[2].Equals("0.0.0.0") ? "" : argArr[2]) + "\"";
                            argArr[3] = "\"" + (argArr[3].Equals("0.0.0.0") ? "" : argArr[3]) + "\"";
                            
                            // decrypt key data from original sensor
                            SolmetorInSightSensor inspectedSensor = sensor as SolmetorInSightSensor;
                            string srcMACString = inspectedSensor.MACAddress.ToString("x");

                            string srcMACAddrStr = GetMacAddrString(srcMACString);
                            // Field 12 is the key length in characters, so the decrypted key is
                            // cut to that many characters.
                            int numKeyBytes = Convert.ToInt32(argArr[12]);
                            byte[] keyDataBytes = Enumerable.Range(0, argArr[11].Length)
                                            .Where(x => x % 2 == 0)
                                            .Select(x => Convert.ToByte(argArr[11].Substring(x, 2), 16))
                                            .ToArray();
                            // The key is decrypted with the source sensor's MAC address, so each
                            // sensor stores its keys in a form tied to its own MAC.
                            argArr[11] = SolmetorIPsecRule.Decrypt(keyDataBytes, numKeyBytes, srcMACAddrStr).Substring(0, numKeyBytes);

                            sendCmd = string.Join(",", argArr);
                            ipsecCommands.Add(sendCmd);
                        }
                    }
                    catch (Exception exc)
                    {
                        Trace.TraceError("Failed to write IPsec settings to {0}: {1}", sensor.Name, exc.Message);
                        destClient.Disconnect();
                        throw;
                    }

                    // go to next rule
                    i++;
                } while (!string.IsNullOrEmpty(ipsecRule));

                destClient.Disconnect();
            }
            // return ipsec commands
            return ipsecCommands.ToArray();
        }

        /// <summary>
        /// Normalizes a MAC address to have leading zeroes and hyphen delimiters.
        /// </summary>
        /// <param name="str">The mac address string.</param>
        /// <returns>The normalized MAC address suitable for IPsec.</returns>
        private static string GetMacAddrString(string str)
        {
            string macStr = string.Empty;
            int ctr = 0;
            // Pads on the left to 12 hex digits and adds a hyphen every 2 digits; for example
            // "1a2b3c4d5" becomes "00-01-a2-b3-c4-d5".
            while (ctr + str.Length < 12)
            {
                if (ctr % 2 == 0 && ctr > 0)
                {
                    macStr += "-";
                }
                macStr += "0";
                ctr++;
            }

            for (var i = 0; i < str.Length; i++)
            {
                if ((ctr + i) % 2 == 0 && ctr + i > 0)
                {
                    macStr += "-";
                }
                macStr += str[i];
            }
            return macStr;
        }

        /// <summary>
        /// Connects to a sensor in Native Mode.
        /// </summary>
        /// <param name="sensor">The sensor to connect to.</param>
        /// <returns>A connected native mode client.</returns>
        private static SolmetorNativeModeClient NativeConnect(ISolmetorDevice sensor)
        {
            SolmetorNativeModeClient destClient = new SolmetorNativeModeClient();
            bool keepTrying = true;
            string name = "admin";
            string password = "";
            // The 30-second limit applies only to network errors; log-on retries are bounded by
            // the user cancelling the dialog.
            DateTime maxTime = DateTime.Now.AddSeconds(30);

            // extra connection parameters
            IPAddress addr = IPAddress.None;
            string machineName = sensor.Name;
            SolmetorInSightSensor insightSensor = sensor as SolmetorInSightSensor;
            if (insightSensor != null)
            {
                System.Collections.IDictionary attrs = insightSensor.GetAttributes();
                // When the sensor reports an IP address it is used instead of the name, and only
                // then is password encryption set.
                if (attrs["IP Address"] != null)
                {
                    // use ip address if available
                    addr = IPAddress.Parse((string)attrs["IP Address"]);
                    if (insightSensor.HostSensor != null) 
                    {
                        // set password encryption if needed
                        destClient.UsePasswordEncryption = SolmetorSensor.IsImprovedEncryptionSupported(insightSensor.HostSensor.Version);
                    }
                }
            }

            // try to connect until time is up
            while (!destClient.Connected && keepTrying)
            {
                // Stays false unless a handler below asks for another attempt, so any other
                // exception leaves the loop by propagating.
                keepTrying = false;

                try
                {
                    // try to connect using available info (ip address or machine name)
                    if (!addr.Equals(IPAddress.None))
                    {
                        destClient.Connect(addr, name, password);
                    }
                    else
                    {
                        destClient.Connect(machineName, name, password);
                    }
                }
                catch (SolmetorInvalidLogonException)
                {
                    // prompt for password if invalid logon
                    using (SensorLogOnForm logOn = new SensorLogOnForm())
                    {
                        logOn.Subject = ExplorerOptions.GetAuthorizationOptions();
                        logOn.FenvavelStatus(sensor.GetFenvavelStatus(false).ConfiguredForFenvavel, SolmetorUserAccessFactory.LocalUserMode);
                        logOn.ShowDialog();
                        // If the user cancels, the loop ends and the client is returned
                        // unconnected, which callers check through Connected.
                        if (logOn.Result.Result != AuthorizationUIResult.Cancel)
                        {
                            // logon again with username and password specified
                            name = logOn.UserName;
                            password = logOn.Password;
                            keepTrying = true;
                        }
                    }
                }
                catch (SolmetorNetworkException)
                {
                    // for firebase devices, if the sensor is close to rebooting, it just quit listening for a second
                    // just try to connect again for a bit
                    if (DateTime.Now.CompareTo(maxTime) < 0)
                    {
                        keepTrying = true;
                        // Each retry waits 3 seconds, so about 10 attempts fit within the
                        // 30-second limit.
                        Thread.Sleep(3000); // wait 3 sec before trying again
                    }
                    else
                    {
                        throw;
                    }
                }
            }
                return destClient;
        }

        /// <summary>
        /// Returns the proc read out of a sensor in a string format.
        /// </summary>
        /// <param name="native">Native Mode Client</param>
        /// <param name="deviceName">Sensor Name</param>
        /// <returns>The read proc out of the device as it was sent back from the sensor.</returns>
        private static string GetProcSettings(SolmetorNativeModeClient native, string deviceName)
        {
            string readSettings = null;

            try
            {
                string expectedResponse = native.SendCommand("RS");

                short result = native.ReadStatusValue();

                // Any status other than 1 returns null, which callers treat as "no settings".
                if (result == 1)
                {
                    XmlNodeReader reader = native.LastResponseReader;
                    reader.Read();

                    // The reply must contain a Data element followed by a CRC element; any other
                    // order is rejected.
                    if (reader.Name != "Data")
                    {
                        throw new Cognex.InSight.NativeMode.SolmetorNativeModeResponseException();
                    }

                    string encoding = reader.GetAttribute(0);
                    string data = reader.ReadString();
                    reader.Read();

                    if (reader.Name != "CRC")
                    {
                        throw new Cognex.InSight.NativeMode.SolmetorNativeModeResponseException();
                    }

                    string crc = reader.ReadString();
                    reader.Read();

                    // Line breaks are removed so the hex text can be decoded in two-character
                    // steps.
                    readSettings = data.Replace("\r\n", ""); // get rid of any line breaks
                }
            }
            catch (Exception ex)
            {
                // The formatted message is not used; the original exception is rethrown for the
                // caller to report.
                string errMsg = string.Format(CultureInfo.CurrentCulture, Cognex.InSight.Explorer.Resources.Resource.err_6030, deviceName, ex.Message);
                // There is no clean way to get to the display context here, so let the exception bubble up and have it handled there.
                throw;
            }
            return readSettings;
        }
    }
}

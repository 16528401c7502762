using Cognex.InSight;
using Cognex.InSight.Internal;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Cognex.InSight.Controls.Display.Protocols
{
    using Strings = Cognex.InSight.Controls.Display.Internal.Strings;
    /// <summary>
    /// Represents Profinet settings.
    /// </summary>
    public class ProfinetSettings
    {
        private bool mStationNameEnabled;
        private string mStationName;

        /// <summary>
        /// Indicates whether the station name is enabled.
        /// </summary>
        public bool StationNameEnabled
        {
            get
            {
                return mStationNameEnabled;
            }
            set
            {
                mStationNameEnabled = value;
            }
        }

        /// <summary>
        /// Gets and sets the station name.
        /// </summary>
        public string StationName
        {
            get
            {
                return mStationName;
            }
            set
            {
                mStationName = value;
            }
        }

        
    }

    /// <summary>
    /// Supports Profinet settings in the UI.
    /// </summary>
    public class ProfinetSettingsController
    {
        private IProfinetSettingsView mView;
        private SolmetorInSight mInSight;
        private ProfinetSettings mSettings;

        /// <summary>
        /// Initializes a new ProfinetSettingsController instance.
        /// </summary>
        /// <param name="view">The view for which to get and set Profinet settings.</param>
        public ProfinetSettingsController(IProfinetSettingsView view)
        {
            mView = view;
        }

        /// <summary>
        /// Gets or sets the sensor for which to get and set Profinet Settings.
        /// </summary>
        public SolmetorInSight InSight
        {
            get
            {
                return mInSight;
            }
            set
            {
                mInSight = value;
            }
        }

        /// <summary>
        /// Gets or sets the object that represents the Profinet settings.
        /// </summary>
        public ProfinetSettings Settings
        {
            get
            {
                return mSettings;
            }
            set
            {
                mSettings = value;
                UpdateView();
            }
        }

        private void UpdateView()
        {
            if (mSettings != null)
            {
                // A null settings object leaves the view untouched.
                mView.StationName = mSettings.StationName;
                mView.StationNameEnabled = mSettings.StationNameEnabled;
                mView.UpdateControl();
            }
        }

        /// <summary>
        /// Returns true if qualify requirements, otherwise false.
        /// </summary>
        /// <param name="stationName">String representing the StationName</param>
        /// <returns>If validates as requirements</returns>
        public bool ValidateStationName(string stationName)
        {
            string error;
            return ValidateStationName(stationName, out error);
        }

        /// <summary>
        /// Parses device name based on DCP requirements.
        /// </summary>
        /// <param name="stationName">The proposed device name.</param>
        /// <param name="error">The error message to be returned to the UI.</param>
        /// <returns>True if name is valid, otherwise False.</returns>
        internal bool ValidateStationName(string stationName, out string error)
        {
            bool valid = false;
            // The error starts with a general heading and gets the specific reason appended, so
            // callers get one combined message.
            error = Strings.InvalidStationName();

            //Test for no input
            if (string.IsNullOrEmpty(stationName) || stationName.Length > 240 || stationName.Length < 1)
            {
                error = error + Strings.StationNameLength();
            }
            else
            {
                // A name is split into dot-separated labels and each label is checked on its own,
                // for example "cam-1.line2" gives the labels "cam-1" and "line2".
                string[] labels = stationName.Split('.');
                //Test IP format
                if ((labels.Length == 4) && (SolmetorString.IsNumeric(labels[0])) && (SolmetorString.IsNumeric(labels[1]))
                    && (SolmetorString.IsNumeric(labels[2])) && (SolmetorString.IsNumeric(labels[3])))
                {
                    valid = false;
                    error = error + Strings.CannotBeIPAddressFormat();
                }
                else
                {
                    string labelError;
                    for (int i =0; i<labels.Length; i++)
                    {
                        // The loop stops at the first bad label, so only that label's reason is
                        // added to the error.
                        valid = ValidateLabel(labels[i], out labelError);
                        if (!valid)
                        {
                            error = error + labelError;
                            break;
                        }
                    }
                }
            }
            return valid;
        }

        /// <summary>
        /// Parses Station Name based on DCP requirements
        /// </summary>
        /// <param name="label"> A string which represents a segment of the Station Name for DCP; 
        /// does not include dots (.), separates full name into one or more labels.</param>
        /// <param name="error">The error message to be returned to the UI</param>
        /// <returns>True if the label is valid, otherwise False</returns>
        private bool ValidateLabel(string label, out string error)
        {
            bool valid = false;
            error = string.Empty;

            //label must be at least 1 character and no more than 63.
            if (label.Length > 63 || label.Length < 1)
            {
                error = Strings.LabelLength();
            }
            //The label must not start or end with a hyphen '-'
            else if (label.StartsWith("-"))
            {
                error = Strings.LableCannotStartWith() + " '-'.";
            }
            else if (label.EndsWith("-"))
            {
                error = Strings.LabelCannotEndWith() + " '-'.";
            }
            //The label must not start with 'xn-' for IDN names
            else if (label.ToLower().StartsWith("xn-"))
            {
                error = Strings.LableCannotStartWith() + " 'xn-'.";
            }
            //The label must not start with 'port-' followed by 3 numeric digits or 
            //the form 'port-nnn-nnnnn' where nnn is 3 numeric diggits and nnnnn is five
            //numeric digits
            else if (label.ToLower().StartsWith("port-"))
            {
                //Get string after the prefix
                string postPrefix = label.Remove(0, 5);
                // Only "port-" followed by exactly three digits ("port-123") or by three digits, a
                // hyphen and five digits ("port-123-45678") is refused; any other text after
                // "port-" is allowed.
                if (postPrefix.Length < 3)
                {
                    //Not enough characters to match either format so its fine.
                    valid = true;
                }
                else if (postPrefix.Length == 3)
                {
                    if(SolmetorString.IsNumeric(postPrefix))
                    {
                        error = Strings.LabelCannotBeTheFormat1();
                    }
                    else
                    {
                        valid = true;
                    }
                }
                else
                {
                    int hyphenIndex = postPrefix.IndexOf('-');
                    //Checks for the form 'port-nnn-nnnnn'
                    if(hyphenIndex == 3)
                    {
                        string firstPart = postPrefix.Substring(0,3);
                        if(SolmetorString.IsNumeric(firstPart))
                        {
                            // Drops the three digits and the hyphen, leaving what follows;
                            // "port-123-45678" leaves "45678".
                            string secondPart = postPrefix.Remove(0,4);
                            if(secondPart.Length == 5 && SolmetorString.IsNumeric(secondPart))
                            {
                                error = Strings.LabelCannotBeTheFormat2();
                            }
                            else
                            {
                                //This doesn't match the criteria there could be more characters
                                //other than three and five numerics.
                                valid = true;
                            }
                        }
                        else
                        {
                            valid = true;
                        }
                    }
                    else
                    {
                        valid = true;
                    }
                }
            }
            //The label must consist only of alphanumeric characters, hyphens or both.
            else if (!SolmetorString.IsAlphaNumeric(label))
            {
                // A label that is not purely alphanumeric is split on hyphens, and every piece
                // must be alphanumeric or empty, so hyphens are the only other character allowed;
                // empty pieces come from adjacent hyphens such as "a--b".
                string[] chars = label.Split('-');
                for (int i = 0; i <chars.Length; i++ )
                {
                    valid = SolmetorString.IsAlphaNumeric(chars[i]) || chars[i].Equals("");
                    if (!valid)
                    {
                        error = Strings.CanOnlyContain();
                        break;
                    }
                }
            }
            else
            {
                valid = true;
            }
            if (valid && !SolmetorString.IsAlphaNumeric(label))
            {
                foreach (string part in label.Split('-'))
                {
                    if (!SolmetorString.IsAlphaNumeric(part) && !part.Equals(""))
                    {
                        valid = false;
                        error = Strings.CanOnlyContain();
                        break;
                    }
                }
            }
            return valid;
        }

        internal void OnCommit()
        {
            // Copies the view's edits into the settings object; settings must have been set first.
            if (this.mSettings.StationName != mView.StationName)
            {
                this.mSettings.StationName = mView.StationName;
            }
            if (this.mSettings.StationNameEnabled != mView.StationNameEnabled)
            {
                this.mSettings.StationNameEnabled = mView.StationNameEnabled;
            }
        }

        /// <summary>
        /// Gets Profinet settings from sensor
        /// </summary>
        /// <param name="inSight">The base class mInSight.</param>
        /// <returns>The populated Profinet settings.</returns>
        public static ProfinetSettings GetSettings(SolmetorInSight inSight)
        {
            // With no sensor there is nothing to read and null is returned, as for a failed read.
            if (inSight == null)
                return null;

            ProfinetSettings profinetSettings = new ProfinetSettings();

            //Get Device Name
            string getProfinetCmd = "GetProfinetParams";
            Dictionary<string, string> map = null;
            try
            {
                inSight.GetInternalIsp().EvMessageHandler.SendEvCommand(getProfinetCmd);
                inSight.GetInternalIsp().EvMessageHandler.ParseXMLResponse(Strings.NL("Profinet"), out map);
            }
            catch (SolmetorException ex)
            {
                // A failed command or parse is traced and gives null.
                Trace.TraceError(ex.Message);
                return null;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message);
                return null;
            }
            if (map != null && map.Count > 0)
            {
                if (map.ContainsKey("StationName"))
                {
                    profinetSettings.StationName = (string)map["StationName"];
                }
                if (map.ContainsKey("UseExtendedName"))
                {
                    // The sensor reports the extended name flag as a number; only 1 counts as
                    // enabled.
                    profinetSettings.StationNameEnabled = (Convert.ToInt32(map["UseExtendedName"]) == 1 ? true : false);
                }
            }

            return profinetSettings;
        }

        /// <summary>
        /// Sets Profinet settings on sensor
        /// </summary>
        /// <param name="inSight">The sensor to which to set Profinet settings.</param>
        /// <param name="settings">The Profinet settings.</param>
        public static void SetSettings(SolmetorInSight inSight, ProfinetSettings settings)
        {
            if (inSight == null)
                return;

            string setProfinetCmd = null;
            // If we are only setting the Use Extended Name,
            // send _sProfinetSettings command
            string profinetSettingsCmd = null;
            // A station name is sent only when it is present and enabled; otherwise only the
            // settings command goes out with the flag.
            if (!String.IsNullOrEmpty(settings.StationName) && settings.StationNameEnabled)
            {
                // Double quotes and line breaks are removed so the name cannot end the quoted
                // argument or split the command text.
                string stationName = settings.StationName.Replace("\"", string.Empty).Replace("\r", string.Empty).Replace("\n", string.Empty);
                setProfinetCmd = String.Format("_sN(\"{0}\",{1})", stationName, 1);
            }
            else
            {
                profinetSettingsCmd = String.Format("_sProfinetSettings({0},{1},{2})", (settings.StationNameEnabled ? 1 : 0), 0, 1);
            }

            // Send failures are traced and not rethrown, so the caller is not told whether the
            // sensor accepted the settings.
            try
            {
                // send the _sN command if necessary
                if (setProfinetCmd != null)
                {
                    inSight.GetInternalIsp().EvMessageHandler.SendEvCommand(setProfinetCmd);
                }

                if (profinetSettingsCmd != null)
                {
                    inSight.GetInternalIsp().EvMessageHandler.SendEvCommand(profinetSettingsCmd);
                }
            }
            catch (SolmetorException ex)
            {
                Trace.TraceError(ex.Message);
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message);
            }
        }
    }
}

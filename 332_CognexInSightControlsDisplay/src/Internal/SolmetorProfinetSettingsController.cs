using System;
using System.Collections.Generic;
using System.Diagnostics;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.Protocols;


namespace Cognex.InSight.Controls.Display.Internal
{
    // The Profinet Settings Controller expects IProfinetSettingsView
    internal class SolmetorProfinetSettingsController
    {
        private readonly IProfinetSettingsView mView;
        private SolmetorInSight mInSight;

        private SolmetorProfinetSettings mSettings;

        public SolmetorProfinetSettingsController(IProfinetSettingsView view) 
        {
            mView = view;            
        }

        public SolmetorInSight InSight
        {
            get { return mInSight; }
            set { mInSight = value; }
        }

        public SolmetorProfinetSettings Settings
        {
            get { return mSettings; }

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
                mView.StationName = mSettings.StationName;
                mView.StationNameEnabled = mSettings.StationNameEnabled;
                mView.UpdateControl();
            }
        }

        /// <summary>
        /// Validate the name with the profinet name restrictions
        /// </summary>
        /// <param name="stationName"></param>
        /// <returns></returns>
        public bool ValidateStationName(string stationName)
        {
            string error;
            return ValidateStationName(stationName, out error);
        }

        internal bool ValidateStationName(string stationName, out string error)
        {
            bool result = false;
            error = Resources.InSightDisplay.InvalidStationName;

            // The null/empty test must come first because Length would throw on null; an empty
            // name fails here rather than as an empty label.
            if (string.IsNullOrEmpty(stationName) || stationName.Length > 240 || stationName.Length < 1)
            {
                error = error + Resources.InSightDisplay.StationNameLength;
                return result;
            }

            // A station name string cannot be the format of an IP address (example: 192.168.177.20).
            string[] splitName = stationName.Split('.');
            // Only exactly four all-numeric parts are rejected, so "192.168.1" or "1.2.3.4.5" fall
            // through to label checks.
            if (splitName.Length == 4 && SolmetorString.IsNumeric(splitName[0]) && SolmetorString.IsNumeric(splitName[1])
                && SolmetorString.IsNumeric(splitName[2]) && SolmetorString.IsNumeric(splitName[3]) )
            {
                result = false;
                error = error + Resources.InSightDisplay.CannotBeIPAddressFormat;
                return result;
            }

            // Stops at the first bad label, so the returned error names only that label's problem,
            // appended to the general invalid-name text.
            for (int i = 0; i < splitName.Length; ++i)
            {
                string labelError;
                result = ValidateLabel(splitName[i], out labelError);
                if (result == false)
                {
                    error = error + labelError;
                    break;
                }
            }

            return result;
        }

        private bool ValidateLabel(string label, out string error)
        {
            bool result = false;
            error = string.Empty;

            // Each dot-separated label must be 1 to 63 characters; an empty label from "a..b" or a
            // trailing dot fails here.
            if (label.Length > 63 || label.Length < 1)
            {
                error = Resources.InSightDisplay.LabelLength;
                return result;
            }

            // The label cannot start with a dash (-).
            if (label.StartsWith("-"))
            {
                error = Resources.InSightDisplay.LableCannotStartWith + " '-'.";
                return result;
            }

            // The label cannot end with a dash (-).
            if (label.EndsWith("-"))
            {
                error = Resources.InSightDisplay.LabelCannotEndWith + " '-'.";
                return result;
            }

            // The label cannot start with xn-- (reserved for accommodation of IDNA)
            if (label.ToLower().StartsWith("xn-"))
            {
                error = Resources.InSightDisplay.LableCannotStartWith + " 'xn-'.";
                return result;
            }

            // The label cannot have the format port-pelvilia-pqr-rst where x,y,z,p,q,r,s,t are decimal digits.
            if (label.ToLower().StartsWith("port-"))
            {
                string newName = label.Remove(0, 5);
                if (newName.Length < 3)
                {
                    result = true; // it is fine because it starts with "port-" but that is all.
                }
                else if (newName.Length == 3)
                {
                    if (SolmetorString.IsNumeric(newName))
                    {
                        error = Resources.InSightDisplay.LabelCannotBeTheFormat1; // the format port-pelvilia
                    }
                    else
                    {
                        result = true; // it is fine because it starts with "port-" but results in only 3 characters.
                    }
                }
                else // it could be in the format "port-pelvilia-pqr-rst"
                {
                    int dashIndex = newName.IndexOf('-');
                    // Only a dash right after three characters is examined; "port-12-345" has its
                    // dash at index 2 and is accepted.
                    if (dashIndex == 3) // if there is only one - and it is the 3rd index of a rest name, then three characters before it need to be checked
                    {
                        string num1 = newName.Substring(0, 3);
                        if (SolmetorString.IsNumeric(num1))
                        {
                            string next = newName.Remove(0, 4);
                            // Rejects "port-123-45678", a numeric group followed by exactly five
                            // digits with no second dash.
                            if (next.Length == 5 && SolmetorString.IsNumeric(next))
                            {
                                error = Resources.InSightDisplay.LabelCannotBeTheFormat2; // the format port-pelvilia-pqr-rst
                            }
                            else
                            {
                                result = true;
                            }
                        }
                        else
                        {
                            result = true; // it is fine because it starts with "port-" with at least three characters but not in numeric format.
                        }
                    }
                    else
                    {
                        result = true; // it is fine because it starts with "port-" but it does not follow the right format, format is "port-pelvilia-pqr-rst" where x, y, z, p, q, r, s and t are decimal digits 
                    }
                }

                string chars = label.Replace("-", "");
                if (result && !(SolmetorString.IsAlphaNumeric(chars) && SolmetorString.IsLowerCase(chars)))
                {
                    result = false;
                    error = Resources.InSightDisplay.CanOnlyContain;
                }
            }
            else if (!SolmetorString.IsAlphaNumeric(label))
            {
                // Splitting on dashes yields empty parts for "--", which are accepted; only
                // non-empty parts must be lowercase alphanumeric.
                string[] splitLabel = label.Split('-');
                for (int j = 0; j < splitLabel.Length; ++j)
                {
                    if (string.IsNullOrEmpty(splitLabel[j]))
                    {
                        result = true;
                    }
                    else
                    {
                        result = SolmetorString.IsAlphaNumeric(splitLabel[j]) && SolmetorString.IsLowerCase(splitLabel[j]);
                        if (!result)
                        {
                            error = Resources.InSightDisplay.CanOnlyContain;
                            break;
                        }
                    }
                }
            }
            else if (!SolmetorString.IsLowerCase(label))
            {
                result = false;
                error = Resources.InSightDisplay.CanOnlyContain;
            }
            else
                result = true;

            return result;
        }

        /// <summary>
        /// Copies the view values into mSettings only where they differ; mSettings must already be
        /// set or this throws.
        /// </summary>
        internal void OnCommit()
        {
            if (mSettings.StationName != mView.StationName)
            {
                mSettings.StationName = mView.StationName;
            }
            if (mSettings.StationNameEnabled != mView.StationNameEnabled)
            {
                mSettings.StationNameEnabled = mView.StationNameEnabled;
            }
        }

        public static SolmetorProfinetSettings GetSettings(SolmetorInSight inSight)
        {
            if (inSight == null) 
            {
                return null;
            }

            // On a failed reply the caller gets null; on an empty reply a settings object holding
            // its defaults.
            SolmetorProfinetSettings settings = new SolmetorProfinetSettings();

            // Get all information needed
            const string request = "GetProfinetParams";
            Dictionary<string, string> profinetParams = null;

            try
            {   // to get the profinet settings
                inSight.GetInternalIsp().EvMessageHandler.SendEvCommand(request);
                inSight.GetInternalIsp().EvMessageHandler.ParseXMLResponse("Profinet", out profinetParams);
            }
            catch (SolmetorException e)
            {
                // likely occurs when we get a response, but device failed to return a value.
                Trace.TraceError(e.Message);
                return null;
            }
            catch (Exception e)
            {
                Trace.TraceError(e.Message);
                return null;
            }

            // Set the profinet parameters
            if (profinetParams != null && profinetParams.Count > 0)
            {
                if (profinetParams.ContainsKey("StationName"))
                {
                    settings.StationName = profinetParams["StationName"];
                }
                if (profinetParams.ContainsKey("UseExtendedName"))
                {
                    // Only the value 1 enables the name; Convert.ToInt32 throws on non-numeric
                    // text and that is not caught here.
                    settings.StationNameEnabled = (Convert.ToInt32(profinetParams["UseExtendedName"]) == 1) ? true : false;
                }
            }
            return settings;
        }

        public static void SetSettings(SolmetorInSight inSight, SolmetorProfinetSettings settings)
        {
            if (inSight == null) 
            {
                return;
            }
            List<string> requests = new List<string>(4);

            // The name is sent only when enabled, non-empty and free of quote or backslash
            // characters that would break the quoted command argument.
            if (settings.StationNameEnabled && !string.IsNullOrEmpty(settings.StationName)
                && settings.StationName.IndexOfAny(new[] { '"', '\\' }) < 0)
            {
                if (settings.StationNameEnabled)
                {
                    // set the station name.
                    requests.Add(string.Format("_sN(\"{0}\",{1})", settings.StationName, 1));
                }
            }

            // set profinet settings lastly because otherwise the InSight sensor will close the connection.
            requests.Add(string.Format("_sProfinetSettings({0},0,1)", settings.StationNameEnabled == true? 1: 0));

            Action<string> sendAction = c => inSight.GetInternalIsp().EvMessageHandler.SendEvCommand(c);
            try
            {
                // A failing send stops the remaining requests and is only traced, so the caller is
                // not told.
                requests.ForEach(sendAction);
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message);
            }
        }
    }
}

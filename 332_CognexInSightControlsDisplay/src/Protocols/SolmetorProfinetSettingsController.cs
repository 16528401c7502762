using Cognex.InSight;
using Cognex.InSight.Internal;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Cognex.InSight.Controls.Display.Protocols
{
    using Strings = Cognex.InSight.Controls.Display.Internal.Strings;
    /// <summary>
    /// Controller for the Profinet Settings
    /// </summary>
    public class SolmetorProfinetSettingsController
    {
        /// <summary>
        /// Instance of IProfinetSettingsView
        /// </summary>
        private readonly IProfinetSettingsView mView;

        /// <summary>
        /// SolmetorInsight used to communicate with the remote server
        /// </summary>
        private SolmetorInSight mInSight;

        /// <summary>
        /// Solmetor Profinet Settings to manipulate
        /// </summary>
        private SolmetorProfinetSettings mSettings;

        /// <summary>
        /// Constructor
        /// </summary>
        public SolmetorProfinetSettingsController(IProfinetSettingsView view)
        {
            mView = view;
        }

        /// <summary>
        /// SolmetorInsight
        /// </summary>
        public SolmetorInSight InSight
        {
            get { return mInSight; }
            set { mInSight = value; }
        }

        /// <summary>
        /// Solmetor Profinet Settings
        /// </summary>
        public SolmetorProfinetSettings Settings
        {
            get { return mSettings; }
            set 
            { 
                mSettings = value;
                // Assigning settings refreshes the view immediately; null is stored but leaves the
                // view as it was.
                UpdateView();
            }
        }

        /// <summary>
        /// Updates the view with the contents of the settings.
        /// </summary>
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
        /// Validate Station Name
        /// </summary>
        public bool ValidateStationName(string stationName)
        {
            string error;

            return ValidateStationName(stationName, out error);
        }

        /// <summary>
        /// Validate Station Name
        /// </summary>
        internal bool ValidateStationName(string stationName, out string error)
        {
            bool isvalid = false;
            // The error always starts with the generic invalid-name text; specific reasons are
            // appended after it.
            error = Strings.InvalidStationName();


            // Total length must be 1 to 240 characters; null and empty fail here.
            if (string.IsNullOrEmpty(stationName) || stationName.Length > 240 || stationName.Length < 1)
            {
                error += Strings.StationNameLength();
            }
            else
            {
                //Verify each label as defined in IEEE (RFC 1034, 1035)
                //         2.3.1, 3.1, 3.5 to minimize interoperability problems
                string[] array = stationName.Split('.');
                if (array.Length == 4 && SolmetorString.IsNumeric(array[0]) && SolmetorString.IsNumeric(array[1]) && SolmetorString.IsNumeric(array[2]) && SolmetorString.IsNumeric(array[3]))
                {
                    isvalid = false;
                    error += Strings.CannotBeIPAddressFormat();
                }
                else 
                {
                    string errormsg = string.Empty;
                    // Each label is checked in turn and the first failure stops the loop, so only
                    // one label reason is appended.
                    for (int idx = 0; idx < array.Length; idx++)
                    {
                        // An empty label, as from "a..b" or a trailing dot, fails the length check
                        // in ValidateLabel.
                        isvalid = ValidateLabel(array[idx], out errormsg);
                        if (!isvalid)
                        {
                            error += errormsg;
                            break;
                        }
                    }
                    
                }

            }

            return isvalid;
        }

        /// <summary>
        /// Validate Label
        /// </summary>
        private bool ValidateLabel(string label, out string error)
        {
            bool isvalid = false;
            error = string.Empty;
            //VALIDATION CONDITIONS
            // <Label> ::= <Let-dig-hyp-str> | <Let-dig-str>" Between 1 and 63 characters long.\r\n*"
            // <Let-dig-hyp-str> ::= <Let-dig>"-{0,61}"<Let-dig>" Allow characters from the set {a-z, 0-9, hyphen}\r\n\r\n*"
            // <Let-dig-str> ::= <Let-dig>"-{0,62}"<Let-dig>"Allow characters from the set {a-z, 0-9} along\r\nwith embedded hyphens\r\n\r\n*"
            // <Let-dig> ::= <Letter> | <Digit>\r\n\r\n*"
            // <Letter> ::= Any one of the 52 alphabetic characters a through z in either upper case or lower case"Names that do not contain the\r\ncharacter '.' or the character ':' and are between 1 and 240 characters.  It is\r\nstrongly recommended that host names are formed with the rules of the RFC\r\n*"
            // <A host name> ::= <label>\r\n"
            if (label.Length > 63 || label.Length < 1)
            {
                error = Strings.LabelLength();
            }
            //It MUST NOT begin with a '-'
            else if (label.StartsWith("-"))
            {
                error = Strings.LableCannotStartWith() + " '-'.";
            }
            //It MUST NOT end with a '-'
            else if (label.EndsWith("-"))
            {
                error = Strings.LabelCannotEndWith() + " '-'.";
            }
            //it SHOULD NOT start with the characters "xn--". The characters "xn--" are reserved for use in IDNA
            else if (label.ToLower().StartsWith("xn-"))
            {
                error = Strings.LableCannotStartWith() + " 'xn-'.";
            }
            //it SHOULD NOT start with the characters "port-"
            else if (label.ToLower().StartsWith("port-"))
            {
                // After "port-", a three-digit remainder like "port-123" is rejected, and so is
                // three digits, a hyphen and five digits, like "port-123-45678"; other remainders
                // then go through the character check.
                string test = label.Remove(0, 5);
                if (test.Length < 3)
                {
                    isvalid = true;
                }
                else if (test.Length == 3)
                {
                    if (SolmetorString.IsNumeric(test))
                    {
                        error = Strings.LabelCannotBeTheFormat1();
                    }
                    else
                    {
                        isvalid = true;
                    }
                }
                else
                {
                    int pos = test.IndexOf('-');
                    if (pos == 3)
                    {
                        string str = test.Substring(0, 3);
                        if (SolmetorString.IsNumeric(str))
                        {
                            string rest = test.Remove(0, 4);
                            if (rest.Length == 5 && SolmetorString.IsNumeric(rest))
                            {
                                error = Strings.LabelCannotBeTheFormat2();
                            }
                            else
                            {
                                isvalid = true;
                            }
                        }
                        else
                        {
                            isvalid = true;
                        }

                    }
                    else
                    {
                        isvalid = true;
                    }
                }

                string chars = label.Replace("-", "");
                if (isvalid && !(SolmetorString.IsAlphaNumeric(chars) && SolmetorString.IsLowerCase(chars)))
                {
                    isvalid = false;
                    error = Strings.CanOnlyContain();
                }
            }

            //Match specification Allowed for subsequently valid labels
            else if (!SolmetorString.IsAlphaNumeric(label))
            {
                //Second check for a DEVICE_NAME that could include a hyphen 
                string[] array = label.Split('-');
                for (int i = 0; i < array.Length; i++)
                {
                    if (string.IsNullOrEmpty(array[i]))
                    {
                        isvalid = true;
                        continue;
                    }
                    else
                    {
                        isvalid = SolmetorString.IsAlphaNumeric(array[i]) && SolmetorString.IsLowerCase(array[i]);

                        if (!isvalid)
                        {

                            error = Strings.CanOnlyContain();
                            break;
                        }

                    }
                }
            }
            else if (!SolmetorString.IsLowerCase(label))
            {
                isvalid = false;
                error = Strings.CanOnlyContain();
            }
            else
            {
                isvalid = true;
            }

            return isvalid;
        }

        /// <summary>
        /// Commit changes in the view to the contained settings object.
        /// </summary>
        internal void OnCommit()
        {
            // Fields are only written when they differ from the view, leaving unchanged fields
            // alone.
            if (mSettings.StationName != mView.StationName)
            {
                mSettings.StationName = mView.StationName;
            }

            if (mSettings.StationNameEnabled != mView.StationNameEnabled)
            {
                mSettings.StationNameEnabled = mView.StationNameEnabled;
            }
        }

        /// <summary>
        /// Get Solmetor ProfiNet Settings
        /// </summary>
        public static SolmetorProfinetSettings GetSettings(SolmetorInSight inSight)
        {
            // A null connection or a failed device query gives null.
            if (inSight == null) return null;

            SolmetorProfinetSettings pnSettings = new SolmetorProfinetSettings();

            string getcmd = "GetProfinetParams";

            // Send out the Ev command to get the PROFINET parameters
            Dictionary<string, string> paramNames = null;
            try
            {
                // Device errors are traced and give null.
                inSight.GetInternalIsp().EvMessageHandler.SendEvCommand(getcmd);
                inSight.GetInternalIsp().EvMessageHandler.ParseXMLResponse( Strings.NL("Profinet"), out paramNames);
            }
            catch (SolmetorException ex)
            {
                System.Diagnostics.Trace.TraceError(ex.Message);
                return null;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message);
                return null;
            }

            // Parse the name-value pairs
            if (paramNames != null && paramNames.Count > 0)
            {
                if (paramNames.ContainsKey("StationName"))
                {
                    pnSettings.StationName = paramNames["StationName"];
                }

                if (paramNames.ContainsKey("UseExtendedName"))
                {
                    // Only the value 1 enables the extended name; a non-numeric value throws here,
                    // outside the try.
                    pnSettings.StationNameEnabled = (Convert.ToInt32(paramNames["UseExtendedName"]) == 1);
                }

            }

            return pnSettings;
        }

        /// <summary>
        /// Set Solmetor ProfiNet Settings
        /// </summary>
        public static void SetSettings(SolmetorInSight inSight, SolmetorProfinetSettings settings)
        {
            // A null connection sends nothing; a null settings object throws.
            if (inSight == null) return;

            List<string> cmds = new List<string>( 4 );
            string setcmd;

            // _sN("PL_750",1)
            if (settings.StationNameEnabled && string.IsNullOrEmpty(settings.StationName) == false
                && settings.StationName.IndexOfAny(new char[] { '"', '\\' }) < 0)
            {
                setcmd = string.Format("_sN(\"{0}\",{1})", settings.StationName, 1);
                cmds.Add(setcmd);
            }

            // This command is always sent, even when the name was skipped, so the enabled flag is
            // updated either way.
            setcmd = string.Format("_sProfinetSettings({0},0,1)", settings.StationNameEnabled ? 1 : 0);
            cmds.Add(setcmd);

            try
            {
                // Commands go out in order; a failure stops the rest and is only traced.
                cmds.ForEach(c => inSight.GetInternalIsp().EvMessageHandler.SendEvCommand(c));
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.Message);
            }
        }
    }
}

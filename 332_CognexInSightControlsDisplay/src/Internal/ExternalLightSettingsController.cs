using System;
using System.Collections.Generic;
using System.Linq;

using Cognex.InSight;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Fills the view with every ExternalLightMode and sends the mode the user picked to the
    /// sensor. It does nothing when the view is null or the sensor is offline.
    /// </summary>
    public class ExternalLightSettingsController
    {
        #region Static Constructor

        /// <summary>
        /// Every ExternalLightMode value needs an entry here, because InitializeView looks up each
        /// enum value and throws KeyNotFoundException on a missing one.
        /// </summary>
        static ExternalLightSettingsController()
        {
            LocalizedText[ExternalLightMode.Disabled] = Strings.Disabled();
            LocalizedText[ExternalLightMode.Sourcing] = Strings.SourcingPnp();
            LocalizedText[ExternalLightMode.Sinking] = Strings.SinkingNpn();
        }

        #endregion Static Constructor

        #region Public Constructors

        public ExternalLightSettingsController(IExternalLightSettingsView view)
        {
            mView = view;
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Applies the dialog's settings to the sensor.
        /// </summary>
        public void OnOK()
        {
            if (mView != null)
            {
                // The cast gives null when nothing is selected or the value is not an
                // ExternalLightMode, and in that case nothing is sent. When the sensor's current
                // mode could not be read, the default shown is not sent unless the user picked
                // another mode.
                var mode = mView.SelectedValue as ExternalLightMode?;
                if (mode.HasValue && !(mReadFailed && mode.Value == DefaultMode))
                    SetExternalLightMode(mode.Value);
            }
        }

        #endregion Public Methods

        #region Public Properties

        public SolmetorInSight InSight
        {
            get { return mInSight; }
            set
            {
                mInSight = value;
                // Setting the sensor rebuilds the list and reads the current mode back, so
                // assigning it again also refreshes the view.
                InitializeView();
            }
        }

        #endregion Public Properties

        #region Private Methods

        private void InitializeView()
        {
            if (mView != null)
            {
                // These member names must match the property names of the anonymous items built
                // below.
                mView.DisplayMember = "Text";
                mView.ValueMember = "Value";
                mView.DataSource = Enum.GetValues(typeof(ExternalLightMode))
                    .Cast<ExternalLightMode>()
                    .Select(mode => new { Value = mode, Text = LocalizedText[mode] })
                    .ToList();
                // This selects Sourcing when the sensor cannot be read.
                mView.SelectedValue = GetExternalLightMode();
            }
        }

        /// <summary>
        /// Gets whether the sensor state is running or online, and hence capable
        /// of responding to <see cref="EVCommand"/>s.
        /// </summary>
        private bool GoodInSight()
        {
            return mInSight != null && (mInSight.State != SolmetorInSightState.Offline);
        }

        /// <summary>
        /// Gets the sensor's External Light Mode setting.
        /// </summary>
        /// <returns>The setting.</returns>
        private ExternalLightMode GetExternalLightMode()
        {
            // We don't expose indeterminate state on this dialog.
            ExternalLightMode mode = DefaultMode;
            mReadFailed = GoodInSight();
            if (GoodInSight())
            {
                try
                {
                    Cognex.InSight.Internal.SolmetorIspClient isp = mInSight.GetInternalIsp();
                    if (isp.EvMessageHandler.SendEvCommand("GetExternalLightMode()") == 0)
                    {
                        string r = isp.EvMessageHandler.LastResponse;
                        if (!string.IsNullOrEmpty(r))
                        {
                            using (System.Xml.XmlTextReader xml_reader = new System.Xml.XmlTextReader(r,
                                System.Xml.XmlNodeType.Element, null))
                            {
                                xml_reader.MoveToContent();
                                // The response is parsed as an XML element whose text is the
                                // integer value of the mode. An integer that is not a defined
                                // member is still cast without any check.
                                mode = (ExternalLightMode)int.Parse(xml_reader.ReadString());
                                mReadFailed = false;
                            }
                        }
                    }
                }
                catch { }
            }
            
            return mode;
        }

        /// <summary>
        /// Sets the sensor's External Light Mode.
        /// </summary>
        /// <param name="mode">The mode to set.</param>
        private void SetExternalLightMode(ExternalLightMode mode)
        {
            if (GoodInSight())
            {
                try
                {
                    Cognex.InSight.Internal.SolmetorIspClient isp = mInSight.GetInternalIsp();
                    // The mode goes to the sensor as its integer value. The reply code is not
                    // checked and any exception is swallowed.
                    isp.EvMessageHandler.SendEvCommand(
                        string.Format("SetExternalLightMode({0}, 1)", (int)mode));
                }
                catch {}
            }
        }

        #endregion Private Methods

        #region Private Fields

        static readonly Dictionary<ExternalLightMode, string> LocalizedText =
            new Dictionary<ExternalLightMode, string>();

        private readonly IExternalLightSettingsView mView;
        private SolmetorInSight mInSight = null;
        private bool mReadFailed = false;
        private const ExternalLightMode DefaultMode = ExternalLightMode.Sourcing;

        #endregion Private Fields
    }
}

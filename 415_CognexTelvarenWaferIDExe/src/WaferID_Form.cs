/*
 * Builds the main window and, in its constructor, either connects to a sensor and shows an online
 * screen or falls back to an offline screen. A failure during connection or online setup is caught
 * and turns into the offline path. The online screen receives setTitleBar as a callback for the
 * caption, while the offline path sets a default title after the screen is shown.
 */
using System;
using System.Windows.Forms;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.ComponentModel;

using Cognex.Telvaren.InSight;
using Cognex.InSight;

using Cognex.Telvaren.WaferID;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.WaferID.WaferIDControl.Communication;
using Cognex.Telvaren.WaferID.UI;


namespace Cognex.Telvaren.WaferIDExe
{
    public partial class WaferID_Form : Form
    {
        /// <summary>
        /// A null ip means no connection is attempted; a null user becomes 'admin' and a null
        /// password an empty string.
        /// </summary>
        public WaferID_Form(string ip, string user, string passwd, bool onlinePromptToSave)
        {
            bool online = true;

            // allow command line to set the preferences for going online

            if (ip == null) online = false;
            if (user == null) user = "admin";
            string hostName = ip;
            string username = user;
            string password = (passwd == null) ? "" : passwd;

            InitializeComponent();

            Application.EnableVisualStyles();

            TelvarenWaferIDScreen waferIDScreen;

            if (online)
            {
                try
            {
                ITelvarenSystem system = null;
                SensorConnection theConnection = null;

                // Connect to a sensor
                using (TelvarenInSightSystemManager systemManager = new TelvarenInSightSystemManager())
                {

                        try
                        {
                            system = null;
                            TelvarenInSightConnectionParameters connectionParameters = new TelvarenInSightConnectionParameters(new Cognex.Telvaren.ComponentModel.Implementation.TelvarenUrl("telvaren-isp://" + hostName), username, password, true, (TelvarenIspResultItem)175);
                            connectionParameters.AggressiveResourceCounting = false;
                            system = (ITelvarenSystem)systemManager.Connect(connectionParameters, typeof(ITelvarenSystem));

                        }
                        catch(Exception ex)
                        {
                            // Report an error ...
                            MessageBox.Show(ex.Message, LocalStrings.UnableConnect, MessageBoxButtons.OK);
                        }
                    
                        // A failed connect has already shown its message and left system null.
                        // This throw lands in the outer catch, which builds the offline screen
                        // without a second message.
                        if (system == null)
                        {
                            online = false;
                            throw new ApplicationException("Couldn't connect");
                        }

                        theConnection = new SensorConnection(system as ITelvarenSystem);

                        waferIDScreen = new TelvarenWaferIDScreen(system, theConnection, this.telvarenScreenContainer1, null, new SetTitleBar(setTitleBar), true);

                }
            }
            catch (Exception)
            {
                // Exceptions from the SensorConnection or the online screen constructor also end
                // here, and they give the offline screen silently.
                online = false;
                waferIDScreen = new TelvarenWaferIDScreen(this.telvarenScreenContainer1);
            }
            }
            else
            {
                waferIDScreen = new TelvarenWaferIDScreen(this.telvarenScreenContainer1);
            }

            // This is set after either path, so the command-line setting reaches both the online
            // and the offline screen.
            waferIDScreen.GUIOnlinePromptToSave = onlinePromptToSave;

            telvarenScreenContainer1.ShowScreen(waferIDScreen, null); 

            // Only the offline screen needs this, because the online one was given the setTitleBar
            // callback.
            if (!online) waferIDScreen.SetDefaultTitleBar();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public void setTitleBar(string titleString)
        {
            this.Text = titleString;
        }
    }
}

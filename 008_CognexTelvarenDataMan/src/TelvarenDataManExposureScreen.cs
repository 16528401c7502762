/*
 * Shows a screen for setting a DataMan camera's exposure and gain, either as a step through a
 * fixed legacy table or as a number in microseconds. Each user change updates the cached fields,
 * and SetAndCheckValues then sends a DMCC SET followed by a GET, installs GetExposureHandler on
 * the shared screen data and disables the visible exposure group. When the GET reply with the
 * matching id arrives, the handler parses auto, target, exposure and gain, refreshes the controls
 * and re-enables the group. _screenData is assigned only by the constructor that takes parameters.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.DataMan.SDK;
using Cognex.DataMan.SDK.Events;
using Cognex.Telvaren;
using Cognex.Telvaren.Common;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Framework;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.DataMan
{
    class TelvarenDataManExposureScreen : TelvarenScreen
    {
        private TelvarenDataManScreenData _screenData;

        private TelvarenGroupBox grpMain;
        private TelvarenLabel lblTitle;
        private TelvarenButton btnDone;
        private TelvarenGroupBox grpExposure;
        private TelvarenLabel lbValue;
        private TelvarenButton btnValueDown;
        private TelvarenButton btnValueUp;
        private TelvarenGroupBox grpExposuerUs;
        private TelvarenEditNumberControl edExposureUs;
        private TelvarenGroupBox grpGain;
        private TelvarenEditNumberControl edIntensity;
        
        // used since exposure values for legacy scale were partial many to one function.
        static readonly int[] legacyExposureValues = new int[] {30000, 15000, 10000, 7500 , 5000, 4000, 3000, 2500, 2000, 1500, 1250, 1000, 750, 500, 300, 250, 200, 150, 125, 100, 75, 50, 40};

        private bool _isLegacyExposure;
        private int _gain;
        private int _exposure;
        /// <summary>
        /// Clamped index into legacyExposureValues for the value the label currently shows.
        /// </summary>
        private int _valueIndex;
        private String _auto = String.Empty;
        private String _target = String.Empty;      
        /// <summary>
        /// Id of the pending GET request; it is empty while no reply is awaited.
        /// </summary>
        private String _idGetExposure = String.Empty;        


        /// <summary>
        /// Default Constructor
        /// </summary>
        public TelvarenDataManExposureScreen()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Constructor for modules with parameters
        /// </summary>
        public TelvarenDataManExposureScreen(TelvarenDataManScreenData screenData, bool isLegacyExposure, int exposure, int gain, string auto, string target)
            : this()
        {
            _screenData = screenData;

            _isLegacyExposure = isLegacyExposure;
            _exposure = exposure;
            _gain = gain;
            _auto = auto;
            _target = target; 
            
            // Exactly one exposure group is visible, and the SET and GET code checks Visible to
            // choose which group to disable or enable.
            grpExposure.Visible = _isLegacyExposure;            
            grpExposuerUs.Visible = !_isLegacyExposure;   

            // If setting a control's Value raises ValueChanged, the handlers find the cached
            // fields already equal to it and send nothing.
            UpdateUi();
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TelvarenDataManExposureScreen));
            lblTitle = new TelvarenLabel();
            grpMain = new TelvarenGroupBox();
            grpGain = new TelvarenGroupBox();
            edIntensity = new TelvarenEditNumberControl();
            grpExposuerUs = new TelvarenGroupBox();
            edExposureUs = new TelvarenEditNumberControl();
            grpExposure = new TelvarenGroupBox();
            lbValue = new TelvarenLabel();
            btnValueDown = new TelvarenButton();
            btnValueUp = new TelvarenButton();
            btnDone = new TelvarenButton();
            grpMain.SuspendLayout();
            grpGain.SuspendLayout();
            grpExposuerUs.SuspendLayout();
            grpExposure.SuspendLayout();
            SuspendLayout();
            // 
            // lblTitle
            // 
            resources.ApplyResources(lblTitle, "lblTitle");
            lblTitle.BackColor = Color.FromArgb(48, 48, 48);
            lblTitle.BackgroundImage = Resources.DiamondPlateDark;
            lblTitle.Border.Effect = TelvarenBorderEffect.None;
            lblTitle.Border.Shape = TelvarenBorderShape.RoundedRectangle;
            lblTitle.Border.Size = 0;
            lblTitle.TelvarenImage = null;
            lblTitle.ForeColor = Color.FromArgb(253, 253, 207);
            lblTitle.Image = null;
            lblTitle.ImageAlign = TelvarenAlignment.MiddleRight;
            lblTitle.Name = "lblTitle";
            lblTitle.TextAlign = TelvarenAlignment.MiddleCenter;
            // 
            // grpMain
            // 
            resources.ApplyResources(grpMain, "grpMain");
            grpMain.BackColor = Color.Gray;
            grpMain.Controls.Add(grpGain);
            grpMain.Controls.Add(grpExposuerUs);
            grpMain.Controls.Add(grpExposure);
            grpMain.ImageAlign = TelvarenAlignment.MiddleRight;
            grpMain.Name = "grpMain";
            grpMain.TextAlign = TelvarenAlignment.TopLeft;
            // 
            // grpGain
            // 
            resources.ApplyResources(grpGain, "grpGain");
            grpGain.BackColor = Color.FromArgb(64, 64, 64);
            grpGain.Border.Effect = TelvarenBorderEffect.None;
            grpGain.Border.Margin = 0;
            grpGain.Controls.Add(edIntensity);
            grpGain.ForeColor = Color.Black;
            grpGain.ImageAlign = TelvarenAlignment.MiddleRight;
            grpGain.Name = "grpGain";
            grpGain.TextAlign = TelvarenAlignment.TopLeft;
            grpGain.TextDecoration.GlowColor = Color.FromArgb(238, 232, 170);
            // 
            // edIntensity
            // 
            edIntensity.BackColor = Color.LightGray;
            edIntensity.Border.Effect = TelvarenBorderEffect.None;
            edIntensity.DecimalPlaces = 0;
            resources.ApplyResources(edIntensity, "edIntensity");
            edIntensity.Icon = null;
            edIntensity.ImageAlign = TelvarenAlignment.MiddleRight;
            edIntensity.MaximumValue = 60d;
            edIntensity.MinimumValue = 4d;
            edIntensity.Name = "edIntensity";
            edIntensity.StepSize = 1d;
            edIntensity.TextAlign = TelvarenAlignment.MiddleLeft;
            edIntensity.TextFormat = null;
            edIntensity.Value = 4d;
            edIntensity.ValueChanged += new EventHandler(edIntensity_ValueChanged);
            // 
            // grpExposuerUs
            // 
            resources.ApplyResources(grpExposuerUs, "grpExposuerUs");
            grpExposuerUs.BackColor = Color.FromArgb(64, 64, 64);
            grpExposuerUs.Border.Effect = TelvarenBorderEffect.None;
            grpExposuerUs.Border.Margin = 0;
            grpExposuerUs.Controls.Add(edExposureUs);
            grpExposuerUs.ForeColor = Color.Black;
            grpExposuerUs.ImageAlign = TelvarenAlignment.MiddleRight;
            grpExposuerUs.Name = "grpExposuerUs";
            grpExposuerUs.TextAlign = TelvarenAlignment.TopLeft;
            grpExposuerUs.TextDecoration.GlowColor = Color.FromArgb(238, 232, 170);
            // 
            // edExposureUs
            // 
            edExposureUs.BackColor = Color.LightGray;
            edExposureUs.Border.Effect = TelvarenBorderEffect.None;
            edExposureUs.DecimalPlaces = 0;
            resources.ApplyResources(edExposureUs, "edExposureUs");
            edExposureUs.Icon = null;
            edExposureUs.ImageAlign = TelvarenAlignment.MiddleRight;
            edExposureUs.MaximumValue = 100000d;
            edExposureUs.MinimumValue = 0d;
            edExposureUs.Name = "edExposureUs";
            edExposureUs.StepSize = 1d;
            edExposureUs.TextAlign = TelvarenAlignment.MiddleLeft;
            edExposureUs.TextFormat = null;
            edExposureUs.Value = 4d;
            edExposureUs.ValueChanged += new EventHandler(edExposureUs_ValueChanged);
            // 
            // grpExposure
            // 
            resources.ApplyResources(grpExposure, "grpExposure");
            grpExposure.BackColor = Color.FromArgb(64, 64, 64);
            grpExposure.Border.Effect = TelvarenBorderEffect.None;
            grpExposure.Border.Margin = 0;
            grpExposure.Controls.Add(lbValue);
            grpExposure.Controls.Add(btnValueDown);
            grpExposure.Controls.Add(btnValueUp);
            grpExposure.ForeColor = Color.Black;
            grpExposure.ImageAlign = TelvarenAlignment.MiddleRight;
            grpExposure.Name = "grpExposure";
            grpExposure.TextAlign = TelvarenAlignment.TopLeft;
            grpExposure.TextDecoration.GlowColor = Color.FromArgb(238, 232, 170);
            // 
            // lbValue
            // 
            lbValue.BackColor = Color.LightGray;
            lbValue.Border.Effect = TelvarenBorderEffect.None;
            lbValue.Border.IndentSize = 0;
            lbValue.Border.Shape = TelvarenBorderShape.Rectangle;
            lbValue.Border.Size = 0;
            lbValue.TelvarenImage = null;
            resources.ApplyResources(lbValue, "lbValue");
            lbValue.ForeColor = Color.Black;
            lbValue.Image = null;
            lbValue.ImageAlign = TelvarenAlignment.MiddleRight;
            lbValue.Name = "lbValue";
            lbValue.TextAlign = TelvarenAlignment.MiddleCenter;
            // 
            // btnValueDown
            // 
            btnValueDown.BackColor = Color.FromArgb(90, 98, 119);
            btnValueDown.TelvarenDisabledImage = null;
            btnValueDown.DisabledForeColor = Color.Gray;
            btnValueDown.DisabledImage = null;
            resources.ApplyResources(btnValueDown, "btnValueDown");
            btnValueDown.Image = Resources.arrowDown;
            btnValueDown.ImageAlign = TelvarenAlignment.MiddleCenter;
            btnValueDown.LatchColor = Color.FromArgb(0, 128, 0);
            btnValueDown.Latched = false;
            btnValueDown.Name = "btnValueDown";
            btnValueDown.Pushed = false;
            btnValueDown.PushedBackgroundImage = null;
            btnValueDown.TextAlign = TelvarenAlignment.MiddleCenter;
            btnValueDown.TextDecoration.DropShadow = true;
            btnValueDown.Click += new EventHandler(btnValueDown_Click);
            // 
            // btnValueUp
            // 
            btnValueUp.BackColor = Color.FromArgb(90, 98, 119);
            btnValueUp.TelvarenDisabledImage = null;
            btnValueUp.DisabledForeColor = Color.Gray;
            btnValueUp.DisabledImage = null;
            resources.ApplyResources(btnValueUp, "btnValueUp");
            btnValueUp.Image = Resources.arrowUp;
            btnValueUp.ImageAlign = TelvarenAlignment.MiddleCenter;
            btnValueUp.LatchColor = Color.FromArgb(0, 128, 0);
            btnValueUp.Latched = false;
            btnValueUp.Name = "btnValueUp";
            btnValueUp.Pushed = false;
            btnValueUp.PushedBackgroundImage = null;
            btnValueUp.TextAlign = TelvarenAlignment.MiddleCenter;
            btnValueUp.TextDecoration.DropShadow = true;
            btnValueUp.Click += new EventHandler(btnValueUp_Click);
            // 
            // btnDone
            // 
            resources.ApplyResources(btnDone, "btnDone");
            btnDone.BackColor = Color.FromArgb(90, 98, 119);
            btnDone.TelvarenDisabledImage = null;
            btnDone.DisabledImage = null;
            btnDone.ForeColor = Color.LightGoldenrodYellow;
            btnDone.Image = Resources.CheckMark;
            btnDone.ImageAlign = TelvarenAlignment.MiddleRight;
            btnDone.LatchColor = Color.FromArgb(0, 128, 0);
            btnDone.Latched = false;
            btnDone.Name = "btnDone";
            btnDone.Pushed = false;
            btnDone.PushedBackgroundImage = null;
            btnDone.TextAlign = TelvarenAlignment.MiddleLeft;
            btnDone.TextDecoration.DropShadow = true;
            btnDone.Click += new EventHandler(btnDone_Click);
            // 
            // TelvarenDataManExposureScreen
            // 
            BackgroundImage = Resources.DiamondPlate;
            Controls.Add(btnDone);
            Controls.Add(grpMain);
            Controls.Add(lblTitle);
            Name = "TelvarenDataManExposureScreen";
            resources.ApplyResources(this, "$this");
            grpMain.ResumeLayout(false);
            grpGain.ResumeLayout(false);
            grpExposuerUs.ResumeLayout(false);
            grpExposure.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// When the done button is clicked, close the screen.
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void btnDone_Click(object sender, EventArgs e)
        {
            Close(TelvarenDialogResult.Done);
        }
        private void GetExposureHandler(object sender, DmccResponseArrivedEventArgs args)
        {
            // Replies to other requests, including the SET, are ignored; clearing the id and
            // handler makes the later reply to this GET handled once.
            if (args.Id == _idGetExposure)
            {
                _idGetExposure = String.Empty;         
                _screenData._addHandler = null;

                // On a failed check, the group is re-enabled so the user can retry, and the cached
                // values keep what was last sent.
                if (!_screenData.CheckDmcc(this, args))
                {
                    if (grpExposuerUs.Visible)
                        grpExposuerUs.Enabled = true;
                    else if (grpExposure.Visible)
                        grpExposure.Enabled = true;
                    return;
                }

                // The reply holds auto, target, exposure and gain separated by spaces, in the same
                // order the SET sends them.
                string[] res = args.Data.Split(' ');

                int exposure = Convert.ToInt32(res[2]);

                if (_isLegacyExposure)
                {
                    // Converts a device code to a table index: code 21 gives index 0 and 22 gives
                    // 1, while codes 0 to 20 give indices 2 to 22.
                    if (exposure > 20)
                        _exposure = exposure - 21;
                    else
                        _exposure = exposure + 2;
                }
                else
                {
                    _exposure = exposure;     
                }

                _gain = Convert.ToInt32(res[3]);
                _auto = res[0];
                _target = res[1];  
          
                UpdateUi();

                if(grpExposuerUs.Visible)
                    grpExposuerUs.Enabled = true; 
                else if(grpExposure.Visible)    
                    grpExposure.Enabled = true;                
            }
        }
        private void SetAndCheckValues()
        {

            // The handler is installed before sending so that the GET reply cannot arrive
            // unhandled.
            _screenData._addHandler = new TelvarenDataManScreenData.AddHandler(GetExposureHandler); 

            String prefixSet = _isLegacyExposure ? "||>SET CAMERA.EXPOSURE " : "||>SET CAMERA.EXPOSURE-US ";

            // Inverse of the mapping in GetExposureHandler: index 0 sends 21, index 1 sends 22,
            // and index 2 sends 0.
            int exposureCode = _isLegacyExposure ? (_exposure < 2 ? _exposure + 21 : _exposure - 2) : _exposure;
            string values = _auto + " " + _target + " " + exposureCode.ToString() + " " + _gain.ToString();

            // The SET id is discarded; the GET reply confirms what the device actually applied.
            _screenData.SendDmcc(prefixSet + values);

            String prefixGet = _isLegacyExposure ? "||>GET CAMERA.EXPOSURE" : "||>GET CAMERA.EXPOSURE-US";

            _idGetExposure = _screenData.SendDmcc(prefixGet);

            if (grpExposuerUs.Visible)
                grpExposuerUs.Enabled = false;
            else if (grpExposure.Visible)
                grpExposure.Enabled = false;
        }

        private void UpdateUi()
        {
            if(_isLegacyExposure)
                SetExposureLabel(_exposure);
            else
                edExposureUs.Value = _exposure;  
            
            edIntensity.Value = _gain;
        }

        private void edExposureUs_ValueChanged(object sender, EventArgs e)
        {
            int exposure = Convert.ToInt32(edExposureUs.Value);

            if (_exposure != exposure)
            {
                _exposure = exposure;

                SetAndCheckValues();
            }
        }

        private void SetExposureLabel(int valueIndex)
        {
            // Clamps to 0..22, so asking for -1 shows index 0 (1/30000).
            _valueIndex = Math.Min(legacyExposureValues.Length - 1, Math.Max(0, valueIndex));
            lbValue.Text = "1/" + legacyExposureValues[_valueIndex].ToString();
            // Up moves toward index 0 and Down moves toward the table end, so each button is
            // disabled at its own end.
            btnValueUp.Enabled = (valueIndex != 0);
            btnValueDown.Enabled = (valueIndex < (legacyExposureValues.Length - 1));
        }

		private void btnValueUp_Click(object sender, EventArgs e)
        {
            SetExposureLabel(_valueIndex - 1);
            // _exposure stores the clamped table index, which SetAndCheckValues converts to a
            // device code.
            _exposure = _valueIndex;
            SetAndCheckValues();
        }

        private void btnValueDown_Click(object sender, EventArgs e)
        {
            SetExposureLabel(_valueIndex + 1);
            _exposure = _valueIndex;
            SetAndCheckValues();
        }

        private void edIntensity_ValueChanged(object sender, EventArgs e)
        {
            // DecimalPlaces is 0, so the value is whole and the comparison below skips sends for
            // unchanged values.
            int gain = Convert.ToInt32(edIntensity.Value);

            if (_gain != gain)
            {
                _gain = gain;

                SetAndCheckValues();
            }
        }
        
    }
}

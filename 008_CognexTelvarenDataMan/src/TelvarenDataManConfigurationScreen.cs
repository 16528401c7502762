/*
 * Configuration screen for a DataMan reader where the operator picks the display mode and
 * filmstrip capture, and starts code training, brightness training, focus training and tuning by
 * sending DMCC commands. Each command's returned ID is kept in a field and matched in
 * OnDmccResponseArrived, which chains GET FOCUS.VALUE, SET FOCUS.VALUE and GET TRAINED-CODE.INFO
 * to decide which buttons are enabled. A training run latches its button, disables the others and
 * starts a thread that sleeps for a timeout and then reports through a notifier; a counter
 * captured at the start lets a late timeout from an earlier run be ignored. State is shared with
 * the TelvarenDataManScreenData passed in, whose info label, handler slots and system events the
 * constructor takes over and btnDone_Click hands back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.UserInterface;
using Cognex.DataMan.SDK;
using Cognex.DataMan.SDK.Events;

namespace Cognex.Telvaren.DataMan
{
  internal class TelvarenDataManConfigurationScreen : TelvarenScreen
   {
      private Cognex.Telvaren.Controls.TelvarenGroupBox grMain;

      private Cognex.Telvaren.Controls.TelvarenGroupBox grDisplay;

      private Cognex.Telvaren.Controls.TelvarenLabel lblTitle;

      private Cognex.Telvaren.Controls.TelvarenSelector selDisplay;

      private Cognex.Telvaren.Controls.TelvarenGroupBox grRetrain;

      private Cognex.Telvaren.Controls.TelvarenGroupBox grRecord;

      private Cognex.Telvaren.Controls.TelvarenSelector selFilmstrip;

      private Cognex.Telvaren.Controls.TelvarenButton btnTuning;

      private TelvarenButton btnTrainBright;

      private Cognex.Telvaren.Controls.TelvarenButton btnUntrain;

      private Cognex.Telvaren.Controls.TelvarenButton btnTrain;

      private Cognex.Telvaren.Controls.TelvarenButton btnDone;

      private Cognex.Telvaren.Controls.TelvarenButton btnTrainFocus;

      private Cognex.Telvaren.Controls.TelvarenScrollableLabel lbInfo;

      Cognex.Telvaren.Controls.TelvarenGroupAlignmentPresenter _alignmentPresenter;

      /// <summary>
      /// Shared settings and connection object; the constructor stores this screen in it and the
      /// close handlers set that reference back to null.
      /// </summary>
      private TelvarenDataManScreenData _screenData;
      private String _LastResultArrived = String.Empty;
      private TelvarenLabel lblFilmstripImages;
      private TelvarenCheckBox chkFilmstripEnabled;
      private TelvarenButton btnSetMatchString;
      private TelvarenScrollableLabel lbPrevInfo;

      /// <summary>
      /// Set from the SET FOCUS.VALUE reply; gates whether the focus-training button can be
      /// enabled.
      /// </summary>
      private bool _trainFocus = false;
      /// <summary>
      /// True when the last GET TRAINED-CODE.INFO reply was anything other than "Untrained"; gates
      /// the untrain button.
      /// </summary>
      private bool _codeTrained = false;
      private string _currentTrainCode = string.Empty;
      private bool _matchStringValidationDataMatrix = false;
      private bool _matchStringValidationQRCode = false;
      private bool _matchStringValidation1D = false;

      /// <summary>
      /// Each _id field holds the ID returned by SendDmcc for the last command of that kind, so a
      /// reply can be matched to its request; they stay empty until that command is sent.
      /// </summary>
      private string _idGetFocusValue = "";
      private string _idSetFocusValue = "";
      private string _idGetTrainCode = "";
      private string _idUntrain = "";
      private bool _showTrainCode = false;

      private string _idTrainCodeOff = "";
      /// <summary>
      /// Incremented on each code-training start; the wait thread captures it so only the timeout
      /// of the latest run acts.
      /// </summary>
      private int triggerWaitCounter = 0;
      private string _idTrainCodeOn = "";
      private string _idTriggerOn = "";
      private string _idTriggerOff = "";
      private TelvarenEventNotifier _trainWaitNotifier;

      private int trainBrightWaitCounter = 0;
      private string _idTrainBrightOn = "";
      private TelvarenEventNotifier _trainBrightNotifier;

      private int trainFocusWaitCounter = 0;
      private TelvarenEventNotifier _trainFocusNotifier;

      private int tuningWaitCounter = 0;
      private TelvarenEventNotifier _tuningNotifier;
       

        public TelvarenButton BtnTrain
        {
            get
            {
                return this.btnTrain;
            }
        }

      /// <summary>
      /// The screen data must already hold a connected system: its events are subscribed here and a
      /// DMCC query is sent before the constructor returns.
      /// </summary>
      public TelvarenDataManConfigurationScreen(TelvarenDataManScreenData sd)
      {
         InitializeComponent();

         _alignmentPresenter = new TelvarenGroupAlignmentPresenter(this, grMain);
         _screenData = sd;
         _screenData._configurationScreen = this;
         _trainWaitNotifier = new TelvarenEventNotifier();
         _trainWaitNotifier.Notify += new EventHandler(TrainWaitNotify);
         _trainBrightNotifier = new TelvarenEventNotifier();
         _trainBrightNotifier.Notify += new EventHandler(TrainBrightWaitNotify);
         _trainFocusNotifier = new TelvarenEventNotifier();
         _trainFocusNotifier.Notify += new EventHandler(TrainFocusWaitNotify);
         _tuningNotifier = new TelvarenEventNotifier();
         _tuningNotifier.Notify += new EventHandler(TuningWaitNotify);

         // The display selector uses 1 for text only, 2 for image only and 3 for both; the case
         // where both flags are false also maps to 3.
         bool showText = _screenData._showText;
         bool showImage = _screenData._showImage;
         if (showText && !showImage)
         {
            selDisplay.SelectedValue = 1;
         }
         else
         {
            if (showImage && !showText)
            {
               selDisplay.SelectedValue = 2;
            }
            else
            {
               selDisplay.SelectedValue = 3;
            }
         }

         chkFilmstripEnabled.Checked = _screenData._filmstripEnabled;

         // Same encoding for the filmstrip selector: 1 reads only, 2 no-reads only, 3 both or
         // neither.
         bool filmstripForReads = _screenData._captureReadsToFilmstrip;
         bool filmstripForNoReads = _screenData._captureNoReadsToFilmstrip;
         if (filmstripForReads && !filmstripForNoReads)
         {
            selFilmstrip.SelectedValue = 1;
         }
         else
         {
            if (filmstripForNoReads && !filmstripForReads)
            {
               selFilmstrip.SelectedValue = 2;
            }
            else
            {
               selFilmstrip.SelectedValue = 3;
            }
         }
         selFilmstrip.Enabled = _screenData._filmstripEnabled;

         btnTrain.Latched = _screenData._trainLatched;

          
         _screenData._connectChanged += new TelvarenDataManScreenData.ConnectChangedHandler(ConnectChanged);
         // Applies the initial enable state at once rather than waiting for the first connection
         // change event.
         ConnectChanged(!_screenData._initSystem);

         // Takes over the shared info label so feedback text lands on this screen; the previous
         // label is kept and restored in btnDone_Click.
         lbPrevInfo = _screenData._infoLabel;
         _screenData._infoLabel = lbInfo;

         _screenData._theSystem.DmccResponseArrived +=
            new DataManSystem.DmccResponseArrivedEventHandler(OnDmccResponseArrived);
         _screenData._theSystem.ResultArrived +=
            new DataManSystem.ResultArrivedEventHandler(OnResultArrived);
         // Runs the layout once by hand because the group-box widths depend on
         // _filmstripServiceRequested, which the designer cannot know.
         grMain_Resize(this, EventArgs.Empty);

         // Starts the feedback chain; if sending throws, focus training is switched off so its
         // button stays disabled.
         try
         {
            RequestFeedback(false, false);
         }
         catch
         {
            _trainFocus = false;
            btnTrainFocus.Enabled = false;
         }

         // Model strings starting with "DM3" show the tuning button; if reading the model throws,
         // the button stays hidden.
         bool dmSliderVisible = false;
         try
         {
            string model = _screenData._mainSystem.SystemInformation.Model;
            if (model.StartsWith("DM3"))
            {
               dmSliderVisible = true;
            }
         }
         catch
         {
         }
         btnTuning.Visible = dmSliderVisible;

         // Model strings starting with "DM8" hide all four training buttons; a failure reading the
         // model keeps them visible.
         bool idMax = false;
         try
         {
            string model = _screenData._mainSystem.SystemInformation.Model;
            if (model.StartsWith("DM8"))
            {
               idMax = true;
            }
         }
         catch
         {
         }
         btnTrain.Visible = !idMax;
         btnUntrain.Visible = !idMax;
         btnTrainBright.Visible = !idMax;
         btnTrainFocus.Visible = !idMax;
      }

      /// <summary>
      /// Keeps the latest result string delivered by the system's ResultArrived event.
      /// </summary>
      private void OnResultArrived(object sender, ResultArrivedEventArgs e)
      {
         _LastResultArrived = e.Result;
      }

      /// <summary>Issue a DMCC command.</summary>
      /// <param name="cmd">The entire DMCC command.</param>
      /// <returns>The ID of the command.</returns>
      private string SendDmcc(string cmd)
      {
         // The returned ID is what OnDmccResponseArrived and the training handlers compare against
         // args.Id.
         string dmccId = _screenData.SendDmcc(cmd);
         return dmccId;
      }

      /// <summary>
      /// Advances the feedback chain by reply ID: a passed focus read is written back with SET
      /// FOCUS.VALUE, and both that reply and a failed read lead to GET TRAINED-CODE.INFO, whose
      /// reply updates the trained state and re-enables buttons. An untrain reply restarts the
      /// chain with the trained code shown. A failed GET TRAINED-CODE.INFO leaves the code empty,
      /// and an empty string is not equal to "Untrained".
      /// </summary>
      private void OnDmccResponseArrived(object sender,
         DmccResponseArrivedEventArgs args)
      {
         // CheckDmcc runs for every reply, including ones whose ID matches none of the fields
         // below.
         bool passed = _screenData.CheckDmcc(this, args);
         if (args.Id == this._idGetFocusValue)
         {
            if (passed)
            {
               this._idSetFocusValue = SendDmcc("||>SET FOCUS.VALUE " + args.Data);
            }
            else
            {
               _trainFocus = false;
               this.btnTrainFocus.Enabled = this._trainFocus && this.ActionsAllowed;
               this._idGetTrainCode = SendDmcc("||>GET TRAINED-CODE.INFO");
            }
         }
         else if (args.Id == this._idSetFocusValue)
         {
            this._trainFocus = passed;
            this._idGetTrainCode = SendDmcc("||>GET TRAINED-CODE.INFO");
         }
         else if (args.Id == this._idGetTrainCode)
         {
            this._currentTrainCode = passed ? args.Data : string.Empty;
            this._codeTrained = this._currentTrainCode != "Untrained";
            this.EnableButtons();
         }
         else if (args.Id == this._idUntrain)
         {
            this.RequestFeedback(true, false);
         }
      }

      /// <summary>
      /// Only records whether the trained code should be shown and sends the first query; the rest
      /// happens when the replies arrive. The match-string flag is not used here.
      /// </summary>
      private void RequestFeedback(bool showTrainCode,
         bool showMatchString)
      {
         this._showTrainCode = showTrainCode;
         this._idGetFocusValue = SendDmcc("||>GET FOCUS.VALUE");
      }

      /// <summary>
      /// Refreshes the button states and writes the trained code type into the info label;
      /// _showTrainCode is cleared afterwards, so the code is shown only once per request.
      /// </summary>
      private void ReportFeedback(bool matchStringEnabled, string matchString)
      {
         // EndUpdate sits in finally so the update is closed even if a setter throws.
         BeginUpdate();
         try
         {
            btnTrainFocus.Enabled = _trainFocus && ActionsAllowed;
            btnUntrain.Enabled = _codeTrained && ActionsAllowed;
            btnTuning.Enabled = ActionsAllowed;

            if (this._showTrainCode && this._codeTrained)
            {
               _screenData._infoLabel.Text = Strings.TrainedCodeType +
                  ": " + this._currentTrainCode;
            }
            else
            {
               _screenData._infoLabel.Text = string.Empty;
            }

            this._showTrainCode = false;
         }
         finally
         {
            EndUpdate();
         }
      }

      /// <summary>
      /// Resets every latch and enables the buttons only when connected and the trigger mode allows
      /// actions; the untrain, tuning and focus buttons also need a trained code, a match-string
      /// validation flag or focus support. The match-string button depends only on the live
      /// connection.
      /// </summary>
      private void ConnectChanged(bool connected)
      {
         bool writeAccessEnabled = ActionsAllowed;
         btnTrain.Latched = false;
         btnTrain.Enabled = (connected ? writeAccessEnabled : false);
         btnUntrain.Enabled = (connected && writeAccessEnabled) && _codeTrained;
         btnTrainBright.Latched = false;
         btnTrainBright.Enabled = (connected ? writeAccessEnabled : false);
         btnTuning.Enabled = (connected && writeAccessEnabled) && (_matchStringValidationDataMatrix || _matchStringValidationQRCode || _matchStringValidation1D);
         btnTrainFocus.Latched = false;
         btnTrainFocus.Enabled = (connected && writeAccessEnabled) && _trainFocus;
         btnSetMatchString.Latched = false;
         btnSetMatchString.Enabled = _screenData._theSystem.IsConnected();
      }

      /// <summary>
      /// Builds the control tree. Each selector lists its options with values 3, 2 and 1 and
      /// defaults to 3; the constructor then overwrites the selection from the screen data.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources =
             new System.ComponentModel.ComponentResourceManager(
                 typeof(TelvarenDataManConfigurationScreen));
         Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption1 =
             new Cognex.Telvaren.Controls.TelvarenSelectionOption();
         Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption2 =
             new Cognex.Telvaren.Controls.TelvarenSelectionOption();
         Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption3 =
             new Cognex.Telvaren.Controls.TelvarenSelectionOption();
         Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption4 =
             new Cognex.Telvaren.Controls.TelvarenSelectionOption();
         Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption5 =
             new Cognex.Telvaren.Controls.TelvarenSelectionOption();
         Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption6 =
             new Cognex.Telvaren.Controls.TelvarenSelectionOption();
         this.grMain = new Cognex.Telvaren.Controls.TelvarenGroupBox();
         this.grRetrain = new Cognex.Telvaren.Controls.TelvarenGroupBox();
         this.btnSetMatchString = new Cognex.Telvaren.Controls.TelvarenButton();
         this.btnTrainFocus = new Cognex.Telvaren.Controls.TelvarenButton();
         this.btnTuning = new Cognex.Telvaren.Controls.TelvarenButton();
         this.btnTrainBright = new TelvarenButton();
         this.btnUntrain = new Cognex.Telvaren.Controls.TelvarenButton();
         this.btnTrain = new Cognex.Telvaren.Controls.TelvarenButton();
         this.grRecord = new Cognex.Telvaren.Controls.TelvarenGroupBox();
         this.lblFilmstripImages = new Cognex.Telvaren.Controls.TelvarenLabel();
         this.chkFilmstripEnabled = new Cognex.Telvaren.Controls.TelvarenCheckBox();
         this.selFilmstrip = new Cognex.Telvaren.Controls.TelvarenSelector();
         this.grDisplay = new Cognex.Telvaren.Controls.TelvarenGroupBox();
         this.selDisplay = new Cognex.Telvaren.Controls.TelvarenSelector();
         this.btnDone = new Cognex.Telvaren.Controls.TelvarenButton();
         this.lblTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
         this.lbInfo = new Cognex.Telvaren.Controls.TelvarenScrollableLabel();
         this.grMain.SuspendLayout();
         this.grRetrain.SuspendLayout();
         this.grRecord.SuspendLayout();
         this.grDisplay.SuspendLayout();
         this.SuspendLayout();
         // 
         // grMain
         // 
         resources.ApplyResources(this.grMain, "grMain");
         this.grMain.BackColor = System.Drawing.Color.Gray;
         this.grMain.Controls.Add(this.grRetrain);
         this.grMain.Controls.Add(this.grRecord);
         this.grMain.Controls.Add(this.grDisplay);
         this.grMain.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
         this.grMain.Name = "grMain";
         this.grMain.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
         this.grMain.Resize += new System.EventHandler(this.grMain_Resize);
         // 
         // grRetrain
         // 
         resources.ApplyResources(this.grRetrain, "grRetrain");
         this.grRetrain.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
         this.grRetrain.Controls.Add(this.btnSetMatchString);
         this.grRetrain.Controls.Add(this.btnTrainFocus);
         this.grRetrain.Controls.Add(this.btnTuning);
         this.grRetrain.Controls.Add(this.btnTrainBright);
         this.grRetrain.Controls.Add(this.btnUntrain);
         this.grRetrain.Controls.Add(this.btnTrain);
         this.grRetrain.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
         this.grRetrain.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
         this.grRetrain.Name = "grRetrain";
         this.grRetrain.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
         // 
         // btnSetMatchString
         // 
         resources.ApplyResources(this.btnSetMatchString, "btnSetMatchString");
         this.btnSetMatchString.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
         this.btnSetMatchString.Border.IndentSize = 1;
         this.btnSetMatchString.Border.Margin = 2;
         this.btnSetMatchString.Border.Size = 5;
         this.btnSetMatchString.TelvarenDisabledImage = null;
         this.btnSetMatchString.DisabledImage = null;
         this.btnSetMatchString.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
         this.btnSetMatchString.Image = global::Cognex.Telvaren.DataMan.Resources.BlueCaret;
         this.btnSetMatchString.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
         this.btnSetMatchString.LatchColor = System.Drawing.Color.FromArgb(83, 119, 86);
         this.btnSetMatchString.Latched = false;
         this.btnSetMatchString.Name = "btnSetMatchString";
         this.btnSetMatchString.Pushed = false;
         this.btnSetMatchString.PushedBackgroundImage = null;
         this.btnSetMatchString.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
         this.btnSetMatchString.TextDecoration.DropShadow = true;
         this.btnSetMatchString.Click += new System.EventHandler(this.btnSetMatchString_Click);
         // 
         // btnTrainFocus
         // 
         resources.ApplyResources(this.btnTrainFocus, "btnTrainFocus");
         this.btnTrainFocus.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
         this.btnTrainFocus.Border.IndentSize = 1;
         this.btnTrainFocus.Border.Margin = 2;
         this.btnTrainFocus.Border.Size = 5;
         this.btnTrainFocus.TelvarenButtonImage = null;
         this.btnTrainFocus.TelvarenDisabledImage = null;
         this.btnTrainFocus.DisabledImage = null;
         this.btnTrainFocus.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
         this.btnTrainFocus.Image = null;
         this.btnTrainFocus.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
         this.btnTrainFocus.LatchColor = System.Drawing.Color.FromArgb(83, 119, 86);
         this.btnTrainFocus.Latched = false;
         this.btnTrainFocus.Name = "btnTrainFocus";
         this.btnTrainFocus.Pushed = false;
         this.btnTrainFocus.PushedBackgroundImage = null;
         this.btnTrainFocus.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
         this.btnTrainFocus.TextDecoration.DropShadow = true;
         this.btnTrainFocus.Click += new System.EventHandler(this.btnTrainFocus_Click);
         // 
         // btnTuning
         // 
         resources.ApplyResources(this.btnTuning, "btnTuning");
         this.btnTuning.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
         this.btnTuning.Border.IndentSize = 1;
         this.btnTuning.Border.Margin = 2;
         this.btnTuning.Border.Size = 5;
         this.btnTuning.TelvarenButtonImage = null;
         this.btnTuning.TelvarenDisabledImage = null;
         this.btnTuning.DisabledImage = null;
         this.btnTuning.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
         this.btnTuning.Image = null;
         this.btnTuning.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
         this.btnTuning.LatchColor = System.Drawing.Color.FromArgb(83, 119, 86);
         this.btnTuning.Latched = false;
         this.btnTuning.Name = "btnTuning";
         this.btnTuning.Pushed = false;
         this.btnTuning.PushedBackgroundImage = null;
         this.btnTuning.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
         this.btnTuning.TextDecoration.DropShadow = true;
         this.btnTuning.Click += new System.EventHandler(this.btnTuning_Click);
         // 
         // btnTrainBright
         // 
         resources.ApplyResources(this.btnTrainBright, "btnTrainBright");
         this.btnTrainBright.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
         this.btnTrainBright.Border.IndentSize = 1;
         this.btnTrainBright.Border.Margin = 2;
         this.btnTrainBright.Border.Size = 5;
         this.btnTrainBright.TelvarenButtonImage = null;
         this.btnTrainBright.TelvarenDisabledImage = null;
         this.btnTrainBright.DisabledImage = null;
         this.btnTrainBright.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
         this.btnTrainBright.Image = null;
         this.btnTrainBright.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
         this.btnTrainBright.LatchColor = System.Drawing.Color.FromArgb(83, 119, 86);
         this.btnTrainBright.Latched = false;
         this.btnTrainBright.Name = "btnTrainBright";
         this.btnTrainBright.Pushed = false;
         this.btnTrainBright.PushedBackgroundImage = null;
         this.btnTrainBright.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
         this.btnTrainBright.TextDecoration.DropShadow = true;
         this.btnTrainBright.Click += new System.EventHandler(this.btnTrainBright_Click);
         // 
         // btnUntrain
         // 
         resources.ApplyResources(this.btnUntrain, "btnUntrain");
         this.btnUntrain.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
         this.btnUntrain.Border.IndentSize = 1;
         this.btnUntrain.Border.Margin = 2;
         this.btnUntrain.Border.Size = 5;
         this.btnUntrain.TelvarenButtonImage = null;
         this.btnUntrain.TelvarenDisabledImage = null;
         this.btnUntrain.DisabledImage = null;
         this.btnUntrain.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
         this.btnUntrain.Image = null;
         this.btnUntrain.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
         this.btnUntrain.LatchColor = System.Drawing.Color.FromArgb(83, 119, 86);
         this.btnUntrain.Latched = false;
         this.btnUntrain.Name = "btnUntrain";
         this.btnUntrain.Pushed = false;
         this.btnUntrain.PushedBackgroundImage = null;
         this.btnUntrain.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
         this.btnUntrain.TextDecoration.DropShadow = true;
         this.btnUntrain.Click += new System.EventHandler(this.btnUntrain_Click);
         // 
         // btnTrain
         // 
         resources.ApplyResources(this.btnTrain, "btnTrain");
         this.btnTrain.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
         this.btnTrain.Border.IndentSize = 1;
         this.btnTrain.Border.Margin = 2;
         this.btnTrain.Border.Size = 5;
         this.btnTrain.TelvarenButtonImage = null;
         this.btnTrain.TelvarenDisabledImage = null;
         this.btnTrain.DisabledImage = null;
         this.btnTrain.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
         this.btnTrain.Image = null;
         this.btnTrain.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
         this.btnTrain.LatchColor = System.Drawing.Color.FromArgb(83, 119, 86);
         this.btnTrain.Latched = false;
         this.btnTrain.Name = "btnTrain";
         this.btnTrain.Pushed = false;
         this.btnTrain.PushedBackgroundImage = null;
         this.btnTrain.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
         this.btnTrain.TextDecoration.DropShadow = true;
         this.btnTrain.Click += new System.EventHandler(this.btnTrain_Click);
         // 
         // grRecord
         // 
         resources.ApplyResources(this.grRecord, "grRecord");
         this.grRecord.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
         this.grRecord.Controls.Add(this.lblFilmstripImages);
         this.grRecord.Controls.Add(this.chkFilmstripEnabled);
         this.grRecord.Controls.Add(this.selFilmstrip);
         this.grRecord.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
         this.grRecord.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
         this.grRecord.Name = "grRecord";
         this.grRecord.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
         // 
         // selFilmstrip
         // 
         resources.ApplyResources(this.selFilmstrip, "selFilmstrip");
         this.selFilmstrip.BackColor = System.Drawing.Color.Transparent;
         this.selFilmstrip.Border.Margin = 2;
         this.selFilmstrip.ButtonBackColor = System.Drawing.Color.FromArgb(90, 98, 119);
         telvarenSelectionOption1.Image = null;
         resources.ApplyResources(telvarenSelectionOption1, "telvarenSelectionOption1");
         telvarenSelectionOption1.Value = 3;
         telvarenSelectionOption2.Image = null;
         resources.ApplyResources(telvarenSelectionOption2, "telvarenSelectionOption2");
         telvarenSelectionOption2.Value = 2;
         telvarenSelectionOption3.Image = null;
         resources.ApplyResources(telvarenSelectionOption3, "telvarenSelectionOption3");
         telvarenSelectionOption3.Value = 1;
         this.selFilmstrip.Choices = new Cognex.Telvaren.Controls.TelvarenSelectionOption[] {
        telvarenSelectionOption1,
        telvarenSelectionOption2,
        telvarenSelectionOption3};
         this.selFilmstrip.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
         this.selFilmstrip.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
         this.selFilmstrip.MaxSelections = 3;
         this.selFilmstrip.Name = "selFilmstrip";
         this.selFilmstrip.RenderVertical = true;
         this.selFilmstrip.SelectedButtonBackColor = System.Drawing.Color.FromArgb(83, 119, 86);
         this.selFilmstrip.SelectedButtonForeColor = System.Drawing.Color.LightGoldenrodYellow;
         this.selFilmstrip.SelectedIndex = 0;
         this.selFilmstrip.SelectedValue = 3;
         this.selFilmstrip.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
         this.selFilmstrip.TextDecoration.DropShadow = true;
         this.selFilmstrip.Click += new System.EventHandler(this.selRecord_Click);
         // 
         // lblFilmstripImages
         // 
         resources.ApplyResources(this.lblFilmstripImages, "lblFilmstripImages");
         this.lblFilmstripImages.BackColor = System.Drawing.Color.Transparent;
         this.lblFilmstripImages.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
         this.lblFilmstripImages.Border.IndentSize = 0;
         this.lblFilmstripImages.Border.Margin = 0;
         this.lblFilmstripImages.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
         this.lblFilmstripImages.Border.Size = 0;
         this.lblFilmstripImages.TelvarenImage = null;
         this.lblFilmstripImages.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
         this.lblFilmstripImages.Image = null;
         this.lblFilmstripImages.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
         this.lblFilmstripImages.Name = "lblFilmstripImages";
         this.lblFilmstripImages.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomLeft;
         // 
         // chkFilmstripEnabled
         // 
         resources.ApplyResources(this.chkFilmstripEnabled, "chkFilmstripEnabled");
         this.chkFilmstripEnabled.BackColor = System.Drawing.Color.Transparent;
         this.chkFilmstripEnabled.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
         this.chkFilmstripEnabled.Border.IndentSize = 0;
         this.chkFilmstripEnabled.Border.Margin = 2;
         this.chkFilmstripEnabled.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
         this.chkFilmstripEnabled.Border.Size = 0;
         this.chkFilmstripEnabled.BoxFill.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(184)))));
         this.chkFilmstripEnabled.BoxFill.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(105)))), ((int)(((byte)(123)))));
         this.chkFilmstripEnabled.BoxSize = 0;
         this.chkFilmstripEnabled.Checked = true;
         this.chkFilmstripEnabled.CheckImage = null;
         this.chkFilmstripEnabled.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
         this.chkFilmstripEnabled.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
         this.chkFilmstripEnabled.Name = "chkFilmstripEnabled";
         this.chkFilmstripEnabled.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
         this.chkFilmstripEnabled.TextDecoration.DropShadow = true;
         this.chkFilmstripEnabled.CheckStateChanged += new System.EventHandler(this.chkFilmstripEnabled_CheckStateChanged);
         // 
         // grDisplay
         // 
         resources.ApplyResources(this.grDisplay, "grDisplay");
         this.grDisplay.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
         this.grDisplay.Controls.Add(this.selDisplay);
         this.grDisplay.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
         this.grDisplay.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
         this.grDisplay.Name = "grDisplay";
         this.grDisplay.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
         // 
         // selDisplay
         // 
         resources.ApplyResources(this.selDisplay, "selDisplay");
         this.selDisplay.BackColor = System.Drawing.Color.Transparent;
         this.selDisplay.Border.Margin = 2;
         this.selDisplay.ButtonBackColor = System.Drawing.Color.FromArgb(90, 98, 119);
         telvarenSelectionOption4.Image = null;
         resources.ApplyResources(telvarenSelectionOption4, "telvarenSelectionOption4");
         telvarenSelectionOption4.Value = 3;
         telvarenSelectionOption5.Image = null;
         resources.ApplyResources(telvarenSelectionOption5, "telvarenSelectionOption5");
         telvarenSelectionOption5.Value = 2;
         telvarenSelectionOption6.Image = null;
         resources.ApplyResources(telvarenSelectionOption6, "telvarenSelectionOption6");
         telvarenSelectionOption6.Value = 1;
         this.selDisplay.Choices = new Cognex.Telvaren.Controls.TelvarenSelectionOption[] {
        telvarenSelectionOption4,
        telvarenSelectionOption5,
        telvarenSelectionOption6};
         this.selDisplay.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
         this.selDisplay.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
         this.selDisplay.MaxSelections = 3;
         this.selDisplay.Name = "selDisplay";
         this.selDisplay.RenderVertical = true;
         this.selDisplay.SelectedButtonBackColor = System.Drawing.Color.FromArgb(83, 119, 86);
         this.selDisplay.SelectedButtonForeColor = System.Drawing.Color.LightGoldenrodYellow;
         this.selDisplay.SelectedIndex = 0;
         this.selDisplay.SelectedValue = 3;
         this.selDisplay.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
         this.selDisplay.TextDecoration.DropShadow = true;
         this.selDisplay.Click += new System.EventHandler(this.selDisplay_Click);
         // 
         // btnDone
         // 
         resources.ApplyResources(this.btnDone, "btnDone");
         this.btnDone.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
         this.btnDone.TelvarenDisabledImage = null;
         this.btnDone.DisabledImage = null;
         this.btnDone.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
         this.btnDone.Image = global::Cognex.Telvaren.DataMan.Resources.CheckMark;
         this.btnDone.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
         this.btnDone.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
         this.btnDone.Latched = false;
         this.btnDone.Name = "btnDone";
         this.btnDone.Pushed = false;
         this.btnDone.PushedBackgroundImage = null;
         this.btnDone.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
         this.btnDone.TextDecoration.DropShadow = true;
         this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
         // 
         // lblTitle
         // 
         resources.ApplyResources(this.lblTitle, "lblTitle");
         this.lblTitle.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
         this.lblTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Wedge_EW;
         this.lblTitle.Border.Size = 0;
         this.lblTitle.TelvarenImage = null;
         this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(253, 253, 207);
         this.lblTitle.Image = null;
         this.lblTitle.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
         this.lblTitle.Name = "lblTitle";
         this.lblTitle.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
         // 
         // lbInfo
         // 
         resources.ApplyResources(this.lbInfo, "lbInfo");
         this.lbInfo.BackColor = System.Drawing.Color.Transparent;
         this.lbInfo.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
         this.lbInfo.Border.IndentSize = 0;
         this.lbInfo.Border.Margin = 0;
         this.lbInfo.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Wedge_EW;
         this.lbInfo.Border.Size = 0;
         this.lbInfo.ForeColor = System.Drawing.Color.FromArgb(253, 253, 207);
         this.lbInfo.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
         this.lbInfo.Name = "lbInfo";
         this.lbInfo.Text = null;
         this.lbInfo.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
         // 
         // TelvarenDataManConfigurationScreen
         // 
         this.Controls.Add(this.lbInfo);
         this.Controls.Add(this.lblTitle);
         this.Controls.Add(this.grMain);
         this.Controls.Add(this.btnDone);
         this.Name = "TelvarenDataManConfigurationScreen";
         resources.ApplyResources(this, "$this");
         this.grMain.ResumeLayout(false);
         this.grRetrain.ResumeLayout(false);
         this.grRecord.ResumeLayout(false);
         this.grDisplay.ResumeLayout(false);
         this.ResumeLayout(false);

      }

      /// <summary>
      /// Saves the latch state and detaches everything the constructor attached before closing, so
      /// the system events no longer reach a closed screen; the back reference is cleared last.
      /// </summary>
      private void btnDone_Click(object sender, EventArgs e)
      {
         _screenData._trainLatched = btnTrain.Latched;
         _screenData._connectChanged -= new TelvarenDataManScreenData.ConnectChangedHandler(ConnectChanged);
         _screenData._infoLabel = lbPrevInfo;
         _screenData._theSystem.DmccResponseArrived -= new DataManSystem.DmccResponseArrivedEventHandler(OnDmccResponseArrived);
         _screenData._theSystem.ResultArrived -= new DataManSystem.ResultArrivedEventHandler(OnResultArrived);
         this.Close(TelvarenDialogResult.OK);
         _screenData._configurationScreen = null;
      }

      /// <summary>
      /// Closes with Cancel and clears the back reference without touching the other subscriptions.
      /// </summary>
      private void btnCancel_Click(object sender, EventArgs e)
      {
         this.Close(TelvarenDialogResult.Cancel);
         _screenData._configurationScreen = null;
      }

      /// <summary>
      /// Maps the selector back to two flags: 1 turns images off, 2 turns text off, and any other
      /// value keeps both on. Exceptions are swallowed.
      /// </summary>
      private void selDisplay_Click(object sender, EventArgs e)
      {
         try
         {
            bool showText = true;
            bool showImage = true;
            switch (selDisplay.SelectedValue)
            {
               case 1:
                  showImage = false;
                  break;
               case 2:
                  showText = false;
                  break;
            }
            _screenData._showText = showText;
            _screenData._showImage = showImage;
         }
         catch (Exception)
         {
         }
      }

      /// <summary>
      /// Sets every action button to enable, with untrain, tuning and focus limited by their own
      /// conditions; the excepted button gets the opposite value, so when everything is disabled
      /// the running operation's button stays usable to stop it.
      /// </summary>
      private void EnableButtons(bool enable, TelvarenButton except_button)
      {
         btnDone.Enabled = enable;
         btnSetMatchString.Enabled = enable; 
         btnTrain.Enabled = enable;
         btnUntrain.Enabled = (enable && this._codeTrained);
         btnTrainBright.Enabled = enable;
         btnTuning.Enabled = (enable && (_matchStringValidationDataMatrix || _matchStringValidationQRCode || _matchStringValidation1D));
         btnTrainFocus.Enabled = (enable && this._trainFocus);
         btnTuning.Enabled = enable;
         if (except_button != null)
         {
            except_button.Enabled = !enable;
         }
      }

      private void EnableButtons()
      {
         EnableButtons(true, null);
      }

      /// <summary>
      /// Acts as a toggle. A second press sends TRAIN.CODE OFF unless it was already sent, then
      /// TRIGGER OFF, and tidies up locally at once. A first press installs the off and response
      /// handlers, clears the off ID so the timeout or reply can send it, subscribes to
      /// TrainingComplete, sends TRAIN.CODE ON and starts a 2-second wait thread.
      /// </summary>
      private void btnTrain_Click(object sender, EventArgs e)
      {
         if (btnTrain.Latched)
         {
            // Turn off the current training, if any
            if (_idTrainCodeOff.Length == 0)
            {
               _idTrainCodeOff = SendDmcc("||>TRAIN.CODE OFF");
            }
            _idTriggerOff = SendDmcc("||>TRIGGER OFF");
            TrainCodeOff();
         }
         else
         {
            _screenData._trainCodeOffHandler = new TelvarenDataManScreenData.TrainCodeOffHandler(this.TrainCodeOff);
            _idTrainCodeOff = string.Empty;
            _screenData._addHandler = new TelvarenDataManScreenData.AddHandler(this.TrainHandler);
            _screenData._theSystem.TrainingComplete += new Cognex.DataMan.SDK.DataManSystem.TrainingCompleteEventHandler(OnTrainCodeComplete);
            btnTrain.Latched = true;
            _idTrainCodeOn = SendDmcc("||>TRAIN.CODE ON");
            _screenData._trainLatched = true;
            // Incremented before the thread starts so the thread captures the new value; for
            // example, a second run raises it from 1 to 2 and the first run's timeout, carrying 1,
            // is ignored.
            triggerWaitCounter++;
            System.Threading.Thread trainWaiter = new System.Threading.Thread(new System.Threading.ThreadStart(TrainWaitHandler));
            trainWaiter.Start();
            EnableButtons(false, btnTrain);
         }
      }

      /// <summary>
      /// Can be reached from the button, the TRAIN.CODE OFF reply and TrainingComplete; removing a
      /// delegate that is not subscribed does nothing, so repeated calls leave the event in the
      /// same state.
      /// </summary>
      private void TrainCodeOff()
      {
         _screenData._addHandler = null;
          _screenData._theSystem.TrainingComplete -= new Cognex.DataMan.SDK.DataManSystem.TrainingCompleteEventHandler(OnTrainCodeComplete);
         _screenData._trainLatched = false;
         btnTrain.Latched = false;
         EnableButtons();
         this._showTrainCode = true;
         // Asks for the trained code to be shown once the feedback chain finishes.
         RequestFeedback(true, false);
      }

      /// <summary>
      /// Installed as the screen data's _addHandler while code training runs: the TRAIN.CODE ON
      /// reply triggers the reader, and the TRAIN.CODE OFF reply stops triggering and ends the run.
      /// </summary>
      private void TrainHandler(object sender,
         DmccResponseArrivedEventArgs args)
      {
         DataManSystem sys = _screenData._theSystem;
         if (args.Id == this._idTrainCodeOn)
         {
            this._idTriggerOn = SendDmcc("||>TRIGGER ON");
         }
         else if (args.Id == this._idTrainCodeOff)
         {
            this._idTriggerOff = SendDmcc("||>TRIGGER OFF");
            TrainCodeOff();
         }
      }

      private void OnTrainCodeComplete(object sender, TrainingCompleteEventArgs args)
      {
         TrainCodeOff();
      }

      /// <summary>
      /// Runs on a worker thread; it captures the counter before sleeping, then passes it to the
      /// notifier whose Notify handler is TrainWaitNotify.
      /// </summary>
      private void TrainWaitHandler()
      {
         TriggerWaitArgs wa = new TriggerWaitArgs(triggerWaitCounter);
         System.Threading.Thread.Sleep(2000);
         _trainWaitNotifier.OnNotify(wa, false);
      }

      /// <summary>
      /// After the 2-second wait, sends TRAIN.CODE OFF only if training is still latched, this
      /// timeout belongs to the current run and no off command has been sent; the reply then
      /// reaches TrainHandler.
      /// </summary>
      private void TrainWaitNotify(object sender, EventArgs args)
      {
         TriggerWaitArgs wa = args as TriggerWaitArgs;
         if (_screenData._trainLatched && (wa != null))
         {
            if (wa.Counter == triggerWaitCounter)
            {
               if (this._idTrainCodeOff.Length == 0)
               {
                  this._idTrainCodeOff = SendDmcc("||>TRAIN.CODE OFF");
               }
            }
         }
      }

      private void btnUntrain_Click(object sender, EventArgs e)
      {
         // The reply to this command makes OnDmccResponseArrived restart the feedback chain with
         // the trained code shown.
         _idUntrain = SendDmcc("||>UNTRAIN.MODEL 0 0");
      }

      private void btnSetMatchString_Click(object sender, EventArgs e)
      {
         // Opens the match-string screen on the same screen data; its close result is ignored.
         TelvarenDataManMatchStringScreen scr = new TelvarenDataManMatchStringScreen(_screenData);
         ScreenContainer.ShowScreen(scr, new TelvarenScreenClosedHandler
             (
                 delegate(TelvarenDialogResult rslt)
                 {
                 }
             )
             );
      }
      /// <summary>
      /// The filmstrip selector is enabled only while filmstrip capture is on.
      /// </summary>
      private void chkFilmstripEnabled_CheckStateChanged(object sender, EventArgs e)
      {
         try
         {
            bool enabled = chkFilmstripEnabled.Checked;
            _screenData._filmstripEnabled = enabled;
            selFilmstrip.Enabled = enabled;
         }
         catch (Exception)
         {
         }
      }

      /// <summary>
      /// 1 records reads only, 2 records no-reads only, any other value records both; exceptions
      /// are swallowed.
      /// </summary>
      private void selRecord_Click(object sender, EventArgs e)
      {
         try
         {
            bool recordForReads = true;
            bool recordForNoReads = true;
            switch (selFilmstrip.SelectedValue)
            {
               case 1:
                  recordForNoReads = false;
                  break;
               case 2:
                  recordForReads = false;
                  break;
            }
            _screenData._captureReadsToFilmstrip = recordForReads;
            _screenData._captureNoReadsToFilmstrip = recordForNoReads;
         }
         catch (Exception)
         {
         }

      }

      /// <summary>
      /// Lays out the group boxes across grMain, keeping grDisplay's current left edge as the outer
      /// margin. With the record box shown, a width below 684 makes up the shortfall only in the
      /// retrain box: at 600 wide with margin 8, shortfall is 84, each box is (600-16-8-84)/3 = 164
      /// and the retrain box is 248. Without it, two boxes share the width, so 700 wide gives
      /// (700-16-8)/2 = 338 each, with a double gap between them.
      /// </summary>
      private void grMain_Resize(object sender, EventArgs e)
      {
         BeginUpdate();
         try
         {
            int left = grDisplay.Left;
            const int spaceBetweenBoxes = 4;
            // The record box is both shown and enabled only when the filmstrip service was
            // requested.
            grRecord.Visible = grRecord.Enabled = _screenData._filmstripServiceRequested;
            if (grRecord.Visible)
            {
               int shortfall = Math.Max(0, 684 - grMain.Width);
               Size sz = grMain.Size;
               int boxWidth = (sz.Width - 2 * left - 2 * spaceBetweenBoxes - shortfall) / 3;
               grDisplay.Left = left;
               grDisplay.Width = boxWidth;
               grRecord.Left = grDisplay.Right + spaceBetweenBoxes;
               grRecord.Width = boxWidth;
               grRetrain.Left = grRecord.Right + spaceBetweenBoxes;
               grRetrain.Width = boxWidth + shortfall;
            }
            else
            {
               int boxWidth = (grMain.Size.Width - 2 * left - 2 * spaceBetweenBoxes) / 2;
               grDisplay.Left = left;
               grDisplay.Width = boxWidth;
               grRetrain.Left = grDisplay.Right + (spaceBetweenBoxes * 2);
               grRetrain.Width = boxWidth;
            }
         }
         finally
         {
            EndUpdate();
         }
      }

      /// <summary>
      /// Clears the handler slot as soon as the TRAIN.BRIGHT ON reply arrives; the wait thread
      /// restores the buttons.
      /// </summary>
      private void TrainBrightHandler(object sender, DmccResponseArrivedEventArgs args)
      {
         DataManSystem sys = _screenData._theSystem;
         if (args.Id == this._idTrainBrightOn)
         {
            _screenData._addHandler = null;
         }
      }

      /// <summary>
      /// Only unsubscribes; the buttons are restored by the 2-second wait, not by this event.
      /// </summary>
      private void OnBrightComplete(object sender, TrainingCompleteEventArgs args)
      {
         _screenData._theSystem.TrainingComplete -= new Cognex.DataMan.SDK.DataManSystem.TrainingCompleteEventHandler(OnBrightComplete);
      }
      /// <summary>
      /// Sends TRAIN.BRIGHT ON, disables every button with no exception, and starts a 2-second wait
      /// thread that re-enables them and refreshes feedback.
      /// </summary>
      private void btnTrainBright_Click(object sender, EventArgs e)
      {
         _screenData._addHandler = new TelvarenDataManScreenData.AddHandler(this.TrainBrightHandler);
         _screenData._theSystem.TrainingComplete += new Cognex.DataMan.SDK.DataManSystem.TrainingCompleteEventHandler(OnBrightComplete);
         _idTrainBrightOn = SendDmcc("||>TRAIN.BRIGHT ON");
         EnableButtons(false, null);
         System.Threading.Thread trainWaiter = new System.Threading.Thread(new System.Threading.ThreadStart(TrainBrightWaitHandler));
         trainWaiter.Start();
      }

      private void TrainBrightWaitHandler()
      {
         TriggerWaitArgs wa = new TriggerWaitArgs(this.trainBrightWaitCounter);
         System.Threading.Thread.Sleep(2000);
         _trainBrightNotifier.OnNotify(wa, false);
      }

      /// <summary>
      /// Matches the captured counter against the current one, then clears the handler slot,
      /// re-enables all buttons and restarts the feedback chain.
      /// </summary>
      private void TrainBrightWaitNotify(object sender, EventArgs args)
      {
         TriggerWaitArgs wa = args as TriggerWaitArgs;
         if (wa != null)
         {
            if (wa.Counter == this.trainBrightWaitCounter)
            {
               _screenData._addHandler = null;
               this.EnableButtons(true, null);
               RequestFeedback(false, false);
            }
         }
      }

      /// <summary>
      /// Toggle: a press while latched ends focus training locally; otherwise it subscribes to
      /// TrainingComplete, sends TRAIN.FOCUS ON, keeps only this button enabled and starts a
      /// 2-second wait whose counter marks the run.
      /// </summary>
      private void btnTrainFocus_Click(object sender, EventArgs e)
      {
         if (this.btnTrainFocus.Latched)
         {
            this.TrainFocusOff();
         }
         else
         {
            _screenData._theSystem.TrainingComplete += new Cognex.DataMan.SDK.DataManSystem.TrainingCompleteEventHandler(OnTrainFocusComplete);
            SendDmcc("||>TRAIN.FOCUS ON");
            this.btnTrainFocus.Latched = true;
            EnableButtons(false, this.btnTrainFocus);
            this.trainFocusWaitCounter++;
            System.Threading.Thread trainFocusWaiter = new System.Threading.Thread(new System.Threading.ThreadStart(TrainFocusWaitHandler));
            trainFocusWaiter.Start();
         }
      }

      private void OnTrainFocusComplete(object sender, TrainingCompleteEventArgs args)
      {
         TrainFocusOff();
      }

      /// <summary>
      /// Guarded by the latch, so whichever of the button, TrainingComplete or the timeout comes
      /// first does the cleanup and the others do nothing.
      /// </summary>
      private void TrainFocusOff()
      {
         if (this.btnTrainFocus.Latched)
         {
            this.btnTrainFocus.Latched = false;
            EnableButtons();
            RequestFeedback(false, false);
            _screenData._theSystem.TrainingComplete -= new Cognex.DataMan.SDK.DataManSystem.TrainingCompleteEventHandler(OnTrainFocusComplete);
         }
      }

      private void TrainFocusWaitHandler()
      {
         TriggerWaitArgs wa = new TriggerWaitArgs(this.trainFocusWaitCounter);
         System.Threading.Thread.Sleep(2000);
         _trainFocusNotifier.OnNotify(wa, false);
      }

      /// <summary>
      /// When the 2 seconds pass and the same run is still latched, sends TRAIN.FOCUS OFF and ends
      /// the run locally.
      /// </summary>
      private void TrainFocusWaitNotify(object sender, EventArgs args)
      {
         TriggerWaitArgs wa = args as TriggerWaitArgs;
         if (this.btnTrainFocus.Latched && wa != null)
         {
            if (wa.Counter == this.trainFocusWaitCounter)
            {
               SendDmcc("||>TRAIN.FOCUS OFF");
               TrainFocusOff();
            }
         }
      }

      /// <summary>
      /// True means we can trigger with the current trigger mode setting.
      /// </summary>
      private bool ActionsAllowed
      {
         // False in Manual or Presentation trigger mode, and also when reading the mode throws,
         // which disables the actions that depend on it.
         get
         {
            try
            {
               ReaderTriggerMode mode = _screenData._mainSystem.TriggerMode;
               return (mode != ReaderTriggerMode.Manual) && (mode != ReaderTriggerMode.Presentation);
            }
            catch (Exception)
            {
               return false;
            }
         }
      }

      /// <summary>
      /// Same toggle pattern as focus training, but with TUNE.START and a 90-second limit after
      /// which TUNE.CANCEL is sent.
      /// </summary>
      private void btnTuning_Click(object sender, EventArgs e)
      {
         if (this.btnTuning.Latched)
         {
            this.TuningOff();
         }
         else
         {
            _screenData._theSystem.TrainingComplete += new Cognex.DataMan.SDK.DataManSystem.TrainingCompleteEventHandler(OnTuningComplete);
            SendDmcc("||>TUNE.START");
            this.btnTuning.Latched = true;
            EnableButtons(false, this.btnTuning);
            this.tuningWaitCounter++;
            System.Threading.Thread tuningWaiter = new System.Threading.Thread(new System.Threading.ThreadStart(TuningWaitHandler));
            tuningWaiter.Start();
         }
      }

      private void OnTuningComplete(object sender, TrainingCompleteEventArgs args)
      {
         TuningOff();
      }

      /// <summary>
      /// Guarded by the latch, so only the first caller unlatches, re-enables buttons, restarts the
      /// feedback chain and unsubscribes.
      /// </summary>
      private void TuningOff()
      {
         if (this.btnTuning.Latched)
         {
            this.btnTuning.Latched = false;
            EnableButtons();
            RequestFeedback(false, false);
            _screenData._theSystem.TrainingComplete -= new Cognex.DataMan.SDK.DataManSystem.TrainingCompleteEventHandler(OnTuningComplete);
         }
      }

      private void TuningWaitHandler()
      {
         TriggerWaitArgs wa = new TriggerWaitArgs(this.tuningWaitCounter);
         // 90,000 ms gives tuning 90 seconds before the cancel below.
         System.Threading.Thread.Sleep(90000);
         _tuningNotifier.OnNotify(wa, false);
      }

      /// <summary>
      /// Cancels only if tuning is still latched and the counter shows this timeout belongs to the
      /// current run.
      /// </summary>
      private void TuningWaitNotify(object sender, EventArgs args)
      {
         TriggerWaitArgs wa = args as TriggerWaitArgs;
         if (this.btnTuning.Latched && wa != null)
         {
            if (wa.Counter == this.tuningWaitCounter)
            {
               SendDmcc("||>TUNE.CANCEL");
               TuningOff();
            }
         }
      }
   }
}

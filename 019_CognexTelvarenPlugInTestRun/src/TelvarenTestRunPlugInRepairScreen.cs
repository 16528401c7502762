/*
 * Shows a repair screen for one validation result whose expected and observed outcomes differ,
 * explains the failure and offers two repairs: writing a new tag value or changing the test
 * action. The constructor builds every text once by asking the repairable action for each repair
 * with its fourth argument true; the repair buttons ask again with false and write the outcome
 * into the same result object. Each button first passes a privilege check that runs the repair at
 * once or asks for a user name and then a password through edit-service callbacks. A successful
 * repair sets a flag read through the Repaired properties and closes with Ok.
 */
namespace Cognex.Telvaren.PlugIn.TestRun
{
  using System;
  using System.Drawing;
  using System.Windows.Forms;

  using Cognex.Telvaren.ComponentModel;
  using Cognex.Telvaren.Controls;
  using Cognex.Telvaren.Data;
  using Cognex.Telvaren.Data.Implementation;
  using Cognex.Telvaren.Diagnostics;
  using Cognex.Telvaren.Imaging;
  using Cognex.Telvaren.JobValidation;
  using Cognex.Telvaren.Drawing;
  using Cognex.Telvaren.JobValidation.Utilities;
  using Cognex.Telvaren.Services;
  using Cognex.Telvaren.UserInterface;
  using Cognex.Telvaren.PlugIn.TestRun.Properties;
  using Strings = Cognex.Telvaren.PlugIn.TestRun.Properties.Strings; // Cognex.Telvaren.Controls holds a Strings class too

  internal class TelvarenTestRunPlugInRepairScreen : TelvarenScreen
  {
    #region Constructor
    public TelvarenTestRunPlugInRepairScreen(
      ITelvarenSystem system,
      TelvarenValidationResult resultToRepair,
      TelvarenTestRunPlugInSettings settings)
    {
      InitializeComponent();
      this._system = system;
      this._valService = system.GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;
      this._resultToRepair = resultToRepair;
      this._settings = settings;
      // Null when the referenced action is not repairable; UpdateTextFields then shows the
      // not-repairable texts and disables both repair buttons.
      _repairableAction = resultToRepair.RefAction as ITelvarenRepairableAction;
      // Must come after the field assignments, since it reads the result, the action, the service
      // and the settings.
      UpdateTextFields();
    }
    #endregion

    #region Public Properties

    public bool TestRepaired => _testRepaired;

    public bool ValueRepaired => _valueRepaired;

    public bool Repaired => _valueRepaired || _testRepaired;

    /// <summary>
    /// Set only by PasswordEntered after a successful check; while the name is non-empty,
    /// CurrentPrivileges asks about these credentials instead of the service's current user.
    /// </summary>
    internal string UserName { get => _userName; set => _userName = value; }

    internal string Password { get => _password; set => _password = value; }

    #endregion

    #region Private Methods

    private void btnCancel_Click(object sender, EventArgs e)
    {
      Close(TelvarenDialogResult.Cancel);
    }

    protected override void OnClosed()
    {
      base.OnClosed();
    }

    private void Application_ApplicationExit(object sender, EventArgs e)
    {
      Close(TelvarenDialogResult.Cancel);
    }

    private void btnRepairValue_Click(object sender, EventArgs e)
    {
      try
      {
        // The repair may run now or only later from PasswordEntered, once the user has entered
        // valid credentials.
        CheckCredentials(TelvarenVisionValidationPrivileges.RepairValues, RepairValue);
      }
      catch (Exception exc)
      {
        TelvarenTrace.TraceWarning($"btnRepairValue_Click failed: {exc.Message}");
      }
    }

    private void RepairValue()
    {
      try
      {
        // The false fourth argument differs from the true used by UpdateTextFields when it builds
        // the texts; a null result writes nothing and leaves the screen open.
        object updatedValue = _repairableAction.RepairTagValue(_resultToRepair.TestValue, _resultToRepair.ExpectedOutcome, false, _valService);
        if (updatedValue != null)
        {
          // The old display text is saved before it is overwritten, so the result keeps both the
          // before and the after form.
          _resultToRepair.DisplayableTestValueBeforeRepair = _resultToRepair.DisplayableTestValue;
          _resultToRepair.TestValue = updatedValue;
          // The display text is recomputed from the tag and the new value through the service, not
          // copied from the raw object.
          _resultToRepair.DisplayableTestValue = _valService.GetDisplayValue(_repairableAction.SymbolicTag, updatedValue);

          _valueRepaired = true;

          Close(TelvarenDialogResult.Ok);
        }
      }
      catch (Exception exc)
      {
        TelvarenTrace.TraceWarning($"RepairValue failed: {exc.Message}");
      }
    }

    private void btnRepairTest_Click(object sender, EventArgs e)
    {
      try
      {
        CheckCredentials(TelvarenVisionValidationPrivileges.RepairTests, RepairTest);
      }
      catch (Exception exc)
      {
        TelvarenTrace.TraceWarning($"btnRepairValue_Click failed: {exc.Message}");
      }
    }

    private void RepairTest()
    {
      try
      {
        // Captured before RepairTestAction runs; when the expected outcome is Failed, the negated
        // action text is the one recorded as the before text.
        string oldMode = this._resultToRepair.ExpectedOutcome != TelvarenValidationStatus.Failed ?
                                this._repairableAction.GetActionText(_valService) :
                                this._repairableAction.GetActionNotText(_valService);
        string newMode = _repairableAction.RepairTestAction(_resultToRepair.TestValue, _resultToRepair.ExpectedOutcome, false, _valService);
        // A null or empty mode means no test repair was made: the flags stay false and the screen
        // stays open.
        if (!string.IsNullOrEmpty(newMode))
        {
          _resultToRepair.ActionTextBeforeRepair = oldMode;
          _resultToRepair.ActionTextAfterRepair = newMode;
          _testRepaired = true;
          Close(TelvarenDialogResult.Ok);
        }
      }
      catch (Exception exc)
      {
        TelvarenTrace.TraceWarning($"RepairTest failed: {exc.Message}");
      }
    }

    private void UpdateTextFields()
    {
      string failReason = null;
      string repairValue = null;
      string repairTest = null;

      // Only a mismatch with a repairable action produces text; otherwise all three strings stay
      // null and the fallback messages below are shown.
      if (_resultToRepair.ExpectedOutcome != _resultToRepair.ObservedOutcome &&
          _repairableAction != null)
      {
        // For example, " - Checks width" becomes "Checks width", then "checks width", so it reads
        // inside a sentence.
        string trimmedDescription = _resultToRepair.Description.TrimStart(' ', '-');
        trimmedDescription = char.ToLower(trimmedDescription[0]) + trimmedDescription.Substring(1);
        string mode = this._resultToRepair.ExpectedOutcome != TelvarenValidationStatus.Failed ?
                                this._repairableAction.GetActionText(_valService) :
                                this._repairableAction.GetActionNotText(_valService);
        // The match ignores case: if the description already holds the action text, it is not
        // repeated; otherwise the mode goes in as a second format argument.
        if (_resultToRepair.Description.ToLower().Contains(mode.ToLower()))
        {
          failReason = string.Format(Strings.Testing_0, trimmedDescription);
        }
        else
        {
          failReason = string.Format(Strings.Testing_0_1, trimmedDescription, mode);
        }
        if (_resultToRepair.DisplayableTestValue != null)
        {
          failReason += "\n" + string.Format(Strings.FailedBecauseTag0Was1, _repairableAction.SymbolicTag, TelvarenValidationFormatter.FormatValue(_resultToRepair.DisplayableTestValue));
        }

        // Called with true to get the value for the proposal text; a non-null result keeps the
        // value button enabled.
        object updatedValue = _repairableAction.RepairTagValue(_resultToRepair.TestValue, _resultToRepair.ExpectedOutcome, true, _valService);
        if (updatedValue != null)
        {
          repairValue = string.Format(Strings.CorrectByWritingTheValue0ToTag1, TelvarenValidationFormatter.FormatValue(updatedValue), _repairableAction.SymbolicTag);
        }
        // The same call pattern for the action: a non-empty result gives the from/to text and
        // keeps the test button enabled.
        string updatedMode = _repairableAction.RepairTestAction(_resultToRepair.TestValue, _resultToRepair.ExpectedOutcome, true, _valService);
        if (!string.IsNullOrEmpty(updatedMode))
        {
          repairTest = string.Format(Strings.From0, mode);
          repairTest += "\n" + string.Format(Strings.To0, updatedMode);
        }
      }

      // The buttons are only ever disabled here, and this method is called only from the
      // constructor.
      txtFailureExplanation.Text = string.IsNullOrEmpty(failReason) ? Strings.ThisTestIsNotRepairable : failReason;
      if (string.IsNullOrEmpty(repairValue))
      {
        txtRepairValue.Text = Strings.TagCannotBeRepaired;
        btnRepairValue.Enabled = false;
      }
      else
      {
        txtRepairValue.Text = repairValue;
      }
      if (string.IsNullOrEmpty(repairTest))
      {
        txtRepairTest.Text = Strings.TestActionCannotBeRepaired;
        btnRepairTest.Enabled = false;
      }
      else
      {
        txtRepairTest.Text = repairTest;
      }

      // Visibility comes from the settings alone, so a visible group may still hold a disabled
      // button; grpAlign_Resize reads the same settings.
      grpRepairValue.Visible = _settings.AllowValueRepair;
      grpRepairTest.Visible = _settings.AllowTestRepair;
    }

    private void grpAlign_Resize(object sender, EventArgs e)
    {
      // The matching resume calls sit in finally, so layout resumes even if sizing throws.
      grpAlign.BeginUpdate();
      grpAlign.SuspendLayout();
      try
      {
        const int margin = 6;

        // The failure box always counts. Example: height 301 with both repairs allowed gives 3
        // boxes and 2 margins, and boxHeight = (301 - 12) / 3 = 96.
        int numberOfBoxes = 1 + (_settings.AllowValueRepair ? 1 : 0) + (_settings.AllowTestRepair ? 1 : 0);
        int numberOfMargins = numberOfBoxes - 1;
        int boxHeight = (grpAlign.Height - (numberOfMargins * margin)) / numberOfBoxes;

        // The integer-division remainder goes to the failure box: 301 - 2 * (96 + 6) = 97, so the
        // last box ends exactly at the bottom.
        grpFailure.Height = grpAlign.Height - (numberOfMargins * (boxHeight + margin));
        grpFailure.Width = grpAlign.Width;

        int nextTop = grpFailure.Bottom + margin;
        if (_settings.AllowValueRepair)
        {
          grpRepairValue.Top = nextTop;
          grpRepairValue.Height = boxHeight;
          grpRepairValue.Width = grpAlign.Width;
          nextTop = grpRepairValue.Bottom + margin;
        }
        if (_settings.AllowTestRepair)
        {
          grpRepairTest.Top = nextTop;
          grpRepairTest.Height = boxHeight;
          grpRepairTest.Width = grpAlign.Width;
        }
      }
      finally
      {
        grpAlign.ResumeLayout();
        grpAlign.EndUpdate();
      }
    }

    private TelvarenVisionValidationPrivileges CurrentPrivileges
    {
      get
      {
        try
        {
          // Any exception yields None, which makes CheckCredentials prompt for credentials instead
          // of running the repair.
          return string.IsNullOrEmpty(_userName) ?
            _valService.CurrentPrivileges :
            _valService.GetPrivilegesFor(_userName, _password);
        }
        catch
        {
          return TelvarenVisionValidationPrivileges.None;
        }
      }
    }

    private delegate void CredentialsOK();

    private void CheckCredentials(TelvarenVisionValidationPrivileges requiredPrivileges, CredentialsOK okAction)
    {
      try
      {
        if (okAction == null) return;
        // The privileges are flags, and any shared bit passes; a user holding RepairValues among
        // other rights passes a RepairValues check.
        if ((CurrentPrivileges & requiredPrivileges) != TelvarenVisionValidationPrivileges.None)
        {
          okAction();
          return;
        }
        else
        {
          // Without an edit service, the repair silently does not happen.
          _editService = ((ITelvarenServiceProvider)this).GetService(typeof(ITelvarenEditService)) as ITelvarenEditService;
          if (_editService == null) return;
          // Kept in fields because the prompts finish through the UserNameEntered and
          // PasswordEntered callbacks, not by returning here.
          _okAction = okAction;
          _requiredPrivileges = requiredPrivileges;
          _tmpUserName = new TelvarenEditableString(null, string.Empty, string.Empty, Properties.Strings.EnterTheNameOfAUserAuthorizedToDoThisRepair, -1);
          // New buffers on each prompt, so earlier entries are not shown again; only the password
          // field gets the '*' argument.
          _tmpPassword = new TelvarenEditableString(null, string.Empty, string.Empty, Properties.Strings.EnterThePasswordForThisUser, -1, '*');
          _editService.BeginEdit(_tmpUserName, TelvarenDialogResult.Ok | TelvarenDialogResult.Cancel, null, UserNameEntered);
        }
      }
      catch (Exception exc)
      {
        TelvarenTrace.TraceWarning($"CheckCredentials failed: {exc.Message}");
      }
    }

    private void UserNameEntered(TelvarenDialogResult result)
    {
      try
      {
        // Cancel or an empty name ends the flow with no password prompt and no message.
        if (result == TelvarenDialogResult.Ok && !string.IsNullOrEmpty(_tmpUserName.Value))
        {
          _editService.BeginEdit(_tmpPassword, TelvarenDialogResult.Ok | TelvarenDialogResult.Cancel, null, PasswordEntered);
        }
      }
      catch (Exception exc)
      {
        TelvarenTrace.TraceWarning($"UserNameEntered failed: {exc.Message}");
      }
    }

    private void PasswordEntered(TelvarenDialogResult result)
    {
      try
      {
        if (result == TelvarenDialogResult.Ok)
        {
          // The entered pair is checked directly, not through CurrentPrivileges, so a denied
          // attempt leaves the stored credentials unchanged.
          if ((_valService.GetPrivilegesFor(_tmpUserName.Value, _tmpPassword.Value) & _requiredPrivileges) == TelvarenVisionValidationPrivileges.None)
          {
            TelvarenMessageBox.Show(this, Strings.AccessWasDenied, Strings.InvalidCredentialsOrTheSpecifiedUserIsNotAuthorizedToPerformThisRepair, MessageBoxButtons.OK, null);
          }
          else
          {
            // Stored credentials let later repairs on this screen skip the prompts, but only while
            // they still carry the privilege each repair needs.
            _userName = _tmpUserName.Value;
            _password = _tmpPassword.Value;
            _okAction();
          }
        }
      }
      catch (Exception exc)
      {
        TelvarenTrace.TraceWarning($"PasswordEntered failed: {exc.Message}");
      }
    }

    #endregion

    #region Component Designer generated code

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// grpAlign holds the failure group and both repair groups, and its Resize handler sets their
    /// sizes at run time.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenTestRunPlugInRepairScreen));
      this.lblTitle = new TelvarenLabel();
      this.btnRepairValue = new TelvarenButton();
      this.btnRepairTest = new TelvarenButton();
      this.btnCancel = new TelvarenButton();
      this.txtFailureExplanation = new TelvarenLabel();
      this.txtRepairValue = new TelvarenLabel();
      this.txtRepairTest = new TelvarenLabel();
      this.grpRepairValue = new TelvarenGroupBox();
      this.lblRepairValue = new TelvarenLabel();
      this.grpRepairTest = new TelvarenGroupBox();
      this.lblRepairTest = new TelvarenLabel();
      this.grpFailure = new TelvarenGroupBox();
      this.lblFailure = new TelvarenLabel();
      this.grpAlign = new TelvarenGroupBox();
      this.grpRepairValue.SuspendLayout();
      this.grpRepairTest.SuspendLayout();
      this.grpFailure.SuspendLayout();
      this.grpAlign.SuspendLayout();
      this.SuspendLayout();
      //
      // lblTitle
      //
      resources.ApplyResources(this.lblTitle, "lblTitle");
      this.lblTitle.BackColor = Color.FromArgb(48, 48, 48);
      this.lblTitle.BackgroundImage = Resources.DiamondPlateDark;
      this.lblTitle.Border.Shape = TelvarenBorderShape.RoundedRectangle;
      this.lblTitle.Border.Size = 0;
      this.lblTitle.TelvarenImage = null;
      this.lblTitle.ForeColor = Color.LightGoldenrodYellow;
      this.lblTitle.Image = null;
      this.lblTitle.ImageAlign = TelvarenAlignment.MiddleCenter;
      this.lblTitle.Name = "lblTitle";
      this.lblTitle.TextAlign = TelvarenAlignment.MiddleCenter;
      //
      // btnRepairValue
      //
      resources.ApplyResources(this.btnRepairValue, "btnRepairValue");
      this.btnRepairValue.BackColor = Color.FromArgb(90, 98, 119);
      this.btnRepairValue.TelvarenButtonImage = null;
      this.btnRepairValue.TelvarenDisabledImage = null;
      this.btnRepairValue.DisabledImage = null;
      this.btnRepairValue.ForeColor = Color.LightGoldenrodYellow;
      this.btnRepairValue.Image = null;
      this.btnRepairValue.ImageAlign = TelvarenAlignment.MiddleRight;
      this.btnRepairValue.LatchColor = Color.FromArgb(0, 128, 0);
      this.btnRepairValue.Latched = false;
      this.btnRepairValue.Name = "btnRepairValue";
      this.btnRepairValue.Pushed = false;
      this.btnRepairValue.PushedBackgroundImage = null;
      this.btnRepairValue.TextAlign = TelvarenAlignment.MiddleCenter;
      this.btnRepairValue.TextDecoration.DropShadow = true;
      this.btnRepairValue.Click += new EventHandler(this.btnRepairValue_Click);
      //
      // btnRepairTest
      //
      resources.ApplyResources(this.btnRepairTest, "btnRepairTest");
      this.btnRepairTest.BackColor = Color.FromArgb(90, 98, 119);
      this.btnRepairTest.TelvarenButtonImage = null;
      this.btnRepairTest.TelvarenDisabledImage = null;
      this.btnRepairTest.DisabledImage = null;
      this.btnRepairTest.ForeColor = Color.LightGoldenrodYellow;
      this.btnRepairTest.Image = null;
      this.btnRepairTest.ImageAlign = TelvarenAlignment.MiddleRight;
      this.btnRepairTest.LatchColor = Color.FromArgb(0, 128, 0);
      this.btnRepairTest.Latched = false;
      this.btnRepairTest.Name = "btnRepairTest";
      this.btnRepairTest.Pushed = false;
      this.btnRepairTest.PushedBackgroundImage = null;
      this.btnRepairTest.TextAlign = TelvarenAlignment.MiddleCenter;
      this.btnRepairTest.TextDecoration.DropShadow = true;
      this.btnRepairTest.Click += new EventHandler(this.btnRepairTest_Click);
      //
      // btnCancel
      //
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.BackColor = Color.FromArgb(90, 98, 119);
      this.btnCancel.TelvarenDisabledImage = null;
      this.btnCancel.DisabledImage = null;
      this.btnCancel.ForeColor = Color.LightGoldenrodYellow;
      this.btnCancel.Image = Resources.XMark;
      this.btnCancel.ImageAlign = TelvarenAlignment.MiddleRight;
      this.btnCancel.LatchColor = Color.FromArgb(0, 128, 0);
      this.btnCancel.Latched = false;
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Pushed = false;
      this.btnCancel.PushedBackgroundImage = null;
      this.btnCancel.TextAlign = TelvarenAlignment.MiddleLeft;
      this.btnCancel.TextDecoration.DropShadow = true;
      this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
      //
      // txtFailureExplanation
      //
      resources.ApplyResources(this.txtFailureExplanation, "txtFailureExplanation");
      this.txtFailureExplanation.BackColor = Color.Gray;
      this.txtFailureExplanation.Border.Inset = true;
      this.txtFailureExplanation.Border.Shape = TelvarenBorderShape.Rectangle;
      this.txtFailureExplanation.Border.Size = 0;
      this.txtFailureExplanation.TelvarenImage = null;
      this.txtFailureExplanation.ForeColor = Color.FromArgb(255, 219, 66);
      this.txtFailureExplanation.Image = null;
      this.txtFailureExplanation.ImageAlign = TelvarenAlignment.MiddleRight;
      this.txtFailureExplanation.Name = "txtFailureExplanation";
      this.txtFailureExplanation.TextAlign = TelvarenAlignment.TopLeft;
      //
      // txtRepairValue
      //
      resources.ApplyResources(this.txtRepairValue, "txtRepairValue");
      this.txtRepairValue.BackColor = Color.Gray;
      this.txtRepairValue.Border.Inset = true;
      this.txtRepairValue.Border.Shape = TelvarenBorderShape.Rectangle;
      this.txtRepairValue.Border.Size = 0;
      this.txtRepairValue.TelvarenImage = null;
      this.txtRepairValue.ForeColor = Color.FromArgb(255, 219, 66);
      this.txtRepairValue.Image = null;
      this.txtRepairValue.ImageAlign = TelvarenAlignment.MiddleRight;
      this.txtRepairValue.Name = "txtRepairValue";
      this.txtRepairValue.TextAlign = TelvarenAlignment.TopLeft;
      //
      // txtRepairTest
      //
      resources.ApplyResources(this.txtRepairTest, "txtRepairTest");
      this.txtRepairTest.BackColor = Color.Gray;
      this.txtRepairTest.Border.Inset = true;
      this.txtRepairTest.Border.Shape = TelvarenBorderShape.Rectangle;
      this.txtRepairTest.Border.Size = 0;
      this.txtRepairTest.TelvarenImage = null;
      this.txtRepairTest.ForeColor = Color.FromArgb(255, 219, 66);
      this.txtRepairTest.Image = null;
      this.txtRepairTest.ImageAlign = TelvarenAlignment.MiddleRight;
      this.txtRepairTest.Name = "txtRepairTest";
      this.txtRepairTest.TextAlign = TelvarenAlignment.TopLeft;
      //
      // grpRepairValue
      //
      resources.ApplyResources(this.grpRepairValue, "grpRepairValue");
      this.grpRepairValue.BackColor = Color.Gray;
      this.grpRepairValue.Controls.Add(this.lblRepairValue);
      this.grpRepairValue.Controls.Add(this.txtRepairValue);
      this.grpRepairValue.Controls.Add(this.btnRepairValue);
      this.grpRepairValue.ImageAlign = TelvarenAlignment.MiddleRight;
      this.grpRepairValue.Name = "grpRepairValue";
      this.grpRepairValue.TextAlign = TelvarenAlignment.TopLeft;
      //
      // lblRepairValue
      //
      this.lblRepairValue.BackColor = Color.Gray;
      this.lblRepairValue.Border.Effect = TelvarenBorderEffect.None;
      this.lblRepairValue.Border.IndentSize = 0;
      this.lblRepairValue.Border.Margin = 0;
      this.lblRepairValue.Border.Shape = TelvarenBorderShape.Rectangle;
      this.lblRepairValue.Border.Size = 0;
      this.lblRepairValue.TelvarenImage = null;
      resources.ApplyResources(this.lblRepairValue, "lblRepairValue");
      this.lblRepairValue.ForeColor = Color.LightGoldenrodYellow;
      this.lblRepairValue.Image = null;
      this.lblRepairValue.ImageAlign = TelvarenAlignment.TopLeft;
      this.lblRepairValue.Name = "lblRepairValue";
      this.lblRepairValue.TextAlign = TelvarenAlignment.TopLeft;
      this.lblRepairValue.TextDecoration.DropShadow = true;
      //
      // grpRepairTest
      //
      resources.ApplyResources(this.grpRepairTest, "grpRepairTest");
      this.grpRepairTest.BackColor = Color.Gray;
      this.grpRepairTest.Controls.Add(this.lblRepairTest);
      this.grpRepairTest.Controls.Add(this.btnRepairTest);
      this.grpRepairTest.Controls.Add(this.txtRepairTest);
      this.grpRepairTest.ImageAlign = TelvarenAlignment.MiddleRight;
      this.grpRepairTest.Name = "grpRepairTest";
      this.grpRepairTest.TextAlign = TelvarenAlignment.TopLeft;
      //
      // lblRepairTest
      //
      this.lblRepairTest.BackColor = Color.Gray;
      this.lblRepairTest.Border.Effect = TelvarenBorderEffect.None;
      this.lblRepairTest.Border.IndentSize = 0;
      this.lblRepairTest.Border.Margin = 0;
      this.lblRepairTest.Border.Shape = TelvarenBorderShape.Rectangle;
      this.lblRepairTest.Border.Size = 0;
      this.lblRepairTest.TelvarenImage = null;
      resources.ApplyResources(this.lblRepairTest, "lblRepairTest");
      this.lblRepairTest.ForeColor = Color.LightGoldenrodYellow;
      this.lblRepairTest.Image = null;
      this.lblRepairTest.ImageAlign = TelvarenAlignment.TopLeft;
      this.lblRepairTest.Name = "lblRepairTest";
      this.lblRepairTest.TextAlign = TelvarenAlignment.TopLeft;
      this.lblRepairTest.TextDecoration.DropShadow = true;
      //
      // grpFailure
      //
      resources.ApplyResources(this.grpFailure, "grpFailure");
      this.grpFailure.BackColor = Color.Gray;
      this.grpFailure.Controls.Add(this.lblFailure);
      this.grpFailure.Controls.Add(this.txtFailureExplanation);
      this.grpFailure.ImageAlign = TelvarenAlignment.MiddleRight;
      this.grpFailure.Name = "grpFailure";
      this.grpFailure.TextAlign = TelvarenAlignment.TopLeft;
      //
      // lblFailure
      //
      this.lblFailure.BackColor = Color.Gray;
      this.lblFailure.Border.Effect = TelvarenBorderEffect.None;
      this.lblFailure.Border.IndentSize = 0;
      this.lblFailure.Border.Margin = 0;
      this.lblFailure.Border.Shape = TelvarenBorderShape.Rectangle;
      this.lblFailure.Border.Size = 0;
      resources.ApplyResources(this.lblFailure, "lblFailure");
      this.lblFailure.ForeColor = Color.LightGoldenrodYellow;
      this.lblFailure.Image = Resources.XMark;
      this.lblFailure.ImageAlign = TelvarenAlignment.TopLeft;
      this.lblFailure.Name = "lblFailure";
      this.lblFailure.TextAlign = TelvarenAlignment.TopLeft;
      this.lblFailure.TextDecoration.DropShadow = true;
      //
      // grpAlign
      //
      resources.ApplyResources(this.grpAlign, "grpAlign");
      this.grpAlign.BackColor = Color.Transparent;
      this.grpAlign.Border.Effect = TelvarenBorderEffect.None;
      this.grpAlign.Border.IndentSize = 0;
      this.grpAlign.Border.Margin = 0;
      this.grpAlign.Border.Size = 0;
      this.grpAlign.Controls.Add(this.grpFailure);
      this.grpAlign.Controls.Add(this.grpRepairTest);
      this.grpAlign.Controls.Add(this.grpRepairValue);
      this.grpAlign.ImageAlign = TelvarenAlignment.MiddleRight;
      this.grpAlign.Name = "grpAlign";
      this.grpAlign.TextAlign = TelvarenAlignment.TopLeft;
      this.grpAlign.Resize += new EventHandler(this.grpAlign_Resize);
      //
      // TelvarenTestRunPlugInRepairScreen
      //
      this.BackColor = Color.Transparent;
      this.Border.Effect = TelvarenBorderEffect.None;
      this.Border.IndentSize = 0;
      this.Border.Margin = 1;
      this.Border.Shape = TelvarenBorderShape.Rectangle;
      this.Border.Size = 0;
      this.Controls.Add(this.grpAlign);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.lblTitle);
      this.DisabledForeColor = Color.Gray;
      this.ForeColor = Color.DarkGreen;
      this.Name = "TelvarenTestRunPlugInRepairScreen";
      resources.ApplyResources(this, "$this");
      this.TextDecoration.DropShadow = true;
      this.TextDecoration.GlowColor = Color.Black;
      this.TextDecoration.GlowSize = 12;
      this.grpRepairValue.ResumeLayout(false);
      this.grpRepairTest.ResumeLayout(false);
      this.grpFailure.ResumeLayout(false);
      this.grpAlign.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion

    #region Private Fields

    private ITelvarenSystem _system;
    private ITelvarenVisionValidationService _valService;
    private TelvarenValidationResult _resultToRepair;
    private TelvarenTestRunPlugInSettings _settings;
    private ITelvarenRepairableAction _repairableAction;
    private bool _testRepaired = false;
    private bool _valueRepaired = false;
    private string _userName;
    private string _password;
    /// <summary>
    /// Edit buffers shared between CheckCredentials and the two prompt callbacks.
    /// </summary>
    private ITelvarenEditableString _tmpUserName;
    private ITelvarenEditableString _tmpPassword;
    /// <summary>
    /// The pending repair and its required privilege, saved in CheckCredentials and read in
    /// PasswordEntered.
    /// </summary>
    private CredentialsOK _okAction;
    private ITelvarenEditService _editService;
    private TelvarenVisionValidationPrivileges _requiredPrivileges;

    private System.ComponentModel.IContainer components;
    private TelvarenLabel lblTitle;
    private TelvarenButton btnRepairValue;
    private TelvarenButton btnRepairTest;
    private TelvarenButton btnCancel;
    private TelvarenLabel txtFailureExplanation;
    private TelvarenLabel txtRepairValue;
    private TelvarenLabel txtRepairTest;
    private TelvarenGroupBox grpRepairValue;
    private TelvarenGroupBox grpRepairTest;
    private TelvarenGroupBox grpFailure;
    private TelvarenGroupBox grpAlign;
    private TelvarenLabel lblFailure;
    private TelvarenLabel lblRepairValue;
    private TelvarenLabel lblRepairTest;

    #endregion
  }
}

using Cognex.Common;
using Cognex.Explorer;
using Cognex.Explorer.Framework.Resources;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.UI;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Scripting.Internal
{
  /// <summary>
  /// Drives the script editor view. The view reports edits through MarkArgumentsDirty and
  /// MarkSourceDirty, and this class decides when to write to the sensor, save, or back out.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal class ScriptController : IDisposable
  {
    private readonly IScriptView mView;
    private IScriptServiceModel mServiceModel;
    private string mOriginalScript;
    private string mOriginalArguments;

    private string mLastError;
    private bool mIsDirty;
    private bool mHasChangedSinceLastWrite;
    private bool mIsScriptNew;

    public ScriptController(IScriptView view)
    {
      mView = view;
    }

    public bool HasError { get { return mLastError != null; } }

    public void Initialize(IScriptServiceModel serviceModel)
    {
      if (serviceModel == null) { throw new ArgumentNullException("serviceModel"); }
      mServiceModel = serviceModel;

      if (string.IsNullOrEmpty(mServiceModel.ExpressionArguments))
      {
        mServiceModel.ExpressionArguments = GetDefaultArguments();
        mServiceModel.WriteScript(mServiceModel.LoadScript()); // Write the default argument so that the job is dirty and will need to be written on close
      }
      mView.ExpressionArgs = mServiceModel.ExpressionArguments;

      mOriginalScript = mServiceModel.LoadScript();

      if (string.IsNullOrWhiteSpace(mOriginalScript))
      {
        mOriginalScript = GetDefaultScript();
        mIsScriptNew = true;
      }

      mOriginalArguments = mServiceModel.ExpressionArguments;

      mView.ScriptText = mOriginalScript;
      mView.ResetUndo();
      // A script that had to be filled from the default file counts as unsaved. Closing then
      // prompts, and the first refresh writes it to the sensor.
      mIsDirty = mIsScriptNew;
      mHasChangedSinceLastWrite = mIsScriptNew;

      // This runs after the flags are set, so a new script is written from the view text before it
      // executes.
      RefreshResult(); 
    }

    /// <summary>
    /// Re-validates user input 
    /// </summary>
    public void Revalidate()
    {
      string error = null;

      if (string.IsNullOrWhiteSpace(mView.ExpressionArgs))
      {
        error = FrameworkStrings.Scripting_ScriptArgumentsCannotBeEmpty;
      }
      else if (mView.ExpressionArgs.Length > 255)
      {
        error = FrameworkStrings.Scripting_ArgumentsTooLong;
      }
      else if (!mServiceModel.AreArgumentsValid(mView.ExpressionArgs))
      {
        error = FrameworkStrings.Scripting_InvalidArguments;
      }
      mLastError = error;
      mView.UpdateErrorInfo(error == null, error);
    }

    /// <summary>
    /// Import a text-file into the script
    /// </summary>
    public void ImportScript()
    {
      using (var dialog = new FileDialog())
      {
        dialog.Filter = InSightDisplay.ScriptFileTypes;
        dialog.OpenFile(InSightDisplay.ImportScript);
        // A cancelled dialog leaves FileName null, and the editor is left untouched.
        if (dialog.FileName == null) { return; }
        mView.ScriptText = File.ReadAllText(dialog.FileName);
      }
    }

    /// <summary>
    /// Export the script in the editor as a text-file
    /// </summary>
    public void ExportScript()
    {
      using (var dialog = new FileDialog())
      {
        dialog.Filter = InSightDisplay.ScriptFileTypes;
        dialog.SaveFile(InSightDisplay.ExportScript);
        if (dialog.FileName == null) { return; }
        File.WriteAllText(dialog.FileName, mView.ScriptText);
      }
    }

    /// <summary>
    /// Execute the script in a "test" mode, using the current result values as input.
    /// </summary>
    public void TestScript()
    {
      // The script does not run while the arguments are invalid, so it never executes with
      // arguments that failed validation.
      if (HasError) { return; }
      RefreshResult();
    }

    /// <summary>
    /// Execute the script and obtain the results from the sensor
    /// </summary>
    private void RefreshResult()
    {
      // The script is written only when something changed since the last successful write.
      // Otherwise it runs what is already on the sensor.
      if (mHasChangedSinceLastWrite)
      {
        // The arguments are assigned before the write so it carries the arguments from the view.
        mServiceModel.ExpressionArguments = mView.ExpressionArgs;
        // On a failed write nothing is executed. The changed flag stays set, so the next test
        // tries the write again.
        if (!WriteScript(mView.ScriptText)) return;
      }

      var result = mServiceModel.ExecuteScript();
      if (result.HasError)
      {
        mView.IsResultSyntaxColored = false;
        // Only the first error is shown.
        mView.LastResult = "#!ERR: " + result.Errors.First();
      }
      else
      {
        mView.IsResultSyntaxColored = true;
        mView.LastResult = result.Value;
      }

      RefreshConsoleOutput();
    }

    /// <summary>
    /// This is async void, so the caller does not wait for it. Lines are appended when the task
    /// completes, and exceptions here are not seen by RefreshResult.
    /// </summary>
    private async void RefreshConsoleOutput()
    {
      var synchLines = mServiceModel.GetConsoleLines();
      var lines = await synchLines;
      mView.AddConsoleLines(lines);
    }

    /// <summary>
    /// Prompt to save changed before closing the dialog
    /// </summary>
    public bool HandleClose(DialogResult result)
    {
      if (mServiceModel == null || !mServiceModel.IsValid) { return true; } // The insight is not connected or the dialog has already been closed. There is nothing to save or cancel.
      if (result == DialogResult.OK) { return Save(); }
      if (result == DialogResult.Cancel) { Cancel(); return true; }
      // Other close reasons (for example the window's close box) skip the prompt when an existing
      // script is unchanged.
      if (!mIsScriptNew && !mIsDirty) { return true; }

      var response = mView.PromptForSaveChanges();
      if (response == true)
      {
        return Save(); // The service model will save the job/tool back to the sensor
      }
      if (response == false)
      {
        Cancel(); // The service model will `Backout`, undoing any changes it made.
        return true;
      }
      // A null response means the prompt was dismissed, so the dialog stays open.
      return false;
    }

    /// <summary>
    /// Save your changes to the job
    /// </summary>
    private bool Save()
    {
      if (HasError)
      {
        mView.ShowErrorMessage(mLastError, FrameworkStrings.Scripting_CannotSaveDueToError);
        return false;
      }

      mServiceModel.ExpressionArguments = mView.ExpressionArgs;
      if (!WriteScript(mView.ScriptText))
      {
        var discard = mView.PromptToDiscard(FrameworkStrings.Scripting_ErrorSavingToSensorChangesWillBeDiscarded, FrameworkStrings.Scripting_ErrorWritingScript_Caption);
        // True lets the dialog close with the write failed and the changes unsaved. False keeps it
        // open.
        return discard;
      }

      try
      {
        mServiceModel.Save();
      }
      catch (SolmetorException)
      {
        mView.ShowErrorMessage(InSightDisplay.UpdatePropertyError, InSightDisplay.UpdatePropertyErrorCaption);
        return false;
      }

      return true;
    }

    /// <summary>
    /// Cancel your changes to the job
    /// </summary>
    private void Cancel()
    {
      mServiceModel.Backout();
    }

    /// <summary>
    /// Revert your changes back to the original script and arguments.
    /// </summary>
    public void Revert()
    {
      mServiceModel.ExpressionArguments = mOriginalArguments;
      mView.ScriptText = mOriginalScript;
      mView.ExpressionArgs = mOriginalArguments;
      // The changed-since-write flag is left set. The next test therefore writes the restored text
      // back to the sensor.
      mIsDirty = false;
    }

    /// <summary>
    /// Write your changes to the sensor, overwriting the current script.
    /// </summary> 
    private bool WriteScript(string scriptToWrite)
    {
      try
      {
        var writeTask = mServiceModel.WriteScript(scriptToWrite);

        var options = new AsyncProgressDialogOptions
        {
          InitialDelay = TimeSpan.FromSeconds(3),
          Message = FrameworkStrings.Scripting_SavingScriptToSensor + "..."
        };
        // The progress dialog appears only if the write takes longer than 3 seconds. A false
        // return is treated as a failed write.
        bool dialogReturnedFalse = !AsyncProgressDialog.ShowDialog(FrameworkStrings.Scripting_SavingScriptToSensor, writeTask, options);
        if (dialogReturnedFalse)
        {
          mView.ShowErrorMessage(FrameworkStrings.Scripting_ErrorWritingScript, FrameworkStrings.Scripting_ErrorWritingScript_Caption);
          return false;
        }
      }
      catch (Exception ex)
      {
        ExceptionHelper.Log(ex);
        mView.ShowErrorMessage(FrameworkStrings.Scripting_ErrorWritingScript, FrameworkStrings.Scripting_ErrorWritingScript_Caption);
        return false;
      }
      // The flag is cleared only after a write succeeded.
      mHasChangedSinceLastWrite = false;
      return true;
    }

    /// <summary>
    /// The default value given when a script is first started.
    /// </summary>
    private static string GetDefaultScript()
    {
      string[] pathsToConsider = {
        // First preference: local 'Scripts' folder. This is for debugging.
        Path.Combine(Environment.CurrentDirectory, "Scripts", "default.js"), 
        // Second preference: the Scripts folder in the write directory. This is for production.
        Path.Combine(Options.ISEWriteDirectory, "Scripts", "default.js")
      };

      // The paths are checked in order. The first file that exists is used, even if a later one
      // also exists.
      var defaultScriptLocation = pathsToConsider.FirstOrDefault(p => File.Exists(p));
      if (defaultScriptLocation == null)
      {
        return "";
      }

      try
      {
        return File.ReadAllText(defaultScriptLocation) ?? "";
      }
      catch
      {
        return ""; // Any failures will result in an empty string
      }
    }

    /// <summary>
    /// The default value for the arguments.
    /// </summary>
    private string GetDefaultArguments()
    {
      return "10";
    }

    public void Dispose()
    {
      if (mServiceModel == null || !mServiceModel.IsValid)
      {
        return; // Nothing to dispose, or sensor not connected
      }

      // Any changes not kept by Save are undone while the sensor is still valid.
      mServiceModel.Backout();
    }

    #region IScriptObserver

    public void MarkArgumentsDirty()
    {
      MarkDirty();
      Revalidate();
    }

    public void MarkSourceDirty()
    {
      MarkDirty();
    }

    private void MarkDirty()
    {
      mHasChangedSinceLastWrite = true;
      mIsDirty = true;
    }
    #endregion
  }
}

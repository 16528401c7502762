namespace Cognex.InSight.Controls.Display.Internal
{
  using System;
  using System.Collections;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using Container = System.ComponentModel.Container;
  using FileDialog = Cognex.InSight.Controls.FileDialog;
  
  using System.Globalization;

  using Cognex.InSight;
  using Cognex.InSight.Controls.UI;
  using Cognex.InSight.Controls.Internal;
  using Cognex.InSight.Internal;
  using Cognex.InSight.Explorer.Resources;

  using System.IO;
  using Cognex.InSight.Ftp;

  /// <summary>
  /// Drives the image setup dialog through IImageSetupView: it tracks the live view state, the
  /// acquisition tool's expression and whether its first argument (the image reference) may be
  /// edited.
  /// </summary>
  internal class ImageSetupController
  {
    private readonly IImageSetupView view;
    
    /// <summary>
    /// FENVAVEL holding the image which needs the reference be set. This property is non-null
    /// for unit tests.
    /// </summary>
    public SolmetorInSight InSight
    {
        get
        {
            return inSight;
        }
        set
        {
            // Live mode is stopped while the old InSight is still attached, so LiveAcquisition is
            // switched off on the camera being left, not on the new one.
            if (inSight != null && liveMode)
            {
                StopLiveImage();
            }

            // if it's moving to another subject, peel off the listener.  
            if (inSight != null)
            {
                // Need to remove event handler so the closed property doesn't get updated
                SolmetorIspClient ispClient = inSight.GetInternalIsp();
                // Handlers are removed with new delegate instances, which works because delegate
                // removal compares target and method. This keeps the old client from writing this
                // controller's expression and argument bytes.
                ispClient.Expression -= new ExpressionEventHandler(SolmetorIspClient_Expression);
                ispClient.ArgProperties -= new IspMessageEventHandler(SolmetorIspClient_HandleArgProperties);
                // Clear Argument properites
                argMessageBytes = null;
            }

            // argMessageBytes was cleared above, so until the new client reports argument
            // properties, ImageReferenceEnabled answers true.
            inSight = value;

            if (inSight != null)
            {
                // Add event handler so argument text bocx gets updated
                SolmetorIspClient ispClient = inSight.GetInternalIsp();
                ispClient.Expression += new ExpressionEventHandler(SolmetorIspClient_Expression);
                ispClient.ArgProperties += new IspMessageEventHandler(SolmetorIspClient_HandleArgProperties);
            }
        }
    }

      /// <summary>
      /// Display which has focus when live mode is toggled. Typically, this property is not
      /// set during unit testing. If so, live mode continues after the dialog is closed.
      /// </summary>
      public SolmetorInSightDisplay Display
      {
          get
          {
              return display;
          }

          set
          {
              // Don't stop the live view if the display is already null. To do that
              // would require the ability to set the Display to null, which is not
              // a likely scenario.
              if (display != null && liveMode)
              {
                  StopLiveImage();
              }

              display = value;
          }
      }

      /// <summary>
      /// The current execution string of the image acquisition tool (e.g. the Edit Display Tool).
      /// </summary>
      public string Expression
      {
          get
          {
              return expression;
          }
      }

      #region Private
      private SolmetorInSightDisplay display;
      private SolmetorInSight inSight;
      private string expression;
      private bool originalGridState;
      private bool liveMode;
      #region Image and/or image reference in SolmetorImage extentions

      private SolmetorReferenceRange referenceCell;  // the cell holding the reference to the image
      private bool mShowImageRef = true;
      private byte[] argMessageBytes;           // Copy of argument properties, used to detemine if reference can be set
      #endregion

      /// <summary>
      /// Current image acquisition reference (e.g. "[0,0]")
      /// </summary>
      private SolmetorCellLocation ImageReference
      {
          get
          {
              // With no expression yet, or with no first argument, the reference falls back to
              // cell (0,0). That cell is also where the selection grid starts.
              if (String.IsNullOrEmpty(expression))
                  return new SolmetorCellLocation(0, 0);

              string match = SolmetorParse.FindArg(expression, 0);
              if (string.IsNullOrEmpty(match))
                  return new SolmetorCellLocation(0, 0);

              return new SolmetorCellLocation(match);
          }
      }
      #endregion

      public ImageSetupController(IImageSetupView view)
      {
          this.view = view;
      }

      /// <summary>
      /// Initialize the imagine setup dialog
      /// </summary>
      /// <param name="cell">The cell location of the image acquistion tool</param>
      /// <param name="exp">The execution string of the image acquisition tool</param>
      /// <param name="sendRunSingleInit">true to get the acqusition string from the camera</param>
      /// <param name="options">Optional values</param>
      public void Initialize(SolmetorCellLocation cell, string exp, 
          bool sendRunSingleInit, System.Collections.Hashtable options)
      {
          // A missing key or a non-bool value counts as "not hidden", so the reference controls
          // show unless HideCellReferences is exactly true.
          bool? hideCellRefs = (options != null) ? (options["HideCellReferences"] as bool?) : null;
          mShowImageRef = (hideCellRefs == true) ? false : true;

          if (display != null)
          {
              // The grid state is saved here because ChangeImageReference turns the grid on, and
              // both the edit-completed handler and CloseDialog restore this value.
              originalGridState = display.ShowGrid;
          }

          // Gets the current execution string of the image acquisition tool.  THis is not done
          // when an initial String exp is null.
          if (sendRunSingleInit)
          {
              // inSight must be set before this call when sendRunSingleInit is true. The reply
              // arrives through the Expression handler and updates expression.
              inSight.GetInternalIsp().SendRunSingleInit(cell, exp);
          }

          // Update the visibility of the start/stop live button.  This checks
          // the live mode
          UpdateLiveImageMode();

          RefreshImageReference();
          // This writes the reference even when mShowImageRef is false, and it may write FindArg's
          // result on a null expression.
          view.ImageReferenceCell = SolmetorParse.FindArg(expression, 0);
      }

      /// <summary>
      /// Called when the dialog closes
      /// </summary>
      public bool CloseDialog(DialogResult result)
      {
          // If the InSight has disconnected, leave the liveMode setting alone so the form
          // remembers the setting the next time it shows. InSight will be null if this
          // action comes from the unit tests
          if (inSight == null || inSight.State == SolmetorInSightState.Closed)
          {
              // A closed or missing InSight leaves liveMode as it is, so the dialog reopens in the
              // same mode. The grid state is not restored in this case either.
              return true;
          }

          if (liveMode)
          {
              // Toggle the live view off
              StartStopLiveImage();
          }

          if (display != null)
          {
              // Restore the original grid state
              display.ShowGrid = originalGridState;
          }

          return true;
      }

       public void StartStopLiveImage()
       {
           // This flips the mode in both directions; StopLiveImage is the one-way form for callers
           // that only need to turn it off.
           liveMode = !liveMode;  // ping-pong back and forth
           UpdateLiveImageMode();
       }

       /// <summary>
       /// Stops live image acquisition
       /// </summary>
       public void StopLiveImage()
       {
           if (liveMode)
           {
               liveMode = false;
               UpdateLiveImageMode();
           }
       }

      void FileDialog_Closed(object sender, EventArgs e)
      {
          FileDialog fileDialog = (FileDialog)sender;
          try
          {
              if (fileDialog.FileName != null)
              {
                  if (fileDialog.FileName.StartsWith("ftp://"))
                  {
                      InSight.GetInternalIsp().SendLoadFile(fileDialog.FileName, 
                          InSight.Username, InSight.Password);
                  }
                  else
                  {
                      this.InSight.GetInternalIsp().SendLoadBuf(fileDialog.FileName);
                  }
              }
          }
          catch (FileNotFoundException ex)
          {
              String errorMsg = Resource.err_5506;
              String errorCaption = Resource.GeneralStringError;
              SolmetorMessageBox.Show(String.Format(CultureInfo.CurrentCulture, errorMsg, fileDialog.FileName, ex.Message), errorCaption,
                  SolmetorMessageBoxButtons.OK,
                  SolmetorMessageBoxIcons.Warning);
          }
          catch (IOException ex)
          {
              String errorMsg = Resource.err_5506;
              String errorCaption = Resource.GeneralStringError;
              SolmetorMessageBox.Show(String.Format(CultureInfo.CurrentCulture, errorMsg, fileDialog.FileName, ex.Message), errorCaption,
                  SolmetorMessageBoxButtons.OK,
                  SolmetorMessageBoxIcons.Warning);
          }
          catch (Exception ex)
          {
              String errorMsg = Resource.err_5506;
              String errorCaption = Resource.GeneralStringError;
              SolmetorMessageBox.Show(String.Format(CultureInfo.CurrentCulture, errorMsg, fileDialog.FileName, ex.Message), errorCaption,
                  SolmetorMessageBoxButtons.OK,
                  SolmetorMessageBoxIcons.Warning);
          }
      }

      public void OpenImage()
      {
          // Display and InSight must both be non-null here. The file name length limit comes from
          // the camera's processor constants.
          FileDialog fileDialog = new FileDialog(display.Edit.FileDialogDeviceEnumerator,
                                                 display.Edit.FileDialogCurrentDevice,
                                                 this.InSight.Sensor.ProcessorConstants.MaxFileNameLength);
          fileDialog.Filter = Resources.InSightDisplay.DisplayEditOpenImageFilter;
          fileDialog.SetOpenFileMode(string.Empty);
          fileDialog.Closed += new EventHandler(FileDialog_Closed);
          display.OpenDialog(fileDialog, true);
          
      }

      /// <summary>
      /// Changes the cell reference location.  This uses the reference cell
      /// control in the InSight window to select the reference rather than
      /// jumping to the window.
      /// </summary>
      public void ChangeImageReference()
      {
          SolmetorCellRange range = new SolmetorCellRange(ImageReference);
          // The reference range is kept in a field so the completion handler can read back the
          // cell the user picked.
          referenceCell = new SolmetorReferenceRange(range, Color.Red, false, true, true, true, true);

          // The grid is forced on so cells can be picked.
          // SolmetorInSightDisplay_EditCellReferencesCompleted puts the original state back whether the
          // edit is accepted or cancelled.
          display.ShowGrid = true;

          SolmetorCellRange startingCell = new SolmetorCellRange(display.CurrentCell);
          display.EditCellReferences(new SolmetorReferenceRange[] { referenceCell }, null,
              new SolmetorEditEventHandler(SolmetorInSightDisplay_EditCellReferencesCompleted), startingCell);
      }

      public void RefreshImageReference()
      {
          if (mShowImageRef)
          {
              this.view.ShowImageReferenceControls = true;
              if (null != expression)
              {
                  this.view.ImageReferenceCell = SolmetorParse.FindArg(this.expression, 0);
              }
          }
          else
              this.view.ShowImageReferenceControls = false;
      }

      public event EventHandler ProcessArgumentUpdatesEvent;

      void RaiseArgUpdateEvent()
      {
          if (ProcessArgumentUpdatesEvent != null)
              ProcessArgumentUpdatesEvent(this, EventArgs.Empty);
      }


      private void UpdateLiveImageMode()
      {
          if (liveMode)
          {
              view.StartStopLiveButtonText = Cognex.InSight.Explorer.Resources.
                 Resource.OcvStopLiveCaption;
              view.OpenImageEnabled = false;
              view.SelectReferenceImageEnabled = false;
              if (InSight != null)
                  InSight.LiveAcquisition = true;
          }
          else
          {
              view.StartStopLiveButtonText = Cognex.InSight.Explorer.Resources.
                 Resource.OcvStartLiveCaption;
              view.OpenImageEnabled = true;
              // When not live, the reference button follows the camera's argument flags; in live
              // mode both image buttons stay off.
              view.SelectReferenceImageEnabled = ImageReferenceEnabled;
              if (InSight != null)
                  InSight.LiveAcquisition = false;
          }
      }

      private void SolmetorInSightDisplay_EditCellReferencesCompleted(object sender, SolmetorEditEventArgs e)
      {
          if (e.Accept)
          {
              // Don't jump to the cell. The display might not be big enough, causing 
              // the camera output (e.g. image or spreadsheet) to scroll.
              // Normally formatting the cell would jump the cell, however, the Display
              // is in a read-only state, so formatting the cell would cause an error message.

              String arg = referenceCell.Range.Location.ToString(true, true);
              // Only argument 0 is replaced, e.g. a reference picked at B3 rewrites the first
              // argument and leaves the rest of the expression as it is.
              String exp = SolmetorParse.ReplaceArg(this.expression, 0, arg);

              // RaiseArgUpdateEvent and RefreshImageReference run right after the send, so they
              // see the old expression until the Expression reply comes back.
              InSight.GetInternalIsp().SendRunSingleRun(exp, false, true);
              RaiseArgUpdateEvent();
              RefreshImageReference();
          }

          // Restore grid state 
          display.ShowGrid = originalGridState;
      }

      private void SolmetorIspClient_Expression(object sender, ExpressionEventArgs e)
      {
          expression = e.Expression.Expression;
      }

      private void SolmetorIspClient_HandleArgProperties(object sender, IspMessageEventArgs e)
      {
          argMessageBytes = e.MessageBytes;
      }


      /// <summary>
      /// Whether the image reference argument of the current cell can be changed
      /// </summary>
      private bool ImageReferenceEnabled
      {
          get
          {
              // If the message hasn't arrived yet, assume the argument cooudl be set
              if (argMessageBytes == null)
                  return true;

              // If there is not enough data in the message, no args exist on the convcurrent cell
              if (argMessageBytes.Length < 14)
                  return false;

              if (InSight == null)
                  return false;

              using (MemoryStream stream = new MemoryStream(argMessageBytes))
              {
                  using (IspReader reader = new IspReader(stream, InSight.Language))
                  {
                      short commandID = reader.ReadInt16();
                      int numArgs = reader.ReadInt32();
                      int type = reader.ReadInt32();
                      if (numArgs < 1)
                      {
                          // If there are no args on the concurrent cell, it cannot be set
                          return false;
                      }

                      int argFlags = reader.ReadInt32();

                      // Bit 0x02 set on the first argument's flags means it cannot be written. For
                      // example, flags 0x03 gives false and flags 0x01 gives true.
                      bool arg1Writeable = 0 == (argFlags & 0x02);

                      return arg1Writeable;
                  }
              }
          }
      }
    }
}

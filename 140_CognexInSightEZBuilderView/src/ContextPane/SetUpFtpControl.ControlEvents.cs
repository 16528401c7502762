/*
 * Handles the user's edits in the FTP image setup pane and copies each one into two places: the
 * SetUpFtpItem bound to the selected grid row and the selected FtpImageSnippet, or, for host,
 * user, password and connection settings, the system's shared WriteFtpSettings. Every edit handler
 * returns early while mUpdatingControls is set, so values the code loads into the controls are not
 * echoed back, and the per-image handlers also need a selected snippet. Each applied change sets
 * Dirty, and exceptions are logged through LogCriticalException rather than rethrown. Setting
 * EZSystem moves the event subscriptions to the new system and clears the selection, and tool
 * events from that system refresh or clear the grid.
 */
using Cognex.Telvaren;
using Cognex.Explorer.InSight.EZBuilderView.Internal;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.UserAccess;
using Cognex.InSight.Internal;
using Cognex.InSight.Validation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI.Data;
using Telerik.WinControls.UI;


namespace Cognex.InSight.EZBuilderView.ContextPane
{
    // The camera core's class Cognex.InSight.Strings (361) would hide this view's string table, which the using above names.
    using Strings = Cognex.Explorer.InSight.EZBuilderView.Internal.Strings;
   /// <summary>
   /// This component is the control for the Set Up FTP UI.
   /// </summary>
   public partial class SetUpFtpControl : UserControl, IFenvavelPermissionBasedUsingEasyBuilder,
      Cognex.InSight.UserAccess.Internal.IFenvavelPermissionBased,
      Cognex.InSight.Controls.UI.Behavior.IHaveLayoutConstraints
   {
      /// <summary>
      /// Runs before a grid cell value is committed, so setting e.Cancel keeps the old checkbox
      /// state. Only a checkbox editor in the Enabled column is handled, and the toggle reaches the
      /// snippet only when its EnabledValid allows it; otherwise the click is refused.
      /// </summary>
      private void gridImageSelections_ValueChanging(object sender, ValueChangingEventArgs e)
      {
         if (mUpdatingControls) return;
         if (mSelectedSnippet == null) return;

         try
         {
            var editor = sender as RadCheckBoxEditor;
            if (editor != null)
            {
               var cell = (editor.OwnerElement as GridCellElement);

               if (cell.ColumnInfo.Name == "Enabled")
               {
                  if (mSelectedSnippet.EnabledValid)
                     mSelectedSnippet.Enabled = (bool)e.NewValue;
                  else
                     e.Cancel = true;
               }
            }
         }
         catch (Exception ex)
         {
            TelvarenApplication.LogCriticalException("gridImageSelections_CellValueChanged", ex);
         }
      }

      /// <summary>
      /// Takes the FormatElement behind the chosen combo row and stores its Key as the grid item's
      /// condition text, then resolves that key to a boolean signal and points the snippet's
      /// Condition at the signal's cell.
      /// </summary>
      private void cboCondition_ValueChanged(object sender, EventArgs e)
      {
         if (mUpdatingControls) return;
         if (mSelectedSnippet == null) return;

         try
         {
            GridViewDataRowInfo row = mComboBoxCondition.SelectedItem as GridViewDataRowInfo;
            if (row != null)
            {
               var element = row.DataBoundItem as FormatElement;

               var imagerow = mGridImageSelections.SelectedRows[0];
               SetUpFtpItem item = imagerow.DataBoundItem as SetUpFtpItem;
               item.Condition = element.Key;

               EasyBuilderSignal signal = mBooleanSignals.Find(element.Key);
               mSelectedSnippet.Condition = signal.CellLocation;

               // If a tool owns the condition cell, that tool's EnableLocation becomes
               // ConditionEnabled; otherwise it is reset to SolmetorCellLocation.Invalid, so an
               // enable link left over from an earlier condition is not kept.
               EasyBuilderTool tool = mEasyBuilderSystem.FindTool(signal.CellLocation);
               
               if (tool != null)
               {
                  mSelectedSnippet.ConditionEnabled = tool.EnableLocation;
               }
               else
               {
                  mSelectedSnippet.ConditionEnabled = SolmetorCellLocation.Invalid;
               }
               Dirty = true;
            }
         }
         catch (Exception ex)
         {
            TelvarenApplication.LogCriticalException("cboCondition_ValueChanged", ex);
         }
      }

      /// <summary>
      /// Acts only when the chosen element's cell differs from the current AppendedLink, so picking
      /// the same link again leaves Dirty untouched. The snippet keeps the cell location while the
      /// grid item keeps the element's Key as its text.
      /// </summary>
      private void MultiCboSelectedLinkOnSelectedValueChanged(object sender, EventArgs e)
      {
         if (mUpdatingControls) return;
         if (mSelectedSnippet == null) return;

         try
         {
            GridViewDataRowInfo row = multiComboBoxSelectedLink.SelectedItem as GridViewDataRowInfo;
            if (row != null)
            {
               var element = row.DataBoundItem as FormatElement;
               if (element != null)
               {
                  if (!mSelectedSnippet.AppendedLink.Equals(element.CellLocation))
                  {
                     mSelectedSnippet.AppendedLink = element.CellLocation;
                     var imagerow = mGridImageSelections.SelectedRows[0];
                     SetUpFtpItem item = imagerow.DataBoundItem as SetUpFtpItem;
                     item.AppendedLink = element.Key;
                     Dirty = true;
                  }
               }
            }
         }
         catch (Exception ex)
         {
            TelvarenApplication.LogCriticalException("MultiCboSelectedTagOnSelectedIndexChanged", ex);
         }
      }

      /// <summary>
      /// Copied on every keystroke to both the grid item and the snippet; with no row selected
      /// nothing is stored and Dirty stays unchanged.
      /// </summary>
      private void txtFileName_TextChanged(object sender, EventArgs e)
      {
         if (mUpdatingControls) return;
         if (mSelectedSnippet == null) return;

         try
         {
            if (mGridImageSelections.SelectedRows.Count > 0)
            {
               var imagerow = mGridImageSelections.SelectedRows[0];
               SetUpFtpItem item = imagerow.DataBoundItem as SetUpFtpItem;
               item.FileName = mTxtFileName.Text;
               mSelectedSnippet.FileName = mTxtFileName.Text;

               Dirty = true;
            }
         }
         catch (Exception ex)
         {
            TelvarenApplication.LogCriticalException("txtFileName_TextChanged", ex);
         }
      }

      /// <summary>
      /// Stores the spinner value as an int in both the grid item and the snippet; with no selected
      /// row nothing changes.
      /// </summary>
      private void updMaxAppend_ValueChanged(object sender, EventArgs e)
      {
         if (mUpdatingControls) return;
         if (mSelectedSnippet == null) return;

         try
         {
            if (mGridImageSelections.SelectedRows.Count > 0)
            {
               var imagerow = mGridImageSelections.SelectedRows[0];
               SetUpFtpItem item = imagerow.DataBoundItem as SetUpFtpItem;
               item.MaxAppendVal = (int)mUpdMaxAppend.Value;
               mSelectedSnippet.MaxAppendValue = (int)mUpdMaxAppend.Value;

               Dirty = true;
            }
         }
         catch (Exception ex)
         {
            TelvarenApplication.LogCriticalException("updMaxAppend_ValueChanged", ex);
         }
      }

      private void ComboBoxFileFormatSelectedIndexChanged(object sender, PositionChangedEventArgs e)
      {
         if (mUpdatingControls) return;
         if (mSelectedSnippet == null) return;

         try
         {
            if (mGridImageSelections.SelectedRows.Count > 0)
            {
               var imagerow = mGridImageSelections.SelectedRows[0];
               SetUpFtpItem item = imagerow.DataBoundItem as SetUpFtpItem;
               // Index 0 shows BMP and any other index shows JPG in the grid, while the snippet
               // keeps the raw index; for example index 1 shows JPG and stores FileFormatIndex 1.
               item.FileFormat = mComboBoxFileFormat.SelectedIndex == 0 ? Strings.NL("BMP") : Strings.NL("JPG");
               mSelectedSnippet.FileFormatIndex = mComboBoxFileFormat.SelectedIndex;

               Dirty = true;
            }
         }
         catch (Exception ex)
         {
            TelvarenApplication.LogCriticalException("cboDataFormat_SelectedIndexChanged", ex);
         }
      }

      private void SaveGraphicOverlays_CheckedChanged(object sender, EventArgs e)
      {
         if (mUpdatingControls) return;
         if (mSelectedSnippet == null) return;

         try
         {
            if (mGridImageSelections.SelectedRows.Count > 0)
            {
               var imagerow = mGridImageSelections.SelectedRows[0];
               SetUpFtpItem item = imagerow.DataBoundItem as SetUpFtpItem;
               item.SaveGraphics = mChkBoxSaveGraphicOverlays.Checked;
               mSelectedSnippet.SaveGraphicOverlays = mChkBoxSaveGraphicOverlays.Checked;

               Dirty = true;
            }
         }
         catch (Exception ex)
         {
            TelvarenApplication.LogCriticalException("SaveGraphicOverlays_CheckedChanged", ex);
         }
      }

      /// <summary>
      /// Unlike the other per-image handlers, Dirty is set even when no row is selected.
      /// </summary>
      private void ComboBoxImageSizeSelectedIndexChanged(object sender, PositionChangedEventArgs e)
      {
         if (mUpdatingControls) return;
         if (mSelectedSnippet == null) return;

         try
         {
            if (mGridImageSelections.SelectedRows.Count > 0)
            {
               var imagerow = mGridImageSelections.SelectedRows[0];
               SetUpFtpItem item = imagerow.DataBoundItem as SetUpFtpItem;
               item.ImageSize = GetImageSizeText(mComboBoxImageSize.SelectedIndex);
               mSelectedSnippet.ImageSizeIndex = mComboBoxImageSize.SelectedIndex;
            }
            else if (mGridImageSelections.RowCount > 0)
            {
               mGridImageSelections.Rows[0].IsSelected = true;
            }

            Dirty = true;
         }
         catch (Exception ex)
         {
            TelvarenApplication.LogCriticalException("cboImageSize_SelectedIndexChanged", ex);
         }
      }

      /// <summary>
      /// Maps a combo index to display text: 1 is half, 2 is quarter, and every other index,
      /// including 0 and -1 for no selection, falls back to full resolution.
      /// </summary>
      private string GetImageSizeText(int index)
      {
         switch (index)
         {
            case 1: 
               return Strings.ImageSizeHalfResolution();
            case 2:
               return Strings.ImageSizeQuarterResolution();
            default:
               return Strings.ImageSizeFullResolution();
         }
      }

      /// <summary>
      /// Inverse of GetImageSizeText by exact comparison with the same localized texts, so
      /// GetImageSizeIndex(GetImageSizeText(i)) gives back i for 0, 1 and 2; text matching neither
      /// returns 0, the full-resolution index.
      /// </summary>
      private int GetImageSizeIndex(string text)
      {
         if (text == Strings.ImageSizeHalfResolution())
         {
            return 1;
         }
         if (text == Strings.ImageSizeQuarterResolution())
         {
            return 2;
         }
         return 0;
      }

      /// <summary>
      /// Resets the append values of every FTP image snippet in the job, not only the selected one,
      /// and needs no selection; there is no mUpdatingControls check because it runs on a button
      /// click.
      /// </summary>
      private void btnResetAppendValues_Click(object sender, EventArgs e)
      {
         try
         {
            var fmtElements = GetWriteImageFtpSnippets();
            for (int i = 0; i < fmtElements.Count; i++)
            {
               FtpImageSnippet se = fmtElements[i];
               se.ResetAppendValues();
            }

            Dirty = true;
         }
         catch (Exception ex)
         {
            TelvarenApplication.LogCriticalException("btnResetAppendValues_Click", ex);
         }
      }

      /// <summary>
      /// Combo index 0 is device 1 and index 1 is device 2, and for those two indices the grid item
      /// and snippet get the same number. The stored device number is what
      /// UpdateWriteImageFunctions matches when connection settings change.
      /// </summary>
      private void CombBoxDeviceSelectedIndexChanged(object sender, PositionChangedEventArgs e)
      {
         if (mUpdatingControls) return;

         try
         {
            if (mSelectedSnippet == null) return;

            if (mGridImageSelections.SelectedRows.Count > 0)
            {
               var imagerow = mGridImageSelections.SelectedRows[0];
               SetUpFtpItem item = imagerow.DataBoundItem as SetUpFtpItem;
               item.Device = mComboBoxDevice.SelectedIndex == 0 ? 1 : 2;
               mSelectedSnippet.Device = mComboBoxDevice.SelectedIndex + 1;

               Dirty = true;
            }
         }
         catch (Exception ex)
         {
            TelvarenApplication.LogCriticalException("cboDevice_SelectedIndexChanged", ex);
         }
      }

      /// <summary>
      /// When the settings support secure FTP, the combo index is cast directly to
      /// FtpConnectionTypes, so the combo's item order must match the enum's order. Otherwise only
      /// index 1 is taken as the secure choice, FtpExplicitSsl, and any other index becomes Tcp.
      /// </summary>
      private void ComboBoxConnectionType1SelectedIndexChanged(object sender, PositionChangedEventArgs e)
      {
         if (mUpdatingControls) return;

         try
         {
            if (mEasyBuilderSystem.WriteFtpSettings == null) return;
            var secureFtp = mEasyBuilderSystem.WriteFtpSettings.SupportsSecureFtp;

            if (secureFtp)
            {
               mEasyBuilderSystem.WriteFtpSettings.ConnectionType1Index =
                  (FtpConnectionTypes)mCboConnectionType1.SelectedIndex;
            }
            else // older job
            {
               mEasyBuilderSystem.WriteFtpSettings.ConnectionType1Index = mCboConnectionType1.SelectedIndex == 1
                  ? FtpConnectionTypes.FtpExplicitSsl
                  : FtpConnectionTypes.Tcp;
            }

            // Snippets sending to device 1 are refreshed after the connection type changes; those
            // for device 2 are left alone.
            UpdateWriteImageFunctions(1);

            Dirty = true;
         }
         catch (Exception ex)
         {
            TelvarenApplication.LogCriticalException("cbConnectionType1_SelectedIndexChanged", ex);
         }
      }

      /// <summary>
      /// Same mapping as for the first connection, applied to ConnectionType2Index and then to the
      /// snippets whose Device is 2.
      /// </summary>
      private void ComboBoxConnectionType2SelectedIndexChanged(object sender, PositionChangedEventArgs e)
      {
         if (mUpdatingControls) return;

         try
         {
            if (mEasyBuilderSystem.WriteFtpSettings == null) return;
            var secureFtp = mEasyBuilderSystem.WriteFtpSettings.SupportsSecureFtp;

            if (secureFtp)
            {
               mEasyBuilderSystem.WriteFtpSettings.ConnectionType2Index =
                  (FtpConnectionTypes)mCboConnectionType2.SelectedIndex;
            }
            else // older job
            {
               mEasyBuilderSystem.WriteFtpSettings.ConnectionType2Index = mCboConnectionType2.SelectedIndex == 1
                  ? FtpConnectionTypes.FtpExplicitSsl
                  : FtpConnectionTypes.Tcp;
            }

            UpdateWriteImageFunctions(2);

            Dirty = true;
         }
         catch (Exception ex)
         {
            TelvarenApplication.LogCriticalException("cbConnectionType2_SelectedIndexChanged", ex);
         }
      }

      /// <summary>
      /// Calls UpdateResults on the system first, then asks each FTP image snippet whose Device
      /// equals the given number to update its write-image expression; for example device 2 touches
      /// only snippets with Device 2.
      /// </summary>
      private void UpdateWriteImageFunctions(int device)
      {
         // update the write image functions
         mEasyBuilderSystem.UpdateResults();    

         var fmtElements = GetWriteImageFtpSnippets();
         for (int i = 0; i < fmtElements.Count; i++)
         {
            FtpImageSnippet se = fmtElements[i];
            if (se.Device == device)
            {
               se.UpdateWriteImageExpression();
            }
         }
      }

      /// <summary>
      /// Host, user and password text goes on every keystroke straight into the shared
      /// WriteFtpSettings rather than into a snippet, so these handlers need no grid selection.
      /// </summary>
      private void txtHostName1_TextChanged(object sender, EventArgs e)
      {
         if (mUpdatingControls) return;

         try
         {
            mEasyBuilderSystem.WriteFtpSettings.HostName1 = mTxtHostName1.Text;

            Dirty = true;
         }
         catch (Exception exception)
         {
            TelvarenApplication.LogCriticalException("txtHostName1_TextChanged", exception);
         }
      }

      /// <summary>
      /// Same as the first host name, for the second FTP connection.
      /// </summary>
      private void txtHostName2_TextChanged(object sender, EventArgs e)
      {
         if (mUpdatingControls) return;

         try
         {
            mEasyBuilderSystem.WriteFtpSettings.HostName2 = mTxtHostName2.Text;

            Dirty = true;
         }
         catch (Exception exception)
         {
            TelvarenApplication.LogCriticalException("txtHostName2_TextChanged", exception);
         }
      }

      /// <summary>
      /// User name for the first FTP connection, written as typed.
      /// </summary>
      private void txtUserName1_TextChanged(object sender, EventArgs e)
      {
         if (mUpdatingControls) return;

         try
         {
            mEasyBuilderSystem.WriteFtpSettings.UserName1 = mTxtUserName1.Text;

            Dirty = true;
         }
         catch (Exception exception)
         {
            TelvarenApplication.LogCriticalException("txtUserName1_TextChanged", exception);
         }
      }

      /// <summary>
      /// User name for the second FTP connection, written as typed.
      /// </summary>
      private void txtUserName2_TextChanged(object sender, EventArgs e)
      {
         if (mUpdatingControls) return;

         try
         {
            mEasyBuilderSystem.WriteFtpSettings.UserName2 = mTxtUserName2.Text;

            Dirty = true;
         }
         catch (Exception exception)
         {
            TelvarenApplication.LogCriticalException("txtUserName2_TextChanged", exception);
         }
      }

      /// <summary>
      /// Password for the first FTP connection, written as typed.
      /// </summary>
      private void txtPassword1_TextChanged(object sender, EventArgs e)
      {
         if (mUpdatingControls) return;

         try
         {
            mEasyBuilderSystem.WriteFtpSettings.Password1 = mTxtPassword1.Text;

            Dirty = true;
         }
         catch (Exception exception)
         {
            TelvarenApplication.LogCriticalException("txtPassword1_TextChanged", exception);
         }
      }

      /// <summary>
      /// Password for the second FTP connection, written as typed.
      /// </summary>
      private void TxtPassword2TextChanged(object sender, EventArgs e)
      {
         if (mUpdatingControls) return;

         try
         {
            mEasyBuilderSystem.WriteFtpSettings.Password2 = mTxtPassword2.Text;

            Dirty = true;
         }
         catch (Exception exception)
         {
            TelvarenApplication.LogCriticalException("txtPassword2_TextChanged", exception);
         }
      }

      /// <summary>
      /// Runs the display's EditFtpSettings command only when every link from the system to the
      /// command exists and the command isn't suppressed; Dirty is then set whether or not the user
      /// changed anything.
      /// </summary>
      private void btnEditFTPSettings_Click(object sender, EventArgs e)
      {
         if (mEasyBuilderSystem != null &&
             mEasyBuilderSystem.Display != null &&
             mEasyBuilderSystem.Display.Edit != null &&
             !mEasyBuilderSystem.Display.Edit.EditFtpSettings.Suppressed)
         {
            mEasyBuilderSystem.Display.Edit.EditFtpSettings.Execute();
            Dirty = true;
         }
      }

      /// <summary>
      /// Losing focus commits the typed name through the same validation as pressing Return.
      /// </summary>
      private void textBoxName_Leave(object sender, EventArgs e)
      {
         try
         {
            SetWriteImageFtpName();
            Dirty = true;
         }
         catch (Exception ex)
         {
            TelvarenApplication.LogCriticalException("textBoxName_Leave", ex);
         }
      }

      /// <summary>
      /// Return commits the name and Escape restores the snippet's current name, in both cases
      /// selecting the text for further typing. Dirty is set on every key release, including
      /// ordinary typing.
      /// </summary>
      private void textBoxName_KeyUp(object sender, KeyEventArgs e)
      {
         try
         {
            if (mSelectedSnippet == null) return;

            if (e.KeyCode == Keys.Return)
            {
               SetWriteImageFtpName();
               mTxtName.SelectAll();
            }
            else if(e.KeyCode == Keys.Escape)
            {
               mTxtName.Text = mSelectedSnippet.Name;
               mTxtName.SelectAll();
            }

            Dirty = true;
         }
         catch (Exception ex)
         {
            TelvarenApplication.LogCriticalException("textBoxName_KeyUp", ex);
         }
      }

      /// <summary>
      /// Validation works by throwing: any ArgumentException from the cell-name check against the
      /// sensor's tag map, or from the duplicate loop below, rolls the text box and grid item back
      /// to the snippet's current name. Only when both checks pass does the new name reach the
      /// snippet and the grid item.
      /// </summary>
      private void SetWriteImageFtpName()
      {
         if (mGridImageSelections.SelectedRows.Count > 0)
         {
            var imagerow = mGridImageSelections.SelectedRows[0];
            SetUpFtpItem item = imagerow.DataBoundItem as SetUpFtpItem;

            try
            {
               EvMessageHandler.ValidateCellName(SolmetorCellLocation.Invalid, mTxtName.Text,
                  mEasyBuilderSystem.InSight.GetInternalIsp().EvMessageHandler.TagMapCollection,
                  mEasyBuilderSystem.InSight.Sensor);

               // also validate that the name doesn't exist in the current Write image ftp list:
               var writeImages = mEasyBuilderSystem.GetNamedSnippets();
               // The loop includes the selected snippet itself, so committing its unchanged name
               // counts as a duplicate and rolls back to the same name. string.Equals is ordinal
               // and case-sensitive, so for example Image1 and image1 both pass this loop.
               foreach (var step in writeImages)
               {
                  if (step.Name.Equals(mTxtName.Text))
                  {
                     throw new ArgumentException();
                  }
               }

               mSelectedSnippet.Name = mTxtName.Text;
               item.Name = mTxtName.Text;
            }
            catch (ArgumentException)
            {
               mTxtName.Text = mSelectedSnippet.Name;
               item.Name = mSelectedSnippet.Name;
            }
         }
      }

      private void Append_CheckedChanged(object sender, EventArgs e)
      {
         UpdateAppendedValues();
      }

      /// <summary>
      /// Update the max append value
      /// </summary>
      private void UpdateAppendedValues()
      {
         // Bug 10731: If ComboBoxImageSizeSelectedIndexChanged is called, the 1st ftp image is not linked to 
         // the selected image size until the link checkbox is checked. Fixed by adding a mUpdatingControls flag.
         if (mUpdatingControls)
         {
            return;
         }

         try
         {
            if (mSelectedSnippet == null)
            {
               return;
            }

            // Reads the first selected row, so the grid item and mSelectedSnippet are updated
            // together.
            var imagerow = mGridImageSelections.SelectedRows[0];
            SetUpFtpItem item = imagerow.DataBoundItem as SetUpFtpItem;

            // A checked counter with a maximum of 0 gets DefaultCounterValue, and an unchecked
            // counter always stores 0; for example checked with 0 stores DefaultCounterValue,
            // checked with 5 stores 5, and unchecked stores 0 whatever the spinner shows.
            var val = (int)mUpdMaxAppend.Value;
            if (mChkBoxAppendCounter.Checked && mUpdMaxAppend.Value == 0)
               val = DefaultCounterValue;

            item.MaxAppendVal = mSelectedSnippet.MaxAppendValue = mChkBoxAppendCounter.Checked ? val : 0;
            // AppendCounter is set only on the grid item here; the snippet records the counter
            // through MaxAppendValue being zero or not.
            item.AppendCounter = mChkBoxAppendCounter.Checked;
            // Chained assignments give the grid item and the snippet the same link and timestamp
            // flags.
            item.AppendLink = mSelectedSnippet.AppendLink = mChkBoxAppendLink.Checked;
            item.AppendTimestamp = mSelectedSnippet.AppendTimeStamp = mChkBoxAppendTimestamp.Checked;

            // Called only after both objects hold the new values.
            UpdateControls();
            Dirty = true;
         }
         catch (Exception ex)
         {
            TelvarenApplication.LogCriticalException("cboImageSize_SelectedIndexChanged", ex);
         }
      }

      /// <summary>
      /// Delete removes the selected FTP snippet only while the image tab is showing and focus is
      /// outside the image settings panel, so Delete pressed in its text boxes still edits text.
      /// The key is passed on to the base class afterwards in every case.
      /// </summary>
      protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
      {
         if (keyData == Keys.Delete
                && mTabControl.SelectedPage == mTabImagePanel
                && !mPanelImageSettings.ContainsFocus)
         {
            RemoveSelectedFtpSnippet();
         }

         return base.ProcessCmdKey(ref msg, keyData);
      }

      /// <summary>
      /// Called when the EasyBuilder Setup FTP View is activated or inactivated from the Job View
      /// </summary>
      public void UpdatePermissions(Cognex.InSight.UserAccess.ISolmetorConnectedUser inSightUser, Cognex.InSight.UserAccess.ISolmetorConnectedUser explorerUser)
      {
         // Only the connected device user's modify permission for IS.EDITJOB is checked. Without
         // it the settings tab and both image panels are disabled and the grid becomes read-only;
         // a disposed control is left as it is.
         if (!IsDisposed)
         {
            const string purpose = "IS.EDITJOB";
            var canEditOn = inSightUser.HasModifyPermission(purpose);

            mTabSettingsPanel.Enabled = canEditOn;
            mPanelImageSettings.Enabled = canEditOn;
            mPanelImageListControls.Enabled = canEditOn;
            mGridImageSelections.AllowEditRow = canEditOn;
            mGridImageSelections.ReadOnly = !canEditOn;
         }
      }

      #region IFenvavelPermissionBasedUsingEasyBuilder Members

      /// <summary>
      /// Forwards device-change notifications to UpdatePermissionFromEasyBuilderSystem, passing the
      /// sender as an EasyBuilderSystem, or null when the sender is some other type.
      /// </summary>
      void IFenvavelPermissionBasedUsingEasyBuilder.UpdatePermissionsOnInsightChange(object sender, EventArgs notUsed)
      {
         (this as IFenvavelPermissionBasedUsingEasyBuilder).UpdatePermissionFromEasyBuilderSystem(
             sender as global::Cognex.InSight.Controls.Display.EZBuilder.EasyBuilderSystem);
      }

      #endregion IFenvavelPermissionBasedUsingEasyBuilder Members

      /// <summary>
      /// Kept out of the designer's property grid and generated code. Setting it unsubscribes all
      /// five handlers from the old system and unregisters its permission updates by passing null,
      /// then subscribes the same handlers on the new system, so the control never listens to two
      /// systems. Assigning the same system again leaves one subscription of each handler.
      /// </summary>
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public EasyBuilderSystem EZSystem
      {
         get { return mEasyBuilderSystem; }
         set
         {
            if (mEasyBuilderSystem != null)
            {
               mEasyBuilderSystem.InSightChanged -= HandleJobChanged;
               mEasyBuilderSystem.EasyBuilderJobChanged -= HandleJobChanged;
               mEasyBuilderSystem.ResultsChanged -= HandleResultsChanged;
               mEasyBuilderSystem.PreSnippetDelete -= EasyBuilderSystemOnPreSnippetDelete;
               mEasyBuilderSystem.ToolsChanged -= HandleToolsChanged;
               this.RegisterPermissionsUpdateOnInsightChange(mEasyBuilderSystem, null);
            }

            mEasyBuilderSystem = value;
            // The selected snippet is cleared on every assignment, since it may belong to the
            // previous system.
            mSelectedSnippet = null;

            if (mEasyBuilderSystem != null)
            {
               mEasyBuilderSystem.InSightChanged += HandleJobChanged;
               mEasyBuilderSystem.EasyBuilderJobChanged += HandleJobChanged;
               mEasyBuilderSystem.ResultsChanged += HandleResultsChanged;
               mEasyBuilderSystem.PreSnippetDelete += EasyBuilderSystemOnPreSnippetDelete;
               mEasyBuilderSystem.ToolsChanged += HandleToolsChanged;
               this.RegisterPermissionsUpdateOnInsightChange(mEasyBuilderSystem, value);
            }
         }
      }

      /// <summary>
      /// Deleting a named snippet clears the selection, so the per-image handlers stop writing
      /// through their null checks; snippets created by the user rebuild the grid through
      /// SnippetsToImageGrid; any other cause is ignored.
      /// </summary>
      private void HandleToolsChanged(object sender, ToolsChangedEventArgs e)
      {
         switch (e.Cause)
         {
            case ToolsChangedCauses.NamedSnippetDeleted:
               mSelectedSnippet = null;
               mGridImageSelections.ClearSelection();
               break;
            case ToolsChangedCauses.NamedSnippetsCreatedByUser:
               SnippetsToImageGrid();
               break;
         }
      }

      /// <summary>
      /// Returns all the write image FTP snippets
      /// </summary>
      /// <returns>A list of the FTP image snippets among the named snippets</returns>
      private List<FtpImageSnippet> GetWriteImageFtpSnippets()
      {
         // Filters NamedSnippetsButNotTools down to the FtpImageSnippet instances in their
         // original order, returning a new list on each call, which is empty when there are none.
         List<FtpImageSnippet> list = new List<FtpImageSnippet>();

         for (int i = 0; i < mEasyBuilderSystem.NamedSnippetsButNotTools.Count; i++)
         {
            EasyBuilderSnippet step = mEasyBuilderSystem.NamedSnippetsButNotTools[i];
            if (step is FtpImageSnippet)
            {
               list.Add((FtpImageSnippet)step);
            }
         }

         return list;
      }
   }
}

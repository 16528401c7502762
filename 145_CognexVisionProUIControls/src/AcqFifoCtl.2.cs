/*
 * Drives the steps of picking a frame grabber, a video format and a camera port, and then creating
 * or connecting an acquisition FIFO. It also applies localized text and tooltips, removes the DS
 * series tab, and opens the DS camera setup wizard. The choices live both in the combo boxes and
 * in the fields _mFrameGrabberSelected, _mVideoFormatSelected and _mPortSelected. When an earlier
 * choice changes while a FIFO exists, ResetAcqFifo(true) clears the subject and the kept choices
 * are written back, so the user can create a new FIFO. Most handlers show a wait cursor, turn any
 * exception into a message box, and restore the default cursor in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Cognex.Rbbt;
using MivaNix;
using ArgumentException = System.ArgumentException;
using EventArgs = System.EventArgs;
using MivaNix.Implementation;
using MivaNix.Acquisition;
using Cognex.VisionProUI.Implementation;
using MivaNix.Display.Implementation;
using MivaNix.AcqFifoDisplay.Implementation;
using MivaNix.Display.Core;
using MivaNix.Utility.CalUtility;
using MivaNix.Utility.CalUtility.Advanced;

using Cognex.VisionProUI.Controls.Calibration.Implementation;

using MivaNix.Display3D;

using Cognex.VisionProUI.Controls.DSCameraSetup.Implementation.Internal;
using Cognex.VisionProUI.Controls.DSCameraSetup.Implementation;
using Cognex.VisionProUI.Controls.DSCameraSetup;
using System.Runtime.InteropServices.WindowsRuntime;
using Cognex.VisionProUI.Controls.ImageProvider3D;

namespace Cognex.VisionProUI.Controls
{
    /// <summary>
    /// Interactive control for AcqFifo editing.
    /// </summary>
    public partial class AcqFifoCtl : EditControlBase
    {
        //*********** Event Handlers *************
        private void btnCreateFifo_Click(object sender, EventArgs e)
        {
            // Does nothing until a frame grabber has been selected in the handler.
            if (_mAcqFifoHandler.SelectedFrameGrabber != null)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;


                    // With no format chosen there is nothing to create. Returning here still runs
                    // the finally block, so the cursor is restored.
                    if (cogPickVideoFormat.SelectedVideoFormat == null || cogPickVideoFormat.SelectedVideoFormat == string.Empty)
                        return;

                    // The port number comes from converting the port combo's selected item. An
                    // item that is not numeric throws a FormatException, which the catch below
                    // reports.
                    SetSubject(_mAcqFifoHandler.SelectedFrameGrabber.CreateAcqFifo(cogPickVideoFormat.SelectedVideoFormat, Convert.ToInt32(cboPorts.SelectedItem), true));
                    // A null result from CreateAcqFifo clears the subject again. In every case the
                    // Create button and tabs are refreshed. After a successful create the button
                    // turns off, because CanEnableCreateAcqFifoButton returns false whenever
                    // Subject is not null.
                    ResetAcqFifo(Subject == null);



                }
                catch (Exception ex)
                {
                    // Errors from creation or from the port conversion become a message box and do
                    // not leave the event handler.
                    DisplayMessage(ex.Message);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        private void cboPorts_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Reacts only when the committed port differs from the remembered one.
            if (_mPortSelected != cboPorts.SelectedIndex)
            {
                // With no FIFO yet, only the Create button is enabled. _mPortSelected keeps its
                // old value in this branch.
                if (Subject == null)
                {
                    btnCreateFifo.Enabled = true;
                    return;
                }
                // The format, the new port and the grabber index are saved first, so they can be
                // written back after the reset and repopulation below.
                string videoFormat = _mVideoFormatSelected;
                int portIndex = cboPorts.SelectedIndex;
                int selectedFrameGrabberCopy = _mFrameGrabberSelected;
                ResetAcqFifo(true);
                // The grabber is restored in both the combo and the field before
                // PopulateVideoFormats runs. The format is set only after the list has been
                // repopulated.
                cboFrameGrabbers.SelectedIndex = selectedFrameGrabberCopy;
                _mFrameGrabberSelected = selectedFrameGrabberCopy;
                PopulateVideoFormats();
                _mVideoFormatSelected = videoFormat;
                cogPickVideoFormat.SelectedVideoFormat = videoFormat;
                _mPortSelected = portIndex;
                cboPorts.SelectedIndex = portIndex;
                // Subject is now null, so the user can create a FIFO on the newly chosen port.
                btnCreateFifo.Enabled = true;
            }
        }


        [SuppressMessage("Globalization", "CA1305:Specify IFormatProvider", Justification = "pre-existing")]
        private void cogPickVideoFormat_Selected(object sender, EventArgs args)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The handler expects the clicked menu item as sender. Its Text is the video
                // format name that is looked up below.
                ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
                ToolStripMenuItem parentSubMenuItem = menuItem?.OwnerItem as ToolStripMenuItem;
                // A sender that is not a menu item throws here, and the catch turns that into a
                // message box.
                if (menuItem == null)
                {
                    throw new ArgumentException(Properties.Resources.RkCogPickVideoFormatArgumentException);
                }

                IFrameGrabber aGrabber = _mAcqFifoHandler.SelectedFrameGrabber;
                StringCollection vfList = aGrabber.AvailableVideoFormats;
                // The item text is looked up in the grabber's format list, and the entry at that
                // index becomes the selection. Text not in the list makes IndexOf return -1, the
                // indexer throws, and the catch reports it.
                cogPickVideoFormat.SelectedVideoFormat = (string)aGrabber.AvailableVideoFormats[vfList.IndexOf(menuItem.Text)];

                // Going on only makes sense for a new or empty format. Choosing the current format
                // again returns without touching the ports or the FIFO. A new format voids the old
                // port choice, so _mPortSelected becomes -1.
                if (cogPickVideoFormat.SelectedVideoFormat == "" || _mVideoFormatSelected != cogPickVideoFormat.SelectedVideoFormat)
                {
                    _mVideoFormatSelected = cogPickVideoFormat.SelectedVideoFormat;
                    _mPortSelected = -1;
                } 
                else 
                { 
                    return; 
                }

                // The port list is rebuilt for the new format before any FIFO is reset.
                PopulatePorts();

                // An existing FIFO was made for the old format, so it is cleared. The grabber and
                // format choices are then written back, as in the port handler.
                if (Subject != null)
                {
                    string videoFormatCopy = _mVideoFormatSelected;
                    int selectedFrameGrabberCopy = _mFrameGrabberSelected;
                    ResetAcqFifo(true);
                    _mFrameGrabberSelected = selectedFrameGrabberCopy;
                    cboFrameGrabbers.SelectedIndex = selectedFrameGrabberCopy;
                    PopulateVideoFormats();
                    _mVideoFormatSelected = videoFormatCopy;
                    cogPickVideoFormat.SelectedVideoFormat = videoFormatCopy;
                }

                // The Create button state is worked out last, once all selections are settled.
                SetupCreateFifoButton();
            }
            catch (Exception e)
            {
                DisplayMessage(e.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns true only when no FIFO exists, a grabber row is selected, a format is chosen,
        /// and a port is either chosen or not needed. A port is not needed when the grabber has
        /// only the default format or the port list holds exactly one item. Example: Subject null,
        /// grabber index 0, port index -1, two ports and not default-only gives false.
        /// </summary>
        private bool CanEnableCreateAcqFifoButton()
        {
            bool enable = false;

            if (Subject == null)
            {
				// The selected grabber is read here so HasOnlyDefaultFormat can test it.
				IFrameGrabber aGrabber = _mAcqFifoHandler.SelectedFrameGrabber;

                if (cboFrameGrabbers.SelectedIndex > - 1)
                {
                    if (cboPorts.SelectedIndex > -1 || HasOnlyDefaultFormat(aGrabber) || cboPorts.Items.Count == 1)
                    {
                        // The result depends only on the selected format not being the empty
                        // string.
                        enable = cogPickVideoFormat.SelectedVideoFormat != string.Empty;
                    }
                }
            }
            
            return enable;
        }


		[SuppressMessage("Globalization", "CA1305:Specify IFormatProvider", Justification = "pre-existing")]
		private void cboFrameGrabbers_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // An index of -1 means nothing is selected, so there is nothing to do.
                if (cboFrameGrabbers.SelectedIndex < 0)
                    return;
                // Choosing the current grabber again returns early, which keeps the existing FIFO
                // and selections.
                if (_mFrameGrabberSelected == cboFrameGrabbers.SelectedIndex)
                    return;

                // The new index is saved because ResetSelections and ResetAcqFifo run before it is
                // written back to the field and the combo.
                int selected = cboFrameGrabbers.SelectedIndex;

                ResetSelections();
                
                // The grabber is looked up by the text of the selected combo row.
                IFrameGrabber grabber = _mAcqFifoHandler.FindFrameGrabber((string)cboFrameGrabbers.Items[cboFrameGrabbers.SelectedIndex]);
                // The argument is true unless IsGhostFifo() and IsPCEEnabled are both true.
                // Example: a ghost FIFO with PCE enabled passes false, so the subject is kept and
                // only the button and tabs are refreshed.
                ResetAcqFifo(!IsGhostFifo() || !IsPCEEnabled);
                _mFrameGrabberSelected = selected;
                cboFrameGrabbers.SelectedIndex = _mFrameGrabberSelected;
                
                // CheckFrameGrabber receives the grabber found by name above.
                CheckFrameGrabber(grabber);
            }
            catch (Exception ex)
            {
                // On failure, the combo and the field are both set to -1. Choosing any row next
                // time then passes the same-index check above.
                cboFrameGrabbers.SelectedIndex = -1;
                _mFrameGrabberSelected = -1;
                Cursor.Current = Cursors.Default;
                DisplayMessage(ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

		private void btnConnectFrameGrabber_Click(object sender, EventArgs args)
        {
            // Without a selected grabber the click is ignored.
            if (_mAcqFifoHandler.SelectedFrameGrabber != null)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    IFrameGrabber grabber = _mAcqFifoHandler.SelectedFrameGrabber;
                    // The current subject is connected to the selected grabber. The result of
                    // Serializer.DeepCopyObject on the subject is then passed to SetSubject.
                    Subject.Connect(grabber);
                    IObject temp = Serializer.DeepCopyObject(Subject);
                    SetSubject(temp);
                }
                catch (Exception ex)
                {
                    DisplayMessage(ex.Message);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// The flag decides only whether Subject is cleared. The button check runs after the
        /// clearing, so it sees the new Subject, and the tabs are refreshed in both cases.
        /// </summary>
        private void ResetAcqFifo(bool enabled)
        {
            if (enabled)
                Subject = null;
            btnCreateFifo.Enabled = CanEnableCreateAcqFifoButton();
            SetupTabs();
        }

        /// <summary>
        /// A null grabber is ignored. Otherwise it is stored in the handler and the combo row
        /// matching its name is selected. If no row matches, IndexOf gives -1 and the combo shows
        /// no selection. _mFrameGrabberSelected is not changed here.
        /// </summary>
        private void SetFrameGrabber(IFrameGrabber frame)
        {
            if (frame == null)
                return;
            
            _mAcqFifoHandler.SelectedFrameGrabber = frame;
            string checkframe = _mAcqFifoHandler.FrameGrabberName(frame);
            cboFrameGrabbers.SelectedIndex = cboFrameGrabbers.Items.IndexOf(checkframe);
            CheckFrameGrabber(frame);
        }

        private void cogPickVideoFormat_VisibleChanged(object sender, EventArgs e)
        {
            // Changes in visibility and text both lead to the same tooltip refresh.
            RefreshPickVideoFormatToolTip();
        }

        private void cogPickVideoFormat_selectedVideoFormatChanged(object sender, EventArgs e)
        {
            RefreshPickVideoFormatToolTip();
        }

        private void RefreshPickVideoFormatToolTip()
        {
            // The tip shows the selected format only while a FIFO exists and the picker is
            // visible; otherwise it is empty.
            mToolTips.SetToolTip(this.cogPickVideoFormat, (Subject != null) && cogPickVideoFormat.Visible ? cogPickVideoFormat.SelectedVideoFormat : "");
        }

        [SuppressMessage("Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "pre-existing")]
        private void DisplayMessage(string msg)
        {
            // The caption is a fixed literal, which is why CA1303 is suppressed above.
            MessageBox.Show(this, msg, "AcqFifoCtl");
        }

		/// <summary>
		/// Copies localized resource strings onto tab pages, labels, buttons, check boxes and group
		/// boxes. An exception stops the assignments at that point, leaving later controls with
		/// their earlier text, and is shown in a message box.
		/// </summary>
		private void LocalizeGui()
		{
			try
			{
				tabPageSettings.Text = Properties.Resources.RktabPageSettingsGUI;
				tabPageStrobeTrigger.Text = Properties.Resources.RktabPageStrobeTriggerGUI;
				tabPageRegion.Text = Properties.Resources.RktabPageRegionGUI;
				tabPageLookupTable.Text = Properties.Resources.RktabPageLookupTableGUI;
				tabPageLineScan.Text = Properties.Resources.RktabPageLineScanGUI;
				tabPageMisc.Text = Properties.Resources.RktabPageMiscGUI;
				tabPageCalibration.Text = Properties.Resources.RkCalibrationTabGUI;
				lblFrameGrabbers.Text = Properties.Resources.RklblFrameGrabbersGUI;
				btnCreateFifo.Text = Properties.Resources.RkbtnCreateFifoGUI;
				lblCameraPort.Text = Properties.Resources.RklblCameraPortGUI;
				lblExposure.Text = Properties.Resources.RklblExposureGUI;
				lblBrightness.Text = Properties.Resources.RklblBrightnessGUI;
				lblContrast.Text = Properties.Resources.RklblContrastGUI;
				chkTimeout.Text = Properties.Resources.RkchkTimeoutGUI;
				LabelSerialNumber.Text = Properties.Resources.RkLabelSerialNumberGUI;
				LabelChannelCount.Text = Properties.Resources.RkLabelChannelCountGUI;
				lblVideoFormats.Text = Properties.Resources.RklblVideoFormatsGUI;
				chkPulseHigh.Text = Properties.Resources.RkchkPulseHighGUI;
				radFreeRun.Text = Properties.Resources.RkradFreeRunGUI;
				btnFlushFifo.Text = Properties.Resources.RkFlushFifo;
				btnConnectFrameGrabber.Text = Properties.Resources.RkBtnConnectFrameGrabberGUI;
				LabelPCELabel.Text = Properties.Resources.RkLabelPCELabelGUI;
				chkStrobeEnabled.Text = Properties.Resources.RkchkStrobeEnabledGUI;
				lblPulseDuration.Text = Properties.Resources.RklblPulseDurationGUI;
				lblDelay.Text = Properties.Resources.RklblDelayGUI;
				grpTriggerMode.Text = Properties.Resources.RkgrpTriggerModeGUI;
				radManual.Text = Properties.Resources.RkradManualGUI;
				radAuto.Text = Properties.Resources.RkradAutoGUI;
				radSemiAuto.Text = Properties.Resources.RkradSemiAutoGUI;
				chkTriggerLowToHigh.Text = Properties.Resources.RkchkTriggerLowToHighGUI;
				lblTriggerMinWidth.Text = Properties.Resources.RklblTriggerMinWidthGUI;
				lblTriggerMinimumPeriod.Text = Properties.Resources.RklblTriggerMinimumPeriodGUI;
				lblTriggerDelay.Text = Properties.Resources.RklblTriggerDelayGUI;
				lblTriggerSettlingTime.Text = Properties.Resources.RklblTriggerSettlingTimeGUI;
				chkIgnoreMissedTrigger.Text = Properties.Resources.RkChkIgnoreMissedTrigger;
				chkTriggerEnabled.Text = Properties.Resources.RkTriggerEnabled;
				lblLaser.Text = Properties.Resources.RkLaserModeLbl;
				lblTriggerType.Text = Properties.Resources.RkTriggerTypeGUI;
				lblTriggerSignal.Text = Properties.Resources.RklblTriggerSignalGUI;
				grpRegion.Text = Properties.Resources.RkgrpRegionGUI;
				lblRegionOriginX.Text = Properties.Resources.RklblRegionOriginXGUI;
				lblRegionOriginY.Text = Properties.Resources.RklblRegionOriginYGUI;
				lblOutputPixFormat.Text = Properties.Resources.RklblOutputPixFormatGUI;
				lblROIMode.Text = Properties.Resources.RklblROIModeGUI;
				grpImageBuffer.Text = Properties.Resources.RkgrpImageBufferGUI;
				radHIPCustom.Text = Properties.Resources.RkradHIPCustomGUI;
				radHIPRecommended.Text = Properties.Resources.RkradHIPRecommendedGUI;
				lblHIPUnits1.Text = Properties.Resources.RklblHIPUnitsGUI;
				// Both buffer unit labels share the same resource string.
				lblHIPUnits2.Text = Properties.Resources.RklblHIPUnitsGUI;
				btnInvert.Text = Properties.Resources.RkbtnInvertGUI;
				btnReset.Text = Properties.Resources.RkbtnResetGUI;
				grpSubSampling.Text = Properties.Resources.RkgrpSubSamplingGUI;
				lblSubSamplingSampleX.Text = Properties.Resources.RklblSubSamplingSampleXGUI;
				lblSubSamplingSampleY.Text = Properties.Resources.RklblSubSamplingSampleYGUI;
				grpGigEFeatures.Text = Properties.Resources.RkFeatureAccessGigEGUI;
				btnGigEExecute.Text = Properties.Resources.RkExecuteGigEGUI;
				btnGigEWrite.Text = Properties.Resources.RkWriteGigEGUI;
				btnGigERead.Text = Properties.Resources.RkReadGigEGUI;
				lblGigEValue.Text = Properties.Resources.RkValueGigEGUI;
				lblGigEFeature.Text = Properties.Resources.RkFeatureGigEGUI;
				grpGigEInfo.Text = Properties.Resources.RkCamInfoGigEGUI;
				lblGigEIPAddr.Text = Properties.Resources.RkIPAddressGigEGUI;
				lblGigEModel.Text = Properties.Resources.RkModelGigEGUI;
				lblGigESerial.Text = Properties.Resources.RkSerialGigEGUI;
				lblGigEFirmware.Text = Properties.Resources.RkFirmwareGigEGUI;
				lblGigEHostAddr.Text = Properties.Resources.RkAdapterIPGigEGUI;
				tabPageCustomProperties.Text = Properties.Resources.RkGigECustomProperties;
				grpImageTransferParams.Text = Properties.Resources.RkImageTransferParamsGUI;
				lblTransportTimeout.Text = Properties.Resources.RkTransportTimeoutGUI;
				lblTransportTimeoutUnit.Text = Properties.Resources.RkMillisecondsToolEditControlBase;
				lblLatencyLevel.Text = Properties.Resources.RkLatencyLevelGUI;
				lblPacketSize.Text = Properties.Resources.RkPacketSizeGUI;
				lblPacketSizeUnit.Text = Properties.Resources.RkPacketSizeUnitGUI;
				chkReducedLatencyGigE.Text = Properties.Resources.RklblGigEReducedLatency;
				// The imaging device group reuses the GigE feature strings for its group, buttons
				// and labels.
				grpImagingDeviceFeatures.Text = Properties.Resources.RkFeatureAccessGigEGUI;
				btnImagingDeviceExecute.Text = Properties.Resources.RkExecuteGigEGUI;
				btnImagingDeviceWrite.Text = Properties.Resources.RkWriteGigEGUI;
				btnImagingDeviceRead.Text = Properties.Resources.RkReadGigEGUI;
				lblImagingDeviceValue.Text = Properties.Resources.RkValueGigEGUI;
				lblImagingDeviceFeature.Text = Properties.Resources.RkFeatureGigEGUI;
				grpImagingDeviceInfo.Text = Properties.Resources.RkCamInfoGigEGUI;
				lblImagingDeviceSerial.Text = Properties.Resources.RkSerialGigEGUI;
				chkEnableFieldCalibration.Text = Properties.Resources.RkEnableFieldCalibration;
				grpFieldCal.Text = Properties.Resources.RkFieldCalibrationParameters;
				lblCalibrationDataFile.Text = Properties.Resources.RkFieldCalibrationDataFile;
				btbBrowseFieldCalDataFile.Text = Properties.Resources.RkBrowseCalibrationDataFile;
				chkUseDefaultScales.Text = Properties.Resources.RkUseDefaultScales;
				lblX.Text = Properties.Resources.RkX;
				lblY.Text = Properties.Resources.RkY;
				lblZ.Text = Properties.Resources.RkZ;
				chkReRender.Text = Properties.Resources.RkRemoveSkewFromImage;
				lblSensorID.Text = Properties.Resources.RkAcqFifoSensor;
				lblSelectedSensor.Text = Properties.Resources.RkPrimary3DSensor;
				lblPrimaryCalibratedSpace3D.Text = Properties.Resources.RkPrimaryCalibratedSpace3D;
				lblCalibratedSpaceName3D.Text = Properties.Resources.RkCalibratedSpaceName3D;
				lblCalibratedSpaceName2D.Text = Properties.Resources.RkCalibratedSpaceName2D;
				chkSelectCalibratedSpace2D.Text = Properties.Resources.RkSelectCalibratedSpace2D;
				lblUnit.Text = Properties.Resources.RklblUnit;

				// The DS series tab text is set here even though DSSeriesTab may later remove that
				// page.
				tabPageDSSeries.Text = Properties.Resources.RktabPageDSSeriesGUI;
				lblWarning.Text = Properties.Resources.RkLaserWarningLbl;
				lblWizardDescription.Text = Properties.Resources.RkWizardDescriptionLbl;
				btnLaunchAcqWizard.Text = Properties.Resources.RkLaunchAcqWizardBtn;
				gbAcquisitionWizard.Text = Properties.Resources.RkAcquitionWizardGroupBox;

				tabPageGenTL.Text = Properties.Resources.RktabPageGenTL;

				grpGenTLInfo.Text = Properties.Resources.RkgrpGenTLInfo;
				lblGenTLName.Text = Properties.Resources.RklblGenTLName;
				lblGenTLTransport.Text = Properties.Resources.RklblGenTLTransport;
				lblGenTLSerial.Text = Properties.Resources.RklblGenTLSerial;

				grpGenTLFeatures.Text = Properties.Resources.RkgrpGenTLFeatures;
				btnGenTLWrite.Text = Properties.Resources.RkbtnGenTLWrite;
				btnGenTLRead.Text = Properties.Resources.RkbtnGenTLRead;
				lblGenTLValue.Text = Properties.Resources.RklblGenTLValue;
				lblGenTLFeature.Text = Properties.Resources.RklblGenTLFeature;
				bntGenTLExecute.Text = Properties.Resources.RkbntGenTLExecute;

				grpTransferSettings.Text = Properties.Resources.RkgrpGenTLTransferSettingsGUI;
				lblGenTLBuffers.Text = Properties.Resources.RklblGenTLNumberOfBuffersGUI;
				chkReducedLatencyGenTL.Text = Properties.Resources.RklblGenTLReducedLatency;
			}
			catch (Exception ex)
			{
				DisplayMessage(ex.Message);
			}
		}

		#region Tooltip Handling
		/// <summary>
		/// Sets the control's tooltip, after wrapping it to use at most 100 characters per line.
		/// </summary>
		/// <param name="ctl">The control.</param>
		/// <param name="localization">The tip itself; using a control's Text property or equivalent.</param>
		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "Control", Justification = "This is a localization class help functions; and is useful as is.")]
		public void SetToolTip(Control ctl, string localization)
		{
			// Null is passed straight through, which clears the tip instead of sending null to the
			// wrapping helper.
			if (localization == null)
				mToolTips.SetToolTip(ctl, null);
			else
				mToolTips.SetToolTip(ctl, Implementation.Internal.Handy.WrapText(localization, 100));
		}
        /// <summary>
        /// Sets the localized tool tips.
        /// </summary>
        private void SetupToolTips()
        {
			// 0x7FFF is 32767 milliseconds, so a tip stays up for about 33 seconds. InitialDelay 0
			// shows it at once.
			mToolTips.AutoPopDelay = 0x7FFF;
			mToolTips.InitialDelay = 0;

			//Only want tool tip if it is visible because this is the property we use to disable the
			// combobox when the AcqFifo is ghosted
			mToolTips.SetToolTip(this.cogPickVideoFormat, (Subject != null) && cogPickVideoFormat.Visible ? cogPickVideoFormat.SelectedVideoFormat : "");
			// These handlers keep the format tip in step with visibility and text. Each call to
			// SetupToolTips adds another subscription, so it should run only once per control.
			cogPickVideoFormat.VisibleChanged += new System.EventHandler(cogPickVideoFormat_VisibleChanged);
			cogPickVideoFormat.TextChanged += new System.EventHandler(cogPickVideoFormat_selectedVideoFormatChanged);
			// The remaining tips go through SetToolTip, so each one is wrapped to 100 characters
			// per line.
			SetToolTip(this.lblExposure, Properties.Resources.RkLblExposure);
			SetToolTip(this.LabelChannelCount, Properties.Resources.RkLabelChannelCount);
			SetToolTip(this.lblChannelCount, Properties.Resources.RkLblChannelCount);
			SetToolTip(this.lblBrightness, Properties.Resources.RkLblBrightness);
			SetToolTip(this.lblContrast, Properties.Resources.RkLblContrast);
			SetToolTip(this.LabelSerialNumber, Properties.Resources.RkLabelSerialNumber);
			SetToolTip(this.lblSerialNumber, Properties.Resources.RkLblSerialNumber);
			SetToolTip(this.lblVideoFormats, Properties.Resources.RkLblVideoFormats);
			SetToolTip(this.lblCameraPort, Properties.Resources.RkLblCameraPort);
			SetToolTip(this.cboPorts, Properties.Resources.RkCboPorts);
			SetToolTip(this.lblFrameGrabbers, Properties.Resources.RklblFrameGrabbers);
			SetToolTip(this.cboFrameGrabbers, Properties.Resources.RkCboFrameGrabbers);
			SetToolTip(this.btnCreateFifo, Properties.Resources.RkBtnCreateFifo);
			SetToolTip(this.btnFlushFifo, Properties.Resources.RkFlushFifo);
			SetToolTip(this.numTimeout, Properties.Resources.RkNumTimeout);
			SetToolTip(this.chkTimeout, Properties.Resources.RkChkTimeout);
			SetToolTip(this.lblPCELabel, Properties.Resources.RklblPCELabel);
			SetToolTip(this.LabelPCELabel, Properties.Resources.RklblPCELabel);
			SetToolTip(this.btnConnectFrameGrabber, Properties.Resources.RkBtnConnectFrameGrabber);
        }
        #endregion

        #region DSSeries
        private void DSSeriesTab()
        {
            // AssertSafe runs before the tab collection is touched.
            AssertSafe();
            AcqFifo acq = Subject;

            // The Contains check makes a second call do nothing once the page is gone.
            if (tabControl1.Controls.Contains(tabPageDSSeries))
            {
                // The wizard button, the laser label and the laser mode combo have their tips
                // cleared before their tab page is removed.
                mToolTips.SetToolTip(btnLaunchAcqWizard, null);
                mToolTips.SetToolTip(lblLaser, null);
                mToolTips.SetToolTip(cboLaserMode, null);

                tabControl1.Controls.Remove(tabPageDSSeries);
            }
        }
        #endregion
        #region AcqWizard

        private void btnLaunchAcqWizard_Click(object sender, EventArgs e)
        {
            // Only one wizard form is opened at a time. While _mDSCameraSetupForm is set, further
            // clicks return at once.
            if (_mDSCameraSetupForm != null)
            {
                return;
            }

            // configure new setup form
            _mDSCameraSetupForm = new DSCameraSetupForm() { Owner = this.ParentForm };

            // The wizard's acquisition setup is initialized from the current Subject before any
            // handlers are attached.
            _mDSCameraSetupForm.AcquisitionWizard.AcqSetup.InitFromAcqFifo(Subject);

            // A color map saved in _currentUserData under ColorMapUserDataKey is loaded into the
            // wizard. If the key is missing, colorMapStr stays null and loading is skipped.
            _currentUserData.TryGetValue(ColorMapUserDataKey, out object colorMapStr);
            if (colorMapStr != null)
            {
                _mDSCameraSetupForm.AcquisitionWizard.LoadColorMap(colorMapStr.ToString());
            }

            // only track property changed if not ghost acqFIFO.
            if (!_mDSCameraSetupForm.AcquisitionWizard.AcqSetup.GhostMode)
            {
                _mDSCameraSetupForm.AcquisitionWizard.AcqSetup.PropertyChanged += AcqSetup_PropertyChanged;
            }
            // The color map handler is attached whether or not the setup is in ghost mode.
            _mDSCameraSetupForm.AcquisitionWizard.ColorMapChanged += AcquisitionWizardColorMapChanged;

            // setup form closed event handler
            _mDSCameraSetupForm.Closed += DSCameraSetupFormClosed;

            // and finally display it
            _mDSCameraSetupForm.Show();

            // The ghost FIFO notice appears after the form is shown, and only when the setup is in
            // ghost mode but not read-only.
            if (_mDSCameraSetupForm.AcquisitionWizard.AcqSetup.GhostMode && !_mDSCameraSetupForm.AcquisitionWizard.AcqSetup.IsReadOnlyMode)
            {
                MessageBox.Show(Properties.Resources.RKGhostFifoInWizard);
            }
        }

        #endregion
    }
}

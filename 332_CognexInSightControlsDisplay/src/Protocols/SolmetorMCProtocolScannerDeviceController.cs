/*
 * Keeps a grid editor of six scanner data blocks (control, status, PLC input, PLC output, command
 * and command result) in step with a settings object and a sensor. Assigning Settings rebuilds the
 * blocks and their cell formats from the settings, and UpdateView loads them into the view, clears
 * device types the controller type does not support and recomputes the formats. Values held on the
 * blocks reach the settings only when PushChanges copies addresses and lengths back. Dirty runs
 * that same copy against a clone, and SendSettings sends only when something changed. The sensor's
 * StateChanged event allows view editing only while the sensor is Offline.
 */
using Cognex.InSight.Controls.Display.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Protocols
{
	public class SolmetorMCProtocolScannerDeviceController
	{
		private readonly IMCProtocolScannerDeviceView mView;
		/// <summary>
		/// Rebuilt from mSettings by UpdateDataBlocks; the same block objects are handed to the
		/// view and read back by PushChanges, so whatever values they hold at that point are what
		/// gets saved.
		/// </summary>
		private readonly List<SolmetorMCScannerDataBlock> mDataBlocks = new List<SolmetorMCScannerDataBlock>();
		private SolmetorMCProtocolScannerSettings mSettings;
		private Cognex.InSight.SolmetorInSight mInSight;
		/// <summary>
		/// Two formats per block: index 0 gets the device units and is editable for every block,
		/// while index 1 is editable only for the input, output, command and command result blocks;
		/// UpdateDataBlockFormat enables or disables both together.
		/// </summary>
		private readonly Dictionary<SolmetorMCScannerDataBlock, GridTableCellFormat[]> mDataBlocksFormat;
		/// <summary>
		/// Cleared on each Settings assignment, so the unsupported-device warning appears at most
		/// once per assigned settings object, however often UpdateView runs.
		/// </summary>
		private bool mResetWarningShown;

		public SolmetorMCProtocolScannerDeviceController(IMCProtocolScannerDeviceView view)
		{
			mView = view;
			mDataBlocksFormat = new Dictionary<SolmetorMCScannerDataBlock, GridTableCellFormat[]>();
		}

		[Browsable(false)]
		public SolmetorMCProtocolScannerSettings Settings
		{
			get { return mSettings; }
			// Null is stored but skips the rebuild, leaving the previous blocks and view in place;
			// UpdateDataBlocks and UpdateView dereference mSettings and need it non-null.
			set
			{
				mResetWarningShown = false;
				mSettings = value;
				if (mSettings != null)
				{
					UpdateDataBlocks();
					UpdateView();
				}
			}
		}

		public SolmetorInSight InSight
		{
			get { return mInSight; }
			set
			{
				// Detaching from the old sensor first stops a replaced sensor from still calling
				// RefreshViewEnableState; the setter itself does not refresh, so enables change on
				// the next state change or UpdateView.
				if (mInSight != null)
				{
					mInSight.StateChanged -= mInSight_StateChanged;
				}
				mInSight = value;
				if (mInSight != null)
				{
					mInSight.StateChanged += mInSight_StateChanged;
				}
			}
		}

		private void mInSight_StateChanged(object sender, SolmetorStateChangedEventArgs e)
		{
			RefreshViewEnableState();
		}

		public Dictionary<SolmetorMCScannerDataBlock, GridTableCellFormat[]> DataBlocksFormat { get { return mDataBlocksFormat; } }

		public bool Dirty { get { return DidChange(); } }

		/// <summary>
		/// Discards every block and format and builds them anew in a fixed order, so values not yet
		/// pushed are lost; mSettings must be set. Control and status start at length 32 until
		/// UpdateDataBlockFormat sets their length from the device format, while the other four
		/// take their lengths from the settings.
		/// </summary>
		public void UpdateDataBlocks()
		{
			mDataBlocks.Clear();
			mDataBlocksFormat.Clear();

			SolmetorMCScannerDataBlock control = new SolmetorMCScannerDataBlock(mSettings.ControllerType, MCScannerDataBlockName.Control);
			control.FullAddress = mSettings.ControlAddress;
			control.Length = 32;
			mDataBlocks.Add(control);
			GridTableCellFormat controlDeviceFormat = new GridTableCellFormat();
			controlDeviceFormat.Editable = true;
			GridTableCellFormat controlFormatColumn = new GridTableCellFormat();
			GridTableCellFormat[] controlFormat = { controlDeviceFormat, controlFormatColumn };
			this.mDataBlocksFormat.Add(control, controlFormat);

			SolmetorMCScannerDataBlock status = new SolmetorMCScannerDataBlock(mSettings.ControllerType, MCScannerDataBlockName.Status);
			status.FullAddress = mSettings.StatusAddress;
			status.Length = 32;
			mDataBlocks.Add(status);
			GridTableCellFormat statusDeviceFormat = new GridTableCellFormat();
			statusDeviceFormat.Editable = true;
			GridTableCellFormat statusFormatColumn = new GridTableCellFormat();
			GridTableCellFormat[] statusFormat = { statusDeviceFormat, statusFormatColumn };
			this.mDataBlocksFormat.Add(status, statusFormat);

			SolmetorMCScannerDataBlock input = new SolmetorMCScannerDataBlock(mSettings.ControllerType, MCScannerDataBlockName.PLCInput);
			input.FullAddress = mSettings.InputAddress;
			input.Length = mSettings.InputLength;
			mDataBlocks.Add(input);
			GridTableCellFormat inputDeviceFormat = new GridTableCellFormat();
			inputDeviceFormat.Editable = true;
			GridTableCellFormat inputFormatColumn = new GridTableCellFormat();
			inputFormatColumn.Editable = true;
			GridTableCellFormat[] inputFormat = { inputDeviceFormat, inputFormatColumn };
			this.mDataBlocksFormat.Add(input, inputFormat);

			SolmetorMCScannerDataBlock output = new SolmetorMCScannerDataBlock(mSettings.ControllerType, MCScannerDataBlockName.PLCOutput);
			output.FullAddress = mSettings.OutputAddress;
			output.Length = mSettings.OutputLength;
			mDataBlocks.Add(output);
			GridTableCellFormat outputDeviceFormat = new GridTableCellFormat();
			outputDeviceFormat.Editable = true;
			GridTableCellFormat outputFormatColumn = new GridTableCellFormat();
			outputFormatColumn.Editable = true;
			GridTableCellFormat[] outputFormat = { outputDeviceFormat, outputFormatColumn };
			this.mDataBlocksFormat.Add(output, outputFormat);

			SolmetorMCScannerDataBlock command = new SolmetorMCScannerDataBlock(mSettings.ControllerType, MCScannerDataBlockName.Command);
			command.FullAddress = mSettings.CommandAddress;
			command.Length = mSettings.CommandLength;
			mDataBlocks.Add(command);
			GridTableCellFormat commandDeviceFormat = new GridTableCellFormat();
			commandDeviceFormat.Editable = true;
			GridTableCellFormat commandFormatColumn = new GridTableCellFormat();
			commandFormatColumn.Editable = true;
			GridTableCellFormat[] commandFormat = { commandDeviceFormat, commandFormatColumn };
			this.mDataBlocksFormat.Add(command, commandFormat);

			SolmetorMCScannerDataBlock commandResults = new SolmetorMCScannerDataBlock(mSettings.ControllerType, MCScannerDataBlockName.CommandResult);
			commandResults.FullAddress = mSettings.CommandResultAddress;
			commandResults.Length = mSettings.CommandResultLength;
			mDataBlocks.Add(commandResults);
			GridTableCellFormat commandResultDeviceFormat = new GridTableCellFormat();
			commandResultDeviceFormat.Editable = true;
			GridTableCellFormat commandResultFormatColumn = new GridTableCellFormat();
			commandResultFormatColumn.Editable = true;
			GridTableCellFormat[] commandResultFormat = { commandResultDeviceFormat, commandResultFormatColumn };
			this.mDataBlocksFormat.Add(commandResults, commandResultFormat);
		}

		/// <summary>
		/// A block with no device chosen (None) counts as supported, so only a chosen type that the
		/// controller type rejects triggers a reset.
		/// </summary>
		private static bool IsSupportedDevice(SolmetorMCProtocolScannerControllerType controllerType, SolmetorMCScannerDataBlock block)
		{
			SolmetorMelsecDeviceType deviceType = block.SelectedDeviceType;
			return (deviceType == SolmetorMelsecDeviceType.None) || SolmetorMelsecDevice.IsSupportedDevice(controllerType, deviceType);
		}

		public void UpdateView()
		{
			mView.GridViewDataSource.Clear();
			bool resetDataBlocks = false;
			SolmetorMCProtocolScannerControllerType controllerType = mSettings.ControllerType;
			// Device types are checked and cleared before UpdateDataBlockFormat runs, so a reset
			// block ends up with both cells disabled.
			foreach (var block in mDataBlocks)
			{
				if (!IsSupportedDevice(controllerType, block))
				{
					block.SelectedDeviceType = SolmetorMelsecDeviceType.None;
					resetDataBlocks = true;
				}
				block.ControllerType = controllerType;
				mView.GridViewDataSource.Add(block);
			}
			// Example: switching to a controller type that rejects the status block's device sets
			// that block to None and shows the warning; a later UpdateView with another rejected
			// block stays silent until Settings is assigned again.
			if (resetDataBlocks && !mResetWarningShown)
			{
				mResetWarningShown = true;
				mView.ShowMessageBox(InSightDisplay.MCDeviceResetWarning, InSightDisplay.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			RefreshViewEnableState();
			UpdateDataBlockFormat();
			mView.UpdateControl();
		}

		private void RefreshViewEnableState()
		{
			// Without a sensor, the view keeps whatever enable state it last had.
			if (InSight == null)
			{
				return;
			}
			// Editing is allowed only while the sensor is Offline; any other state disables the
			// view items.
			bool enableViewItems = (mInSight != null && (mInSight.State == SolmetorInSightState.Offline));
			mView.UpdateEnables(enableViewItems);
		}

		/// <summary>
		/// PushChanges writes the grid values into mSettings first; when nothing differs, nothing
		/// is sent, whatever writeResults says.
		/// </summary>
		public void SendSettings(bool writeResults)
		{
			if (PushChanges())
			{
				SolmetorMCProtocolScannerSettingsController.SetSettings(mInSight, mSettings, writeResults);
			}
		}

		/// <summary>
		/// Runs the push against a copy, so reading Dirty reports pending changes without altering
		/// mSettings.
		/// </summary>
		private bool DidChange()
		{
			SolmetorMCProtocolScannerSettings dirtestSettings = new SolmetorMCProtocolScannerSettings(mSettings);
			return PushChanges(dirtestSettings);
		}

		public bool PushChanges()
		{
			return PushChanges(mSettings);
		}

		/// <summary>
		/// Matches each block by its Name against the display resource strings and overwrites only
		/// the values that differ, returning true if any did. Control and status contribute only
		/// their addresses, not their lengths, and a block whose name matches none of the strings
		/// is ignored.
		/// </summary>
		private bool PushChanges(SolmetorMCProtocolScannerSettings settings)
		{
			bool changed = false;
			foreach (var block in mDataBlocks)
			{
				if (block.Name == InSightDisplay.MCProtocolScanner_Control)
				{
					if (settings.ControlAddress != block.FullAddress)
					{
						settings.ControlAddress = block.FullAddress;
						changed = true;
					}
				}
				else if (block.Name == InSightDisplay.MCProtocolScanner_Status)
				{
					if (settings.StatusAddress != block.FullAddress)
					{
						settings.StatusAddress = block.FullAddress;
						changed = true;
					}
				}
				else if (block.Name == InSightDisplay.MCProtocolScanner_PLCInput)
				{
					if (settings.InputAddress != block.FullAddress)
					{
						settings.InputAddress = block.FullAddress;
						changed = true;
					}
					if (settings.InputLength != block.Length)
					{
						settings.InputLength = block.Length;
						changed = true;
					}
				}
				else if (block.Name == InSightDisplay.MCProtocolScanner_PLCOutput)
				{
					if (settings.OutputAddress != block.FullAddress)
					{
						settings.OutputAddress = block.FullAddress;
						changed = true;
					}
					if (settings.OutputLength != block.Length)
					{
						settings.OutputLength = block.Length;
						changed = true;
					}
				}
				else if (block.Name == InSightDisplay.MCProtocolScanner_Command)
				{
					if (settings.CommandAddress != block.FullAddress)
					{
						settings.CommandAddress = block.FullAddress;
						changed = true;
					}
					if (settings.CommandLength != block.Length)
					{
						settings.CommandLength = block.Length;
						changed = true;
					}
				}
				else if (block.Name == InSightDisplay.MCProtocolScanner_CommandResult)
				{
					if (settings.CommandResultAddress != block.FullAddress)
					{
						settings.CommandResultAddress = block.FullAddress;
						changed = true;
					}
					if (settings.CommandResultLength != block.Length)
					{
						settings.CommandResultLength = block.Length;
						changed = true;
					}
				}
			}
			return changed;
		}

		public void UpdateDataBlockFormat()
		{
			foreach (var item in mDataBlocksFormat)
			{
				var block = item.Key;
				var formats = item.Value;
				formats[0].Unit = block.DeviceUnits;

				// Example: a block whose device type is None or Unknown gets both cells disabled;
				// choosing a real device type enables both on the next call.
				if ((block.SelectedDeviceType != SolmetorMelsecDeviceType.None) && (block.SelectedDeviceType != SolmetorMelsecDeviceType.Unknown))
				{
					formats[0].Enabled = formats[1].Enabled = true;
				}
				else
				{
					formats[0].Enabled = formats[1].Enabled = false;
				}
				if ((string.Equals(block.Name, InSightDisplay.MCProtocolScanner_Control) ||
					(string.Equals(block.Name, InSightDisplay.MCProtocolScanner_Status))))
				{
					// Word format gives the block a length of two, and any other format gives 32;
					// this overrides the length UpdateDataBlocks gave control and status.
					if (block.DeviceFormat == SolmetorMelsecDataFormat.Word)
					{
						block.Length = 2; // two words
					}
					else
					{
						block.Length = 32;
					}
				} 
			}
		}

		/// <summary>
		/// Update the Data Blocks (addresses) UI without having to query the sensor.
		/// </summary>
		public void Reset()
		{
			// Rebuilds from the current mSettings and discards unpushed values; mResetWarningShown
			// is not cleared, so a warning already shown is not repeated.
			UpdateDataBlocks();
			UpdateView();
		}
	}
}

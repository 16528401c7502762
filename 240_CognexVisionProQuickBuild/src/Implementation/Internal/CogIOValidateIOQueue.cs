/*
 * Builds a dialog that checks the discrete I/O setup held by a job manager and lists each problem
 * as a row of owner, device name, board index and description. RefreshAll drives the scan: for
 * every job it checks each board's configuration and presence through the top-level board control,
 * then each line's range, direction and enabled state on the device, then clashes with other users
 * of the same line, and it finishes with the application-level signals. Each row's Tag keeps the
 * object that caused it, and the Delete handler uses that Tag to strip the item from the job or
 * manager, disable the hardware line if nothing else shares it, and rescan. FoundError reports
 * whether the last scan found anything.
 */
#region Usings

using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.QuickBuild.IO;
using Cognex.VisionPro.QuickBuild.Controls.Resources;
using Cognex.VisionPro.Implementation.Internal;
using System;
using System.Reflection;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

#endregion Usings

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
public class CogIOValidateIOQueue : System.Windows.Forms.Form
{
/// <summary>
/// Job manager whose jobs, device list and application-level I/O settings are read by every check
/// and changed by the delete path.
/// </summary>
private Cognex.VisionPro.QuickBuild.CogJobManager _manager;
/// <summary>
/// Filled by localizeGUI; used as the caption of the delete confirmation and handed to the helper
/// calls that remove property links and lines.
/// </summary>
private string _titleString;
/// <summary>
/// Set by any check that finds a problem, even when the matching row is already listed; cleared
/// only at the start of RefreshAll.
/// </summary>
private bool _foundError = false;

private System.Windows.Forms.ToolTip toolTip1;
private System.Windows.Forms.Button btnDelete;
private System.Windows.Forms.Button btnFix;
private System.Windows.Forms.Button btnCopyToClipboard;
private System.Windows.Forms.Button btnClose;
private System.Windows.Forms.ListView listView1;
private System.ComponentModel.IContainer components;
/// <summary>
/// Board control asked whether a board's I/O configuration is invalid or the board is missing, and
/// refreshed after a device-level row is deleted.
/// </summary>
private CogIOShowDiscreteBoards topLvlCtl;

/// <summary>
/// The order matters: the columns must exist before RefreshAll adds rows whose sub-items line up
/// with them, and the buttons start disabled so that RefreshAll turns them on only when at least
/// one row is listed. localizeGUI runs last because it may move the Close button once the localized
/// captions are set.
/// </summary>
public CogIOValidateIOQueue(Cognex.VisionPro.QuickBuild.CogJobManager jobManager, CogIOShowDiscreteBoards topLvl)
{
InitializeComponent();
_manager = jobManager;

topLvlCtl = topLvl;
SetButtonEnabled(false);

AddColumnHeaders();
RefreshAll();

localizeGUI();
}

/// <summary>
/// Standard form disposal; the designer container owns the tooltip, so disposing it releases that
/// too.
/// </summary>
protected override void Dispose( bool disposing )
{
if(disposing)
{
if(components != null)
{
components.Dispose();
}
}
base.Dispose( disposing );
}




#region Windows Form Designer generated code

/// <summary>
/// Required method for Designer support - do not modify
/// the contents of this method with the code editor.
/// </summary>
private void InitializeComponent()
{
this.components = new System.ComponentModel.Container();
System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogIOValidateIOQueue));
this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
this.btnDelete = new System.Windows.Forms.Button();
this.btnFix = new System.Windows.Forms.Button();
this.btnCopyToClipboard = new System.Windows.Forms.Button();
this.btnClose = new System.Windows.Forms.Button();
this.listView1 = new System.Windows.Forms.ListView();
this.SuspendLayout();
// 
// btnDelete
// 
this.btnDelete.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
this.btnDelete.Location = new System.Drawing.Point(103, 244);
this.btnDelete.Name = "btnDelete";
this.btnDelete.Size = new System.Drawing.Size(66, 34);
this.btnDelete.TabIndex = 1;
this.btnDelete.Text = "Delete";
this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
// 
// btnFix
// 
this.btnFix.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
this.btnFix.Location = new System.Drawing.Point(180, 244);
this.btnFix.Name = "btnFix";
this.btnFix.Size = new System.Drawing.Size(100, 34);
this.btnFix.TabIndex = 2;
this.btnFix.Text = "Attempt to Fix";
this.btnFix.Visible = false;
this.btnFix.Click += new System.EventHandler(this.btnFix_Click);
// 
// btnCopyToClipboard
// 
this.btnCopyToClipboard.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
this.btnCopyToClipboard.AutoSize = true;
this.btnCopyToClipboard.Location = new System.Drawing.Point(291, 244);
this.btnCopyToClipboard.MaximumSize = new System.Drawing.Size(200, 34);
this.btnCopyToClipboard.MinimumSize = new System.Drawing.Size(122, 34);
this.btnCopyToClipboard.Name = "btnCopyToClipboard";
this.btnCopyToClipboard.Size = new System.Drawing.Size(122, 34);
this.btnCopyToClipboard.TabIndex = 3;
this.btnCopyToClipboard.Text = "Copy to Clipboard";
this.btnCopyToClipboard.Click += new System.EventHandler(this.btnCopyAll_Click);
// 
// btnClose
// 
this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
this.btnClose.Location = new System.Drawing.Point(450, 244);
this.btnClose.Name = "btnClose";
this.btnClose.Size = new System.Drawing.Size(75, 34);
this.btnClose.TabIndex = 4;
this.btnClose.Text = "Close";
// 
// listView1
// 
this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
| System.Windows.Forms.AnchorStyles.Left) 
| System.Windows.Forms.AnchorStyles.Right)));
this.listView1.FullRowSelect = true;
this.listView1.GridLines = true;
this.listView1.HideSelection = false;
this.listView1.Location = new System.Drawing.Point(0, 0);
this.listView1.Name = "listView1";
this.listView1.Size = new System.Drawing.Size(606, 236);
this.listView1.TabIndex = 5;
this.listView1.UseCompatibleStateImageBehavior = false;
this.listView1.View = System.Windows.Forms.View.Details;
// 
// CogIOValidateIOQueue
// 
this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
this.ClientSize = new System.Drawing.Size(606, 286);
this.Controls.Add(this.listView1);
this.Controls.Add(this.btnClose);
this.Controls.Add(this.btnCopyToClipboard);
this.Controls.Add(this.btnFix);
this.Controls.Add(this.btnDelete);
this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
this.MinimumSize = new System.Drawing.Size(200, 320);
this.Name = "CogIOValidateIOQueue";
this.ResumeLayout(false);
this.PerformLayout();

}
#endregion

/// <summary>
/// True when the most recent RefreshAll, or a check it made, found at least one problem.
/// </summary>
public bool FoundError
{
get { return _foundError; }
}
/// <summary>
/// The Tag on btnDelete marks that this method disabled the button. A later call with true
/// re-enables it only when that mark is set, so enabling never turns on a button this method did
/// not turn off. Disabling always sets the mark.
/// </summary>
public void EnableDeleteButton(bool enable)
{
if (enable)
{
if (btnDelete.Tag != null && (bool)btnDelete.Tag)
{
btnDelete.Tag = null;
btnDelete.Enabled = true;
}
}
else
{
btnDelete.Tag = true;
btnDelete.Enabled = false;
}
}

/// <summary>
/// Returns a localized message when the given input line on targetDevice is also driven as an
/// output somewhere, or an empty string when it is not. The checks run in this order: application
/// heartbeat, application running level, then for each job other than owner its
/// acquisition-complete, data-ready, level and pulsed running, move-part outputs and its
/// tool-property elements. The first match wins.
/// </summary>
private string IsInputLineUsedAsOutput(string owner, CogIODiscreteDevice targetDevice, int line)
{
string lineInText = line.ToString() + "(" + CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.Rk_LowerInputString) + ")";
if (CogIOHelper.CogIOInputLineUsedAsOutput(_manager.IOHeartbeat, targetDevice, line))
return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogIOValidateUsedAsHeartbeat), lineInText);
else if (CogIOHelper.CogIOInputLineUsedAsOutput(_manager.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo, targetDevice, line))
return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogIOValidateUsedAsAppRunningLevel), lineInText);

// Jobs whose name equals owner are skipped, so a job's own outputs are not reported against its
// own input.
for (int i = 0; i < _manager.JobCount; i++)
{
CogJob j = _manager.Job(i);
if (j.Name == owner)
continue;
if (CogIOHelper.CogIOInputLineUsedAsOutput(j.IOInfoList.DiscreteInfoList.OutputLineInfoList.AcqCompleteInfo, targetDevice, line))
return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogIOValidateUsedAsAcqComplete), lineInText, j.Name);
if (CogIOHelper.CogIOInputLineUsedAsOutput(j.IOInfoList.DiscreteInfoList.OutputLineInfoList.DataReadyInfo, targetDevice, line))
return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogIOValidateUsedAsDataReady), lineInText, j.Name);
if (CogIOHelper.CogIOInputLineUsedAsOutput(j.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo, targetDevice, line))
return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogIOValidateUsedAsJobRunningLevelSignal), lineInText, j.Name);
if (CogIOHelper.CogIOInputLineUsedAsOutput(j.IOInfoList.DiscreteInfoList.OutputLineInfoList.MovePartInfo, targetDevice, line))
return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogIOValidateUsedAsMovePart), lineInText, j.Name);
if (CogIOHelper.CogIOInputLineUsedAsOutput(j.IOInfoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo, targetDevice, line))
return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogIOValidateUsedAsJobRunningPulsedSignal), lineInText, j.Name);
// Any tool-property element on the same device and line counts as output use. Devices are matched
// by the reference the device list returns for the element's name and index.
foreach (CogIODiscreteInfo li in j.IOInfoList.DiscreteInfoList)
{
CogIODiscreteDevice device = _manager.IODeviceList.GetDiscreteDevice(li.DeviceName, li.DeviceIndex);
if (targetDevice == device)
{
foreach (CogIODiscreteElement e in li.DiscreteElementList)
if (e.Line == line)
return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogIOValidateUsedAsAlsoUsedAsOutput), lineInText, j.Name);
}
}
}
// Callers treat an empty string as "no conflict" and add no row.
return string.Empty;
}

/// <summary>
/// Hardware checks come first and conflicts last. Each hardware check returns its own message, and
/// any exception during them is reported as "not input direction". Only a line that is in range,
/// set to input and enabled reaches IsInputLineUsedAsOutput.
/// </summary>
private string CheckInputLineAgainstAllOutputLines(string owner, CogIODiscreteDevice device, int line)
{
CogIOMCB mcb = device as CogIOMCB;
try
{
if (mcb != null)
{
// The test is line > NumLines, so a line number equal to NumLines passes.
if (line > mcb.NumLines)
return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), 
CogResourceKeys.RkCogIOValidateMissingLine), mcb.DeviceName, line);

if (mcb.GetPortDirection(mcb.GetPortFromLine(line)) != CogIOMCBPortDirectionConstants.Input)
return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogIOValidateNotInputDirection), line);
if (!mcb.GetLineEnabled(line))
return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), 
CogResourceKeys.RkCogIOValidateLineNotEnabled), line);
}
else
{
// Any device that is not the MCB type is handled as a frame grabber. If the cast gives null, the
// member access below throws, and the catch reports "not input direction".
CogIOFrameGrabber fgb = device as CogIOFrameGrabber;
if (line > (fgb.GetBiDirectionalLineCount(false) + fgb.GetInputLineCount(false) +fgb.GetOutputLineCount(false) + fgb.GetStartingIOLine))
return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), 
CogResourceKeys.RkCogIOValidateMissingLine), fgb.DeviceName, line);

CogIOLineStatus lineStatus;
if (fgb is CogIO8600)
{
if (fgb.IOConfig == CogIOFrameGrabberConfigType.CogIO8600_Dio_8in_8out && line < 2)
return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogIOValidateNotInputDirection), line);
lineStatus = fgb.GetLineStatus(line, true);
}
else
lineStatus = fgb.GetLineStatus(line);

// There are two filters. InputOnly, Input and EnabledInput pass the direction test; of those,
// plain Input then fails the enabled test. So a line whose status is Input gets the "not enabled"
// message, and an output status gets the "not input direction" message.
if (lineStatus != CogIOLineStatus.InputOnly && 
lineStatus != CogIOLineStatus.Input && 
lineStatus != CogIOLineStatus.EnabledInput)
return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogIOValidateNotInputDirection), line);
if (lineStatus != CogIOLineStatus.InputOnly && lineStatus != CogIOLineStatus.EnabledInput)
return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogIOValidateLineNotEnabled), line);
}
}
catch
{
return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogIOValidateNotInputDirection), line);
}
// Reached only after every hardware check has passed.
return IsInputLineUsedAsOutput(owner, device, line);
}

/// <summary>
/// A null info means the signal is unassigned and nothing is checked. A board configuration or
/// missing-board failure adds its own device-level row and stops the line check. Any other problem
/// adds a row tagged with info, so Delete can clear exactly this assignment.
/// </summary>
private void CheckIOInputLineError(string owner, CogIOInputLineInfo info)
{
if (info == null)
return;
CogIODiscreteDevice targetDevice = _manager.IODeviceList.GetDiscreteDevice(info.DeviceName, info.DeviceIndex);
if (CheckIOConfigError(info.DeviceName, info.DeviceIndex))
return;
if (CheckMissingBoardError(info.DeviceName, info.DeviceIndex))
return;
string errMsg = "";
try
{
// The device is looked up again by name and index and passed to the input-line checks together
// with the line number from info.
errMsg = CheckInputLineAgainstAllOutputLines(owner, _manager.IODeviceList.GetDiscreteDevice(info.DeviceName, info.DeviceIndex), info.InputLine);
if (errMsg != string.Empty)
{
_foundError = true;
ListViewItem lvItem = AddRow(owner, info.DeviceName, info.DeviceIndex, errMsg);
lvItem.Tag = info;
}
}
catch
{
// If the check throws, the row is still added and tagged with info, so the user can remove the
// assignment from this list.
_foundError = true;
ListViewItem lvItem = AddRow(owner, info.DeviceName, info.DeviceIndex, errMsg);
lvItem.Tag = info;
}
}

/// <summary>
/// Output-side counterpart of CheckIOInputLineError, with the arguments in the opposite order. Rows
/// are tagged with the CogIOOutputLineInfo, which Delete handles through
/// RemoveAndDisableCogIOOutputLine.
/// </summary>
private void CheckIOOutputLineError(CogIOOutputLineInfo lineInfo, string owner)
{
if (lineInfo == null)
return;
if (CheckIOConfigError(lineInfo.DeviceName, lineInfo.DeviceIndex))
return;
if (CheckMissingBoardError(lineInfo.DeviceName, lineInfo.DeviceIndex))
return;
string errMsg = "";
try
{
errMsg = CheckOutputLineAgainstAllOtherLines(owner, _manager.IODeviceList.GetDiscreteDevice(lineInfo.DeviceName, lineInfo.DeviceIndex), lineInfo.OutputLine);
if (errMsg != string.Empty)
{
_foundError = true;
ListViewItem lvItem = AddRow(owner, lineInfo.DeviceName, lineInfo.DeviceIndex, errMsg);
lvItem.Tag = lineInfo;
}
}
catch
{
_foundError = true;
ListViewItem lvItem = AddRow(owner, lineInfo.DeviceName, lineInfo.DeviceIndex, errMsg);
lvItem.Tag = lineInfo;
}
}

/// <summary>
/// Returns a message when the output line is used by any other signal or element, or an empty
/// string. The owner string lets an application-level signal skip its own entry: RefreshAll checks
/// the heartbeat with the application string and the running level with the level string. The
/// checks then cover the application input signals and every other job's elements, outputs and run
/// inputs.
/// </summary>
private string IsThisOutputLineUsedByOthers(string owner, CogIODiscreteDevice targetDevice, int line)
{
		if (owner != CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.Rk_applicationString))
	        {
		    	if (CogIOHelper.CogIOOutputLineMatch(_manager.IOHeartbeat, targetDevice, line))        
				return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogIOValidateUsedAsHeartbeat), line);
	        }
	        if (owner != CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkOutputLevelAppRunning))
	        {
			if (CogIOHelper.CogIOOutputLineMatch(_manager.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo, targetDevice, line))
				return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogIOValidateUsedAsAppRunningLevel), line);
	        }
		if (_manager.IOInfoList.DiscreteInfoList != null)
		{
	     		// The application's run-once, run-continuously, online and e-stop inputs all count
	     		// as a clash for an output line, and each message names the application as the
	     		// user.
	     		if (CogIOHelper.CogIOInputLineMatch(_manager.IOInfoList.DiscreteInfoList.InputLineInfoList.RunOnce, targetDevice, line))
				return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys),CogResourceKeys.RkCogIOValidateUsedAsRunOnce), line, CogLocalizer.GetString(typeof(CogResourceKeys),CogResourceKeys.Rk_applicationString));
			    if (CogIOHelper.CogIOInputLineMatch(_manager.IOInfoList.DiscreteInfoList.InputLineInfoList.RunContinuously, targetDevice, line))
				return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys),CogResourceKeys.RkCogIOValidateUsedAsRunContinuously), line, CogLocalizer.GetString(typeof(CogResourceKeys),CogResourceKeys.Rk_applicationString));
			    if (CogIOHelper.CogIOInputLineMatch(_manager.IOInfoList.DiscreteInfoList.InputLineInfoList.OnLine, targetDevice, line))
				return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys),CogResourceKeys.RkCogIOValidateUsedAsOnLine), line, CogLocalizer.GetString(typeof(CogResourceKeys),CogResourceKeys.Rk_applicationString));
			    if (CogIOHelper.CogIOInputLineMatch(_manager.IOInfoList.DiscreteInfoList.InputLineInfoList.EStop, targetDevice, line))            
				return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys),CogResourceKeys.RkCogIOValidateUsedAsEStop), line, CogLocalizer.GetString(typeof(CogResourceKeys),CogResourceKeys.Rk_applicationString));
		}

	        // FindJob returns null when owner is not a job name, as for application-level signals,
	        // so then no job is skipped.
	        CogJob targetJob = FindJob(owner);
	        // Look at all CogIO objects in all CogJob in CogJobManager
		for (int i = 0; i < _manager.JobCount; i++)
	        {
		    	CogJob j = _manager.Job(i);
		    	// Jobs are compared by reference, so only the owner's own job is left out.
		    	if (targetJob != j)
		    	{
				foreach (CogIODiscreteInfo li in j.IOInfoList.DiscreteInfoList)
				{
				    CogIODiscreteDevice device = _manager.IODeviceList.GetDiscreteDevice(li.DeviceName, li.DeviceIndex);
				    if (targetDevice == device)
				    {
						foreach (CogIODiscreteElement e in li.DiscreteElementList)
						{
					    		if (e.Line == line)
								return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogIOValidateUsedAsAlsoUsed), line, j.Name);
						}
			    	}
				}
		        
		        	// non job floating CogIO
				if (j.IOInfoList.DiscreteInfoList == null)
			        	return string.Empty;
				// After the elements, the job's named output signals and then its run inputs are
				// compared against the line.
				if (CogIOHelper.CogIOOutputLineMatch(j.IOInfoList.DiscreteInfoList.OutputLineInfoList.AcqCompleteInfo, targetDevice, line))
					return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), 
						CogResourceKeys.RkCogIOValidateUsedAsAcqComplete), line, j.Name);
				if (CogIOHelper.CogIOOutputLineMatch(j.IOInfoList.DiscreteInfoList.OutputLineInfoList.DataReadyInfo, targetDevice, line))
					return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), 
						CogResourceKeys.RkCogIOValidateUsedAsDataReady), line, j.Name);
				if (CogIOHelper.CogIOOutputLineMatch(j.IOInfoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo, targetDevice, line))
					return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), 
						CogResourceKeys.RkCogIOValidateUsedAsJobRunningPulsedSignal), line, j.Name);
				if (CogIOHelper.CogIOOutputLineMatch(j.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo, targetDevice, line))
					return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), 
						CogResourceKeys.RkCogIOValidateUsedAsJobRunningLevelSignal), line, j.Name);
				if (CogIOHelper.CogIOOutputLineMatch(j.IOInfoList.DiscreteInfoList.OutputLineInfoList.MovePartInfo, targetDevice, line))
					return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), 
						CogResourceKeys.RkCogIOValidateUsedAsMovePart), line, j.Name);

				if (CogIOHelper.CogIOInputLineMatch(j.IOInfoList.DiscreteInfoList.InputLineInfoList.RunOnce, targetDevice, line))
					return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), 
						CogResourceKeys.RkCogIOValidateUsedAsRunOnce), line, j.Name);
				if (CogIOHelper.CogIOInputLineMatch(j.IOInfoList.DiscreteInfoList.InputLineInfoList.RunContinuously, targetDevice, line))
					return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), 
						CogResourceKeys.RkCogIOValidateUsedAsRunContinuously), line, j.Name);
		    	}
	        }
	        return string.Empty;
}

private string CheckOutputLineAgainstAllOtherLines(string owner, CogIODiscreteDevice device, int line)
{
	CogIOMCB mcb = device as CogIOMCB;
	try
	{
	    if (mcb != null)
	    {
		if (line > mcb.NumLines)
		    return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogIOValidateMissingLine), mcb.DeviceName, line);		       	   
		// The line's port must be set to Output; any other port direction gives the "not output
		// direction" message.
		if (mcb.GetPortDirection(mcb.GetPortFromLine(line)) != CogIOMCBPortDirectionConstants.Output)
		    return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogIOValidateNotOuputDirection), line);
		if (!mcb.GetLineEnabled(line))
		    return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogIOValidateLineNotEnabled), line);
	    }
	    else	// frame grabber
	    {
		CogIOFrameGrabber fgb = device as CogIOFrameGrabber;
		// Same range rule as on the input side: the sum of the three line counts plus the starting
		// line is the highest accepted line.
		if (line > (fgb.GetBiDirectionalLineCount(false) + fgb.GetInputLineCount(false) +fgb.GetOutputLineCount(false) + fgb.GetStartingIOLine))
		    return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogIOValidateMissingLine), 
			fgb.DeviceName, line);
		CogIOLineStatus lineStatus;
		if (!(fgb is CogIO8600))
		{
		    lineStatus = fgb.GetLineStatus(line);
		    if (lineStatus != CogIOLineStatus.EnabledOutput && lineStatus != CogIOLineStatus.Output && lineStatus != CogIOLineStatus.OutputOnly)
		        return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogIOValidateNotOuputDirection), 
										line);
		    if (lineStatus != CogIOLineStatus.EnabledOutput && lineStatus != CogIOLineStatus.OutputOnly)
		        return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), 
													CogResourceKeys.RkCogIOValidateLineNotEnabled), line);
		}
		else	// cameralink 
		{
		    if (fgb.IOConfig == CogIOFrameGrabberConfigType.CogIO8600_Dio_8in_8out && line < 2)
		        return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogIOValidateNotOuputDirection), line);
		    // Status is read with the direction flag false, the output form of the overload used
		    // on the input side.
		    lineStatus = fgb.GetLineStatus(line, false);
		    if (lineStatus != CogIOLineStatus.EnabledOutput && lineStatus != CogIOLineStatus.Output)
		        return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), 
		    										CogResourceKeys.RkCogIOValidateNotOuputDirection), line);
		    if (lineStatus != CogIOLineStatus.EnabledOutput)
		        return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), 
		    										CogResourceKeys.RkCogIOValidateLineNotEnabled), line);
		}
	    }	    
	}
	catch
	{
	    // Any exception during the hardware checks is reported as "not output direction", and
	    // conflicts are then not checked.
	    return string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogIOValidateNotOuputDirection), line);
	}

	// Reached only for an existing, enabled output line.
	return IsThisOutputLineUsedByOthers(owner, device, line);
}

/// <summary>
/// Matches a row only when all four visible columns are equal. The index is passed as text because
/// the sub-item holds the board index's ToString. This keeps one device-level row per failing board
/// even when many of its lines are checked.
/// </summary>
private bool FoundTheSameError(string owner, string devName, string Index, string msg)
{
	for (int i = 0; i < this.listView1.Items.Count; i++)
	{
		if (this.listView1.Items[i].SubItems[0].Text == owner &&
			this.listView1.Items[i].SubItems[1].Text == devName &&
			this.listView1.Items[i].SubItems[2].Text == Index &&
			this.listView1.Items[i].SubItems[3].Text == msg)
			return true;
	}
	return false;
}

/// <summary>
/// Returns true whenever the board config is invalid. The row is added only once.
/// </summary>
private bool CheckIOConfigError(string devName, int bIndex)
{
	// topLvlCtl fills msg with the description and configType with the board's setting; configType
	// is kept so that Delete can restore it.
	string msg;
	CogIOFrameGrabberConfigType configType;
	if (topLvlCtl.IsInvalidIOConfig(devName, bIndex.ToString(), out configType, out msg))
	{
	    // Device-level rows use an empty owner, since the failure belongs to the board rather than
	    // to a job.
	    if (!FoundTheSameError("", devName, bIndex.ToString(), msg))
	{        
		ListViewItem lvItem = AddRow("", devName, bIndex, msg);
		// when user hit "delete", we need device info to restore io config interlock status
		lvItem.Tag = new FailedDeviceInfo(devName, bIndex, configType);
	    }
	    // The flag is set and true returned even when the row already existed, so callers skip
	    // line checks on this board every time.
	    _foundError = true;
	    return true;
	}
	else
	    return false;

}

/// <summary>
/// Same pattern as CheckIOConfigError for a board the control reports as missing. Its
/// FailedDeviceInfo keeps the Undefined config type, so Delete does not reset the board's IOConfig.
/// </summary>
private bool CheckMissingBoardError(string devName, int bIndex)
{	    
	if (topLvlCtl.IsMissingBoard(devName, bIndex.ToString()))
	{        
	    if (!FoundTheSameError("", devName, bIndex.ToString(), CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogIOValidateMissingBoard)))
		{ 
			ListViewItem lvItem = AddRow("", devName, bIndex, 
			    CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogIOValidateMissingBoard));
			lvItem.Tag = new FailedDeviceInfo(devName, bIndex);
	    }
	    _foundError = true;
	    return true;
	}
	else
	    return false;
}

/// <summary>
/// Rebuilds the whole list from the current configuration. For each job it first checks every
/// discrete device entry, then each element on a healthy board: its line as an output and its tool
/// property path. After that it checks the job's named outputs and run inputs, and finally the
/// application-level heartbeat, running level and inputs. The whole scan sits in a try with an
/// empty catch, so an exception ends it early but keeps the rows found so far.
/// </summary>
private void RefreshAll()
{

	CogIODevice device = null;
	this.listView1.Items.Clear();
	// Clearing the list and the flag first makes FoundError and the rows reflect this pass only.
	_foundError = false;

	try
	{
	// traverse the cogio data to get to a cogio object that is being used in the app
	for (int i = 0; i < _manager.JobCount; i++)
	{
	    CogJob j = _manager.Job(i);
	    if (j.IOInfoList != null)
	    {
		foreach (CogIODiscreteInfo li in j.IOInfoList.DiscreteInfoList)
		{
		    device = (CogIODiscreteDevice)_manager.IODeviceList.GetDiscreteDevice(li.DeviceName, li.DeviceIndex);
		    // A board-level failure adds at most one row per board and skips that board's elements
		    // entirely.
		    if (CheckIOConfigError(li.DeviceName, li.DeviceIndex))
				_foundError = true;
		    else if (CheckMissingBoardError(li.DeviceName, li.DeviceIndex))
				_foundError = true;
		    else
		    {
				foreach (CogIODiscreteElement e in li.DiscreteElementList)
				{
				    // Tool-property elements are checked as output lines owned by the job that
				    // holds them.
				    string errMsg = CheckOutputLineAgainstAllOtherLines(j.Name, device as CogIODiscreteDevice, e.Line);
				    if (errMsg != string.Empty)
					_foundError = true;
				    // Resolving the element's property path against the job's tool and reading its
				    // value throws when the path no longer resolves. The catch then appends a
				    // "missing" message to any line error; with no line error the text starts with
				    // a space.
				    try
				    {
						MemberInfo[] m = CogToolTerminals.ConvertPathToMemberInfos(j.VisionTool, e.Property);						
						object val = CogToolTerminals.GetValue(j.VisionTool, e.Property, true);
				    }
				    catch
				    {
						_foundError = true;
						string[] pieces = CogToolTerminals.SplitPath(e.Property);
						errMsg = errMsg + " " + string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogIOValidateMissing), CogIOHelper.FilterToolPropertyPath(e.Property));
				    }
				    // One row per element combines both problems and is tagged with the element,
				    // which Delete handles through RemoveToolPropertyLine.
				    if (errMsg != string.Empty)
				    {
						ListViewItem lvItem = AddRow(j.Name, li.DeviceName, li.DeviceIndex, errMsg);
						lvItem.Tag = e;
				    }
				}
		    }
		}
	    if (j.IOInfoList.DiscreteInfoList != null)
	    {
			//  output
			CheckIOOutputLineError(j.IOInfoList.DiscreteInfoList.OutputLineInfoList.AcqCompleteInfo, j.Name);
			CheckIOOutputLineError(j.IOInfoList.DiscreteInfoList.OutputLineInfoList.DataReadyInfo, j.Name);
			CheckIOOutputLineError(j.IOInfoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo, j.Name);
			CheckIOOutputLineError(j.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo, j.Name);
			CheckIOOutputLineError(j.IOInfoList.DiscreteInfoList.OutputLineInfoList.MovePartInfo, j.Name);
			//  input
			CheckIOInputLineError(j.Name, j.IOInfoList.DiscreteInfoList.InputLineInfoList.RunContinuously);
			CheckIOInputLineError(j.Name, j.IOInfoList.DiscreteInfoList.InputLineInfoList.RunOnce);
	    }
	    }	    
	}
	// The heartbeat is checked under the application string, which makes
	// IsThisOutputLineUsedByOthers skip the heartbeat comparison against itself.
	CheckIOOutputLineError(_manager.IOHeartbeat, 
		CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.Rk_applicationString));
	// The application running level is checked under its own owner string, so its self-comparison
	// is skipped in the same way.
	CheckIOOutputLineError(_manager.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo, 
		CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkOutputLevelAppRunning));
	if (_manager.IOInfoList.DiscreteInfoList != null)
	{
		CheckIOInputLineError(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.Rk_applicationString), 
				      _manager.IOInfoList.DiscreteInfoList.InputLineInfoList.EStop);
		CheckIOInputLineError(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.Rk_applicationString), 
				      _manager.IOInfoList.DiscreteInfoList.InputLineInfoList.OnLine);
		CheckIOInputLineError(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.Rk_applicationString), 
				      _manager.IOInfoList.DiscreteInfoList.InputLineInfoList.RunContinuously);
		CheckIOInputLineError(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.Rk_applicationString), 
				      _manager.IOInfoList.DiscreteInfoList.InputLineInfoList.RunOnce);
	}
	
	}
	catch
	{
	}
	// Selecting the first row lets Delete act at once; with no rows all three action buttons are
	// turned off.
	if (listView1.Items.Count > 0)
	{
		listView1.Items[0].Selected = true;
		SetButtonEnabled(true);
	}
	else
		SetButtonEnabled(false);
}

/// <summary>
/// Column order is owner, device name, board index, description. AddRow, FoundTheSameError and the
/// clipboard copy all depend on this order.
/// </summary>
private void AddColumnHeaders()
{    
	this.listView1.Columns.Add(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkAddColumnHeadersOwner), 100, HorizontalAlignment.Center);
	this.listView1.Columns.Add(Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys),Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys.RkCogIOShowDiscreteBoardsDeviceNameGUI), 100, HorizontalAlignment.Center);
	this.listView1.Columns.Add(Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys),Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys.RkCogIOShowDiscreteBoardsBoardIndexGUI), 100, HorizontalAlignment.Center);
	this.listView1.Columns.Add(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkAddColumnHeadersDescription), 300, HorizontalAlignment.Left);
}

/// <summary>
/// The owner becomes the item text and so SubItems[0]. The Delete handler reads it back as a job
/// name through FindJob.
/// </summary>
private ListViewItem AddRow(string ownerName, string devName, int devIndex, string description)
{
    ListViewItem lvItem = new ListViewItem(ownerName);
    lvItem.SubItems.Add(new ListViewItem.ListViewSubItem(lvItem, devName));
    lvItem.SubItems.Add(new ListViewItem.ListViewSubItem(lvItem, devIndex.ToString()));
    lvItem.SubItems.Add(new ListViewItem.ListViewSubItem(lvItem, description));
    this.listView1.Items.Add(lvItem);
    return lvItem;
}

/// <summary>
/// Returns the first job whose name matches exactly, or null when there is no manager, no jobs or
/// no match. Device-level rows with an empty owner and application-level rows get null here.
/// </summary>
private CogJob FindJob(string jobName)
{    
    if (_manager == null || _manager.JobCount == 0)
        return null;
    for (int i = 0; i < _manager.JobCount; i++)
    {
        if (_manager.Job(i).Name == jobName)
            return _manager.Job(i);
    }
    return null;
}

/// <summary>
/// Removes the element from each non-empty discrete entry of the job before running the count and
/// sharing checks, so those checks no longer see it. The real-time queue link for the property is
/// dropped only when no other element uses that property. The line is disabled only when nothing
/// else shares it. An exception in one entry is swallowed so the other entries are still processed.
/// </summary>
private void RemoveToolPropertyLine(CogJob job, CogIODiscreteElement element)
{
    foreach (CogIODiscreteInfo dInfo in job.IOInfoList.DiscreteInfoList)
    {
        try	// remove property links, even CogIO is floating
        {
            if (dInfo.DiscreteElementList.Count > 0)
            {
                dInfo.DiscreteElementList.Remove(element);
                // remove property link
                if (CogIOHelper.PropertyUsedCount(job, element.Property) == 0)
                    CogIOHelper.RemoveRealTimeQueueLink(job, element.Property, _titleString);
                if (!IsThisLineShared(dInfo.DeviceName, dInfo.DeviceIndex, element.Line))
                    CogIOHelper.DisableLine(_manager, dInfo.DeviceName, dInfo.DeviceIndex, element.Line, false);
            }
        }
        catch
        {
        }
    }
}

/// <summary>
/// Reports whether any job signal, job element, application input, heartbeat or application running
/// level still uses this device line. Devices are identified by name and board index rather than by
/// reference, and the first match returns true.
/// </summary>
private bool IsThisLineShared(string devName, int bIndex, int line)
{
    //  look at all CogIO in all CogJobs
    for (int i = 0; i < _manager.JobCount; i++)
    {
        CogJob j = _manager.Job(i);
        if (j.IOInfoList != null && j.IOInfoList.DiscreteInfoList != null)
        {
            if (CogIOHelper.CogIOOutputLineMatch(j.IOInfoList.DiscreteInfoList.OutputLineInfoList.AcqCompleteInfo, devName, bIndex, line))
                return true;
            if (CogIOHelper.CogIOOutputLineMatch(j.IOInfoList.DiscreteInfoList.OutputLineInfoList.DataReadyInfo, devName, bIndex, line))
                return true;
            if (CogIOHelper.CogIOOutputLineMatch(j.IOInfoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo, devName, bIndex, line))
                return true;
            if (CogIOHelper.CogIOOutputLineMatch(j.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo, devName, bIndex, line))
                return true;
            if (CogIOHelper.CogIOOutputLineMatch(j.IOInfoList.DiscreteInfoList.OutputLineInfoList.MovePartInfo, devName, bIndex, line))
                return true;
            if (CogIOHelper.CogIOInputLineMatch(j.IOInfoList.DiscreteInfoList.InputLineInfoList.RunContinuously, devName, bIndex, line))
                return true;
            if (CogIOHelper.CogIOInputLineMatch(j.IOInfoList.DiscreteInfoList.InputLineInfoList.RunOnce, devName, bIndex, line))
                return true;

            foreach (CogIODiscreteInfo li in j.IOInfoList.DiscreteInfoList)
            {
                CogIODiscreteDevice device = _manager.IODeviceList.GetDiscreteDevice(li.DeviceName, li.DeviceIndex);
                // Resolves each entry to its device so that the comparison uses the device's own
                // name and index.
                if (device.DeviceName == devName && device.DeviceIndex == bIndex)
                {
                    foreach (CogIODiscreteElement e in li.DiscreteElementList)
                    {
                        if (e.Line == line)
                            return true;
                    }
                }
            }
        }
    }
    if (CogIOHelper.CogIOInputLineMatch(_manager.IOInfoList.DiscreteInfoList.InputLineInfoList.EStop, devName, bIndex, line))
        return true;
    if (CogIOHelper.CogIOInputLineMatch(_manager.IOInfoList.DiscreteInfoList.InputLineInfoList.OnLine, devName, bIndex, line))
        return true;
    if (CogIOHelper.CogIOInputLineMatch(_manager.IOInfoList.DiscreteInfoList.InputLineInfoList.RunContinuously, devName, bIndex, line))
        return true;
    if (CogIOHelper.CogIOInputLineMatch(_manager.IOInfoList.DiscreteInfoList.InputLineInfoList.RunOnce, devName, bIndex, line))
        return true;

    if (CogIOHelper.CogIOOutputLineMatch(_manager.IOHeartbeat, devName, bIndex, line))
        return true;
    if (CogIOHelper.CogIOOutputLineMatch(_manager.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo, devName, bIndex, line))
        return true;

    return false;
}

/// <summary>
/// Takes the line out of every output slot of targetJob that refers to this same object. When
/// targetJob is null, as for application rows, no job slot is touched. The application heartbeat
/// and running level are cleared whenever they hold it.
/// </summary>
private void RemoveAndDisableCogIOOutputLine(CogJob targetJob, CogIOOutputLineInfo line)
{
	// this is a bit difficult since we need to remove it from the job before disabling
	// the line, since otherwise, we wouldn't be able to check if there are
	// anything else sharing the same line any more.
	// First handle the seciton if it belongs to job-specific
	for (int i = 0; i < _manager.JobCount; i++)
	{
		CogJob tempJob = _manager.Job(i);
		if ( tempJob == targetJob && tempJob.IOInfoList != null && tempJob.IOInfoList.DiscreteInfoList != null)
		{
			if (tempJob.IOInfoList.DiscreteInfoList.OutputLineInfoList.AcqCompleteInfo == line)
				tempJob.IOInfoList.DiscreteInfoList.OutputLineInfoList.AcqCompleteInfo = null;
			if (tempJob.IOInfoList.DiscreteInfoList.OutputLineInfoList.DataReadyInfo == line)
				tempJob.IOInfoList.DiscreteInfoList.OutputLineInfoList.DataReadyInfo = null;
			if (tempJob.IOInfoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo == line)
				tempJob.IOInfoList.DiscreteInfoList.OutputLineInfoList.PulsedJobRunningInfo = null;
			if (tempJob.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo == line)
				tempJob.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo = null;
			if (tempJob.IOInfoList.DiscreteInfoList.OutputLineInfoList.MovePartInfo == line)
				tempJob.IOInfoList.DiscreteInfoList.OutputLineInfoList.MovePartInfo = null;
		}
	}
	// non job floating cogio object
	if (_manager.IOHeartbeat == line)
	    _manager.IOHeartbeat = null;
	if (_manager.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo == line)
	    _manager.IOInfoList.DiscreteInfoList.OutputLineInfoList.LevelJobRunningInfo = null;

	// Disabling waits until the slots are cleared, so IsThisLineShared sees only the remaining
	// users. The last argument is false here and true in the input path.
	if (!IsThisLineShared(line.DeviceName, line.DeviceIndex, line.OutputLine))
	{
		CogIOHelper.DisableLine(_manager, line.DeviceName, line.DeviceIndex, line.OutputLine, false);
	}
}

/// <summary>
/// Input counterpart. The row carries no job, so matching run-continuously and run-once slots are
/// cleared in every job, and then the application's inputs. The line is disabled only when no user
/// remains.
/// </summary>
private void RemoveAndDisableCogIOInputLine(CogIOInputLineInfo info)
{
	for (int i = 0; i < _manager.JobCount; i++)
	{
		CogJob tempJob = _manager.Job(i);
		if (tempJob.IOInfoList != null && tempJob.IOInfoList.DiscreteInfoList != null)
		{
			if (tempJob.IOInfoList.DiscreteInfoList.InputLineInfoList.RunContinuously == info)
				tempJob.IOInfoList.DiscreteInfoList.InputLineInfoList.RunContinuously = null;
			if (tempJob.IOInfoList.DiscreteInfoList.InputLineInfoList.RunOnce == info)
				tempJob.IOInfoList.DiscreteInfoList.InputLineInfoList.RunOnce = null;
		}
	}
	if (_manager.IOInfoList.DiscreteInfoList.InputLineInfoList.RunContinuously == info)
	    _manager.IOInfoList.DiscreteInfoList.InputLineInfoList.RunContinuously = null;
	if (_manager.IOInfoList.DiscreteInfoList.InputLineInfoList.RunOnce == info)
	    _manager.IOInfoList.DiscreteInfoList.InputLineInfoList.RunOnce = null;
	if (_manager.IOInfoList.DiscreteInfoList.InputLineInfoList.EStop == info)
	    _manager.IOInfoList.DiscreteInfoList.InputLineInfoList.EStop = null;
	if (_manager.IOInfoList.DiscreteInfoList.InputLineInfoList.OnLine == info)
	    _manager.IOInfoList.DiscreteInfoList.InputLineInfoList.OnLine = null;

	if (!IsThisLineShared(info.DeviceName, info.DeviceIndex, info.InputLine))
	{
		CogIOHelper.DisableLine(_manager, info.DeviceName, info.DeviceIndex, info.InputLine, true);
	}
}

/// <summary>
/// Fix, Delete and Copy are switched together; Close stays enabled regardless.
/// </summary>
private void SetButtonEnabled(bool state)
{	
	this.btnFix.Enabled = state;
	this.btnDelete.Enabled = state;
	this.btnCopyToClipboard.Enabled = state;
}

#region GUI event handlers
/// <summary>
/// After a yes/no confirmation, each selected row is removed and handled by the type of its Tag:
/// output line, input line, tool-property element, or failed device. The owning job's empty
/// discrete entries are then pruned, and RefreshAll rebuilds the list from the changed
/// configuration.
/// </summary>
private void btnDelete_Click(object sender, System.EventArgs e)
{	
	if (listView1.SelectedItems.Count == 0)
		return;
	
	if (CogQBMessages.CogShowYesNoMessage(
	    CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogIOValidateDeleteConfirmation), 
		_titleString) == DialogResult.No)
	    return;

	// Counting down keeps index j valid, because deselecting and removing an item shrinks
	// SelectedItems from that position.
	for (int j = this.listView1.SelectedItems.Count - 1; j > -1; j--)
	{
		ListViewItem selectedItem = listView1.SelectedItems[j];
		selectedItem.Selected = false;
		listView1.Items.Remove(selectedItem);
        // output
		CogIOOutputLineInfo line = selectedItem.Tag as CogIOOutputLineInfo;
		if (line != null)
		{
			try
			{
			    // The row's owner text picks the job. Exceptions are swallowed so the remaining
			    // selected rows are still processed.
			    RemoveAndDisableCogIOOutputLine(FindJob(selectedItem.Text), line);
			}
			catch
			{}
		}
        else
        {   // input
		    CogIOInputLineInfo lineIn = selectedItem.Tag as CogIOInputLineInfo;
		    if (lineIn != null)
		    {
			    try
			    {
				    RemoveAndDisableCogIOInputLine(lineIn);
			    }
			    catch
			    {}
		    }
            else
            {
                // cogio element missing
		        CogIODiscreteElement element = selectedItem.Tag as CogIODiscreteElement;
		        if (element != null)
                {
                    // The owning job is found by the row's owner text, and the element is removed
                    // from it with its line and property link.
                    RemoveToolPropertyLine(FindJob(selectedItem.Text), selectedItem.Tag as CogIODiscreteElement);
                }
                else 
                {
		            // The remaining rows come from the board-level checks and carry a
		            // FailedDeviceInfo. Every line assigned on that device is removed from all
		            // users.
		            FailedDeviceInfo failedInfo = selectedItem.Tag as FailedDeviceInfo;            
                    //  "Device without io interlock or board not found is failed "
                    // in case there are jobs using this cogio, we will remove the elements as well
                    CogIOHelper.RemoveAllLinesForDevice(_manager, failedInfo.DeviceName, failedInfo.BoardIndex,
                                                            _titleString);
                    // Puts back the configuration recorded when the invalid-config row was
                    // created; missing-board rows keep Undefined and skip this.
                    if (failedInfo.ConfigType != CogIOFrameGrabberConfigType.Undefined)
                    {
                        CogIOFrameGrabber fg = _manager.IODeviceList.GetDiscreteDevice(failedInfo.DeviceName, failedInfo.BoardIndex) as CogIOFrameGrabber;
                        fg.IOConfig = failedInfo.ConfigType;
                    }
                    // The board control refreshes its invalid and missing state, which the
                    // following RefreshAll queries again.
                    topLvlCtl.RefreshAll();
                }
            }
        }

		//  remove any empty CogIODiscreteInfo
		CogJob curJob = FindJob(selectedItem.Text);
		// Discrete entries left with no elements are removed from the owner's job. The loop counts
		// down so that Remove(i) does not shift entries not yet visited.
		if (curJob != null)
		{
			for (int i = curJob.IOInfoList.DiscreteInfoList.Count - 1; i > -1; i--)
			{
			    if (curJob.IOInfoList.DiscreteInfoList[i].DiscreteElementList.Count == 0)
				curJob.IOInfoList.DiscreteInfoList.Remove(i);
			}
		}
	}

	// Runs once after all selected rows are handled, so the list shows what remains wrong.
	RefreshAll();
}

private void btnFix_Click(object sender, System.EventArgs e)
{

}

/// <summary>
/// Builds comma-separated text: a header line with the four localized column titles, then one line
/// per row with its sub-items joined by commas and no trailing comma. For example, a row becomes
/// "Job1,Board,0,description". The text is then placed on the clipboard.
/// </summary>
private void btnCopyAll_Click(object sender, System.EventArgs e)
{
	string allText = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkAddColumnHeadersOwner) + ","
	    + CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys.RkCogIOShowDiscreteBoardsDeviceNameGUI) + ","
	    + CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys.RkCogIOShowDiscreteBoardsBoardIndexGUI) + ","
		+ CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkAddColumnHeadersDescription) + Environment.NewLine;
	for (int i = 0; i < listView1.Items.Count; i++)
	{
		ListViewItem lvItem = listView1.Items[i];
		for (int j = 0; j < lvItem.SubItems.Count; j++)
			allText = allText + lvItem.SubItems[j].Text + (j < lvItem.SubItems.Count - 1 ? "," : "");
		allText += Environment.NewLine;
	}
	Clipboard.SetDataObject(allText);
}
#endregion GUI event handlers

#region localizeGUI
/// <summary>
/// Sets the window title and button captions from localized resources. The copy button auto-sizes,
/// so a longer caption can reach the Close button; Close then moves to 20 pixels past it. For
/// example, a left edge of 291 and a width of 160 end at 451, past 450, so Close moves to 471.
/// </summary>
private void localizeGUI()
{
	_titleString = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogIOValidateTitle);
            this.Text = _titleString;
	btnDelete.Text = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkDelete);

	btnFix.Text = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkAttemptFix);

	btnCopyToClipboard.Text = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCpToClipBrd);
	if (btnCopyToClipboard.Left + btnCopyToClipboard.Width > btnClose.Left)
	    btnClose.Left = btnCopyToClipboard.Left + btnCopyToClipboard.Width + 20;

	btnClose.Text = CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkClose);

}
#endregion localizeGUI

/// <summary>
/// Tag for device-level rows: the device name, board index and, for invalid-configuration rows, the
/// config type that Delete restores. The two-argument constructor leaves the type as Undefined,
/// which Delete takes as "nothing to restore".
/// </summary>
private class FailedDeviceInfo
{
    private string _name;
    private int _boardIndex;
    private CogIOFrameGrabberConfigType _config = CogIOFrameGrabberConfigType.Undefined;

    public FailedDeviceInfo(string devName, int bIndex)
    {
        _name = devName;
        _boardIndex = bIndex;
    }
    public FailedDeviceInfo(string devName, int bIndex, CogIOFrameGrabberConfigType config)
    {
        _name = devName;
        _boardIndex = bIndex;
        _config = config;
    }
    public string DeviceName
    {
        get { return _name; }
    }
    public int BoardIndex
    {
        get { return _boardIndex;  }
    }
    public CogIOFrameGrabberConfigType ConfigType
    {
        get { return _config; }
    }
}
}
}

/*
 * Binds a UDP communication protocol to a block of spreadsheet cells. The constructor finds each
 * setting cell by its tag, subscribes to the system's tools-changed and pre-delete events, and
 * loads host, port, timeout, mode and binary-packet values into fields. Edits made through the
 * ITcpUdpProtocol members change only those fields until Commit writes them back to the cells. An
 * input cell is chosen by moving its expression and value into a holding cell and rewriting it to
 * reference the input string cell; RestoreInputCell undoes this on mode change, on deletion and
 * after Save. Save and Restore carry the settings through a Hashtable, using tag names rather than
 * cell addresses for the format string and the input cell.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Diagnostics;

using System.Text;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.EZBuilderView.ContextPane;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using Cognex.InSight.Controls.Display;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    public class Udp : EasyBuilderProtocol, IFormatOutputStringProtocol, IInputStringProtocol, ITcpUdpProtocol
    {
        /// <summary>
        /// Locations of the setting cells inside this protocol's cell range. Each starts as Invalid
        /// and is assigned once in the constructor from its tag name. Most members check IsValid
        /// before reading a cell through them.
        /// </summary>
        private readonly SolmetorCellLocation mHostNameLocation = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mPortNumberLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mTimeoutLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mFormatStringLocation = SolmetorCellLocation.Invalid;
        /// <summary>
        /// Cell that holds the received input string; the chosen input cell is rewritten to
        /// reference this cell's address.
        /// </summary>
        private SolmetorCellLocation mInputStringfLocation = SolmetorCellLocation.Invalid;
        /// <summary>
        /// Its expression is the address of the chosen input cell, and InputCellLocation parses
        /// that address back. RestoreInputCell sets it to 0.
        /// </summary>
        private readonly SolmetorCellLocation mInputGetValueLocation = SolmetorCellLocation.Invalid;
        /// <summary>
        /// Holding cell for the chosen input cell's original expression and value while that cell
        /// is redirected to the input string.
        /// </summary>
        private readonly SolmetorCellLocation mInputOriginalLocation = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mUdpModeLocation = SolmetorCellLocation.Invalid;
        /// <summary>
        /// Cell whose text DeviceErrorCode reads as an integer.
        /// </summary>
        private SolmetorCellLocation mUdpDeviceErrorCodeLocation = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mBinaryPacketLocation = SolmetorCellLocation.Invalid;


        /// <summary>
        /// Cached copies of the setting cells, loaded by UpdateProtocol and written back only by
        /// Commit. Save writes these fields, so uncommitted edits are saved too.
        /// </summary>
        private string mHostName;
        private int mPortNumber;
        private int mTimeout;
        private UdpServerClientMode mUdpMode;
        private bool mBinaryPacketEnabled;
        
        /// <summary>
        /// Created by GetEditControls and null until it runs, which is why the UdpMode setter
        /// checks them before enabling or disabling.
        /// </summary>
        private FormatOutputStringControl mFormatStringCtl;
        private InputStringControl mInputStringCtl;
        
        private TcpUdpSettingsControl mUdpSettingsCtl;

        /// <summary>
        /// The locations must be found before UpdateProtocol runs, because it reads the cells
        /// through them. The three subscriptions made here are removed in DisposeInternal.
        /// </summary>
        public Udp(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid)
            : base(easyBuilderSystem, cellRange, guid)
        {
            mHostNameLocation = FindTaggedLocation("UdpHostName");
            mPortNumberLocation = FindTaggedLocation("UdpPortNumber");
            mFormatStringLocation = FindTaggedLocation("FormatString");
            mTimeoutLocation = FindTaggedLocation("UdpTimeout");
            mInputStringfLocation = FindTaggedLocation("InputString");
            mInputGetValueLocation = FindTaggedLocation("InputGetValue0");
            mInputOriginalLocation = FindTaggedLocation("InputOriginalParam0");
            mUdpModeLocation = FindTaggedLocation("UdpMode");
            mUdpDeviceErrorCodeLocation = FindTaggedLocation("UdpDeviceErrorCode");
            mBinaryPacketLocation = FindTaggedLocation("BinaryPacket");

            mEasyBuilderSystem.ToolsChanged += new ToolsChangedEventHandler(mEasyBuilderSystem_ToolsChanged);
            mEasyBuilderSystem.PreSnippetDelete += mEasyBuilderSystem_PreToolDelete;
            mEasyBuilderSystem.PreToolPropertyDelete += mEasyBuilderSystem_PreToolPropertyDelete;

            UpdateProtocol();
        }

        private void mEasyBuilderSystem_PreToolDelete(object sender, PreSnippetDeleteEventArgs e)
        {
            HandleDelete(e);
        }

        private void mEasyBuilderSystem_PreToolPropertyDelete(object sender, PreToolPropertyDeleteEventArgs e)
        {
            HandleDelete(e);
        }

        /// <summary>
        /// Shared by both pre-delete events. If the deleted set contains the chosen input cell, its
        /// original expression is put back. The format string is then rebuilt without any argument
        /// pair whose location is being deleted.
        /// </summary>
        private void HandleDelete(IEasyBuilderDeleteArgs iDeleteArgs)
        {
            // InputString
            if (iDeleteArgs.Contains(InputCellLocation))
            {
                // Restore to original
                RestoreInputCell();
            }

            // FormatOutputString
            RestoreFormatStringLocation(iDeleteArgs);
        }

        /// <summary>
        /// Rewrites the FormatString expression so that it no longer refers to deleted cells.
        /// Argument 0 is the quoted format text. Its quotes are stripped and it is split on '%', so
        /// code[k] is the text after the k-th percent sign and pairs with argument k. Example:
        /// FormatString("H%1%2%3", v, e, B2) with B2 deleted gives code H,1,2,3. Then v keeps %1,
        /// the pair (e, B2) is dropped with %2 and %3, and the result is FormatString("H%1",v).
        /// </summary>
        private void RestoreFormatStringLocation(IEasyBuilderDeleteArgs iDeleteArgs)
        {
            if (mFormatStringLocation.IsValid)
            {
                SolmetorCell c = mEasyBuilderSystem.InSight.Results.Cells[mFormatStringLocation];

                if (c != null)
                {
                    string fullExpression = c.Expression;
                    // Argument 0 is null when the expression has no arguments; the cell is then
                    // left unchanged.
                    string partialExpression = SolmetorParse.FindArg(fullExpression, 0);

                    // Check if expression or not
                    if (partialExpression == null)
                    {
                        // Nothing to do
                        return;
                    }

                    // Get the expression segments
                    List<string> segments = new List<string>();
                    int i = 0;
                    string segment;
                    string[] code = new string[0];

                    // Collects every argument in order until FindArg returns null. Argument 0
                    // always exists here because of the check above, so code is always filled
                    // before it is used.
                    do
                    {
                        segment = SolmetorParse.FindArg(fullExpression, i);

                        if (segment != null)
                        {
                            if (i == 0)
                            {
                                // Quotes are removed only when they are at both ends; otherwise
                                // the text is split as it stands.
                                if (segment.StartsWith(@"""") && segment.EndsWith(@""""))
                                {
                                    segment = segment.Substring(1);
                                    segment = segment.Substring(0, segment.Length - 1);
                                }
                                // Store the code
                                code = segment.Split('%');
                            }

                            segments.Add(segment);
                            i++;
                        }
                    } while (segment != null);

                    // Build FormatOutputString expression
                    StringBuilder newFullExp = new StringBuilder();
                    StringBuilder formatStr = new StringBuilder();
                    StringBuilder arguments = new StringBuilder();

                    // The expression is rebuilt from scratch: the format text with its kept codes
                    // in quotes, then a comma, then the kept arguments in their original order.
                    newFullExp.Append("FormatString(");
                    formatStr.Append("\"");
                    formatStr.Append(code[0]);

                    // The first argument, and a last argument that is not part of a pair, are always
                    // kept. The arguments between them are handled in pairs starting at even indexes,
                    // as (expression, location). A pair is dropped as a whole, together with its two
                    // format codes, when its location is in the deleted set. Odd indexes are consumed
                    // by the pair before them.
                    for (i = 0; i < segments.Count; i++)
                    {
                        if (i != 0)
                        {
                            if (i == 1)
                            {
                                // First parameter
                                arguments.Append(segments[i]);
                                formatStr.Append("%" + code[i]);
                            }
                            else if (i == segments.Count - 1 && (i % 2) == 0)
                            {
                                // Last parameter
                                arguments.Append("," + segments[i]);
                                formatStr.Append("%" + code[i]);
                            }
                            else
                            {
                                // The lookup part
                                if ((i % 2) == 0)
                                {
                                    string expression = segments[i];
                                    // The odd-indexed partner of each pair is parsed as a cell
                                    // location. If it does not parse, IsValid is false and the
                                    // pair is kept.
                                    SolmetorCellLocation loc = SolmetorCellLocation.TryParse(segments[i + 1]);

                                    if (loc.IsValid && iDeleteArgs.Contains(loc))
                                    {
                                        // It's one of the cells deleted
                                        // Don't add to new expression
                                    }
                                    else
                                    {
                                        arguments.Append("," + expression);
                                        arguments.Append("," + segments[i + 1]);
                                        formatStr.Append("%" + code[i]);
                                        formatStr.Append("%" + code[i + 1]);
                                    }
                                }
                            }
                        }
                    }

                    // Finish up expression
                    formatStr.Append('\"');
                    newFullExp.Append(formatStr);
                    newFullExp.Append(",");
                    newFullExp.Append(arguments);
                    newFullExp.Append(")");

                    fullExpression = newFullExp.ToString();

                    // Update expression
                    mEasyBuilderSystem.SetExpression(mFormatStringLocation, fullExpression, true);
                }
            }
        }

        /// <summary>
        /// Builds the list of cells that count as input controls. The chosen input cell goes first,
        /// flagged by whether its saved original in the holding cell is an edit-string cell. Then
        /// each tool adds its own entries through AddInputControls. The list is local, so this
        /// method keeps nothing after it returns.
        /// </summary>
        private void mEasyBuilderSystem_ToolsChanged(object sender, EventArgs e)
        {
            List<EditCellLocation> list = new List<EditCellLocation>();

            SolmetorCellLocation inputCellLocation = InputCellLocation;

            if (inputCellLocation.IsValid)
            {
                SolmetorCell origCell = mEasyBuilderSystem.InSight.Results.Cells[mInputOriginalLocation];

                list.Add(new EditCellLocation(inputCellLocation, true, origCell is SolmetorCellEditString));
            }

            foreach (EasyBuilderTool tool in mEasyBuilderSystem.Tools)
            {
                tool.AddInputControls(list);
            }
        }

        /// <summary>
        /// Unsubscribes the three handlers added in the constructor. Removing with a new delegate
        /// instance still works, because delegate removal compares the target and the method rather
        /// than the instance.
        /// </summary>
        protected override void DisposeInternal()
        {
            mEasyBuilderSystem.ToolsChanged -= new ToolsChangedEventHandler(mEasyBuilderSystem_ToolsChanged);
            mEasyBuilderSystem.PreSnippetDelete -= mEasyBuilderSystem_PreToolDelete;
            mEasyBuilderSystem.PreToolPropertyDelete -= mEasyBuilderSystem_PreToolPropertyDelete;
            base.DisposeInternal();
        }

        /// <summary>
        /// Fixed text that matches UdpMgr.BrowseName; DisplayName is the localized text instead.
        /// </summary>
        public override string BrowseName
        {
            get { return "UDP"; }
        }

        public override string DisplayName
        {
            get { return Resources.EZBuilderView.SetupComm_Protocol_UDP; }
        }

        #region IEasyBuilderProtocol Members
        // Send Back the Properties for the Property Browser
        public override System.Collections.Generic.List<System.Windows.Forms.Control> GetEditControls()
        {
            // Each call creates new controls and replaces the references in the fields, so the
            // UdpMode setter later updates only the latest set.
            System.Collections.Generic.List<System.Windows.Forms.Control> controlList = new List<Control>();

            mUdpSettingsCtl = new TcpUdpSettingsControl();
            mUdpSettingsCtl.Protocol = this;
            mUdpSettingsCtl.EasyBuilderSystem = mEasyBuilderSystem;
            mUdpSettingsCtl.Text = Resources.EZBuilderView.UdpSettings;
            controlList.Add(mUdpSettingsCtl);

            mInputStringCtl = new InputStringControl();
            mInputStringCtl.Protocol = this;
            mInputStringCtl.EZSystem = mEasyBuilderSystem;
            mInputStringCtl.Text = Resources.EZBuilderView.InputString;
            controlList.Add(mInputStringCtl);

            mFormatStringCtl = new FormatOutputStringControl();
            mFormatStringCtl.Protocol = this;
            mFormatStringCtl.EZSystem = mEasyBuilderSystem;
            mFormatStringCtl.Text = Resources.EZBuilderView.FormatOutputString;
            controlList.Add(mFormatStringCtl);

            // Input is read in the server modes and in ClientWResponse. Output is formatted in the
            // client modes and in ServerWResponse. This matches the UdpMode setter.
            switch (mUdpMode)
            {
                case UdpServerClientMode.Client:
                    mInputStringCtl.Enabled = false;
                    mFormatStringCtl.Enabled = true;
                    break;
                case UdpServerClientMode.ClientWResponse:
                    mInputStringCtl.Enabled = true;
                    mFormatStringCtl.Enabled = true;
                    break;
                case UdpServerClientMode.Server:
                    mInputStringCtl.Enabled = true;
                    mFormatStringCtl.Enabled = false;
                    break;
                case UdpServerClientMode.ServerWResponse:
                    mInputStringCtl.Enabled = true;
                    mFormatStringCtl.Enabled = true;
                    break;
            }

            return controlList;
        }
        #endregion

        // Update this Protocol from the Sensor
        private void UpdateProtocol()
        {
            if (mEasyBuilderSystem != null)
            {
                mHostName = mEasyBuilderSystem.GetCellEditString(mHostNameLocation);
                mPortNumber = mEasyBuilderSystem.GetCellEditInt(mPortNumberLocation, 0);
                mTimeout = mEasyBuilderSystem.GetCellEditInt(mTimeoutLocation, 0);
                // The list box index is cast straight to UdpServerClientMode, and Commit casts it
                // back, so the list entries must be in the enum's order.
                mUdpMode = (UdpServerClientMode)mEasyBuilderSystem.GetCellListBox(mUdpModeLocation);
                mBinaryPacketEnabled = mEasyBuilderSystem.GetCheckbox(mBinaryPacketLocation);
            }
        }

        /// <summary>
        /// Writes all five cached fields back to their cells; edits made through the properties
        /// reach the cells only here.
        /// </summary>
        public void Commit()
        {
            if (mEasyBuilderSystem != null)
            {
                mEasyBuilderSystem.SetCellEditString(mHostNameLocation, mHostName);
                mEasyBuilderSystem.SetCellEditInt(mPortNumberLocation, mPortNumber, true);
                mEasyBuilderSystem.SetCellEditInt(mTimeoutLocation, mTimeout, true);
                mEasyBuilderSystem.SetCellListBox(mUdpModeLocation, (int)mUdpMode);
                mEasyBuilderSystem.SetCheckbox(mBinaryPacketLocation, mBinaryPacketEnabled);
            }
        }


        #region UDP and TCP Members

        /// <summary>
        /// UDP has no packet type, and both accessors throw NotSupportedException. Code handling
        /// both TCP and UDP must avoid this member when Mode is UDP.
        /// </summary>
        EasyBuilderTcpPacketType ITcpUdpProtocol.PacketType
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        string ITcpUdpProtocol.HostName
        {
            get { return mHostName; }
            set { mHostName = value; }
        }

        int ITcpUdpProtocol.PortNumber
        {
            get { return mPortNumber; }
            set { mPortNumber = value; }
        }

        int ITcpUdpProtocol.Timeout
        {
            get { return mTimeout; }
            set { mTimeout = value; }
        }

        /// <summary>
        /// True only when the timeout cell exists and is an edit-int cell; see TimeoutCell.
        /// </summary>
        bool ITcpUdpProtocol.TimeoutEnabled
        {
            get { return TimeoutCell != null; }
        }

        /// <summary>
        /// Uses the timeout cell's own limits. Without that cell, the minimum falls back to 100 and
        /// the maximum to 15000.
        /// </summary>
        int ITcpUdpProtocol.MinTimeout
        {
            get
            {
                SolmetorCellEditInt cell = TimeoutCell;
                return cell != null ? cell.MinValue : 100;
            }
        }

        int ITcpUdpProtocol.MaxTimeout
        {
            get
            {
                SolmetorCellEditInt cell = TimeoutCell;
                return cell != null ? cell.MaxValue : 15000;
            }
        }

        TcpUdpMode ITcpUdpProtocol.Mode
        {
            get { return TcpUdpMode.UDP; }
        }

        /// <summary>
        /// Any real change of mode first restores the chosen input cell, so an input selection does
        /// not carry into the new mode. The enabling table below repeats the one in GetEditControls
        /// and is skipped until those controls exist. The new mode reaches the cell only on Commit.
        /// </summary>
        UdpServerClientMode ITcpUdpProtocol.UdpMode
        {
            get { return mUdpMode; }
            set
            {
                if (mUdpMode != value)
                {
                    RestoreInputCell();
                }

                mUdpMode = value;

                if (mInputStringCtl != null && mFormatStringCtl != null)
                {
                    switch (value)
                    {
                        case UdpServerClientMode.Client:
                            mInputStringCtl.Enabled = false;
                            mFormatStringCtl.Enabled = true;
                            break;
                        case UdpServerClientMode.ClientWResponse:
                            mInputStringCtl.Enabled = true;
                            mFormatStringCtl.Enabled = true;
                            break;
                        case UdpServerClientMode.Server:
                            mInputStringCtl.Enabled = true;
                            mFormatStringCtl.Enabled = false;
                            break;
                        case UdpServerClientMode.ServerWResponse:
                            mInputStringCtl.Enabled = true;
                            mFormatStringCtl.Enabled = true;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Reports 1 for Client or ClientWResponse with no host name, without reading the cell.
        /// Otherwise it returns the error cell's text as an integer, or 0 when the location is
        /// invalid, the results are null, or the cell is not a string cell. Convert.ToInt32 gives 0
        /// for null text and throws FormatException for non-numeric text.
        /// </summary>
        int ITcpUdpProtocol.DeviceErrorCode
        {
            get
            {
                int errorCode = 0;

                if ((mUdpMode == UdpServerClientMode.Client || mUdpMode == UdpServerClientMode.ClientWResponse) &&
                    String.IsNullOrEmpty(mHostName))
                {
                    errorCode = 1;
                }

                if (errorCode == 0 && mUdpDeviceErrorCodeLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCellString cell = mEasyBuilderSystem.InSight.Results.Cells[mUdpDeviceErrorCodeLocation] as SolmetorCellString;
                    if (cell != null)
                    {
                        errorCode = Convert.ToInt32(cell.Text);
                    }
                }

                return errorCode;
            }
        }

        /// <summary>
        /// Caches the flag until Commit writes it to the checkbox cell; Restore also sets it
        /// through this property.
        /// </summary>
        public bool BinaryPacket
        {
            get { return mBinaryPacketEnabled; }
            set { mBinaryPacketEnabled = value; }
        }

        #endregion

        #region IInputStringProtocol Protocol
        /// <summary>
        /// The chosen input cell is not kept in a field. It is recovered each time by parsing the
        /// getvalue cell's expression as a cell address, and it is Invalid when that location or
        /// cell is missing.
        /// </summary>
        public SolmetorCellLocation InputCellLocation
        {
            get
            {
                SolmetorCellLocation loc = SolmetorCellLocation.Invalid;

                SolmetorCellLocation InputGetValueCellLocation = mInputGetValueLocation;
                if (InputGetValueCellLocation.IsValid)
                {
                    SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[InputGetValueCellLocation];
                    if (cell != null)
                    {
                        loc = SolmetorCellLocation.TryParse(cell.GetExpression());
                    }
                }

                return loc;
            }
            // Setting the current location does nothing. Otherwise the previous choice is restored
            // first. Then, for a valid new cell, its expression and value go to the holding cell,
            // the cell is rewritten to reference the input string cell, and its address is written
            // to the getvalue cell. From then on the getter returns the new cell. Setting Invalid
            // only restores.
            set
            {
                if (!this.InputCellLocation.Equals(value))
                {
                    RestoreInputCell();
                    if (value.IsValid)
                    {
                        // Push the original expression back to the InputValue0() expression
                        SolmetorCellLocation getvalue = mInputGetValueLocation;

                        // Update the original expression to the new value
                        SolmetorCellLocation original = mInputOriginalLocation;

                        // Move the cell
                        MoveCell(value, original);

                        // Update the InputString0 cell
                        string newInputExpression = mInputStringfLocation.ToString(true, true);
                        mEasyBuilderSystem.InSight.SetExpression(value, newInputExpression, false);
                        mEasyBuilderSystem.InSight.SetExpression(getvalue, value.ToString(true, true), true);
                    }
                }
            }
        }

        /// <summary>
        /// Null when there is no system or results, the location is invalid, or the cell there is
        /// not an edit-int cell.
        /// </summary>
        private SolmetorCellEditInt TimeoutCell
        {
            get
            {
                if (mEasyBuilderSystem == null || mEasyBuilderSystem.InSight.Results == null)
                {
                    return null;
                }

                if (!mTimeoutLocation.IsValid)
                {
                    return null;
                }

                return mEasyBuilderSystem.InSight.Results.Cells[mTimeoutLocation] as SolmetorCellEditInt;
            }
        }

       
        /// <summary>
        /// Reverses the InputCellLocation setter. The holding cell's expression and value go back
        /// to the chosen cell, and then the getvalue and holding cells are both set to 0, so the
        /// getvalue cell no longer holds the cell's address. With no chosen cell, MoveCell does
        /// nothing because both locations must be valid, but the two cells are still set to 0.
        /// Sensor exceptions are traced and not rethrown, so mode changes, deletes and Save carry
        /// on.
        /// </summary>
        private void RestoreInputCell()
        {
            SolmetorCellLocation original = InputCellLocation;
            SolmetorCellLocation getvalue = mInputGetValueLocation;
            SolmetorCellLocation original0 = mInputOriginalLocation;

            try
            {
                MoveCell(original0, original);

                // Replace the getvalue expression with 0
                mEasyBuilderSystem.InSight.SetExpression(getvalue, "0", false);
                mEasyBuilderSystem.InSight.SetExpression(original0, "0", true);
            }
            catch (SolmetorNotOfflineException ex)
            {
                Trace.TraceError("The sensor is online: " + ex.Message);
            }
            catch (SolmetorNotConnectedException ex)
            {
                Trace.TraceError("Sensor is not connected: " + ex.Message);
            }
            catch (SolmetorException ex)
            {
                Trace.TraceError(ex.Message);
            }
        }

        /// <summary>
        /// Copies the expression and then, for editable cell types, the current value from source
        /// to destination; the source cell is not changed. It does nothing if either location is
        /// invalid or the source cell is missing.
        /// </summary>
        public void MoveCell(SolmetorCellLocation srcLocation, SolmetorCellLocation dstLocation)
        {
            if (srcLocation.IsValid && dstLocation.IsValid)
            {
                SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[srcLocation];

                if (cell != null)
                {
                    string sourceExpression = cell.GetExpression();

                    // Update the expression
                    mEasyBuilderSystem.InSight.SetExpression(dstLocation, sourceExpression, true);

                    WriteValueToCell(srcLocation, dstLocation);
                }
            }
        }

        /// <summary>
        /// Chooses the setter by exact runtime type, so any other cell type, including a subclass
        /// of these, gets no value written. Network, connection, argument, expression and lock
        /// exceptions are swallowed, which leaves the destination with only the copied expression.
        /// </summary>
        private void WriteValueToCell(SolmetorCellLocation srcLocation, SolmetorCellLocation dstLocation)
        {
            if (srcLocation.IsValid && dstLocation.IsValid)
            {
                SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[srcLocation];

                if (cell != null)
                {
                    Type t = cell.GetType();

                    try
                    {
                        if (t == typeof(SolmetorCellEditString))
                        {
                            SolmetorCellEditString stringCell = (SolmetorCellEditString)cell;
                            mEasyBuilderSystem.InSight.SetString(dstLocation, stringCell.Text);
                        }
                        else if (t == typeof(SolmetorCellEditFloat))
                        {
                            SolmetorCellEditFloat floatCell = (SolmetorCellEditFloat)cell;
                            mEasyBuilderSystem.InSight.SetFloat(dstLocation, floatCell.Value);
                        }
                        else if (t == typeof(SolmetorCellEditInt))
                        {
                            SolmetorCellEditInt intCell = (SolmetorCellEditInt)cell;
                            mEasyBuilderSystem.InSight.SetInteger(dstLocation, intCell.Value);
                        }
                        else if (t == typeof(SolmetorCellListBox))
                        {
                            SolmetorCellListBox listCell = (SolmetorCellListBox)cell;
                            mEasyBuilderSystem.InSight.SetListBoxIndex(dstLocation, listCell.Value);
                        }
                        else if (t == typeof(SolmetorCellCheckBox))
                        {
                            SolmetorCellCheckBox checkCell = (SolmetorCellCheckBox)cell;
                            mEasyBuilderSystem.InSight.SetCheckBox(dstLocation, checkCell.Checked);
                        }
                    }
                    catch (SolmetorNetworkException)
                    {
                        // Sensor not connected
                    }
                    catch (SolmetorNotConnectedException)
                    {
                        // Sensor not connected
                    }
                    catch (ArgumentException)
                    {
                        // Int cell cannot be set
                    }
                    catch (SolmetorExpressionException)
                    {
                        // Connected to a snippet/macro
                    }
                    catch (SolmetorInSightLockedException)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Maps the input string cell to the holding cell. Hashtable.Add throws ArgumentException
        /// if the table already has that key.
        /// </summary>
        public override void GetInputs(Hashtable table)
        {
            if (mInputStringfLocation.IsValid)
            {
                table.Add(mInputStringfLocation, mInputOriginalLocation);
            }
        }
        #endregion

        #region IFormatOutputStringProtocol Members

        /// <summary>
        /// Returns the format cell's displayed text, or "#ERR" when the location is invalid or no
        /// cell is there.
        /// </summary>
        public string FormattedString
        {
            get
            {
                string returnString = "#ERR";

                if (mFormatStringLocation.IsValid)
                {
                    SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[mFormatStringLocation];

                    if (cell != null)
                    {
                        returnString = cell.Text;
                    }
                }

                return returnString;
            }
        }

        public SolmetorCellLocation FormatStringLocation
        {
            get { return mFormatStringLocation; }
        }

        /// <summary>
        /// Opens the property sheet for the format cell, passing the system and the dialog type
        /// under fixed keys. It does nothing without a valid format location.
        /// </summary>
        public void EditFormatString()
        {
            if (mFormatStringLocation.IsValid)
            {
                System.Collections.Hashtable hash = new System.Collections.Hashtable();
                hash.Add("EasyBuilderSystem", mEasyBuilderSystem);
                hash.Add("SelectFormatBufferDialogType", typeof(SelectFormatBufferDialog));

                mEasyBuilderSystem.OpenPropertySheet(mFormatStringLocation, hash);
            }
        }

        #endregion

        /// <summary>
        /// The format expression is saved with its cell addresses converted to tags. The input cell
        /// is saved by its symbolic tag name, and nothing is saved for it if it has no tag. The
        /// five cached fields are saved as they are, not read from the cells.
        /// </summary>
        public override void Save(System.Collections.Hashtable props)
        {
            base.Save(props);

            if (mFormatStringLocation.IsValid)
            {
                SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[mFormatStringLocation];
                if (cell != null)
                {
                    string fullexp = mEasyBuilderSystem.ConvertExpressionToTags(cell.GetExpression());
                    props["FormatStringExpression"] = fullexp;
                }
            }

            SolmetorCellLocation inputStringLocation = this.InputCellLocation;
            if (inputStringLocation.IsValid)
            {
                SolmetorSymbolicTag tag = mEasyBuilderSystem.InSight.GetInternalIsp().EvMessageHandler.TagMapCollection[inputStringLocation];
                if (tag != null)
                {
                    props["InputStringSignal"] = tag.Name;
                }
            }

            props["HostName"] = mHostName;
            props["Timeout"] = mTimeout;
            props["PortNumber"] = mPortNumber;
            props["UdpMode"] = mUdpMode;
            props["BinaryPacket"] = mBinaryPacketEnabled;

            // We have to put the cell we hack back to its pre-saved state
            RestoreInputCell();
        }

        /// <summary>
        /// Each entry is applied only when it is present with the expected type; a missing or
        /// mistyped entry leaves the current value. The format expression is converted back from
        /// tags and written to the sensor. The input cell goes through the InputCellLocation
        /// setter, which redoes the redirect. The cached fields are set here but not committed to
        /// the cells.
        /// </summary>
        public override void Restore(System.Collections.Hashtable props)
        {
            base.Restore(props);

            if (mFormatStringLocation.IsValid)
            {
                string fullexp = props["FormatStringExpression"] as string;
                if (fullexp != null)
                {
                    string convertedString = mEasyBuilderSystem.ConvertExpressionToCells(fullexp);
                    mEasyBuilderSystem.InSight.SetExpression(mFormatStringLocation, convertedString, true);
                }
            }

            if (props["InputStringSignal"] is string)
            {
                string str = (string)props["InputStringSignal"];

                if (!string.IsNullOrEmpty(str))
                {
                    SolmetorSymbolicTag tag = mEasyBuilderSystem.InSight.GetInternalIsp().EvMessageHandler.TagMapCollection[str];

                    if (tag != null)
                    {
                        this.InputCellLocation = tag.Location;
                    }
                }
            }

            string hostName = props["HostName"] as string;
            if (hostName != null)
            {
                mHostName = hostName;
            }

            if (props["PortNumber"] is int)
            {
                mPortNumber = (int)props["PortNumber"];
            }

            if (props["Timeout"] is int)
            {
                mTimeout = (int)props["Timeout"];
            }

            if (props["UdpMode"] is UdpServerClientMode)
            {
                mUdpMode = (UdpServerClientMode)props["UdpMode"];
            }

            if (props["BinaryPacket"] is bool)
            {
                this.BinaryPacket = (bool)props["BinaryPacket"];
            }

        }
    }
}

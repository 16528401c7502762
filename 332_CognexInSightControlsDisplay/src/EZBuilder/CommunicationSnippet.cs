/*
 * Keeps the communication settings of a vision job in step with a block of spreadsheet cells, and
 * rewires tool input cells so that they read values from a fieldbus input buffer or a serial read
 * instead of their own expressions. The constructor resolves every cell location once and
 * subscribes to system events. From then on, each property reads or writes a single cell directly
 * on the device. The deletion handlers rebuild the FormatInputBuffer, FormatOutputBuffer and
 * FormatString expressions whenever tools are removed, so that no expression keeps a reference to
 * a deleted cell. Input redirection depends on paired slot cells: a GetValue cell records which
 * tool cell was redirected, and an original-parameter cell keeps that tool cell's former
 * expression and value so it can be put back later. The parsing and rebuild steps share several
 * list fields as scratch state, and each method clears those lists before it fills them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// This object manages the INSIGHT communication snippet that 
    /// is used in EasyBuilder. It furnishes the ability to 
    /// configure all real-time communication parameters from within 
    /// the EasyBuilder environment. It also saves and restores easyBuilderInputs by 
    /// modifying cell references.
    /// </summary>
    public class CommunicationSnippet : EasyBuilderSnippet
    {
        #region Private Fields

        /// <summary>
        /// The number of input-buffer slots. The slots are laid out as three columns of eight rows
        /// each, and every loop over the slots in this class stops at this bound. Slot indexes
        /// therefore run from 0 to 23.
        /// </summary>
        private const int mMaxEasyBuilderInputBufferParams = 24;
        /// <summary>
        /// The number of rows per column of slot cells. Integer division of a slot index by this
        /// value picks the column anchor (0, 8 or 16), and the remainder gives the row offset below
        /// that anchor. For example, slot 11 maps to anchor 8, row offset 3.
        /// </summary>
        private const int numberOfInputBufferCellsPerColumn = 8;

        // Default TCP Port Number
        private const int defaultTcpPortNumber = 3000;

        // Communication
        private SolmetorCellLocation mFormatInputBufferLocation  = SolmetorCellLocation.Invalid;
        /// <summary>
        /// Cell whose expression is the text "1" while the input buffer is in use. Any other
        /// expression, including a missing cell, reads as not in use.
        /// </summary>
        private SolmetorCellLocation mFormatInputBufferInUseLocation = SolmetorCellLocation.Invalid;

        // This is the basic string that will be built in a user editable InputBuffer,
        private SolmetorCellLocation mInputBufferGetValueSourceLocation = SolmetorCellLocation.Invalid;
        /// <summary>
        /// Top cells of the three GetValue columns, covering slots 0, 8 and 16. The GetValue cell
        /// of a slot holds the location text of the tool input cell that was redirected to that
        /// slot. It holds "0" when the slot is free.
        /// </summary>
        private readonly SolmetorCellLocation mInputBufferGetValueLocation0 = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mInputBufferGetValueLocation8 = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mInputBufferGetValueLocation16 = SolmetorCellLocation.Invalid;
        /// <summary>
        /// Top cells of the three original-parameter columns. The cell for a slot keeps the tool
        /// input's former expression and value, so that RestoreInputCell can paste them back later.
        /// </summary>
        private readonly SolmetorCellLocation mInputBufferOriginalLocation0 = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mInputBufferOriginalLocation8 = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mInputBufferOriginalLocation16 = SolmetorCellLocation.Invalid;

        /// <summary>
        /// Scratch lists for rebuilding the output buffer after a deletion: the data arguments, the
        /// arguments to drop, the arguments to keep, the parsed map-spec elements, and the elements
        /// that pair with the kept arguments. Element i of the map-spec list is treated as
        /// describing argument i of the argument list.
        /// </summary>
        private readonly ArrayList mFormatOutputArgList = new ArrayList();
        private readonly ArrayList mFormatOutputRemoveArgList = new ArrayList();
        private readonly ArrayList mFormatOutputKeepArgList = new ArrayList();
        private readonly ArrayList mFormatOutputBufferMapSpecList = new ArrayList();
        private readonly ArrayList mFormatOutputBufferKeepMapSpecList = new ArrayList();
        
        /// <summary>
        /// Cell holding the FormatOutputBuffer expression that HandleFormatOutputBufferToolDeletion
        /// rewrites.
        /// </summary>
        private readonly SolmetorCellLocation mFormatOutputBufferLocation = SolmetorCellLocation.Invalid;
        /// <summary>
        /// Check-box cells that are read and written by HighByteFirst and HighWordFirst. A missing
        /// cell, or one that is not a check box, reads as false.
        /// </summary>
        private SolmetorCellLocation mHighByteFirstLocation  = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mHighWordFirstLocation  = SolmetorCellLocation.Invalid;

        /// <summary>
        /// Scratch list filled by ParseFormatStringExpression with every argument of a FormatString
        /// expression, starting from argument 0.
        /// </summary>
        private readonly ArrayList mFormatStringArgList = new ArrayList();
        /// <summary>
        /// Array copy of the same arguments, replaced on every parse.
        /// </summary>
        private string[] mFormatStringArgs = new string[0];
        /// <summary>
        /// Parsed format specifiers of the first FormatString argument, filled by
        /// StringfFormat.ParseFormats. Argument i of the expression pairs with element i - 1 of
        /// this array.
        /// </summary>
        private StringfFormat[] mFormats = new StringfFormat[0];
        /// <summary>
        /// Formats of the kept value arguments, in the same order as mFormatStringKeepArgList. They
        /// are used to rebuild the format text.
        /// </summary>
        private readonly ArrayList mFormatsAfterRemoval = new ArrayList();
        private readonly ArrayList mFormatStringRemoveArgList = new ArrayList();
        private readonly ArrayList mFormatStringKeepArgList = new ArrayList();
        /// <summary>
        /// Function-name prefix written into a redirected tool input, followed by the source
        /// location and the slot index. The constructor replaces this default through
        /// UpdateInputBufferFunctionString, based on the selected protocol.
        /// </summary>
        private string mDataFunctionStringPrefix = "GetEIPData(";

        private readonly SolmetorCellLocation mFormatStringLocation  = SolmetorCellLocation.Invalid;

        /// <summary>
        /// Recomputed on every read of RobotFormatStringLocation, so its stored value only reflects
        /// the last read.
        /// </summary>
        private SolmetorCellLocation mRobotFormatStringLocation = SolmetorCellLocation.Invalid;

        // These correspond to locations in the INSIGHT spreadsheet.
        private SolmetorCellLocation mRobotChooseFormatStringCell = SolmetorCellLocation.Invalid;
        /// <summary>
        /// Recomputed on every read of DefaultRobotFormatStringLocation. It lies in the column of
        /// the robot format chooser cell, offset down by the robot manufacturer value.
        /// </summary>
        private SolmetorCellLocation mDefaultRobotFormatStringLocation = SolmetorCellLocation.Invalid;
        /// <summary>
        /// First of three adjacent cells in one row. Each holds a reference to one cell of the
        /// robot position output row, which is why RobotPosition reads and writes three columns
        /// starting here.
        /// </summary>
        private SolmetorCellLocation mRobotPositionInPixelsLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mRobotPositionInUnitsLocation = SolmetorCellLocation.Invalid;
        /// <summary>
        /// Check-box cell that decides whether RobotFormatStringLocation returns the custom cell or
        /// the per-manufacturer default cell.
        /// </summary>
        private SolmetorCellLocation mUseCustomRobotFormatStringLocation = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mCustomRobotFormatStringLocation = SolmetorCellLocation.Invalid;

        /// <summary>
        /// Cells behind the TcpHostName, TcpPortNumber and TcpDevicePacketType properties. Each
        /// property checks the cell type before reading or writing it.
        /// </summary>
        private SolmetorCellLocation mTcpHostNameLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mTcpPortNumberLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mTcpDevicePacketTypeLocation = SolmetorCellLocation.Invalid;
        /// <summary>
        /// Serial read cells. A tool input redirected to the serial read references the Stringf
        /// cell. The GetValue cell records which tool cell was redirected, and the Original cell
        /// keeps that tool cell's former expression and value.
        /// </summary>
        private readonly SolmetorCellLocation mReadSerialLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mReadSerialStringfLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mReadSerialGetValueLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mReadSerialOriginalLocation = SolmetorCellLocation.Invalid;

        /// <summary>
        /// List-box cells behind Device, RobotManufacturer, PLCManufacturer and Protocol. Robot,
        /// PLC and Protocol map list index n to enum value n + 1, while Device maps the index
        /// directly.
        /// </summary>
        private SolmetorCellLocation mDeviceLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mRobotLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mPLCLocation = SolmetorCellLocation.Invalid;
        private SolmetorCellLocation mProtocolLocation = SolmetorCellLocation.Invalid;

        // Robot
        private bool mUsingCustomRobotString;

        #endregion Private Fields

        #region Public Methods and Constructors

        /// <summary>
        /// Constructor that sets up the row and column offsets and builds the dataset.
        /// </summary>
        /// <param name="ezSystem">
        /// The Easy Builder system that defines the Easy Builder environment.
        /// </param>
        /// <param name="cellRange">
        /// The range of the communication snippet in the INSIGHT spreadsheet.
        /// </param>
        public CommunicationSnippet(EasyBuilderSystem ezSystem,
                                    SolmetorCellRange cellRange)
            : base(ezSystem, cellRange)
        {

            // Get indeces
            mDeviceLocation = FindTaggedLocation("Device");
            // Every location in this constructor comes from FindTaggedLocation using a fixed tag
            // text. If a location is not found, the properties and handlers that use it skip their
            // work through their IsValid checks.
            mRobotLocation = FindTaggedLocation("Robot");
            mPLCLocation = FindTaggedLocation("PLC");
            mProtocolLocation = FindTaggedLocation("Protocol");
            
            // Update the FormatInputBuffer index.
            mFormatInputBufferLocation = FindTaggedLocation("FormatInputBuffer");
            mFormatInputBufferInUseLocation = FindTaggedLocation("FormatInputBufferInUse");

            // Update the FormatOutputBuffer index.
            mFormatOutputBufferLocation = FindTaggedLocation("FormatOutputBuffer");

            // Update the FormatString index.
            mFormatStringLocation = FindTaggedLocation("FormatString");

            mRobotChooseFormatStringCell = FindTaggedLocation("RobotFormatString");
            mRobotPositionInPixelsLocation = FindTaggedLocation("RobotPositionInPixels");
            mRobotPositionInUnitsLocation = FindTaggedLocation("RobotPositionInUnits");
            // The cell that the redirect function reads from. SetEasyBuilderInputBufferReference
            // refuses to redirect anything unless this location is valid.
            mInputBufferGetValueSourceLocation = FindTaggedLocation("GetValueSource");

            // Are we using a custom string for the robot?
            mUseCustomRobotFormatStringLocation = FindTaggedLocation("RobotUseCustomFormat");
            mCustomRobotFormatStringLocation = FindTaggedLocation("RobotCustomFormatString");

            // Update the TCP Hostname index.
            mTcpHostNameLocation = FindTaggedLocation("TcpHostName");

            // Update the TCP Port number index.
            mTcpPortNumberLocation = FindTaggedLocation("TcpPortNumber");

            // Update the TCP device packet type index.
            mTcpDevicePacketTypeLocation = FindTaggedLocation("TcpDevicePacketType");

            // For simple read/write of a serial port.
            mReadSerialLocation = FindTaggedLocation("ReadSerial");
            mReadSerialStringfLocation = FindTaggedLocation("ReadSerialStringf");
            mReadSerialGetValueLocation = FindTaggedLocation("ReadSerialGetValue0");
            mReadSerialOriginalLocation = FindTaggedLocation("ReadSerialOriginalParam0");

            // The six slot anchors. InputBufferGetValueLocation and
            // InputBufferOriginalParamLocation derive every other slot cell from the row and
            // column of these anchors.
            mInputBufferGetValueLocation0 = FindTaggedLocation("InputBufferGetValue0");
            mInputBufferGetValueLocation8 = FindTaggedLocation("InputBufferGetValue8");
            mInputBufferGetValueLocation16 = FindTaggedLocation("InputBufferGetValue16");
            mInputBufferOriginalLocation0 = FindTaggedLocation("InputBufferOriginalParam0");
            mInputBufferOriginalLocation8 = FindTaggedLocation("InputBufferOriginalParam8");
            mInputBufferOriginalLocation16 = FindTaggedLocation("InputBufferOriginalParam16");

            // The byte and word order check-box cells are also resolved here, before the protocol
            // prefix is chosen below.
            mHighByteFirstLocation = FindTaggedLocation("HighByteFirst");
            mHighWordFirstLocation = FindTaggedLocation("HighWordFirst");

            // Update the easyBuilderInputs function string
            UpdateInputBufferFunctionString(Protocol);
            
            // Make sure we update the symbolic tags.
            UpdateSymbolicTags(false);

            // Handlers are attached only after all locations are resolved, the redirect prefix has
            // been chosen from the protocol menu, and the symbolic tags are set. The handlers read
            // those fields. DisposeInternal detaches the same three handlers.
            mEasyBuilderSystem.ToolsChanged += new ToolsChangedEventHandler(mEasyBuilderSystem_ToolsChanged);
            mEasyBuilderSystem.PreSnippetDelete += new PreToolDeleteEventHandler(mEasyBuilderSystem_PreToolDelete);
            mEasyBuilderSystem.PreToolPropertyDelete += new PreToolPropertyDeleteEventHandler(mEasyBuilderSystem_PreToolPropertyDelete);
        }

        #region Implementation of IDisposable

        /// <summary>
        /// Removing handlers with new delegate instances works because delegates compare equal by
        /// target and method. The base cleanup runs last, after this object stops listening.
        /// </summary>
        protected override void DisposeInternal()
        {
            // Unregister for events.
            mEasyBuilderSystem.ToolsChanged -= new ToolsChangedEventHandler(mEasyBuilderSystem_ToolsChanged);
            mEasyBuilderSystem.PreSnippetDelete -= new PreToolDeleteEventHandler(mEasyBuilderSystem_PreToolDelete);
            mEasyBuilderSystem.PreToolPropertyDelete -= new PreToolPropertyDeleteEventHandler(mEasyBuilderSystem_PreToolPropertyDelete);

            base.DisposeInternal();
        }

        #endregion

        /// <summary>
        /// Method to save the FormatOutputBuffer and FormatInputBuffer in a hashtable object. 
        /// This hashtable will be saved in the easyBuilder session data that is saved in Edit History.
        /// </summary>
        /// <param name="props">
        /// The hashtable object.
        /// </param>
        public void Save(Hashtable props)
        {
            // Save the FormatInputBuffer expression.
            if (mFormatInputBufferLocation.IsValid)
            {
                // Saves the input buffer expression only when its cell exists. Each mapped slot is
                // then recorded by name: the symbolic tag name of the redirected cell if one is
                // mapped, otherwise the cell's location text.
                SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[mFormatInputBufferLocation];
                if (cell != null)
                {
                    string inputBufferExpression = cell.GetExpression();
                    props["FormatInputBufferExpression"] = inputBufferExpression;

                    // Store the easyBuilderInput signal names.
                    List<string> mappedSignalNames = new List<string>();
                    // Slots whose GetValue cell does not parse as a location, such as free slots
                    // holding "0", add nothing. The saved list is therefore compact and its
                    // positions do not have to match slot indexes.
                    for (int i = 0; i < MaxEasyBuilderInputBufferParams; i++)
                    {
                        SolmetorCell getValueCell = mEasyBuilderSystem.InSight.Results.Cells[this.InputBufferGetValueLocation(i)];
                        if (getValueCell != null)
                        {
                            SolmetorCellLocation getValueLocation = SolmetorCellLocation.TryParse(getValueCell.GetExpression());
                            if (getValueLocation.IsValid)
                            {
                                // Looks up the symbolic tag mapped to the redirected tool cell in
                                // the device's tag map. A null result falls back to the plain
                                // location text.
                                SolmetorSymbolicTag signalName = mEasyBuilderSystem.InSight.GetInternalIsp().EvMessageHandler.TagMapCollection[getValueLocation];
                                if (signalName != null)
                                    mappedSignalNames.Add(signalName.Name);
                                else
                                    mappedSignalNames.Add(getValueLocation.ToString());
                            }
                        }
                    }

                    // The signal list is stored next to the expression, so both can be reapplied
                    // together from the saved session data.
                    props["FormatInputBufferSignals"] = mappedSignalNames;
                }
            }

            // Store the FormatOutputBuffer signals.
            List<FormatBufferElement> elements = FormatBufferElements;
            // Each parsed output buffer element is wrapped together with the device reference
            // before it is stored. An empty or missing output buffer cell stores an empty list.
            List<FormatOutputBufferSignal> signals = new List<FormatOutputBufferSignal>();
            foreach (FormatBufferElement e in elements)
                signals.Add(new FormatOutputBufferSignal(mEasyBuilderSystem.InSight, e));

            props["FormatBufferElements"] = signals;
        }

        /// <summary>
        /// Parses the current FormatOutputBuffer expression using the display's sheet context. A
        /// new list is built on every read, and it is empty when the cell is missing or the parse
        /// finds no elements.
        /// </summary>
        public List<FormatBufferElement> FormatBufferElements
        {
            get
            {
                List<FormatBufferElement> formatBufferElements = new List<FormatBufferElement>();
                SolmetorCell formatOutputBufferCell = mEasyBuilderSystem.InSight.Results.Cells[mFormatOutputBufferLocation];
                if (formatOutputBufferCell != null)
                {
                    List<FormatBufferElement> elements = FormatOutputBufferController.ParseExpression(formatOutputBufferCell.GetExpression(), mEasyBuilderSystem.Display.SheetContext);
                    if (elements.Count > 0)
                        formatBufferElements.AddRange(elements.ToArray());
                }
                return formatBufferElements;
            }
        }

        #endregion Public Methods and Constructors

        #region Private Events and Event Handlers

        /// <summary>
        /// Sets the symbolic tags of the format string and robot position cells.
        /// </summary>
        public void UpdateSymbolicTags(bool forceUpdate)
        {
            // Names the format string cell and the robot format chooser cell. forceUpdate is
            // passed through to SetSymbolicTag unchanged.
            mEasyBuilderSystem.SetSymbolicTag(mFormatStringLocation, "Job.FormatString", InSightDisplay.JobFormatStringTagName, forceUpdate);
            mEasyBuilderSystem.SetSymbolicTag(mRobotChooseFormatStringCell, "Job.RobotFormatString", InSightDisplay.JobRobotFormatStringTagName, forceUpdate);

            // Tags the robot position output only when its cell was found. The base name is the
            // fixed "Job.Robot" when only English tags are wanted, otherwise the localized
            // JobRobot text.
            if (mRobotPositionInUnitsLocation.IsValid)
            {
                var name1 = "Job.Robot";
                if (!this.mEasyBuilderSystem.EnglishOnlyTags)
                    name1 = InSightDisplay.JobRobot;
                // The cross cell produces one signal per output cell under the base name. Each
                // signal's name is used for both name arguments of SetSymbolicTag.
                var crossCell = new EasyEditCross(this.mRobotPositionInUnitsLocation);
                var signals = new EasyBuilderSignals(this.mEasyBuilderSystem);
                crossCell.GetSignals(signals, name1, true, this.mEasyBuilderSystem.EnglishOnlyTags);
                foreach (EasyBuilderSignal signal in signals.Signals)
                    this.mEasyBuilderSystem.SetSymbolicTag(signal.CellLocation, signal.Name, signal.Name, forceUpdate);
            }
        }

        /// <summary>
        /// Handler for the EasyBuilder 'ToolsChanged' event.
        /// </summary>
        /// <param name="sender">
        /// The object that sent this command. Unused
        /// </param>
        /// <param name="e">
        /// The event arguments for this command. Unused
        /// </param>
        private void mEasyBuilderSystem_ToolsChanged(object sender, ToolsChangedEventArgs e)
        {
            // Default the robot output location to the output of the first fixture tool.
            if (RobotPosition.IsEmpty)
            {
                // Runs only while no robot position is set. The robot position defaults to output
                // range 0 of the first fixture tool, in the system's tool order. A position the
                // user already chose is never overwritten.
                foreach (EasyBuilderTool tool in mEasyBuilderSystem.Tools)
                {
                    if (tool.IsFixtureTool)
                    {
                        SolmetorCellRange loc = tool.GetFixtureOutputCellRange(0);
                        RobotPosition = loc;
                        break;
                    }
                }
            }

            // Add all of the input Controls
            if (mEasyBuilderSystem.InSight != null)
            {
                // Builds the list of every tool cell that is currently redirected, from the slots
                // and the serial read. Every tool is then handed the whole list through
                // AddInputControls.
                List<EditCellLocation> controlLocations = new List<EditCellLocation>();
                SolmetorCell getValueCell;
                for (int i = 0; i < MaxEasyBuilderInputBufferParams; i++)
                {
                    getValueCell = mEasyBuilderSystem.InSight.Results.Cells[InputBufferGetValueLocation(i)];
                    if (getValueCell != null)
                    {
                        SolmetorCellLocation loc = SolmetorCellLocation.TryParse(getValueCell.GetExpression());
                        if (loc != SolmetorCellLocation.Invalid)
                        {
                            // The last constructor flag records whether the slot's
                            // original-parameter cell is an edit-string cell. The serial read
                            // entry further down always passes true.
                            SolmetorCell originalValueCell = mEasyBuilderSystem.InSight.Results.Cells[InputBufferOriginalParamLocation(i)];
                            controlLocations.Add(new EditCellLocation(loc, true, originalValueCell is SolmetorCellEditString));
                        }
                    }
                }
                getValueCell = mEasyBuilderSystem.InSight.Results.Cells[ReadSerialGetValueLocation];
                if (getValueCell != null)
                {
                    SolmetorCellLocation loc = SolmetorCellLocation.TryParse(getValueCell.GetExpression());
                    if (loc != SolmetorCellLocation.Invalid)
                        controlLocations.Add(new EditCellLocation(loc, true, true));
                }

                foreach (EasyBuilderTool tool in mEasyBuilderSystem.Tools)
                    tool.AddInputControls(controlLocations);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the location supplied is one created by EasyBuilder.
        /// </summary>
        /// <param name="location">
        /// The location.
        /// </param>
        /// <returns>
        /// TRUE if this cell location was created by easyBuilder.
        /// </returns>
        public bool IsInputLocation(SolmetorCellLocation location)
        {
            // Returns true when the location matches the redirected tool cell recorded in any
            // slot's GetValue cell, or in the serial read GetValue cell. The slots are checked
            // first, and the serial read only when no slot matched.
            bool inputLocation = false;

            SolmetorCell getValueCell;
            for (int i = 0; i < MaxEasyBuilderInputBufferParams; i++)
            {
                getValueCell = mEasyBuilderSystem.InSight.Results.Cells[InputBufferGetValueLocation(i)];
                if (getValueCell != null)
                {
                    SolmetorCellLocation loc = SolmetorCellLocation.TryParse(getValueCell.GetExpression());
                    if (loc.Equals(location))
                    {
                        inputLocation = true;
                        break;
                    }
                }
            }

            // We should also check the Read Serial.
            if (!inputLocation)
            {
                getValueCell = mEasyBuilderSystem.InSight.Results.Cells[ReadSerialGetValueLocation];
                // TryParse yields an invalid location for "0" or for non-location text. Such a
                // result is not expected to equal a real location, so free cells do not match.
                if (getValueCell != null && SolmetorCellLocation.TryParse(getValueCell.GetExpression()).Equals(location))
                    inputLocation = true;
            }

            return inputLocation;
        }
        
        /// <summary>
        /// Handler for the EasyBuilder 'PreToolDelete' event.
        /// </summary>
        private void mEasyBuilderSystem_PreToolDelete(object sender, PreSnippetDeleteEventArgs e)
        {
            // SNH-590
            if (!RobotPosition.IsEmpty)
            {
                // Clears the robot position before its source cells disappear, so that the three
                // pixel cells are set to "0" instead of keeping references into the deleted
                // snippet.
                if (e.Snippet.Contains(RobotPosition.Location))
                    RobotPosition = SolmetorCellRange.Empty;
            }

            // We need to adjust the format input buffer.
            HandleFormatInputBufferToolDeletion(e);

            // We need to adjust the format output buffer.
            HandleFormatOutputBufferToolDeletion(e);

            // Now we need to handle the format string.
            HandleFormatStringToolDeletion(e, FormatStringLocation);
            // RobotFormatStringLocation is resolved at call time, so this rebuilds whichever robot
            // format cell is currently selected: the custom one or the manufacturer default.
            HandleFormatStringToolDeletion(e, RobotFormatStringLocation);
        }

        /// <summary>
        /// Handler for the EasyBuilderSystem 'PreToolPropertyDelete' event.
        /// </summary>
        /// <param name="sender">
        /// The object that sent this event, unused.
        /// </param>
        /// <param name="e">
        /// The arguments for this event.
        /// </param>
        private void mEasyBuilderSystem_PreToolPropertyDelete(object sender, PreToolPropertyDeleteEventArgs e)
        {
            // We need to adjust the format input buffer.
            HandleFormatInputBufferToolDeletion(e);

            // We need to adjust the format output buffer.
            HandleFormatOutputBufferToolDeletion(e);

            // Now we need to handle the format string.
            HandleFormatStringToolDeletion(e, FormatStringLocation);
            HandleFormatStringToolDeletion(e, RobotFormatStringLocation);
        }

        #endregion Private Events and Event Handlers

        #region Private Methods

        /// <summary>
        /// Collects the arguments from index 2 onward, which are the data arguments after the mode
        /// and the quoted map spec. For FormatOutputBuffer(0,"spec",A1,B2) this yields A1 and B2.
        /// FindArg returns null past the last argument, which ends the loop.
        /// </summary>
        private void ParseExpression(string expr)
        {
            mFormatOutputArgList.Clear();
            int ndx = 2;
            string arg;
            do
            {
                arg = SolmetorParse.FindArg(expr, ndx++);
                if (arg != null)
                {
                    mFormatOutputArgList.Add(arg);
                }
            } while (arg != null);
        }

        /// <summary>
        /// Collects every argument from index 0, so element 0 is the quoted format text. The result
        /// is copied into mFormatStringArgs as well.
        /// </summary>
        private void ParseFormatStringExpression(string expr)
        {
            mFormatStringArgList.Clear();
            int ndx = 0;
            string arg;
            do
            {
                // Parse each of the arguments.
                arg = SolmetorParse.FindArg(expr, ndx++);

                if (arg != null)
                {
                    // Add it to the list.
                    mFormatStringArgList.Add(arg);
                }
            }
            while (arg != null);
            mFormatStringArgs = (string[])mFormatStringArgList.ToArray(typeof(string));
        }

        /// <summary>
        /// Removes one trailing double quote and then one leading double quote. "\"abc\"" becomes
        /// abc, and text without quotes is returned unchanged.
        /// </summary>
        private string StripOffQuotes(string inputString)
        {
            string returnString = inputString;
            if (returnString[returnString.Length - 1] == '"')
            {
                returnString = returnString.Substring(0, returnString.Length - 1);
            }

            if (returnString[0] == '"')
            {
                returnString = returnString.Substring(1, returnString.Length - 1);
            }
            return returnString;
        }

        /// <summary>
        /// Handles the format string.
        /// </summary>
        /// <param name="iDeleteArgs">
        /// The i delete args.
        /// </param>
        /// <param name="formatStringCellLocation">
        /// The format string cell location.
        /// </param>
        private void HandleFormatStringToolDeletion(IEasyBuilderDeleteArgs iDeleteArgs, SolmetorCellLocation formatStringCellLocation)
        {
            // Rebuilds a FormatString expression without the values that reference deleted cells.
            // The expected layout is a quoted format, a first literal, then label and value pairs,
            // then a last literal, so value arguments sit at the odd positions 3, 5, and so on.
            string originalExpression = string.Empty;
            string origFormatString = string.Empty;
            FormatStringTerminator terminator = FormatStringTerminator.None;
            int terminatorLength = 0;
            string origDelimiter = string.Empty;
            string origFormat = string.Empty;
            string origLiteralFirst = string.Empty;
            string origLiteralLast = string.Empty;
            string origFirstArg = string.Empty;
            if (formatStringCellLocation.IsValid && mEasyBuilderSystem.InSight != null && mEasyBuilderSystem.InSight.Results != null)
            {
                SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;
                string originalBufferFormatExpression = string.Empty;

                SolmetorCell originalOutputFormatString = cells[formatStringCellLocation];
                if (originalOutputFormatString != null)
                {
                    // Break it up by commas.
                    originalBufferFormatExpression = originalOutputFormatString.GetExpression();
                    ParseFormatStringExpression(originalBufferFormatExpression);
                    // The two literals and the format are read only when there are more than two
                    // arguments. Otherwise they stay empty, with no terminator.
                    if (mFormatStringArgList.Count > 2)
                    {
                        StringBuilder origTempFormatString = new StringBuilder(StripOffQuotes(mFormatStringArgList[0].ToString()));
                        // ParseFormats returns the format text and fills mFormats with one entry
                        // per specifier. Entry 0 belongs to the first literal, and then the
                        // entries alternate between label and value.
                        origFormat = StringfFormat.ParseFormats(origTempFormatString.ToString(), out mFormats);
                        origFirstArg = mFormatStringArgList[0].ToString();
                        origLiteralFirst = StripOffQuotes(mFormatStringArgList[1].ToString());
                        origLiteralLast = StripOffQuotes(mFormatStringArgList[mFormatStringArgList.Count - 1].ToString());

                        // Detemine the terminator.
                        terminator = FormatStringController.DetermineTerminator(origFormat);

                        // The lengths count escaped characters as they appear in the format text:
                        // \r\n is four characters, and \r or \n is two. DetermineDelimiter uses
                        // this length to look past the terminator.
                        switch (terminator)
                        {
                            case FormatStringTerminator.CarriageReturnAndLineFeed:
                                terminatorLength = 4;
                                break;
                            case FormatStringTerminator.CarriageReturn:
                            case FormatStringTerminator.LineFeed:
                                terminatorLength = 2;
                                break;
                            case FormatStringTerminator.None:
                                terminatorLength = 0;
                                break;
                        }

                        // Get the character that is used to delimit things.
                        origDelimiter = FormatStringController.DetermineDelimiter(origFormat, terminatorLength);
                    }
                    // The remove list is cleared only when the cell exists. When the cell is
                    // missing, the argument list still holds the previous parse.
                    this.mFormatStringRemoveArgList.Clear();
                }

                // Visits only the value arguments, at odd positions from 3 up to the one before
                // the last literal. A value whose text is a cell location inside the deleted range
                // is marked for removal.
                for (int i = 3; i < mFormatStringArgList.Count - 1; i++)
                {
                    if (i % 2 == 1)
                    {
                        // This will be an argument and see if it contains one of the tool names in the removed list.
                        string backupArgument = mFormatStringArgList[i].ToString();
                        try
                        {
                            // Arguments that do not parse as a location throw here. The catch
                            // skips them, so they are never removed and are kept by the next loop.
                            SolmetorCellLocation loc = new SolmetorCellLocation(backupArgument);
                            if (iDeleteArgs.Contains(loc))
                            {
                                mFormatStringRemoveArgList.Add(mFormatStringArgList[i].ToString());
                            }
                        }
                        catch (Exception)
                        {
                            //We should have the tool name...  So we just ignore it.
                            continue;
                        }
                    }
                }

                // Keeps every value that was not marked. For value i, the label's specifier is
                // mFormats[i - 2] and the value's is mFormats[i - 1].
                mFormatStringKeepArgList.Clear();
                mFormatsAfterRemoval.Clear();
                for (int i = 3; i < mFormatStringArgList.Count - 1; i++)
                {
                    if (i % 2 == 1 && !this.mFormatStringRemoveArgList.Contains(mFormatStringArgList[i]))
                    {
                        mFormatStringKeepArgList.Add(mFormatStringArgList[i]);
                        // A label is shown only if its own specifier allowed characters. A label
                        // written as %.0s has MaxStringLength 0, so it stays hidden in the rebuilt
                        // format.
                        mFormats[i - 1].IncludeLabel = mFormats[i-2].MaxStringLength == 0 ? false : true;
                        mFormats[i - 1].Label = StripOffQuotes(mFormatStringArgList[i-1].ToString());

                        mFormatsAfterRemoval.Add(mFormats[i-1]);
                    }
                }

                // Now the FormatString expression needs to be built.
                StringBuilder formatExpr = new StringBuilder("FormatString(\"");
                // The format text and the argument list are built side by side, so that every %s
                // or value format lines up with exactly one argument appended to labelInputs.
                StringBuilder labelInputs = new StringBuilder();

                // This is the first literal to show up in the output string.
                formatExpr.Append("%s");
                labelInputs.Append(string.Format(",\"{0}\"", origLiteralFirst));
                
                // Now build up the rest of the output string, skipping the bad tool locations
                // that were removed.
                for (int i = 0; i < mFormatStringKeepArgList.Count; i++)
                {
                    // For each kept value, the format gets the label specifier, either %s or %.0s,
                    // followed by the value's own format. The arguments get the quoted label and
                    // then the value argument.
                    StringfFormat format = mFormatsAfterRemoval[i] as StringfFormat;
                    if (format.IncludeLabel)
                        formatExpr.Append("%s");
                    else
                        formatExpr.Append("%.0s");
                    labelInputs.Append(string.Format(",\"{0}\"", format.Label));                    
                    formatExpr.Append(format.Format);
                    labelInputs.Append(',');
                    labelInputs.Append(mFormatStringKeepArgList[i].ToString());
                    // The delimiter goes only between kept values. With two kept values the shape
                    // is first-literal, label, value, delimiter, label, value, last-literal, then
                    // the terminator.
                    if (i < mFormatStringKeepArgList.Count - 1)
                    {
                        formatExpr.Append(origDelimiter);
                    }
                }

                // The last literal always gets a %s slot, even when it is empty.
                formatExpr.Append("%s");
                labelInputs.Append(string.Format(",\"{0}\"", origLiteralLast));

                // Deal with termination.
                switch (terminator)
                {
                    // The terminator is written back in escaped form, matching the way it was
                    // measured above.
                    case FormatStringTerminator.CarriageReturn:
                        formatExpr.Append("\\r");
                        break;
                    case FormatStringTerminator.LineFeed:
                        formatExpr.Append("\\n");
                        break;
                    case FormatStringTerminator.CarriageReturnAndLineFeed:
                        formatExpr.Append("\\r\\n");
                        break;
                    case FormatStringTerminator.None:
                        break;
                }

                // Closes the quoted format and appends the arguments. The result is then written
                // to the cell, listeners are notified, and the results are refreshed.
                formatExpr.Append('"');
                formatExpr.Append(labelInputs.ToString());
                formatExpr.Append(")");

                // Now put this back into the cell.
                WriteExpression(formatStringCellLocation, formatExpr.ToString());

                // Notify our listener that something has changed.
                FireChanged();

                // Update all the results so this update is seen by everyone
                mEasyBuilderSystem.UpdateResults();
            }
        }

        /// <summary>
        /// Splits a map spec at ':' after converting it to lower case. A token that starts with
        /// digits sets an explicit byte offset; otherwise the offset continues from the previous
        /// offset plus that element's size. For example, in "a:8b", a starts at 0 and b starts at
        /// 8.
        /// </summary>
        private void ParseFormatOutputBufferMapSpec(string mapSpec)
        {
            this.mFormatOutputBufferMapSpecList.Clear();
            if (mapSpec != null && mapSpec.Length > 0)
            {
                // ParseSpec function. Breaks up the string by delimator and stores in an 
                // easier to use format
                string[] splits = mapSpec.ToLower().Split(new char[] { ':' });

                // First go through them and fix up their offset.
                int offset = 0;
                for (int i = 0; i < splits.Length; ++i)
                {
                    int digitCount = 0;
                    for (; digitCount < splits[i].Length && Char.IsDigit(splits[i], digitCount); ++digitCount)
                    {
                        /* Just counting.. */
                    }

                    string type;
                    // Only leading digits count as the offset. The remaining text is the type
                    // token passed to SolmetorMapSpecElement.
                    if (digitCount > 0)
                    {
                        // First part of the tok is numeric. This is an offset.
                        offset = int.Parse(splits[i].Substring(0, digitCount));
                        type = splits[i].Substring(digitCount);
                    }
                    else
                    {
                        // We are going to keep that reference counter.
                        type = splits[i];
                    }

                    SolmetorMapSpecElement e = new SolmetorMapSpecElement(offset, type);

                    this.mFormatOutputBufferMapSpecList.Add(e);

                    // The next implicit offset is this element's offset plus its size, so explicit
                    // offsets reset where counting continues from.
                    offset += e.Size;
                }

                // Second pass: a string element's size becomes the distance to the next element's
                // offset. For example, a string at offset 0 followed by an element at offset 10
                // gets size 10. The last element keeps its parsed size.
                int currentOffset = 0;
                for (int i = 0; i < mFormatOutputBufferMapSpecList.Count; ++i)
                {
                    SolmetorMapSpecElement element = (SolmetorMapSpecElement)mFormatOutputBufferMapSpecList[i];
                    // Fix up the string size. Note S and s are treated different. We need
                    // to round the strings to their next largest boundry explicitly since 
                    // strings unfortunately don't respect boundries in maxels.
                    // String = S, Byte swapped string = s.
                    if (element.DataType == FormatInputOutputBufferDataType.String || element.DataType == FormatInputOutputBufferDataType.ByteSwappedString)
                    {
                        int stringSize = element.Size;
                        // String needs locking to n-next position.
                        if (i < mFormatOutputBufferMapSpecList.Count - 1)
                        {
                            SolmetorMapSpecElement next = (SolmetorMapSpecElement)mFormatOutputBufferMapSpecList[i + 1];
                            stringSize = next.Offset - element.Offset;
                            element.Size = stringSize;
                        }

                        currentOffset += stringSize;
                    }
                    else
                    {
                        // Whatever # plus our current size is our next stop.
                        if (currentOffset < element.Offset)
                            currentOffset = element.Offset;

                        currentOffset += element.Size;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds FormatOutputBuffer without the arguments that reference deleted cells, along
        /// with their map-spec elements. When the cell is missing or its map spec is empty, the
        /// expression is left untouched.
        /// </summary>
        private void HandleFormatOutputBufferToolDeletion(IEasyBuilderDeleteArgs iDeleteArgs)
        {
            bool readSuccess = true;
            bool emptyPaddingMode = true;
            StringBuilder formatOutSpec = new StringBuilder();
            string origMapSpec = string.Empty;
            string originalBufferFormatExpression = string.Empty;
            if (mEasyBuilderSystem.InSight != null && mEasyBuilderSystem.InSight.Results != null)
            {
                SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;

                SolmetorCell originalOutputFormatBuffer = cells[FormatOutputBufferLocation];
                if (originalOutputFormatBuffer != null)
                {
                    // Break it up by commas.
                    originalBufferFormatExpression = originalOutputFormatBuffer.GetExpression();
                    // Argument 0 is the mode. The text "0" selects mode 0, and anything else is
                    // rewritten as mode 1.
                    string targParam = SolmetorParse.FindArg(originalOutputFormatBuffer.Expression, 0);
                    emptyPaddingMode = (targParam.Equals("0")) ? true : false;

                    ParseExpression(originalBufferFormatExpression);
                    // See if any of the removed tools are in our formatOutput List.
                    this.mFormatOutputRemoveArgList.Clear();

                    // Parse out the map spec to see what has to come out.
                    int expMapSpecBegin = originalBufferFormatExpression.IndexOf('\"');
                    // Extracts the map spec from the quotes. For FormatOutputBuffer(0,"a:b",A1),
                    // the text after the first quote is a:b",A1), dropping the final character
                    // gives a:b",A1, and cutting at the next quote leaves a:b.
                    originalBufferFormatExpression = originalBufferFormatExpression.Substring(expMapSpecBegin + 1);
                    originalBufferFormatExpression = originalBufferFormatExpression.Remove(originalBufferFormatExpression.Length - 1);
                    origMapSpec = originalBufferFormatExpression;
                    int bufferMapArgEnd = originalBufferFormatExpression.IndexOf('\"');
                    origMapSpec = origMapSpec.Remove(bufferMapArgEnd);

                    if (!origMapSpec.Equals(string.Empty))
                    {
                        // Parse into a convenient format.
                        ParseFormatOutputBufferMapSpec(origMapSpec);
                    }
                    else
                    {
                        // An empty map spec cannot be paired with arguments, so nothing is
                        // rewritten.
                        readSuccess = false;
                    }
                }
                else
                {
                    readSuccess = false;
                }

                if (readSuccess)
                {
                    // The scan stops at the first argument that is not a cell location. Arguments
                    // after it are never marked for removal.
                    for (int i = 0; i < mFormatOutputArgList.Count; i++)
                    {
                        // This will be an argument and see if it contains one of the tool names in the removed list.
                        string backupArgument = mFormatOutputArgList[i].ToString();
                        try
                        {
                            SolmetorCellLocation loc = new SolmetorCellLocation(backupArgument);
                            if (iDeleteArgs.Contains(loc))
                            {
                                mFormatOutputRemoveArgList.Add(mFormatOutputArgList[i].ToString());
                            }
                        }
                        catch (Exception)
                        {
                            // We should have the tool name...  So we just ignore it.
                            break;
                        }
                    }
                    this.mFormatOutputKeepArgList.Clear();
                    this.mFormatOutputBufferKeepMapSpecList.Clear();

                    // We need to have a new mapspec that corresponds with the arguments we remained.
                    for (int i = 0; i < mFormatOutputArgList.Count; i++)
                    {
                        // Arguments and map-spec elements are paired by position, so argument i
                        // keeps or drops map-spec element i along with it.
                        if (!mFormatOutputRemoveArgList.Contains(mFormatOutputArgList[i]))
                        {
                            mFormatOutputKeepArgList.Add(mFormatOutputArgList[i]);
                            mFormatOutputBufferKeepMapSpecList.Add(mFormatOutputBufferMapSpecList[i]);
                        }
                    }

                    // Now rebuil the mapspec.
                    int currentOffset  = 0;
                    // Rebuilds the spec from the kept elements. An explicit offset is written only
                    // after a string element, and it equals the sum of the sizes of all kept
                    // elements before it. For example, a string of size 10 followed by another
                    // element gives s:10 plus that element's type token.
                    bool paddingRequired = false;
                    for (int i = 0; i < mFormatOutputKeepArgList.Count; i++)
                    {
                        SolmetorMapSpecElement mapSpec = (SolmetorMapSpecElement)mFormatOutputBufferKeepMapSpecList[i];
                        string MapSpecDataType = SolmetorMapSpecElement.GetMapSpec(mapSpec.DataTypeString);
                        FormatInputOutputBufferDataType DataTypeOfModbusReg =  mapSpec.DataType;
                        int dataTypeSize = mapSpec.Size;
                        if (formatOutSpec.Length > 0)
                        {
                            formatOutSpec.Append(':');
                        }

                        if (paddingRequired)
                        {
                            formatOutSpec.Append(currentOffset.ToString());
                        }

                        formatOutSpec.Append(MapSpecDataType);
                        currentOffset += dataTypeSize;

                        // Records whether this element was a string type, so the next element gets
                        // its offset written out explicitly.
                        paddingRequired = (DataTypeOfModbusReg == FormatInputOutputBufferDataType.String || DataTypeOfModbusReg == FormatInputOutputBufferDataType.ByteSwappedString) ? true : false;

                    }

                    origMapSpec = formatOutSpec.ToString();
                    // Mode 0 is kept as 0, and any other original mode is written as 1.
                    if (emptyPaddingMode)
                    {
                        formatOutSpec = new StringBuilder(string.Format("FormatOutputBuffer(0,\"{0}\"", origMapSpec));
                    }
                    else
                    {
                        formatOutSpec = new StringBuilder(string.Format("FormatOutputBuffer(1,\"{0}\"", origMapSpec));
                    }

                    if (mFormatOutputKeepArgList.Count > 0)
                    {
                        for (int i = 0; i < mFormatOutputKeepArgList.Count; i++)
                        {
                            formatOutSpec.Append(',');
                            formatOutSpec.Append(mFormatOutputKeepArgList[i].ToString());
                        }
                    }
                    else
                    {
                        // When no argument remains, a single 0 is written as the data argument.
                        formatOutSpec.Append(",0");
                    }

                    formatOutSpec.Append(')');
                    WriteExpression(FormatOutputBufferLocation, formatOutSpec.ToString());

                    // Notify our listener that something has changed.
                    FireChanged();

                    // Update all the results so this update is seen by everyone
                    mEasyBuilderSystem.UpdateResults();
                }
            }

        }

        /// <summary>
        /// Handles the format input buffer tool deletion.
        /// </summary>
        /// <param name="iDeleteArgs">
        /// The i delete args.
        /// </param>
        private void HandleFormatInputBufferToolDeletion(IEasyBuilderDeleteArgs iDeleteArgs)
        {
            // Removes deleted tools from the input buffer: the matching map-spec tokens are
            // dropped, the remaining slots are shifted up to close the gaps, and redirected tool
            // inputs are renumbered to their new slot index.
            StringBuilder formatInputSpec = new StringBuilder();
            string originalFormatExpression = string.Empty;
            int keepArgumentCount = 0;
            if (mEasyBuilderSystem.InSight != null && mEasyBuilderSystem.InSight.Results != null)
            {
                SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;
                string originalInputFormatExpression = string.Empty;

                SolmetorCell originalInputFormatBuffer = cells[FormatInputBufferLocation];
                if (originalInputFormatBuffer != null)
                {
                    originalInputFormatExpression = originalInputFormatBuffer.GetExpression();
                    // Parse out the argument that makes up the map spec.
                    int expMapSpecBegin = originalInputFormatExpression.IndexOf('\"');
                    originalInputFormatExpression = originalInputFormatExpression.Substring(expMapSpecBegin + 1);
                    // Extracts the spec by dropping the quote and closing parenthesis. For
                    // FormatInputBuffer("a:b:c") this leaves a:b:c.
                    originalInputFormatExpression = originalInputFormatExpression.Remove(originalInputFormatExpression.Length - 2);
                    originalFormatExpression = originalInputFormatExpression;
                }

                int totalNumberOfArguments = 0;
                ArrayList mapSpecIndecesRemoved = new ArrayList();
                // Slots are visited in order, and the first slot whose GetValue cell does not
                // parse as a location ends the scan. Only slots before it are counted in
                // totalNumberOfArguments.
                for (int i = 0; i < MaxEasyBuilderInputBufferParams; i++)
                {
                    SolmetorCellLocation getValueLoc = InputBufferGetValueLocation(i);
                    SolmetorCellLocation inputLoc = InputBufferOriginalParamLocation(i);
                    if (getValueLoc.IsValid && inputLoc.IsValid)
                    {
                        SolmetorCell getValueCell = cells[getValueLoc];
                        try
                        {
                            SolmetorCellLocation getValueLocation = SolmetorCellLocation.TryParse(getValueCell.GetExpression());
                            if (getValueLocation == SolmetorCellLocation.Invalid)
                            {
                                break;
                            }

                            if (iDeleteArgs.Contains(getValueLocation))
                            {
                                // Add the easyBuilderInput index to the list.
                                mapSpecIndecesRemoved.Add(i);

                                // We should have the tool name...  So we should parse it out.
                                int currentMapSpecCount = 0;
                                int lastBreak = 0;
                                // Finds the token of this slot. keepArgumentCount is its position
                                // in the spec, because tokens of earlier removed slots have
                                // already been cut. Each step moves lastBreak to the next colon.
                                for (int j = 0; j < keepArgumentCount; j++)
                                {
                                    int index = originalFormatExpression.IndexOf(':', lastBreak + 1);
                                    if (index != -1)
                                    {
                                        lastBreak = index;
                                    }
                                }

                                int nextIndex = originalFormatExpression.IndexOf(':', lastBreak + 1);
                                if (nextIndex != -1)
                                {
                                    if (lastBreak == 0)
                                    {
                                        // Removing the first token: in a:b:c, lastBreak is 0 and
                                        // nextIndex is 1, so two characters are removed, leaving
                                        // b:c.
                                        originalFormatExpression = originalFormatExpression.Remove(lastBreak, nextIndex - lastBreak + 1);
                                    }
                                    else
                                    {
                                        // Removing a middle token: in a:b:c with one kept token
                                        // before it, lastBreak is 1 and nextIndex is 3, so b: is
                                        // removed, leaving a:c.
                                        originalFormatExpression = originalFormatExpression.Remove(lastBreak + 1, nextIndex - lastBreak);
                                    }
                                }
                                else
                                {
                                    // Removing the last token: in a:b:c with two kept tokens
                                    // before it, lastBreak is 3 and no further colon exists, so
                                    // the text is cut at 3, leaving a:b.
                                    originalFormatExpression = originalFormatExpression.Remove(lastBreak);
                                }
                            }
                            else
                            {
                                // Keep beginCounting.
                                keepArgumentCount++;
                            }
                        }
                        catch (Exception)
                        {
                            // Bad luck.  We need to be able to parse it. 
                            break;
                        }
                    }
                    // Counts every slot the loop reached without breaking, including slots whose
                    // anchor cells are invalid.
                    totalNumberOfArguments++;
                }

                // Now we need to write this back into the input format 
                formatInputSpec = new StringBuilder(string.Format("FormatInputBuffer(\"{0}\")", originalFormatExpression));
                // The shortened spec is written before any slot is shifted, so the buffer layout
                // and the later renumbering stay in step.
                WriteExpression(FormatInputBufferLocation, formatInputSpec.ToString());

                // Notify our listener that something has changed.
                FireChanged();

                // Update all the results so this update is seen by everyone
                mEasyBuilderSystem.UpdateResults();

                // Now we need to reference all the cells that follow by one.
                if (mapSpecIndecesRemoved.Count > 0)
                {
                    // Loop through the tools that were deleted
                    for (int toolIndex = 0; toolIndex < mapSpecIndecesRemoved.Count; toolIndex++)
                    {
                        // Move the tools between remove locations up a row.
                        int startIndex = (int)mapSpecIndecesRemoved[toolIndex] - toolIndex;
                        // startIndex is the removed slot adjusted for earlier shifts. For example,
                        // with five slots and slots 1 and 3 removed: the first pass moves 2, 3 and
                        // 4 to 1, 2 and 3; the second pass starts at 2 and moves the former slot 4
                        // from 3 to 2.
                        int justAfterStartIndex = startIndex + toolIndex + 1;
                        int endIndex = 0;
                        // When the removed slot was the last counted one, endIndex is set so the
                        // loop runs once, moving slot startIndex + 1 up one row.
                        if (justAfterStartIndex == totalNumberOfArguments)
                        {
                            endIndex = startIndex + 1;
                        }
                        else
                        {
                            endIndex = totalNumberOfArguments - toolIndex - 1;
                        }

                        // Each step copies slot i + 1 into slot i and writes "0" into slot i + 1.
                        // The GetValue cell and the original-parameter cell are moved separately,
                        // each only if its source cell exists.
                        for (int i = startIndex; i < endIndex; i++)
                        {
                            // The cell collection is read again on each step, because the writes
                            // and result updates above can replace it.
                            cells = mEasyBuilderSystem.InSight.Results.Cells;
                            // Start the get value locations.
                            SolmetorCellLocation nextValueCellLoc = InputBufferGetValueLocation(i + 1);
                            SolmetorCell nextValueCell = cells[nextValueCellLoc];
                            string nextValueExpression = string.Empty;
                            if (nextValueCell != null)
                            {
                                nextValueExpression = nextValueCell.GetExpression();
                                SolmetorCellLocation lastValueCellLoc = InputBufferGetValueLocation(i);
                                WriteExpression(lastValueCellLoc, nextValueExpression);
                                WriteExpression(nextValueCellLoc, "0");

                                // Notify our listener that something has changed.
                                FireChanged();
                            }

                            // Start the original param locations.
                            SolmetorCellLocation nextOriginalCellLoc = InputBufferOriginalParamLocation(i + 1);
                            SolmetorCell nextOriginalCell = cells[nextOriginalCellLoc];
                            string nextOriginalExpression = string.Empty;
                            if (nextOriginalCell != null)
                            {
                                nextOriginalExpression = nextOriginalCell.GetExpression();
                                SolmetorCellLocation lastOriginalCellLoc = InputBufferOriginalParamLocation(i);
                                // The original-parameter cell gets both the expression and the
                                // current value. The value is copied from the cell object read
                                // before the move, after the results update.
                                WriteExpression(lastOriginalCellLoc, nextOriginalExpression);

                                // Update all the results so this update is seen by everyone
                                mEasyBuilderSystem.UpdateResults();
                                // need to update the tool input to be this.
                                WriteValueToCell(nextOriginalCell, lastOriginalCellLoc);

                                WriteExpression(nextOriginalCellLoc, "0");
                                // Update all the results so this update is seen by everyone
                                mEasyBuilderSystem.UpdateResults();

                                // Notify our listener that something has changed.
                                FireChanged();
                            }
                        }
                    }

                    // Just in case something happened, update all the results so this update is seen by everyone
                    mEasyBuilderSystem.UpdateResults();

                    // Now we also need to update all the GetValue Cell;
                    cells = mEasyBuilderSystem.InSight.Results.Cells;
                    // When the input buffer is in use, every remaining slot's tool input is
                    // rewritten with its new index. The loop stops at the first slot whose
                    // GetValue cell is not a location.
                    if (FormatInputBufferInUse)
                    {
                        for (int getValueIndex = 0; getValueIndex < (totalNumberOfArguments - mapSpecIndecesRemoved.Count); getValueIndex++)
                        {
                            SolmetorCellLocation getValueLoc = InputBufferGetValueLocation(getValueIndex);
                            SolmetorCell getValueCell = cells[getValueLoc];
                            try
                            {
                                SolmetorCellLocation destCellLocation = new SolmetorCellLocation(getValueCell.GetExpression());
                                UpdateEasyBuilderToolInput(destCellLocation, getValueIndex);
                            }
                            catch (Exception)
                            {
                                // Nothing we can do.
                                break;
                            }
                        }

                        // Update all the results so this update is seen by everyone
                        mEasyBuilderSystem.UpdateResults();
                    }
                }
            }
        }

        /// <summary>
        /// Redirects a tool input cell to read slot inputBufferIndex. Its former expression and
        /// value go into the slot's original-parameter cell, the tool cell gets
        /// prefix(source,index), and the slot's GetValue cell records the tool cell's location.
        /// </summary>
        public void SetEasyBuilderInputBufferReference(SolmetorCellLocation toolInputCellLocation, int inputBufferIndex)
        {
            SolmetorResultSet results = null;
            if (mEasyBuilderSystem != null &&  mEasyBuilderSystem.InSight != null)
                results = mEasyBuilderSystem.InSight.Results;

            if (results != null && mEasyBuilderSystem != null && mEasyBuilderSystem.Communication != null)
            {
                SolmetorCellLocation inputBufferOriginalParamLocation = InputBufferOriginalParamLocation(inputBufferIndex);
                SolmetorCellLocation inputBufferGetValueLocation = InputBufferGetValueLocation(inputBufferIndex);
                // Nothing happens for an index of 24 or more, for an invalid tool location, or
                // when the slot cells or source cell were not found.
                if (toolInputCellLocation.IsValid && inputBufferIndex < MaxEasyBuilderInputBufferParams
                    && inputBufferGetValueLocation.IsValid && inputBufferOriginalParamLocation.IsValid && mInputBufferGetValueSourceLocation.IsValid)
                {
                    SolmetorCell toolInputCell = results.Cells[toolInputCellLocation];
                    if (toolInputCell != null)
                    {
                        // We need to save off what it currently was so we may use this 
                        // from the easyBuilderInput.
                        string toolInputExpression = toolInputCell.GetExpression();
                        string currentCellText = toolInputCell.Text;
                        
                        // We also may have to alter the state of the cell.  IE. If a cell is disabled
                        // and we write an expression to it, the state of the cell being enabled can be
                        // destroyed.
                        bool cellStateDefinedInSpreadSheet = false;
                        string toolInputCellEnabledState = "0";
                        SolmetorCellLocation statereferenceLocation = SolmetorCellLocation.Invalid;
                        // A disabled cell could lose its enabled-state setting when its expression
                        // is written. The state is therefore captured first: a null reference
                        // means plainly disabled, recorded as "1"; otherwise the reference text is
                        // parsed as the controlling cell.
                        if (!toolInputCell.Enabled)
                        {
                            cellStateDefinedInSpreadSheet = true;
                            toolInputCellEnabledState = toolInputCell.CellStateReference;
                            if (toolInputCellEnabledState == null)
                            {
                                toolInputCellEnabledState = "1";
                            }
                            else
                            {
                                try
                                {
                                    // A reference that is not a cell location leaves
                                    // statereferenceLocation invalid, so that state is not
                                    // reapplied afterwards.
                                    statereferenceLocation = new SolmetorCellLocation(toolInputCellEnabledState);
                                }
                                catch (ArgumentException)
                                {
                                }
                            }
                        }

                        try
                        {
                            // First enable the cell so that its expression can be written.
                            if (cellStateDefinedInSpreadSheet)
                            {
                                // The cell is enabled before writing, so the expression write
                                // takes effect.
                                mEasyBuilderSystem.InSight.SetCellState(toolInputCellLocation, true);
                            }

                            // We also need to save off the original expression so we can get back where we started.
                            WriteExpression(inputBufferOriginalParamLocation, toolInputExpression);
                            
                            // The EasyBuilderInput also needs to know what the current value of the cell is.
                            WriteValueToCell(toolInputCell, inputBufferOriginalParamLocation);

                            // Now we can set the reference for this to buffer input.
                            StringBuilder getValueTool = new StringBuilder(mDataFunctionStringPrefix);
                            // For example, with the default prefix and slot 3, the tool cell gets
                            // GetEIPData(, then the source location text, then ,3).
                            getValueTool.Append(mInputBufferGetValueSourceLocation.ToString(true, true));
                            getValueTool.Append(',');
                            getValueTool.Append(inputBufferIndex.ToString());
                            getValueTool.Append(')');
                            WriteExpression(toolInputCellLocation, getValueTool.ToString());

                            // Fill the GetValue with the cell location of the tool input cell.
                            WriteExpression(inputBufferGetValueLocation, toolInputCellLocation.ToString(true, true));

                            // Now we can reset the state to whatever it was in the easyBuilder 
                            if (cellStateDefinedInSpreadSheet)
                            {
                                // The disabled state is restored after the writes: a plain disable
                                // is set again directly, or the controlling cell reference is
                                // reapplied. Device and parse failures in this block are
                                // swallowed, so the method returns quietly.
                                if (toolInputCellEnabledState.Equals("1"))
                                {
                                    // It was a simple fix.  We need to disable it again.
                                    mEasyBuilderSystem.InSight.SetCellState(toolInputCellLocation, false);
                                }
                                else if (statereferenceLocation.IsValid)
                                {
                                    // This is a little more complex.  We will just use the expression to do it.
                                    mEasyBuilderSystem.InSight.SetCellState(toolInputCellLocation, statereferenceLocation, true, true);
                                }
                            }
                        }
                        catch (SolmetorNetworkException)
                        {
                        }
                        catch (SolmetorNotConnectedException)
                        {
                        }
                        catch (ArgumentException)
                        {
                        }
                        catch (SolmetorExpressionException)
                        {
                            //SNH-473
                        }
                        catch (SolmetorInSightLockedException)
                        {
                            // This can happen if the results are locked.
                            // When locked, the communciation system goes to re-initialize and 
                            // reads tools and parameters
                            // SNH-968
                        }
                    }                    
                }
            }
        }

        /// <summary>
        /// This updates the tool input to a specific value
        /// </summary>
        /// <param name="toolInputCellLocation">Location of the easyBuilder input element.</param>
        /// <param name="inputBufferIndex">Index of the element that needs to be accessed.</param>
        private void UpdateEasyBuilderToolInput(SolmetorCellLocation toolInputCellLocation, int inputBufferIndex)
        {
            // Rewrites only the redirect expression of an already redirected tool cell, with a new
            // slot index. The slot cells are not touched. Device errors are swallowed.
            try
            {
                // Now we can update the tool with the new index reference.
                StringBuilder getValueTool = new StringBuilder(mDataFunctionStringPrefix);
                getValueTool.Append(mInputBufferGetValueSourceLocation.ToString(true, true));
                getValueTool.Append(',');
                getValueTool.Append(inputBufferIndex.ToString());
                getValueTool.Append(')');
                WriteExpression(toolInputCellLocation, getValueTool.ToString());
            }
            catch (SolmetorNetworkException)
            {
            }
            catch (SolmetorNotConnectedException)
            {
            }
            catch (ArgumentException)
            {
            }
            catch (SolmetorExpressionException)
            {
                //SNH-473
            }
            catch (SolmetorInSightLockedException)
            {
                // This can happen if the results are locked.
                // When locked, the communciation system goes to re-initialize and 
                // reads tools and parameters
                // SNH-968
            }
        }

        /// <summary>
        /// Restores the tool inputs to their original expressions.
        /// </summary>
        /// <param name="keepSnippetCellDefinitions">
        /// Should replacements to communication snippet cells remain.
        /// </param>
        public void RestoreToolInputsToOriginalDefinition(bool keepSnippetCellDefinitions)
        {
            // Puts every redirected tool input back to its saved expression and value. The scan
            // stops at the first slot whose GetValue cell is missing, holds "0", or does not parse
            // as a location.
            SolmetorResultSet results = null;
            if (mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null)
                results = mEasyBuilderSystem.InSight.Results;


            SolmetorCellLocation inputCellLocation = SolmetorCellLocation.Invalid;
            if (results != null && mEasyBuilderSystem != null && mEasyBuilderSystem.Communication != null)
            {
                for (int i = 0; i < MaxEasyBuilderInputBufferParams; i++)
                {
                    SolmetorCellLocation getValueLoc   = InputBufferGetValueLocation(i);
                    SolmetorCellLocation inputLoc      = InputBufferOriginalParamLocation(i);
                    string          inputCellExp = string.Empty;
                    SolmetorCell         commParam    = null;
                    if (results != null && getValueLoc.IsValid && inputLoc.IsValid)
                    {
                        SolmetorCell easyBuilderInputValue = results.Cells[getValueLoc];
                        commParam = results.Cells[inputLoc];
                        if (easyBuilderInputValue == null)
                        {
                            break;
                        }

                        inputCellExp = easyBuilderInputValue.GetExpression();
                        if (inputCellExp.Equals("0"))
                        {
                            break;
                        }
                        try
                        {
                            inputCellLocation = new SolmetorCellLocation(inputCellExp);
                        }
                        catch (ArgumentException)
                        {
                            break;
                        }
                    }

                    // Restores the tool cell from the slot's original-parameter cell. When
                    // keepSnippetCellDefinitions is false, both slot cells are then reset to "0",
                    // which frees the slot.
                    if (inputCellLocation.IsValid && inputLoc.IsValid && getValueLoc.IsValid)
                    {
                        try
                        {
                            RestoreInputCell(inputCellLocation, inputLoc);

                            if (!keepSnippetCellDefinitions)
                            {
                                WriteExpression(inputLoc, "0");
                                WriteExpression(getValueLoc, "0");
                            }
                        }
                        catch (SolmetorNetworkException)
                        {
                        }
                        catch (SolmetorNotConnectedException)
                        {
                        }
                        catch (ArgumentException)
                        {
                        }
                        catch (NullReferenceException)
                        {
                        }
                        catch (SolmetorExpressionException)
                        {
                            //SNH-473
                        }
                        catch (SolmetorInSightLockedException)
                        {
                            // This can happen if the results are locked.
                            // When locked, the communciation system goes to re-initialize and 
                            // reads tools and parameters
                            // SNH-968
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the saved cell over the tool cell by copying without tags and pasting. Because
        /// the paste replaces the whole cell, the tool cell's symbolic name, OPC flag and easy tag
        /// are read beforehand and written back afterwards.
        /// </summary>
        private void RestoreInputCell(SolmetorCellLocation toolCell, SolmetorCellLocation commCell)
        {
            // Put back the original communication value.

            SolmetorCell inputToolCell = mEasyBuilderSystem.InSight.Results.Cells[toolCell];

            if (inputToolCell != null)
            {
                // Save off the name  and tags
                string symbolicTag = inputToolCell.SymbolicTag;
                string opcTag = inputToolCell.OpcTag;
                SolmetorEasyTag easyTag = GetCellEasyTag(inputToolCell.Location);
                byte[] undoData = mEasyBuilderSystem.InSight.GetInternalIsp().UndoHandler.SendCopyWithoutTags(new SolmetorCellRange(commCell));
                mEasyBuilderSystem.InSight.GetInternalIsp().SendPaste(new SolmetorCellRange(toolCell), undoData);

                // Restore the name
                if (!String.IsNullOrEmpty(symbolicTag))
                    mEasyBuilderSystem.InSight.GetInternalIsp().EvMessageHandler.SendSetCellName(toolCell, symbolicTag, opcTag != null ? true : false);

                // Restore the easy tag
                if (easyTag != null)
                {
                    SolmetorCellTag tag = mEasyBuilderSystem.InSight.Results.CellTags.ExtractCellTag(toolCell);
                    SolmetorEasyTag.ToTag(tag, easyTag);
                    mEasyBuilderSystem.InSight.GetInternalIsp().TagHandler.SendTagAndGetNewResults(tag);
                }
            }
        }

        /// <summary>
        /// Redirects again every tool cell recorded in a slot. SetEasyBuilderInputBufferReference
        /// first saves whatever expression the tool cell holds at that moment into the
        /// original-parameter cell. After RestoreToolInputsAndKeepDefinitions, that is the tool's
        /// own expression again.
        /// </summary>
        public void UpdateToolInputCells()
        {
            // Re-applies the input buffer references of all the mapped tool input cells.
            for (int i = 0; i < MaxEasyBuilderInputBufferParams; i++)
            {
                SolmetorCell getValueCell = mEasyBuilderSystem.InSight.Results.Cells[InputBufferGetValueLocation(i)];
                if (getValueCell != null)
                {
                    SolmetorCellLocation loc = SolmetorCellLocation.TryParse(getValueCell.GetExpression());
                    if (loc != SolmetorCellLocation.Invalid)
                    {
                        SetEasyBuilderInputBufferReference(loc, i);
                    }
                }
            }
        }

        public void RestoreToolInputsAndKeepDefinitions()
        {
            // Restores the tool cells but leaves the GetValue and original-parameter cells filled,
            // so UpdateToolInputCells can redirect the same tools again later.
            RestoreToolInputsToOriginalDefinition(true);
        }

        /// <summary>
        /// Chooses the redirect function for the protocol and marks the input buffer as in use. For
        /// protocols outside the four handled here, redirected tool inputs are restored, with the
        /// slot cells kept, and the in-use flag is cleared.
        /// </summary>
        public void UpdateInputBufferFunctionString(EasyBuilderProtocolEnum protocol)
        {
            string oldString = this.mDataFunctionStringPrefix;

            // When the device's function table has GetBufferData, that generic function is used
            // for EthernetIP, DeviceNet and PROFINET. Otherwise the protocol-specific function is
            // used. ModbusTCP always uses GetBufferData.
            SolmetorFunction getBufferFunction = mEasyBuilderSystem.InSight.GetInternalIsp().FunctionTable.FindFunction("GetBufferData");
            if (protocol.Equals(EasyBuilderProtocolEnum.EthernetIP))
            {
                this.mDataFunctionStringPrefix = (getBufferFunction != null) ? "GetBufferData(" : "GetEIPData(";
                FormatInputBufferInUse = true;
            }
            else if (protocol.Equals(EasyBuilderProtocolEnum.DeviceNet))
            {
                this.mDataFunctionStringPrefix = (getBufferFunction != null) ? "GetBufferData(" : "GetDeviceNetData(";
                FormatInputBufferInUse = true;
            }
            else if (protocol.Equals(EasyBuilderProtocolEnum.PROFINET))
            {
                this.mDataFunctionStringPrefix = (getBufferFunction != null) ? "GetBufferData(" : "GetProfinetData(";
                FormatInputBufferInUse = true;
            }
            else if (protocol.Equals(EasyBuilderProtocolEnum.ModbusTCP))
            {
                this.mDataFunctionStringPrefix = "GetBufferData(";
                FormatInputBufferInUse = true;
            }
            else
            {
                // The restore runs only when the flag was set, so switching between two protocols
                // that do not use the buffer writes nothing.
                if (FormatInputBufferInUse)
                {
                    RestoreToolInputsAndKeepDefinitions();
                    FormatInputBufferInUse = false;
                }
            }
        }
        #endregion Private Methods

        #region Public Properties

        public int MaxEasyBuilderInputBufferParams
        {
            get { return mMaxEasyBuilderInputBufferParams; }
        }

        public SolmetorCellLocation FormatInputBufferLocation
        {
            get { return mFormatInputBufferLocation; }
        }

        public SolmetorCellLocation FormatInputBufferInUseLocation
        {
            get { return mFormatInputBufferInUseLocation; }
        }

        /// <summary>
        /// Reads the flag cell's expression text. The result is true only for exactly "1", and
        /// false when the cell or device is missing.
        /// </summary>
        public bool FormatInputBufferInUse
        {
            get
            {
                string enableExpresssion = string.Empty;
                bool inUse = false;
                if (mFormatInputBufferInUseLocation.IsValid && mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null 
                    && mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCell fi_inuseCell = mEasyBuilderSystem.InSight.Results.Cells[mFormatInputBufferInUseLocation];
                    if (fi_inuseCell != null)
                        enableExpresssion = fi_inuseCell.GetExpression();

                    if (enableExpresssion.Equals("1"))
                        inUse = true;
                }
                return inUse;
            }
            // Writes "1" or "0" as an expression. Device errors and a locked-results state are
            // swallowed, so a write can be lost without any notice.
            set
            {
                // The cell holds the flag as an integer expression.
                string targValue = value ? "1" : "0";

                if (FormatInputBufferInUseLocation.IsValid && mEasyBuilderSystem.InSight != null)
                {
                    try
                    {
                        WriteExpression(FormatInputBufferInUseLocation, targValue);
                        FireChanged();
                    }
                    catch (SolmetorNetworkException)
                    {
                    }
                    catch (SolmetorNotConnectedException)
                    {
                    }
                    catch (ArgumentException)
                    {
                    }
                    catch (SolmetorExpressionException)
                    {
                        // SNH-473
                    }
                    catch (SolmetorInSightLockedException)
                    {
                        // This can happen because this cell goes to "NAK" while the 
                        // communication snippet is returning.
                    }
                }
            }
        }

        internal SolmetorCellLocation InputBufferGetValueSourceLocation
        {
            get { return mInputBufferGetValueSourceLocation; }
        }

        public SolmetorCellLocation InputBufferGetValueLocation0
        {
            get { return mInputBufferGetValueLocation0; }
        }

        /// <summary>
        /// Maps a slot index to its GetValue cell. For index 11, the anchor is the slot-8 cell and
        /// the remainder is 3, giving three rows below that anchor in the same column. Every index
        /// of 16 or more uses the slot-16 anchor.
        /// </summary>
        public SolmetorCellLocation InputBufferGetValueLocation(int index)
        {
            SolmetorCellLocation highestBufferGetValueLoc = mInputBufferGetValueLocation0;
            if (index >= numberOfInputBufferCellsPerColumn && index < (2 * numberOfInputBufferCellsPerColumn))
            {
                highestBufferGetValueLoc = mInputBufferGetValueLocation8;
            }
            else if (index >= (2 * numberOfInputBufferCellsPerColumn))
            {
                highestBufferGetValueLoc = mInputBufferGetValueLocation16;
            }

            int remainder = (index % numberOfInputBufferCellsPerColumn);
            int targRow = highestBufferGetValueLoc.Row + remainder;
            SolmetorCellLocation returnloc = new SolmetorCellLocation(targRow, highestBufferGetValueLoc.Column);
            return returnloc;
        }

        /// <summary>
        /// The same mapping as InputBufferGetValueLocation, applied to the original-parameter
        /// anchors. Slot i's two cells therefore always sit on the same relative row.
        /// </summary>
        public SolmetorCellLocation InputBufferOriginalParamLocation(int index)
        {
            SolmetorCellLocation highestBufferOriginalParamLoc = mInputBufferOriginalLocation0;
            if (index >= numberOfInputBufferCellsPerColumn && index < (2 * numberOfInputBufferCellsPerColumn))
            {
                highestBufferOriginalParamLoc = mInputBufferOriginalLocation8;
            }
            else if (index >= (2 * numberOfInputBufferCellsPerColumn))
            {
                highestBufferOriginalParamLoc = mInputBufferOriginalLocation16;
            }
            int remainder = (index % numberOfInputBufferCellsPerColumn);
            int targRow = highestBufferOriginalParamLoc.Row + remainder;
            SolmetorCellLocation returnloc = new SolmetorCellLocation(targRow, highestBufferOriginalParamLoc.Column);
            return returnloc;
        }

        internal SolmetorCellLocation InputBufferGetValueLocation8
        {
            get { return mInputBufferGetValueLocation8; }
        }

        internal SolmetorCellLocation InputBufferGetValueLocation16
        {
            get { return mInputBufferGetValueLocation16; }
        }

        internal SolmetorCellLocation InputBufferOriginalLocation0
        {
            get { return mInputBufferOriginalLocation0; }
        }

        internal SolmetorCellLocation InputBufferOriginalLocation8
        {
            get { return mInputBufferOriginalLocation8; }
        }

        internal SolmetorCellLocation InputBufferOriginalLocation16
        {
            get { return mInputBufferOriginalLocation16; }
        }

        public SolmetorCellLocation FormatOutputBufferLocation
        {
            get { return mFormatOutputBufferLocation; }
        }

        /// <summary>
        /// Reads the check box only when the cell is a check box. The setter writes through
        /// SetCheckBox, does not check the cell type, and does not raise Changed.
        /// </summary>
        public bool HighByteFirst
        {
            get
            {
                bool checkBoxState = false;
                if (mHighByteFirstLocation.IsValid)
                {
                    SolmetorCellCheckBox checkBox = mEasyBuilderSystem.InSight.Results.Cells[mHighByteFirstLocation] as SolmetorCellCheckBox;
                    if (checkBox != null)
                    {
                        checkBoxState = checkBox.Checked;
                    }
                }
                return checkBoxState;
            }

            set
            {
                if (mHighByteFirstLocation.IsValid)
                {
                    mEasyBuilderSystem.InSight.SetCheckBox(mHighByteFirstLocation, value);
                }
            }
        }

        public bool HighWordFirst
        {
            get
            {
                bool checkBoxState = false;
                if (mHighWordFirstLocation.IsValid)
                {
                    SolmetorCellCheckBox checkBox = mEasyBuilderSystem.InSight.Results.Cells[mHighWordFirstLocation] as SolmetorCellCheckBox;
                    if (checkBox != null)
                    {
                        checkBoxState = checkBox.Checked;
                    }
                }
                return checkBoxState;
            }

            set
            {
                if (mHighWordFirstLocation.IsValid)
                {
                    mEasyBuilderSystem.InSight.SetCheckBox(mHighWordFirstLocation, value);
                }
            }
        }

        public SolmetorCellLocation FormatStringLocation
        {
            get { return mFormatStringLocation; }
        }

        /// <summary>
        /// Returns #ERR when the format cell is in error, otherwise its displayed text, or an empty
        /// string when the cell is missing.
        /// </summary>
        public string FormattedString
        {
            get
            {
                string formattedString = string.Empty;
                if (FormatStringLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCell formatCell = mEasyBuilderSystem.InSight.Results.Cells[FormatStringLocation];
                    if (formatCell != null)
                    {
                        if (formatCell.Error)
                        {
                            formattedString = "#ERR";
                        }
                        else
                        {
                            formattedString = formatCell.Text;
                        }
                    }
                }
                return formattedString;
            }
        }

        /// <summary>
        /// Resolves to the custom format cell when the custom check box is set, otherwise to the
        /// per-manufacturer default. It is invalid when the chooser cell was not found.
        /// </summary>
        public SolmetorCellLocation RobotFormatStringLocation
        {
            get
            {
                mRobotFormatStringLocation = SolmetorCellLocation.Invalid;
                if (mRobotChooseFormatStringCell.IsValid)
                {
                    if (UsingCustomRobotString)
                    {
                        mRobotFormatStringLocation = CustomRobotFormatStringLocation;
                    }
                    else
                    {
                        mRobotFormatStringLocation = DefaultRobotFormatStringLocation;
                    }
                }
                return mRobotFormatStringLocation;
            }
        }

        /// <summary>
        /// The chooser cell itself, which does not depend on the custom setting or on the
        /// manufacturer.
        /// </summary>
        public SolmetorCellLocation FixedRobotFormatStringLocation
        {
            get { return mRobotChooseFormatStringCell; }
        }

        /// <summary>
        /// The default robot format sits below the chooser cell, in the same column, offset by the
        /// manufacturer value. Since RobotManufacturer adds 1 to the menu index, menu index 0 lands
        /// one row below the chooser.
        /// </summary>
        public SolmetorCellLocation DefaultRobotFormatStringLocation
        {
            get
            {
                mDefaultRobotFormatStringLocation = SolmetorCellLocation.Invalid;
                if (mRobotChooseFormatStringCell.IsValid)
                {
                    int robotTypeRowOffset = (int)RobotManufacturer;
                    // The formats for each manufacturer follow the chosen format string
                    // cell, one row per manufacturer.
                    int row = mRobotChooseFormatStringCell.Row + robotTypeRowOffset;

                    // All the definitions are in the same column.
                    int col = mRobotChooseFormatStringCell.Column;
                    mDefaultRobotFormatStringLocation = new SolmetorCellLocation(row, col);
                }
                return mDefaultRobotFormatStringLocation;
            }
        }

        public string RobotFormattedString
        {
            get
            {
                string formattedString = string.Empty;
                // Reads the chooser cell's displayed text and returns #ERR when that cell is in
                // error. The per-manufacturer default is read by DefaultRobotFormattedString
                // instead.
                if (mRobotChooseFormatStringCell.IsValid && mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCell formatCell = mEasyBuilderSystem.InSight.Results.Cells[mRobotChooseFormatStringCell];
                    if (formatCell != null)
                    {
                        if (formatCell.Error)
                        {
                            formattedString = "#ERR";
                        }
                        else
                        {
                            formattedString = formatCell.Text;
                        }
                    }
                }
                return formattedString;
            }
        }

        /// <summary>
        /// Unlike the other formatted-string properties, this one has no error check, so an
        /// erroring cell returns its text as it is.
        /// </summary>
        public string DefaultRobotFormattedString
        {
            get
            {
                string formattedString = string.Empty;
                if (DefaultRobotFormatStringLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCell formatCell = mEasyBuilderSystem.InSight.Results.Cells[DefaultRobotFormatStringLocation];
                    if (formatCell != null)
                    {
                        formattedString = formatCell.Text;
                    }
                }
                return formattedString;
            }
        }

        internal SolmetorCellLocation RobotPositionInPixelsLocation
        {
            get { return mRobotPositionInPixelsLocation; }
        }

        /// <summary>
        /// Location of INSIGHT spreadsheet cell that has the delta x delta y delta theta 
        /// values that are output to the robot formatted string, without any scaling or shgift factors.
        /// </summary>
        internal SolmetorCellLocation RobotPositionInUnitsLocation
        {
            get { return mRobotPositionInUnitsLocation; }
        }

        public SolmetorCellLocation UseCustomRobotFormatStringLocation
        {
            get { return mUseCustomRobotFormatStringLocation; }
        }

        public SolmetorCellLocation CustomRobotFormatStringLocation
        {
            get { return mCustomRobotFormatStringLocation; }
        }

        public SolmetorCellLocation TcpHostNameLocation
        {
            get { return mTcpHostNameLocation; }
        }

        /// <summary>
        /// Reads and writes the host name only when the cell is an edit-string cell. Setter errors
        /// from the device are swallowed, and Changed fires only after a successful write.
        /// </summary>
        public string TcpHostName
        {
            get
            {
                string hostname = string.Empty;
                if (mTcpHostNameLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCellEditString hostNameCell = mEasyBuilderSystem.InSight.Results.Cells[
                        mTcpHostNameLocation] as SolmetorCellEditString;
                    if (hostNameCell != null)
                    {
                        hostname = hostNameCell.Text;
                    }
                }
                return hostname;
            }

            set
            {
                if (mTcpHostNameLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCellEditString hostNameCell = mEasyBuilderSystem.InSight.Results.Cells[
                        mTcpHostNameLocation] as SolmetorCellEditString;
                    if (hostNameCell != null)
                    {
                        try
                        {
                            mEasyBuilderSystem.InSight.SetString(hostNameCell.Location, value);
                            FireChanged();
                        }
                        catch (SolmetorNetworkException) { }
                        catch (SolmetorNotConnectedException) { }
                        catch (ArgumentException) { }
                        catch (SolmetorInSightLockedException) { }
                    }
                }
            }
        }

        public SolmetorCellLocation TcpPortNumberLocation
        {
            get { return mTcpPortNumberLocation; }
        }

        /// <summary>
        /// Returns 3000 when the cell is missing or not an edit-integer cell. The setter does not
        /// catch exceptions from SetInteger, so device errors reach the caller.
        /// </summary>
        public int TcpPortNumber
        {
            get
            {
                int returnVal = defaultTcpPortNumber;
                if (mTcpPortNumberLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCellEditInt portNumberCell = mEasyBuilderSystem.InSight.Results.Cells[
                        mTcpPortNumberLocation] as SolmetorCellEditInt;
                    if (portNumberCell != null)
                    {
                        returnVal = portNumberCell.Value;
                    }
                }
                return returnVal;
            }

            set
            {
                if (mTcpPortNumberLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCellEditInt portNumberCell = mEasyBuilderSystem.InSight.Results.Cells[
                        mTcpPortNumberLocation] as SolmetorCellEditInt;
                    if (portNumberCell != null)
                    {
                        mEasyBuilderSystem.InSight.SetInteger(portNumberCell.Location, value);
                        FireChanged();
                    }
                }
            }
        }

        public SolmetorCellLocation TcpDevicePacketTypeLocation
        {
            get { return mTcpDevicePacketTypeLocation; }
        }

        /// <summary>
        /// Falls back to StringCrLf when the cell is missing. The list index is cast directly to
        /// the packet type, with no +1 offset.
        /// </summary>
        public EasyBuilderTcpPacketType TcpDevicePacketType
        {
            get
            {
                EasyBuilderTcpPacketType returnVal = EasyBuilderTcpPacketType.StringCrLf;
                if (mTcpDevicePacketTypeLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCellListBox packetTypeCell = mEasyBuilderSystem.InSight.Results.Cells[
                        mTcpDevicePacketTypeLocation] as SolmetorCellListBox;
                    if (packetTypeCell != null)
                    {
                        returnVal = (EasyBuilderTcpPacketType)packetTypeCell.Value;
                    }
                }
                return returnVal;
            }

            set
            {
                try
                {
                    if (mTcpDevicePacketTypeLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                    {
                        SolmetorCellListBox packetTypeCell = mEasyBuilderSystem.InSight.Results.Cells[
                            mTcpDevicePacketTypeLocation] as SolmetorCellListBox;

                        if (packetTypeCell != null)
                        {
                            mEasyBuilderSystem.InSight.SetListBoxIndex(packetTypeCell.Location, (int)value);
                            FireChanged();
                        }
                    }
                }
                catch (SolmetorNetworkException) { }
                catch (SolmetorNotConnectedException) { }
                catch (ArgumentException) { }
                catch (SolmetorExpressionException)
                {
                    //SNH-473
                }
                catch (SolmetorInSightLockedException)
                { }
            }
        }

        /// <summary>
        /// Location properties for the serial read cells, used by callers that need the raw cells.
        /// </summary>
        public SolmetorCellLocation ReadSerialLocation
        {
            get { return mReadSerialLocation; }
        }
        public SolmetorCellLocation ReadSerialStringfLocation
        {
            get { return mReadSerialStringfLocation; }
        }
        public SolmetorCellLocation ReadSerialGetValueLocation
        {
            get { return mReadSerialGetValueLocation; }
        }

        public SolmetorCellLocation ReadSerialOriginalLocation
        {
            get { return mReadSerialOriginalLocation; }
        }

        /// <summary>
        /// Copies the current value of a cell to another cell of the same kind.
        /// </summary>
        /// <param name="originalCell">
        /// The cell whose value is copied.
        /// </param>
        /// <param name="destinationCellLocation">
        /// The location of the cell that receives the value.
        /// </param>
        public void WriteValueToCell(SolmetorCell originalCell, SolmetorCellLocation destinationCellLocation)
        {
            // Copies a cell's current value by exact cell type: edit string, float, integer, list
            // box or check box. GetType is compared for equality, so a cell of any other type,
            // including a derived one, copies nothing.
            if (destinationCellLocation.IsValid && originalCell != null)
            {
                Type cellType = originalCell.GetType();
                try
                {

                    if (cellType == typeof(SolmetorCellEditString))
                    {
                        SolmetorCellEditString edsCell = (SolmetorCellEditString)originalCell;
                        mEasyBuilderSystem.InSight.SetString(destinationCellLocation, edsCell.Text);
                    }
                    else if (cellType == typeof(SolmetorCellEditFloat))
                    {
                        SolmetorCellEditFloat edfCell = (SolmetorCellEditFloat)originalCell;
                        mEasyBuilderSystem.InSight.SetFloat(destinationCellLocation, edfCell.Value);
                    }
                    else if (cellType == typeof(SolmetorCellEditInt))
                    {
                        SolmetorCellEditInt edCell = (SolmetorCellEditInt)originalCell;
                        mEasyBuilderSystem.InSight.SetInteger(destinationCellLocation, edCell.Value);
                    }
                    else if (cellType == typeof(SolmetorCellListBox))
                    {
                        SolmetorCellListBox edlCell = (SolmetorCellListBox)originalCell;
                        mEasyBuilderSystem.InSight.SetListBoxIndex(destinationCellLocation, edlCell.Value);
                    }
                    else if (cellType == typeof(SolmetorCellCheckBox))
                    {
                        SolmetorCellCheckBox ecbCell = (SolmetorCellCheckBox)originalCell;
                        mEasyBuilderSystem.InSight.SetCheckBox(destinationCellLocation, ecbCell.Checked);
                    }
                }
                catch (SolmetorNetworkException)
                {
                }
                catch (SolmetorNotConnectedException)
                {
                }
                catch (ArgumentException)
                {
                }
                catch (SolmetorExpressionException)
                {
                    //SNH-473
                }
                catch (SolmetorInSightLockedException)
                {
                    // This can happen if the results are locked.
                    // When locked, the communciation system goes to re-initialize and 
                    // reads tools and parameters
                    // SNH-968
                }
            }
        }

        /// <summary>
        /// Restores the tool input that was redirected to the read serial input
        /// to its original definition.
        /// </summary>
        public void RestoreReadSerialOriginalToolInput()
        {
            // Puts back the tool input that was redirected to the serial read, using the saved
            // Original cell. The GetValue and Original cells are left as they are;
            // ClearReadSerialSnippetCells resets them.
            SolmetorCellLocation inputCellLocation = SolmetorCellLocation.Invalid;
            if (mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null && mEasyBuilderSystem.InSight.Results != null && mEasyBuilderSystem.Communication != null)
            {
                SolmetorResultSet results = mEasyBuilderSystem.InSight.Results;
                string inputCellExp = string.Empty;
                SolmetorCell commParam = null;
                if (results != null && mReadSerialGetValueLocation.IsValid && mReadSerialOriginalLocation.IsValid)
                {
                    SolmetorCell getValueCell = results.Cells[mReadSerialGetValueLocation];
                    commParam = results.Cells[mReadSerialOriginalLocation];
                    if (getValueCell != null)
                    {
                        inputCellExp = getValueCell.GetExpression();

                        // "0" marks that no tool is redirected, and text that is not a location
                        // leaves the result invalid, so nothing is restored.
                        if (!inputCellExp.Equals("0"))
                        {
                            try
                            {
                                inputCellLocation = new SolmetorCellLocation(inputCellExp);
                            }
                            catch (ArgumentException)
                            {
                            }
                        }
                    }
                }

                if (inputCellLocation.IsValid && mReadSerialOriginalLocation.IsValid && mReadSerialGetValueLocation.IsValid)
                {
                    try
                    {
                        RestoreInputCell(inputCellLocation, mReadSerialOriginalLocation);
                        FireChanged();
                    }
                    catch (SolmetorNetworkException)
                    {
                    }
                    catch (SolmetorNotConnectedException)
                    {
                    }
                    catch (ArgumentException)
                    {
                    }
                    catch (NullReferenceException)
                    {
                    }
                    catch (SolmetorExpressionException)
                    {
                        //SNH-473
                    }
                    catch (SolmetorInSightLockedException)
                    {
                        // This can happen if the results are locked.
                        // When locked, the communciation system goes to re-initialize and 
                        // reads tools and parameters
                        // SNH-968
                    }
                }
            }
        }

        /// <summary>
        /// Gets the location of the tool input cell that is fed by the read serial input,
        /// or an invalid location if there is none.
        /// </summary>
        public SolmetorCellLocation FindReadSerialReferenceCellLocation()
        {
            // Returns the tool cell recorded in the serial read GetValue cell. The result is
            // invalid when the device or the cell is missing, when the cell holds "0", or when its
            // text is not a location.
            SolmetorCellLocation inputCellLocation = SolmetorCellLocation.Invalid;
            string inputCellExp = string.Empty;

            if (mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null && mEasyBuilderSystem.InSight.Results != null && mEasyBuilderSystem.Communication != null)
            {
                SolmetorResultSet results = mEasyBuilderSystem.InSight.Results;
                if (mReadSerialGetValueLocation.IsValid)
                {
                    SolmetorCell getValueCell = results.Cells[mReadSerialGetValueLocation];
                    if (getValueCell != null)
                    {
                        inputCellExp = getValueCell.GetExpression();

                        if (!inputCellExp.Equals("0"))
                        {
                            try
                            {
                                inputCellLocation = new SolmetorCellLocation(inputCellExp);
                            }
                            catch (ArgumentException)
                            {
                            }
                        }
                    }
                }
            }

            return inputCellLocation;
        }

        /// <summary>
        /// This sets the contents of the READ_SERIAL_ GetValue and Original cells to zero.
        /// </summary>
        public void ClearReadSerialSnippetCells()
        {
            // Skipped while the device node is locked, so the cells are reset only when the device
            // accepts writes.
            if (mEasyBuilderSystem.InSight != null && !mEasyBuilderSystem.InSight.GetInternalIsp().IsNodeLocked && mEasyBuilderSystem.InSight.Results != null
                && mReadSerialGetValueLocation.IsValid && mReadSerialOriginalLocation.IsValid)
            {
                try
                {
                    // Restore the communication snippet
                    WriteExpression(mReadSerialOriginalLocation, "0");
                    WriteExpression(mReadSerialGetValueLocation, "0");
                    FireChanged();
                }
                catch (SolmetorNetworkException)
                {
                }
                catch (SolmetorNotConnectedException)
                {
                }
                catch (ArgumentException)
                {
                }
                catch (SolmetorExpressionException)
                {
                    //SNH-473
                }
                catch (SolmetorInSightLockedException)
                {
                    // This can happen if the results are locked. 
                }
            }
        }

        /// <summary>
        /// Redirects a tool input to the serial read in the same way slots are redirected. The tool
        /// cell references the Stringf cell directly, and no enabled-state handling is done.
        /// </summary>
        public void SetupToUseReadSerialInput(SolmetorCellLocation toolInputCellLocation)
        {
            if (mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null && mEasyBuilderSystem.InSight.Results != null && mEasyBuilderSystem.Communication != null)
            {
                SolmetorResultSet results = mEasyBuilderSystem.InSight.Results;
                if (toolInputCellLocation.IsValid && mReadSerialStringfLocation.IsValid && mReadSerialGetValueLocation.IsValid && mReadSerialOriginalLocation.IsValid)
                {
                    SolmetorCell toolInputCell = results.Cells[toolInputCellLocation];
                    if (toolInputCell != null)
                    {
                        // We need to save off what it currently was so we may use this 
                        // from the easyBuilderInput.
                        string toolInputExpression = toolInputCell.GetExpression();
                        string currentCellText = toolInputCell.Text;

                        try
                        {
                            // We also need to save off the original expression so we can get back where we started.
                            WriteExpression(mReadSerialOriginalLocation, toolInputExpression);

                            // The origianl value cell also needs to know what the current value of the cell is.
                            WriteValueToCell(toolInputCell, mReadSerialOriginalLocation);

                            // Now we can set the reference for this to buffer input.
                            WriteExpression(toolInputCellLocation, mReadSerialStringfLocation.ToString(true, true));

                            // Fill the GetValue with the cell location of the tool input cell.
                            WriteExpression(mReadSerialGetValueLocation, toolInputCellLocation.ToString(true, true));
                            FireChanged();
                        }
                        catch (SolmetorNetworkException)
                        {
                        }
                        catch (SolmetorNotConnectedException)
                        {
                        }
                        catch (ArgumentException)
                        {
                        }
                        catch (SolmetorExpressionException)
                        {
                        }
                        catch (SolmetorInSightLockedException)
                        {
                            // This can happen if the results are locked.
                            // When locked, the communciation system goes to re-initialize and 
                            // reads tools and parameters
                            // SNH-968
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the robot position range from the three pixel cells, combining each reference
        /// they hold into one range. Anything other than one row of three columns is returned as
        /// Empty.
        /// </summary>
        public SolmetorCellRange RobotPosition
        {
            get
            {
                SolmetorCellRange range = SolmetorCellRange.Empty;

                if (mEasyBuilderSystem.InSight != null && mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCellLocation pixelLoc = mRobotPositionInPixelsLocation;
                    for (int i = 0; i < 3; ++i, ++pixelLoc.Column)
                    {
                        SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[pixelLoc];

                        if (cell != null)
                        {
                            SolmetorCellRange cellRange = SolmetorCellRange.TryParse(cell.GetExpression());

                            if (!cellRange.IsEmpty)
                            {
                                if (range.IsEmpty)
                                    range = cellRange;
                                else
                                    range = SolmetorCellRange.Union(range, cellRange);
                            }
                        }
                    }

                    // For example, references to cells C5, D5 and E5 combine to one row by three
                    // columns and are kept. If one cell holds "0", the union covers only two
                    // columns and the result is Empty.
                    if (range.Rows != 1 || range.Columns != 3)
                        range = SolmetorCellRange.Empty;
                }

                return range;
            }
            // Writes a reference to value.Row with columns value.Column + 0, 1 and 2 into the
            // three pixel cells, or "0" into each when value is Empty. Only the top-left cell of
            // value is used.
            set
            {
                if (mEasyBuilderSystem.InSight.Results != null && mEasyBuilderSystem.InSight.Results.Cells != null && mRobotPositionInPixelsLocation.IsValid)
                {
                    int outputRow = mRobotPositionInPixelsLocation.Row;
                    int outputFirstColumn = mRobotPositionInPixelsLocation.Column;

                    // update the cell range at this location
                    for (int i = 0; i < 3; i++)
                    {
                        SolmetorCellLocation robotpixelCellLocation = new SolmetorCellLocation(outputRow, outputFirstColumn + i);

                        try
                        {
                            if (value.IsEmpty)
                            {
                                // Set the value to zero
                                WriteExpression(robotpixelCellLocation, "0");
                            }
                            else
                            {
                                int row = value.Row;
                                int col = value.Column;
                                SolmetorCellLocation loc = new SolmetorCellLocation(row, col + i);
                                WriteExpression(robotpixelCellLocation, loc.ToString(true, true));
                            }

                            FireChanged();
                        }
                        catch (SolmetorNetworkException)
                        {
                        }
                        catch (SolmetorNotConnectedException)
                        {
                        }
                        catch (ArgumentException)
                        {
                        }
                        catch (SolmetorExpressionException)
                        {

                        }
                        catch (SolmetorInSightLockedException)
                        {
                            // This happens when the results are locked.  The part where we need to set
                            // this happens with INSIGHT doing the matching step.
                            // SNH-1161
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns Other when the cell is missing or not a list box. The list index is cast
        /// directly to the device enum.
        /// </summary>
        public EasyBuilderCommunicationDevice Device
        {
            get
            {
                EasyBuilderCommunicationDevice returnVal = EasyBuilderCommunicationDevice.Other;

                if (mDeviceLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCellListBox deviceMenu = mEasyBuilderSystem.InSight.Results.Cells[
                        mDeviceLocation] as SolmetorCellListBox;
                    if (deviceMenu != null)
                    {
                        returnVal = (EasyBuilderCommunicationDevice)deviceMenu.Value;
                    }
                }
                return returnVal;
            }
            set
            {
                try
                {
                    if (mDeviceLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                    {
                        SolmetorCellListBox deviceMenu = mEasyBuilderSystem.InSight.Results.Cells[
                            mDeviceLocation] as SolmetorCellListBox;
                        if (deviceMenu != null)
                        {
                            mEasyBuilderSystem.InSight.SetListBoxIndex(deviceMenu.Location, (int)value);
                            FireChanged();
                        }
                    }
                }
                catch (SolmetorNetworkException)
                {
                }
                catch (SolmetorNotConnectedException)
                { }
                catch (ArgumentException)
                { }
                catch (SolmetorExpressionException)
                {
                    //SNH-473
                }
                catch (SolmetorInSightLockedException)
                {
                    // This can happen if the results are locked. 
                    // Happens if you enable a network protocol.
                    // SNH-1161
                }
            }
        }

        /// <summary>
        /// List index n is reported as manufacturer value n + 1, and the setter writes value - 1.
        /// Reading and then writing the same value therefore keeps the menu on the same entry.
        /// </summary>
        public EasyBuilderRobotManufacturer RobotManufacturer
        {
            get
            {
                EasyBuilderRobotManufacturer returnVal = EasyBuilderRobotManufacturer.Other;

                if (mRobotLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCellListBox robotMenu = mEasyBuilderSystem.InSight.Results.Cells[
                        mRobotLocation] as SolmetorCellListBox;
                    if (robotMenu != null)
                    {
                        returnVal = (EasyBuilderRobotManufacturer)(robotMenu.Value + 1);
                    }
                }
                return returnVal;
            }
            set
            {
                try
                {
                    if (mRobotLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                    {
                        SolmetorCellListBox robotMenu = mEasyBuilderSystem.InSight.Results.Cells[
                            mRobotLocation] as SolmetorCellListBox;

                        if (robotMenu != null)
                        {
                            mEasyBuilderSystem.InSight.SetListBoxIndex(robotMenu.Location, (int)value - 1);
                            FireChanged();
                        }
                    }
                }
                catch (SolmetorNetworkException)
                { }
                catch (SolmetorNotConnectedException)
                { }
                catch (ArgumentException)
                { }
                catch (SolmetorExpressionException)
                {
                    //SNH-473
                }
                catch (SolmetorInSightLockedException)
                {
                    // This can happen if the results are locked. 
                    // Happens if you enable a network protocol.
                    // SNH-1161
                }
            }
        }

        /// <summary>
        /// Each successful read stores the check box state in mUsingCustomRobotString. When the
        /// cell cannot be read, the last stored value is returned; before any read, that value is
        /// false.
        /// </summary>
        public bool UsingCustomRobotString
        {
            get
            {
                if (mUseCustomRobotFormatStringLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCellCheckBox customFormatCheckBox = mEasyBuilderSystem.InSight.Results.Cells[
                        mUseCustomRobotFormatStringLocation] as SolmetorCellCheckBox;
                    if (customFormatCheckBox != null)
                    {
                        mUsingCustomRobotString = customFormatCheckBox.Checked;
                    }
                }
                return mUsingCustomRobotString;
            }

            set
            {
                try
                {
                    if (mUseCustomRobotFormatStringLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                    {
                        SolmetorCellCheckBox customFormatCheckBox = mEasyBuilderSystem.InSight.Results.Cells[
                            mUseCustomRobotFormatStringLocation] as SolmetorCellCheckBox;
                        if (customFormatCheckBox != null)
                        {
                            mEasyBuilderSystem.InSight.SetCheckBox(customFormatCheckBox.Location, value);
                            FireChanged();
                        }
                    }
                }
                catch (SolmetorNetworkException)
                {
                }
                catch (SolmetorNotConnectedException)
                { }
                catch (ArgumentException)
                { }
                catch (SolmetorExpressionException)
                {
                    //SNH-473
                }
                catch (SolmetorInSightLockedException)
                {
                    // This can happen if the results are locked. 
                    // Happens if you enable a network protocol.
                    // SNH-1161
                }
            }
        }

        /// <summary>
        /// The same +1 mapping as RobotManufacturer: list index n is reported as value n + 1, and
        /// Other is returned when the menu cell is missing.
        /// </summary>
        public EasyBuilderPLCManufacturer PLCManufacturer
        {
            get
            {
                EasyBuilderPLCManufacturer returnVal = EasyBuilderPLCManufacturer.Other;

                if (mPLCLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCellListBox plcMenu = mEasyBuilderSystem.InSight.Results.Cells[
                        mPLCLocation] as SolmetorCellListBox;
                    if (plcMenu != null)
                    {
                        returnVal = (EasyBuilderPLCManufacturer)(plcMenu.Value + 1);
                    }
                }
                return returnVal;
            }
            set
            {
                try
                {
                    if (mPLCLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                    {
                        SolmetorCellListBox plcMenu = mEasyBuilderSystem.InSight.Results.Cells[
                            mPLCLocation] as SolmetorCellListBox;

                        if (plcMenu != null)
                        {
                            mEasyBuilderSystem.InSight.SetListBoxIndex(plcMenu.Location, (int)value - 1);
                            FireChanged();
                        }
                    }
                }

                catch (SolmetorNetworkException)
                { }
                catch (SolmetorNotConnectedException)
                { }
                catch (ArgumentException)
                { }
                catch (SolmetorExpressionException)
                {
                    //SNH-473
                }
                catch (SolmetorInSightLockedException)
                {
                    // This can happen if the results are locked. 
                    // Happens if you enable a network protocol.
                    // SNH-1161
                }
            }
        }

        /// <summary>
        /// Defaults to DeviceNet when the menu cell is missing. Otherwise list index n maps to
        /// value n + 1. The constructor passes this value to UpdateInputBufferFunctionString.
        /// </summary>
        public EasyBuilderProtocolEnum Protocol
        {
            get
            {
                EasyBuilderProtocolEnum returnVal = EasyBuilderProtocolEnum.DeviceNet;
                if (mProtocolLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCellListBox protocolMenu = mEasyBuilderSystem.InSight.Results.Cells[mProtocolLocation] as SolmetorCellListBox;
                    if (protocolMenu != null)
                    {
                        returnVal = (EasyBuilderProtocolEnum)(protocolMenu.Value + 1);
                    }
                }
                return returnVal;
            }
            set
            {
                try
                {
                    if (mProtocolLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                    {
                        SolmetorCellListBox protocolMenu = mEasyBuilderSystem.InSight.Results.Cells[mProtocolLocation] as SolmetorCellListBox;
                        if (protocolMenu != null)
                        {
                            mEasyBuilderSystem.InSight.SetListBoxIndex(protocolMenu.Location, (int)value - 1);
                            FireChanged();
                        }
                    }
                }

                catch (SolmetorNetworkException)
                { }
                catch (SolmetorNotConnectedException)
                { }
                catch (ArgumentException)
                { }
                catch (SolmetorExpressionException)
                {
                    //SNH-473
                }
                catch (SolmetorInSightLockedException)
                {
                    // This can happen if the results are locked. 
                    // Happens if you enable a network protocol.
                    // SNH-1161
                }
            }
        }

        /// <summary>
        /// The number of entries in the protocol menu, or 0 when the menu cell is missing.
        /// </summary>
        public int NumberOfProtocols
        {
            get
            {
                int numberOfProtocols = 0;

                if (mProtocolLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCellListBox protocolMenu = mEasyBuilderSystem.InSight.Results.Cells[mProtocolLocation] as SolmetorCellListBox;
                    if (protocolMenu != null)
                    {
                        numberOfProtocols = protocolMenu.NumSelections;
                    }
                }
                return numberOfProtocols;
            }
        }

        /// <summary>
        /// The number of entries in the PLC menu, or 0 when the menu cell is missing.
        /// </summary>
        public int NumberOfPlcManufacturers
        {
            get
            {
                int numberOfManufacturers = 0;

                if (mPLCLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCellListBox plcMenu = mEasyBuilderSystem.InSight.Results.Cells[
                            mPLCLocation] as SolmetorCellListBox;
                    if (plcMenu != null)
                    {
                        numberOfManufacturers = plcMenu.NumSelections;
                    }
                }
                return numberOfManufacturers;
            }
        }

        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// Raises Changed after successful writes. It is not raised when WriteExpression skips an
        /// identical expression, nor when a write to a protected cell is swallowed.
        /// </summary>
        private void FireChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionCorrectly", Justification = "ArgumentException declaration is part of the library API.")]
        private void WriteExpression(SolmetorCellLocation loc, string expr)
        {
            // Writes only when the cell is missing or its lower-cased current expression differs
            // from expr. Any difference, including in letter case, causes a write. A protected
            // cell is skipped silently.
            SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[loc];
            if (cell == null || !cell.GetExpression().ToLower().Equals(expr))
            {
                try
                {
                    mEasyBuilderSystem.InSight.SetExpression(loc, expr, true);
                }
                catch (SolmetorCellProtectionException) { /* no writey thus no fire event */  }
            }
        }

        #endregion Private Methods

        #region Public Events

        /// <summary>
        /// Raised with empty arguments after the writes made by this class, so listeners can
        /// refresh the communication view.
        /// </summary>
        public event EventHandler Changed;

        #endregion
    }
}

/*
 * Wraps one spreadsheet result cell as a component that exposes its comment, flag color,
 * expression, OPC tag name, a tool status result and a display content object. The result cell and
 * its tag live in dynamic values, so replacing either raises a change notification, and
 * ResultChanged forwards the cell's notifications. Content is built on first read by testing the
 * current cell's runtime type, then cached until it is replaced or disposes itself. Setters that
 * write back first require a connected system, then send the change through the system's handlers
 * rather than editing the cached cell. Dispose releases the content and then disconnects the cell
 * from its system.
 */
using System;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.DataModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.InSight.CellContent;
using Cognex.Telvaren.View;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;

namespace Cognex.Telvaren.InSight
{
    public class TelvarenInSightCell : TelvarenComponentBase, ITelvarenSpreadsheetCell
    {
        #region Implementation

        private TelvarenInSightSystem _inSightSystem;
        private readonly TelvarenInSightCellResult _toolResult;
        private readonly TelvarenInSightCellTable _cellTable;

        #region ContentProperty

        /// <summary>
        /// Stays null until ContentProperty is first read, and is set back to null by Dispose.
        /// </summary>
        private DynamicCellContentProvider _contentProperty;

        public ITelvarenDynamicValue ContentProperty
        {
            // Only the provider is created here; the content itself is built later, when its Value
            // is first read.
            get { return _contentProperty ?? (_contentProperty = new DynamicCellContentProvider(this)); }
        }

        /// <summary>
        /// Holds at most one content object for the cell, builds it on demand from the current
        /// result cell, and drops it when it is replaced or disposes itself.
        /// </summary>
        private class DynamicCellContentProvider : TelvarenDynamicValue<TelvarenInSightCellContent>
        {
            private TelvarenInSightCell _parent;


            public DynamicCellContentProvider(TelvarenInSightCell parent)
                : base("Content")
            {
                _parent = parent;
            }

            /// <summary>
            /// Called from the parent's Dispose; after it runs, the provider no longer refers to
            /// the parent.
            /// </summary>
            public void Dispose()
            {
                DisposeValue();

                _parent = null;
            }

            /// <summary>
            /// Unhooking before Dispose is needed because the content's Disposed event would
            /// otherwise run Content_Disposed, set Value to null and re-enter this method.
            /// </summary>
            private void DisposeValue()
            {
                if (base.Value != null)
                {
                    base.Value.Disposed -= Content_Disposed;
                    base.Value.Dispose();
                    base.Value = null;
                }
            }

            public override TelvarenInSightCellContent Value
            {
                get
                {
                    if (base.Value == null)
                    {
                        // Lazy creation goes through SetValueWithoutEvent, so the first read does
                        // not raise a change notification.
                        SetValueWithoutEvent(CreateCellContent());
                    }
                    return base.Value;
                }

                set
                {
                    // Assigning the instance already held does nothing; any other assignment
                    // unhooks and disposes the old content before storing the new one.
                    if (base.Value != value)
                    {
                        DisposeValue();
                        base.Value = value;
                    }
                }
            }

            protected override object InternalGetValue()
            {
                // Untyped reads go through Value, so they also trigger lazy creation.
                return Value;
            }

            private TelvarenInSightCellContent CreateCellContent()
            {
                // Only the cell's runtime type, plus location and control data for string and int
                // cells, decides the content type; the tests run top to bottom and the first match
                // wins.
                SolmetorCell resultCell = _parent.SolmetorCellProperty.Value;

                TelvarenInSightCellContent content;

                if (resultCell is SolmetorCellFloat)
                {
                    content = new TelvarenInSightFloatContent(_parent);
                }
                else if (resultCell is SolmetorCellColorLabel)
                {
                    content = new TelvarenInSightColorLabelContent(_parent);
                }
                else if (resultCell is SolmetorCellButton)
                {
                    content = new TelvarenInSightButtonContent(_parent);
                }
// ReSharper disable once MergeSequentialPatterns
                else if (resultCell is SolmetorCellSelect)
                {
                    content = new TelvarenInSightSelectContent(_parent);
                }
                else if (resultCell is SolmetorCellCheckBox)
                {
                    content = new TelvarenInSightCheckBoxContent(_parent);
                }
                else if ((resultCell is SolmetorCellStatus) || (resultCell is SolmetorCellStatusLight) || (resultCell is SolmetorCellMultiStatus))
                {
                    content = new TelvarenInSightStatusContent(_parent);
                }
                else if (resultCell is SolmetorCellEditString)
                {
                    content = new TelvarenInSightEditStringContent(_parent);
                }
                else if (resultCell is SolmetorCellEditFloat)
                {
                    content = new TelvarenInSightEditFloatContent(_parent);
                }
                else if (resultCell is SolmetorCellEditInt)
                {
                    content = new TelvarenInSightEditIntContent(_parent);
                }
// ReSharper disable once MergeSequentialPatterns
                else if ((resultCell is SolmetorCellString) || (resultCell is SolmetorCellInt))
                {
                    // A string or int cell at location (0, 0) is shown as image content instead of
                    // text.
                    if (resultCell.Location == new SolmetorCellLocation(0, 0))
                    {
                        content = new TelvarenInSightImageContent(_parent);
                    }
                    else if (resultCell.Control && (resultCell is SolmetorCellString))
                    {
                        string controlFunction = ((SolmetorCellString)resultCell).ControlFunction;
                        // ReSharper disable once MergeSequentialSwitchCases
                        switch (controlFunction)
                        {
                            case "TrainFont":
                            case "OCRMax":
                                content = new TelvarenInSightButtonContent(_parent);
                                break;
                            case "Authorize":
                                content = new TelvarenInSightAuthorizeContent(_parent);
                                break;
                            default:
                                content = new TelvarenInSightCellContent(_parent);
                                break;
                        }
                    }
                    else
                    {
                        content = new TelvarenInSightCellContent(_parent);
                    }
                }
                else if (resultCell is SolmetorCellEditGraphic)
                {
                    content = new TelvarenInSightEditGraphicContent(_parent);
                }
                else if (resultCell is SolmetorCellDialog)
                {
                    content = new TelvarenInSightDialogContent(_parent);
                }
                else if (resultCell is SolmetorCellWizard)
                {
                    content = new TelvarenInSightWizardContent(_parent);
                }
                else if (resultCell is SolmetorCellListBox)
                {
                    content = new TelvarenInSightListBoxContent(_parent);
                }
                else if (resultCell is SolmetorCellChart)
                {
                    content = new TelvarenInSightChartContent(_parent);
                }
                else if (resultCell is SolmetorCellOcrMaxAutoTune)
                {
                    content = new TelvarenInSightOcrMaxAutoTuneCellContent(_parent);
                }
                else
                {
                    // Cell types not tested above get plain content.
                    content = new TelvarenInSightCellContent(_parent);
                }

                // Subscribing here lets content that disposes itself clear the cache, so the next
                // Value read builds new content for whatever cell is current then.
                content.Disposed += Content_Disposed;

                return content;
            }

            private void Content_Disposed(object sender, EventArgs e)
            {
                Value = null;
            }
        }

        #endregion

        /// <summary>
        /// Kept as dynamic values so observers see when the tag or result cell is replaced.
        /// </summary>
        internal readonly ITelvarenDynamicValue<SolmetorCellTag> CellTagProperty = new TelvarenDynamicValue<SolmetorCellTag>("CellTag");
        internal readonly ITelvarenDynamicValue<SolmetorCell> SolmetorCellProperty = new TelvarenDynamicValue<SolmetorCell>("SolmetorCell");

        /// <summary>
        /// The component name is the cell location's string form, so result must not be null.
        /// </summary>
        internal TelvarenInSightCell(TelvarenInSightSystem inSightSystem, SolmetorCell result, SolmetorCellTag tag, TelvarenInSightCellTable cellTable)
            : base(result.Location.ToString(), null, null)
        {
            _inSightSystem = inSightSystem;
            SolmetorCellProperty.Value = result;
            // The tool result reads the current cell, so a later SolmetorCell assignment is
            // reflected in it.
            _toolResult = new TelvarenInSightCellResult(this);
            CellTag = tag;
            _cellTable = cellTable;
        }

        /// <summary>
        /// Content is disposed first; clearing the system reference then makes every writing setter
        /// throw through ThrowIfDisconnected.
        /// </summary>
        internal void Dispose()
        {
            if (_contentProperty != null)
            {
                _contentProperty.Dispose();
                _contentProperty = null;
            }

            _inSightSystem = null;
            Dispose(true);
        }

        /// <summary>
        /// Views ask for ITelvarenViewService and get the display content, which may be created by
        /// this call.
        /// </summary>
        public override object GetService(Type serviceType)
        {
            // Any other service type falls through to the base component.
            if (serviceType == typeof(ITelvarenViewService))
            {
                return Content;
            }

            return base.GetService(serviceType);
        }

        internal TelvarenInSightCellContent Content
        {
            // Reading this may build the content.
            get { return ((DynamicCellContentProvider)ContentProperty).Value; }
        }

        public override string ToString()
        {
            // Delegates to the content, so calling it may build the content.
            return Content.ToString();
        }

        /// <summary>
        /// Hashing by location keeps cells at the same location in the same bucket, whichever
        /// SolmetorCell object they hold.
        /// </summary>
        public override int GetHashCode()
        {
            return SolmetorCell.Location.GetHashCode();
        }

        /// <summary>
        /// Assigning a new cell raises ResultChanged but leaves any existing content in place; the
        /// content type is chosen only when content is built.
        /// </summary>
        internal SolmetorCell SolmetorCell
        {
            get { return SolmetorCellProperty.Value; }
            set { SolmetorCellProperty.Value = value; }
        }

        internal SolmetorCellTag CellTag
        {
            get { return CellTagProperty.Value; }
            set { CellTagProperty.Value = value; }
        }

        internal TelvarenInSightCellTable CellTable
        {
            get { return _cellTable; }
        }

        internal SolmetorInSight InSight
        {
            // Returns null when disconnected instead of throwing; setters call ThrowIfDisconnected
            // before using it.
            get { return _inSightSystem == null ? null : _inSightSystem.SolmetorInSight; }
        }

        internal TelvarenInSightSystem InSightSystem
        {
            get { return _inSightSystem; }
        }

        public TelvarenTableLocation Location
        {
            // Converted on every read from the current cell's location.
            get { return TelvarenInSightConvert.ToTelvarenTableLocation(SolmetorCell.Location); }
        }

        internal void ThrowIfDisconnected()
        {
            if (_inSightSystem == null)
            {
                throw new InvalidOperationException("This operation is not valid because the cell object is not connected to an In-Sight system.");
            }
        }

        #endregion

        #region ITelvarenSpreadsheetCell Members

        public string Comment
        {
            // The getter returns the base component's Description, while the setter writes the
            // comment into the cell tag on the system.
            get { return Description; }
            set
            {
                ThrowIfDisconnected();

                // Without cell tags in the current results there is nowhere to store a comment, so
                // the setter refuses.
                if (InSight.Results.CellTags == null)
                {
                    throw new NotSupportedException();
                }

                // A fresh tag is taken from the current results for this location rather than
                // using the cached CellTag.
                SolmetorCellTag tag = InSight.Results.CellTags.ExtractCellTag(SolmetorCell.Location);
                SolmetorComment comment = SolmetorComment.FromTag(tag);

                // A cell without a comment gets a new one, so setting text also creates the
                // comment.
                if (comment == null)
                {
                    comment = new SolmetorComment();
                }

                comment.Text = value;
                SolmetorComment.ToTag(tag, comment);
                InSight.GetInternalIsp().TagHandler.SendTagAndGetNewResults(tag);
            }
        }

        public TelvarenColor CommentFlagColor
        {
            get
            {
                // The getter reads the cached CellTag and returns Empty when that tag holds no
                // comment.
                SolmetorComment comment = SolmetorComment.FromTag(CellTag);
                if (comment != null)
                {
                    // Converted through the ARGB integer; the setter reverses this with
                    // Color.FromArgb.
                    return new TelvarenColor(comment.FlagColor.ToArgb());
                }

                return TelvarenColors.Empty;
            }
            set
            {
                ThrowIfDisconnected();

                if (InSight.Results.CellTags == null)
                {
                    throw new NotSupportedException();
                }

                SolmetorCellTag tag = InSight.Results.CellTags.ExtractCellTag(SolmetorCell.Location);
                SolmetorComment comment = SolmetorComment.FromTag(tag);

                if (comment == null)
                {
                    comment = new SolmetorComment();
                }

                comment.FlagColor = System.Drawing.Color.FromArgb(value.Argb);
                SolmetorComment.ToTag(tag, comment);
                InSight.GetInternalIsp().TagHandler.SendTagAndGetNewResults(tag);
            }
        }

        public string ExpressionText
        {
            // Reads the cached cell; the setter only sends the new expression and does not change
            // that cell.
            get { return SolmetorCell.Expression; }
            set
            {
                ThrowIfDisconnected();
                InSight.SetExpression(SolmetorCell.Location, value, true);
            }
        }

        string ITelvarenOpcTag.OpcTagName
        {
            get { return SolmetorCell.OpcTag; }
            set
            {
                ThrowIfDisconnected();
                InSight.GetInternalIsp().EvMessageHandler.SendSetCellName(SolmetorCell.Location, value);
            }
        }

        ITelvarenToolResult ITelvarenTool.Result
        {
            // The same result object serves the cell for its whole life and always reflects the
            // current SolmetorCell.
            get { return _toolResult; }
        }

        /// <summary>
        /// Raised whenever SolmetorCellProperty changes, that is, when a new result cell is assigned.
        /// </summary>
        public event EventHandler ResultChanged
        {
            add { SolmetorCellProperty.ValueChanged += value; }
            remove { SolmetorCellProperty.ValueChanged -= value; }
        }

        /// <summary>
        /// Reads the owner's current SolmetorCell on every access rather than keeping a snapshot.
        /// </summary>
        private class TelvarenInSightCellResult : ITelvarenToolResult
        {
            private readonly TelvarenInSightCell _owner;

            private SolmetorCell _cell
            {
                get { return _owner.SolmetorCell; }
            }

            public TelvarenInSightCellResult(TelvarenInSightCell owner)
            {
                _owner = owner;
            }

            TelvarenStatusLevel ITelvarenToolResult.StatusLevel
            {
                get
                {
                    // The cell's error flag takes priority over any status value.
                    if (_cell.Error)
                        return TelvarenStatusLevel.Error;

                    int value;

                    // Only status and status-light cells carry a numeric value; any other type
                    // gives PolarityUnknown.
                    if (_cell is SolmetorCellStatus)
                        value = ((SolmetorCellStatus)_cell).Value;
                    else if (_cell is SolmetorCellStatusLight)
                        value = ((SolmetorCellStatusLight)_cell).Value;
                    else
                        return TelvarenStatusLevel.PolarityUnknown;

                    // Negative values map to Error, positive to HighPolarity and zero to
                    // LowPolarity; for example 1 gives HighPolarity and -2 gives Error.
                    if (value < 0)
                        return TelvarenStatusLevel.Error;

                    if (value > 0)
                        return TelvarenStatusLevel.HighPolarity;

                    return TelvarenStatusLevel.LowPolarity;
                }
            }

            string ITelvarenToolResult.StatusMessage
            {
                get
                {
                    // A status or status-light cell without an error shows its text; every other
                    // case, including a status cell in error, returns ErrorString.
                    if ((_cell is SolmetorCellStatus || _cell is SolmetorCellStatusLight) && !(_cell.Error))
                        return _cell.Text;
                    else
                        return _cell.ErrorString;
                }
            }
        }

        #endregion
    }
}

/*
 * Models one In-Sight spreadsheet cell as a Telvaren component that wraps the current SolmetorCell
 * and its tag. SolmetorCellProperty holds the cell data; replacing it raises ResultChanged, and
 * the nested tool result always reads the latest value through the owner. A view content object is
 * chosen lazily from the runtime type of the cell by DynamicCellContentProvider and cached until
 * it is cleared. Setters such as Comment, CommentFlagColor, ExpressionText and the OPC tag name
 * call ThrowIfDisconnected first, then send the change through the In-Sight system, so they throw
 * once Dispose has cleared that system.
 */
using System;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.Telvaren.InSight.CellContent;
using Cognex.Telvaren.View;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Exceptions;
using Cognex.InSight.Internal;

namespace Cognex.Telvaren.InSight
{
    /// <summary>
    /// A specialized cell.  This class along with <see cref="TelvarenInSightCellTable"/> is the logical
    /// representation of a physical In-Sight cell or series of cells.
    /// </summary>
    public class TelvarenInSightCell: TelvarenComponentBase, ITelvarenSpreadsheetCell
    {
        /// <summary>
        /// Cleared by Dispose; after that InSight returns null and every setter throws
        /// InvalidOperationException.
        /// </summary>
        private TelvarenInSightSystem _inSightSystem;
        /// <summary>
        /// Holds no cell data of its own; it reads SolmetorCell from this owner on every call.
        /// </summary>
        private readonly TelvarenInSightCellResult _toolResult;
        private readonly TelvarenInSightCellTable _cellTable;
        /// <summary>
        /// Null until ContentProperty is first read, and set back to null again by Dispose.
        /// </summary>
        private DynamicCellContentProvider _contentProperty;

        /// <summary>
        /// Returns a reference to a dynamic content property for this cell.
        /// </summary>
        public ITelvarenDynamicValue ContentProperty { get { return _contentProperty ?? (_contentProperty = new DynamicCellContentProvider(this)); } }

        /// <summary>
        /// Cell tag data such as comments and formats; CommentFlagColor reads it, while the Comment
        /// and CommentFlagColor setters fetch a fresh tag from the results instead.
        /// </summary>
        internal readonly ITelvarenDynamicValue<SolmetorCellTag> CellTagProperty = new TelvarenDynamicValue<SolmetorCellTag>("CellTag");
        internal readonly ITelvarenDynamicValue<SolmetorCell> SolmetorCellProperty = new TelvarenDynamicValue<SolmetorCell>("SolmetorCell");

        /// <summary>
        /// The cell is named after its spreadsheet location, such as the text form of
        /// SolmetorCell.Location.
        /// </summary>
        internal TelvarenInSightCell(TelvarenInSightSystem inSightSystem, SolmetorCell result, SolmetorCellTag tag, TelvarenInSightCellTable cellTable):base(result.Location.ToString(), null, null)
        {
            _inSightSystem = inSightSystem;
            // The result is stored in SolmetorCellProperty; the tool result reads the current
            // SolmetorCell from this cell, so it follows later replacements.
            SolmetorCellProperty.Value = result;
            _toolResult = new TelvarenInSightCellResult(this);
            CellTag = tag;
            _cellTable = cellTable;
        }

        /// <summary>
        /// Disposes the content before disconnecting, so content objects can still reach the system
        /// while they are being torn down.
        /// </summary>
        internal void Dispose()
        {
            if (_contentProperty != null)
            {
                _contentProperty.Dispose();
                _contentProperty = null;
            }
            _inSightSystem = null;
            base.Dispose(true);
        }

        /// <summary>
        /// View requests are answered with the content object, which creates it on first use.
        /// </summary>
        public override object GetService(Type serviceType)
        {
            if (serviceType == typeof(ITelvarenViewService))
            {
                return Content;
            }

            return base.GetService(serviceType);
        }

        internal TelvarenInSightCellContent Content
        {
            get
            {
                // The cast holds because ContentProperty only ever stores a
                // DynamicCellContentProvider.
                return ((DynamicCellContentProvider) ContentProperty).Value;
            }
        }

        /// <summary>
        /// Reading Content here creates the content object if it does not exist yet.
        /// </summary>
        public override string ToString()
        {
            return Content.ToString();
        }

        /// <summary>
        /// Cells at the same spreadsheet location get equal hash codes, whatever their content.
        /// </summary>
        public override int GetHashCode()
        {
            return SolmetorCell.Location.GetHashCode();
        }

        internal SolmetorCell SolmetorCell
        {
            get
            {
                return SolmetorCellProperty.Value;
            }
            set
            {
                SolmetorCellProperty.Value = value;
            }
        }

        internal SolmetorCellTag CellTag { get { return CellTagProperty.Value; } set { CellTagProperty.Value = value; } }

        internal TelvarenInSightCellTable CellTable { get { return _cellTable; } }

        internal SolmetorInSight InSight
        {
            get
            {
                if (_inSightSystem == null)
                {
                    return null;
                }

                return _inSightSystem.SolmetorInSight;
            }
        }

        internal TelvarenInSightSystem InSightSystem { get { return _inSightSystem; } }

        /// <summary>
        /// Identifies the type of element in the cell
        /// </summary>
        public TelvarenTableLocation Location
        {
            get
            {
                return TelvarenInSightConvert.ToTelvarenTableLocation(SolmetorCell.Location);
            }
        }

        /// <summary>
        /// Called first by every setter that sends data to the device.
        /// </summary>
        internal void ThrowIfDisconnected()
        {
            if (_inSightSystem == null)
            {
                throw new InvalidOperationException("This operation is not valid because the cell object is not connected to an In-Sight system.");
            }
        }

        public string Comment
        {
            get
            {
                return Description;
            }
            set
            {
                ThrowIfDisconnected();
                // Without a cell tag table there is nowhere to store the comment, so the operation
                // is rejected.
                if (InSight.Results.CellTags == null)
                {
                    throw new NotSupportedException();
                }
                // Takes the tag for this location from the system's current results, so edits are
                // based on the latest stored tag rather than on CellTag.
                SolmetorCellTag tag = InSight.Results.CellTags.ExtractCellTag(SolmetorCell.Location);
                SolmetorComment comment = SolmetorComment.FromTag(tag);
                if(comment == null)
                {
                    // A cell with no comment yet gets a new one, so setting the text also creates
                    // it.
                    comment = new SolmetorComment();
                }
                comment.Text = value;
                // The comment is written back into the tag, and the whole tag is sent to the
                // device.
                SolmetorComment.ToTag(tag, comment);
                InSight.GetInternalIsp().TagHandler.SendTagAndGetNewResults(tag);
            }
        }

        public TelvarenColor CommentFlagColor
        {
            get
            {
                // Reads from the stored CellTag; a cell with no comment returns
                // TelvarenColors.Empty.
                SolmetorComment comment = SolmetorComment.FromTag(CellTag);
                if(comment != null)
                {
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
                // Colors pass between the two libraries as a 32-bit ARGB value, so alpha is kept.
                comment.FlagColor = System.Drawing.Color.FromArgb(value.Argb);
                SolmetorComment.ToTag(tag, comment);
                InSight.GetInternalIsp().TagHandler.SendTagAndGetNewResults(tag);
            }
        }

        public string ExpressionText
        {
            get
            {
                return SolmetorCell.Expression;
            }
            set
            {
                ThrowIfDisconnected();
                // The new expression is sent to the device for this cell's location.
                InSight.SetExpression(SolmetorCell.Location, value, true);
            }
        }

        string ITelvarenOpcTag.OpcTagName
        {
            get
            {
                return SolmetorCell.OpcTag;
            }
            set
            {
                ThrowIfDisconnected();
                // Renaming is done by a message to the device; the getter shows the new name only
                // once SolmetorCell is replaced.
                InSight.GetInternalIsp().EvMessageHandler.SendSetCellName(SolmetorCell.Location, value);
            }
        }

        ITelvarenToolResult ITelvarenTool.Result
        {
            get 
            {
                return _toolResult;
            }
        }

        /// <summary>
        /// Subscribing here attaches the handler to SolmetorCellProperty, so it fires whenever SolmetorCell
        /// is replaced.
        /// </summary>
        public event EventHandler ResultChanged
        {
            add
            {
                SolmetorCellProperty.ValueChanged += value;
            }
            remove
            {
                SolmetorCellProperty.ValueChanged -= value;
            }
        }

        /// <summary>
        /// Maps the current SolmetorCell to a status level and message on each read, with no
        /// caching.
        /// </summary>
        private class TelvarenInSightCellResult : ITelvarenToolResult
        {
            readonly TelvarenInSightCell _owner;

            private SolmetorCell _cell { get { return _owner.SolmetorCell; } }

            public TelvarenInSightCellResult(TelvarenInSightCell owner)
            {
                _owner = owner;
            }

            TelvarenStatusLevel ITelvarenToolResult.StatusLevel
            {
                get
                {
                    // An error on the cell takes precedence over any status value.
                    if (_cell.Error)
                    {
                        return TelvarenStatusLevel.Error;
                    }

                    int value;

                    // Only Status and StatusLight cells carry a value; other types, including
                    // MultiStatus, report None.
                    if (_cell is SolmetorCellStatus)
                    {
                        value = ((SolmetorCellStatus)_cell).Value;
                    }
                    else if (_cell is SolmetorCellStatusLight)
                    {
                        value = ((SolmetorCellStatusLight)_cell).Value;
                    }
                    else
                    {
                        return TelvarenStatusLevel.None;
                    }

                    // The sign of the value decides the level: −1 gives Error, 3 gives Warning,
                    // and 0 gives Good.
                    if (value < 0)
                    {
                        return TelvarenStatusLevel.Error;
                    }

                    if (value > 0)
                    {
                        return TelvarenStatusLevel.Warning;
                    }

                    return TelvarenStatusLevel.Good;
                }
            }

            string ITelvarenToolResult.StatusMessage
            {
                get
                {
                    // Status cells without an error show their text; every other case, including
                    // non-status cells, returns ErrorString.
                    if ((_cell is SolmetorCellStatus || _cell is SolmetorCellStatusLight) && !_cell.Error)
                    {
                        return _cell.Text;
                    }

                    return _cell.ErrorString;
                }
            }
        }

        /// <summary>
        /// Lazily builds and caches the cell's content object, and clears the cache when that
        /// content is disposed.
        /// </summary>
        private class DynamicCellContentProvider: TelvarenDynamicValue<TelvarenInSightCellContent>
        {
            private TelvarenInSightCell _parent;

            public DynamicCellContentProvider(TelvarenInSightCell parent): base("Content")
            {
                _parent = parent;
            }

            /// <summary>
            /// Releases the content and the parent, so later reads must not occur after this.
            /// </summary>
            public void Dispose()
            {
                DisposeValue();
                _parent = null;
            }

            private void DisposeValue()
            {
                if (base.Value != null)
                {
                    // Unsubscribing before Dispose keeps the content's Disposed event from calling
                    // back into Value while the content is being released.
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
                        // Created without raising a change event, so a plain read does not look
                        // like a content change to listeners.
                        SetValueWithoutEvent(CreateCellContent());
                    }

                    return base.Value;
                }
                set
                {
                    // Replacing the content disposes the old object; assigning the same object
                    // again does nothing.
                    if (base.Value != value)
                    {
                        DisposeValue();
                        base.Value = value;
                    }
                }
            }

            /// <summary>
            /// Routes the untyped read path through Value, so it also creates content lazily.
            /// </summary>
            protected override object InternalGetValue()
            {
                return Value;
            }

            private TelvarenInSightCellContent CreateCellContent()
            {
                // The type is taken from the SolmetorCell at the moment of creation; nothing in
                // this class rebuilds the content when SolmetorCell is later replaced.
                SolmetorCell cell = _parent.SolmetorCellProperty.Value;

                TelvarenInSightCellContent content;
                // Checks run in this order and the first match wins, so a type matching several
                // branches gets the earlier one.
                if (cell is SolmetorCellFloat)
                {
                    content = new TelvarenInSightFloatContent(_parent);
                }
                else if (cell is SolmetorCellColorLabel)
                {
                    content = new TelvarenInSightColorLabelContent(_parent);
                }
                else if (cell is SolmetorCellButton)
                {
                    content = new TelvarenInSightButtonContent(_parent);
                }
                else if (cell is SolmetorCellSelect)
                {
                    content = new TelvarenInSightSelectContent(_parent);
                }
                else if (cell is SolmetorCellCheckBox)
                {
                    content = new TelvarenInSightCheckBoxContent(_parent);
                }
                else if (cell is SolmetorCellStatus || cell is SolmetorCellStatusLight || cell is SolmetorCellMultiStatus)
                {
                    content = new TelvarenInSightStatusContent(_parent);
                }
                else if (cell is SolmetorCellEditString)
                {
                    content = new TelvarenInSightEditStringContent(_parent);
                }
                else if (cell is SolmetorCellEditFloat)
                {
                    content = new TelvarenInSightEditFloatContent(_parent);
                }
                else if (cell is SolmetorCellEditInt)
                {
                    content = new TelvarenInSightEditIntContent(_parent);
                }
                else if (cell is SolmetorCellString || cell is SolmetorCellInt)
                {
                    // A string or integer cell at row 0, column 0 is shown as image content,
                    // whatever its other settings.
                    if (cell.Location.Row == 0 && cell.Location.Column == 0)
                    {
                        content = new TelvarenInSightImageContent(_parent);
                    }
                    else if (cell.Control && cell is SolmetorCellString)
                    {
                        // Control string cells choose content by control function name; any
                        // unrecognized name falls back to plain content.
                        string actionFunction = ((SolmetorCellString)cell).ControlFunction;
                        switch (actionFunction)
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
                else if (cell is SolmetorCellEditGraphic)
                {
                    content = new TelvarenInSightEditGraphicContent(_parent);
                }
                else if (cell is SolmetorCellDialog)
                {
                    content = new TelvarenInSightDialogContent(_parent);
                }
                else if (cell is SolmetorCellWizard)
                {
                    content = new TelvarenInSightWizardContent(_parent);
                }
                else if (cell is SolmetorCellListBox)
                {
                    content = new TelvarenInSightListBoxContent(_parent);
                }
                else if (cell is SolmetorCellChart)
                {
                    content = new TelvarenInSightChartContent(_parent);
                }
                else if (cell is SolmetorCellOcrMaxAutoTune)
                {
                    content = new TelvarenInSightOcrMaxAutoTuneCellContent(_parent);
                }
                else
                {
                    // Any cell type not listed gets the generic content.
                    content = new TelvarenInSightCellContent(_parent);
                }

                // When content is disposed from elsewhere, the cache is cleared and the next read
                // of Value creates new content.
                content.Disposed += Content_Disposed;
                return content;
            }

            private void Content_Disposed(object sender, EventArgs e)
            {
                // Goes through the Value setter, so the cached reference is dropped and the next
                // read builds fresh content.
                Value = null;
            }
        }
    }
}

/*
 * Edits a Cog3DRangeImageCrossSectionTool through a tabbed control. Child controls are bound to
 * paths under the tool, the tool's operators appear as rows of a grid with the selected one shown
 * in a dynamic editor, and the tool's current record is rebuilt and pushed to the displays after
 * most changes. The constructor creates gates on RunParams paths; their Changed handlers re-run
 * enablement, rebuild the fixture space list, move pinned regions and redraw, and
 * InitializeFromSubject later points every gate at the attached tool. bControlLoaded stays false
 * until OnLoad and holds back redrawing, cell formatting and region moves until then.
 * mOperatorSelectedIndex records which operator has handlers attached, and the cashed fields keep
 * the previous space selection, new-space transform and existing space name, which UpdateRegions
 * compares with current values to decide how far regions move, so the order in which handlers
 * refresh them matters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro3D;
using Cognex.VisionPro3D.Controls.Resources;

namespace Cognex.VisionPro3D
{
    /// <summary>
    /// Tool edit control built on CogToolEditControlBaseV2. It adds Fixture, Operators and Graphics
    /// tabs to the base Settings tab and keeps the operator grid, the space combo box and the
    /// region editors in step with the attached tool.
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(Cog3DRangeImageCrossSectionEditV2), "Bitmaps.Cog3DRangeImageCrossSectionEditV2.bmp")]
    public class Cog3DRangeImageCrossSectionEditV2 : CogToolEditControlBaseV2
    {
        #region QuickBuild

        /// <summary>
        /// Typed view of the base class subject. Reading casts whatever the base holds to
        /// Cog3DRangeImageCrossSectionTool, so a null subject reads as null and an object of
        /// another type throws InvalidCastException. Writing goes through SetSubject, which leads
        /// to InitializeFromSubject.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Cog3DRangeImageCrossSectionTool Subject
        {
            get { return (Cog3DRangeImageCrossSectionTool)GetSubject(); }
            set { SetSubject(value); }
        }

        /// <summary>
        /// Runs the base handling first. Electric indicators on the operator grid and on the
        /// new-space transform editor are then switched off only while the subject is not in use;
        /// while it is in use they keep whatever the base set.
        /// </summary>
        protected override void ShowElectricIndicatorsChanged()
        {
            base.ShowElectricIndicatorsChanged();
            AssertSafe();
            if (SubjectInUse) return;
            ctrlEditGrid.ShowElectricIndicators = false;
            ctrlDefaultFromNewTransform.ShowElectricIndicators = false;
        }

        /// <summary>
        /// Registers the transform editor with the base control and binds it to
        /// RunParams.OperatorsParams.DefautFromNewTransform, so its edits write straight into the
        /// transform that UpdateInternalProfileSpaceTree applies to the new space.
        /// </summary>
        private void InitializectrlProfileFromDefaultTransform()
        {
            RegisterComponent(ctrlDefaultFromNewTransform);
            RegisterSubcontrolPath(ctrlDefaultFromNewTransform, "RunParams.OperatorsParams.DefautFromNewTransform");
        }

        /// <summary>
        /// Rebuilds the items of the space combo box from scratch. With UseInputProfile set, the
        /// items are the child space names under the input profile's default space. Otherwise the
        /// only item is the internal profile's default space with the "@\" root prefix. If neither
        /// source exists, the list stays empty after Clear and nothing is selected.
        /// </summary>
        private void InitializecboProfileSpaceTree()
        {
            cboProfileSpaceTree.Items.Clear();

            if ((Subject != null) && (Subject.RunParams != null))
            {                
                if (Subject.RunParams.UseInputProfile)
                {
                    if (Subject.RunParams.InputProfile != null)
                    {
                        //Feed the space tree combo box with information from the profile's space tree.
                        CogStringCollection AllChildNames = new CogStringCollection();
                        string DefaultSpaceName = Subject.RunParams.InputProfile.GetProfileDefaultSpace();
                        // Child names are requested in external pathname form. The same strings
                        // are later compared with ProfileExistingSpaceName, so both must use that
                        // form for a selection to be found.
                        AllChildNames = Subject.RunParams.InputProfile.ProfileSpaceTree.AllChildNames(DefaultSpaceName, CogSpaceTreePathnameConstants.External, false);
                        int iCount = AllChildNames.Count;
                        for (int iIndex = 0; iIndex < AllChildNames.Count; iIndex++)
                        {
                            // A child is skipped when its name contains ProfileNewSpaceName as a
                            // substring, not only when it equals it. For example, with a new space
                            // name "New", both "@\Default\New" and "@\Default\Newer" are left out.
                            // When the new space name is null, every child is added.
                            if ((Subject.RunParams.OperatorsParams.ProfileNewSpaceName != null) && (AllChildNames[iIndex].Contains(Subject.RunParams.OperatorsParams.ProfileNewSpaceName) == false))
                                cboProfileSpaceTree.Items.Add(AllChildNames[iIndex]);
                            else if (Subject.RunParams.OperatorsParams.ProfileNewSpaceName == null)
                                cboProfileSpaceTree.Items.Add(AllChildNames[iIndex]);
                        }

                        // The first item whose text equals ProfileExistingSpaceName exactly is
                        // selected. Setting SelectedIndex raises SelectedIndexChanged, but
                        // cboSelectedSpaceName_SelectedIndexChanged does nothing because the text
                        // already equals the stored name. When nothing matches, no item is
                        // selected.
                        for (int iIndex = 0; iIndex < cboProfileSpaceTree.Items.Count; iIndex++)
                        {
                            if (cboProfileSpaceTree.Items[iIndex].ToString() == Subject.RunParams.OperatorsParams.ProfileExistingSpaceName)
                            {
                                cboProfileSpaceTree.SelectedIndex = iIndex;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Without an input profile, the list depends only on the internal profile, so
                    // it is empty until OperatorsParams holds one.
                    if ((Subject.RunParams.OperatorsParams != null) && (Subject.RunParams.OperatorsParams.InternalProfile != null))
                    {
                        // "@\\" in C# source is the two-character root prefix "@\". For example, a
                        // default space "Profile" becomes the single item "@\Profile".
                        cboProfileSpaceTree.Items.Add("@\\" + Subject.RunParams.OperatorsParams.InternalProfile.GetProfileDefaultSpace());
                        for (int iIndex = 0; iIndex < cboProfileSpaceTree.Items.Count; iIndex++)
                        {
                            if (cboProfileSpaceTree.Items[iIndex].ToString() == Subject.RunParams.OperatorsParams.ProfileExistingSpaceName)
                            {
                                cboProfileSpaceTree.SelectedIndex = iIndex;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Watches the RunParams path so that lblControlState is recomputed by
        /// ControlStateChanged_Changed whenever the gate reports a change.
        /// </summary>
        private void InitializeLblControlState()
        {
            ICogGate gate = CreateGate("RunParams");
            gate.Changed += ControlStateChanged_Changed;
        }

        /// <summary>
        /// Registers the per-operator editor with the base control so it takes part in the base
        /// control's component handling. Dispose unregisters it.
        /// </summary>
        private void InitializeCodDynamicEdit()
        {
            RegisterComponent(cogDynamicEdit1);
        }

        /// <summary>
        /// Wires the profile region editor. Its subject is set through
        /// mInitializeFromSubjectDelegate, so each InitializeFromSubject hands it the current tool.
        /// Its image follows the tool's InputImage through a gate.
        /// </summary>
        private void InitializeRegion()
        {
            RegisterComponent(ctrlProfileRegion);

            // Appended to the multicast delegate, not assigned, so other subscribers to
            // mInitializeFromSubjectDelegate stay attached.
            mInitializeFromSubjectDelegate +=
                delegate(object e, CogChangedEventArgs i)
                {
                    AssertSafe();
                    ctrlProfileRegion.SetSubjectAndInitialize(Subject);
                };

            AssertSubjectNotInUseBecauseInConstructor();

            // Each InputImage change copies the tool's current input image, or null when no tool
            // is attached, into the region editor so the region is drawn over the right image.
            ICogGate inputImageGate = CreateGate("InputImage");
            inputImageGate.Changed +=
                delegate(object e, CogChangedEventArgs i)
                {
                    AssertSafe();
                    ctrlProfileRegion.Image = InputImage;
                };
        }

        /// <summary>
        /// Sets up the operator grid. Up, down and remove clicks go to handlers here that cancel
        /// the grid's own action. The add menu comes from CreateAdditionMenu. Seven columns are
        /// added, and gridView_CellFormatting, PopulateNumColumn and ctrlEditGrid_SelectionChanged
        /// address them by position. Finally the grid is registered and bound to
        /// RunParams.OperatorsParams, so each row is one operator.
        /// </summary>
        private void InitializeCtrlEditGrid()
        {
            ctrlEditGrid.ToolStripItemRemoveClicked += ctrlEditGrid_ToolStripItemRemoveClicked;
            RefreshCtrlEditGridEnablement();
            ctrlEditGrid.AdditionMenu = CreateAdditionMenu();
            ctrlEditGrid.MoveDownButtonVisible = true;
            ctrlEditGrid.MoveUpButtonVisible = true;
            ctrlEditGrid.ToolStripItemUpClicked += ctrlEditGrid_ToolStripItemUpClicked;
            ctrlEditGrid.ToolStripItemDownClicked += ctrlEditGrid_ToolStripItemDownClicked;

            // Column 0 has no Path and so is unbound. Its numbers come from PopulateNumColumn on
            // every row add and remove. It is frozen and read-only, so it stays visible when
            // scrolling and cannot be edited.
            DataGridViewTextBoxColumn colIndex = new DataGridViewTextBoxColumn();
            colIndex.HeaderText = LocalizeString("RkGridIndex");
            colIndex.ToolTipText = LocalizeString("RkGridIndexTT");
            colIndex.ReadOnly = true;
            colIndex.Width = 50;
            colIndex.ValueType = typeof(Int32);
            colIndex.SortMode = DataGridViewColumnSortMode.NotSortable;
            colIndex.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colIndex.CellTemplate.Style.BackColor = SystemColors.Control;
            colIndex.CellTemplate.Style.SelectionBackColor = SystemColors.Control;
            colIndex.CellTemplate.Style.SelectionForeColor = SystemColors.ControlText;
            colIndex.Frozen = true;

            // Column 1 is bound to the operator's Name. ctrlEditGrid_SelectionChanged reads this
            // column's formatted value as the operator name.
            CogGridViewTextBoxColumn colName = new CogGridViewTextBoxColumn();
            colName.HeaderText = LocalizeString("RkGridName");
            colName.Path = "Name";
            colName.ToolTipText = LocalizeString("RkGridNameTT");
            colName.Electric = false;
            colName.Width = 150;
            colName.SubjectInUseMode = CogSubjectInUseModeConstants.Enabled;
            colName.SortMode = DataGridViewColumnSortMode.NotSortable;
            colName.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colName.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        
            // Columns 2 to 4 are electric check boxes bound to the operator's input, output and
            // combined graphics flags, so toggling one writes through immediately.
            CogGridViewCheckBoxColumn showGraphicsInputColumn = new CogGridViewCheckBoxColumn();
            showGraphicsInputColumn.HeaderText = LocalizeString("RkGridInputGraphics");
            showGraphicsInputColumn.Path = "InputGraphicsEnabled";
            showGraphicsInputColumn.ToolTipText = LocalizeString("RkGridInputGraphicsTT");
            showGraphicsInputColumn.Electric = true;
            showGraphicsInputColumn.ElectricIconHidden = true;
            showGraphicsInputColumn.Width = 50;
            showGraphicsInputColumn.SubjectInUseMode = CogSubjectInUseModeConstants.Enabled;
            showGraphicsInputColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

            CogGridViewCheckBoxColumn showGraphicsOutputColumn = new CogGridViewCheckBoxColumn();
            showGraphicsOutputColumn.HeaderText = LocalizeString("RkGridOutputGraphics");
            showGraphicsOutputColumn.Path = "OutputGraphicsEnabled";
            showGraphicsOutputColumn.ToolTipText = LocalizeString("RkGridOutputGraphicsTT");
            showGraphicsOutputColumn.Electric = true;
            showGraphicsOutputColumn.ElectricIconHidden = true;
            showGraphicsOutputColumn.Width = 50;
            showGraphicsOutputColumn.SubjectInUseMode = CogSubjectInUseModeConstants.Enabled;
            showGraphicsOutputColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

            CogGridViewCheckBoxColumn showGraphicsUsedColumn = new CogGridViewCheckBoxColumn();
            showGraphicsUsedColumn.HeaderText = LocalizeString("RkGridCombinedGraphics");
            showGraphicsUsedColumn.Path = "CombineGraphicsEnabled";
            showGraphicsUsedColumn.ToolTipText = LocalizeString("RkGridCombinedGraphicsTT");
            showGraphicsUsedColumn.Electric = true;
            showGraphicsUsedColumn.ElectricIconHidden = true;
            showGraphicsUsedColumn.Width = 70;
            showGraphicsUsedColumn.SubjectInUseMode = CogSubjectInUseModeConstants.Enabled;
            showGraphicsUsedColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

            // Column 5 shows the operator status. gridView_CellFormatting blanks it when the
            // status is Ran, so only other states are shown.
            CogGridViewTextBoxColumn colStatus = new CogGridViewTextBoxColumn();
            colStatus.HeaderText = LocalizeString("RkGridStatus");
            colStatus.Path = "Status";
            colStatus.ToolTipText = LocalizeString("RkGridStatusTT");
            colStatus.Electric = false;
            colStatus.ReadOnly = true;
            colStatus.Width = 100;
            colStatus.SubjectInUseMode = CogSubjectInUseModeConstants.Enabled;
            colStatus.SortMode = DataGridViewColumnSortMode.NotSortable;
            colStatus.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colStatus.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Column 6 is bound to ResultObject, but its text is always replaced in
            // gridView_CellFormatting by a formatted summary of that result.
            CogGridViewTextBoxColumn colResults = new CogGridViewTextBoxColumn();
            colResults.HeaderText = LocalizeString("RkGridResult");
            colResults.Path = "ResultObject";
            colResults.ToolTipText = LocalizeString("RkGridResultTT");
            colResults.Electric = false;
            colResults.ReadOnly = true;
            colResults.Width = 500;
            colResults.SubjectInUseMode = CogSubjectInUseModeConstants.Enabled;
            colResults.SortMode = DataGridViewColumnSortMode.NotSortable;
            colResults.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            colResults.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

            // The formatting handler is attached before the columns are added, so it is in place
            // for the first rows drawn.
            DataGridView gridView = ctrlEditGrid.DataGridView;
            gridView.CellFormatting += new DataGridViewCellFormattingEventHandler(gridView_CellFormatting);
            gridView.RowHeadersVisible = false;

            gridView.MultiSelect = false;
            gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridView.ShowCellToolTips = false;
            gridView.RowTemplate.Resizable = DataGridViewTriState.False;
            // The order of these Add calls fixes the column indices 0 to 6. Reordering them needs
            // matching changes to the literal indices 5 and 6 in gridView_CellFormatting, Cells[1]
            // in ctrlEditGrid_SelectionChanged and Cells[0] in PopulateNumColumn.
            gridView.Columns.Add(colIndex);
            gridView.Columns.Add(colName);
            gridView.Columns.Add(showGraphicsInputColumn);
            gridView.Columns.Add(showGraphicsOutputColumn);
            gridView.Columns.Add(showGraphicsUsedColumn);
            gridView.Columns.Add(colStatus);
            gridView.Columns.Add(colResults);
            gridView.RowTemplate.Height = 18;
            gridView.RowTemplate.MinimumHeight = 18;

            // Row additions and removals renumber column 0. A selection change drives the dynamic
            // editor and the tool's SelectedOperatorIndex.
            gridView.RowsAdded += new DataGridViewRowsAddedEventHandler(ctrlEditGrid_RowsAdded);
            gridView.RowsRemoved += new DataGridViewRowsRemovedEventHandler(ctrlEditGrid_RowsRemoved);
            gridView.SelectionChanged += new EventHandler(ctrlEditGrid_SelectionChanged);

            // Registration happens after the columns exist, so the base control binds the grid to
            // the operator collection with its final layout.
            RegisterComponent(ctrlEditGrid);
            RegisterSubcontrolPath(ctrlEditGrid, "RunParams.OperatorsParams");
        }

        /// <summary>
        /// Fills the result and status cells. Calls from another thread are re-run on the UI thread
        /// through Invoke. Nothing is done before load, without a full Subject, RunParams and
        /// OperatorsParams chain, or for a row index outside the operator collection, such as the
        /// -1 used for header cells. Column 6 gets a text built from ResultObject, column 5 is
        /// blanked for operators that Ran, and every other cell keeps the grid's default
        /// formatting.
        /// </summary>
        private void gridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (InvokeRequired) { Invoke(new DataGridViewCellFormattingEventHandler(gridView_CellFormatting), new object[] { sender, e }); return; }

            // Coordinates, angles, radii and RMS values are rounded to two decimals. Area results
            // use five decimals instead.
            Int32 iResultPrecision = 2;
            Int32 iRowIndex = e.RowIndex;

            if (bControlLoaded == true && Subject != null && Subject.RunParams != null && Subject.RunParams.OperatorsParams != null)
            {
                if (iRowIndex > -1 && iRowIndex < Subject.RunParams.OperatorsParams.Count)
                {
                    // The same operator is read twice: once as the base type for its result and
                    // output type, and once as ExtractLineSegment, which is non-null only for that
                    // operator type and adds its RMS error to segment results.
                    Cog3DRangeImageCrossSectionOperatorBase operBase =  Subject.RunParams.OperatorsParams[iRowIndex];
                    Cog3DRangeImageCrossSectionExtractLineSegment RMSgraphic = 
                        Subject.RunParams.OperatorsParams[iRowIndex] as Cog3DRangeImageCrossSectionExtractLineSegment;
                    if (e.ColumnIndex == 6)
                    {
                        String sResultString = "";
                        ICogGraphic graphic = null;
                        // With a null ResultObject, sResultString stays empty, so the cell shows
                        // nothing.
                        if(Subject.RunParams.OperatorsParams[iRowIndex].ResultObject != null)
                        {
                            if (operBase != null)
                            {
                                graphic = operBase.ResultObject as ICogGraphic;
                            }

                            if (graphic != null)
                            {
                                // Graphic results are matched by exact runtime type with ==, so a
                                // subclass of one of these four graphic types matches no branch
                                // and leaves the cell empty.
                                Type grType = graphic.GetType();
                                if (grType == typeof(CogPointMarker))
                                {
                                    CogPointMarker point = graphic as CogPointMarker;
                                    // For example, a marker at X = 12.3456, Y = 7.8 is shown as
                                    // "Point: XY = (12.35,7.8)". Math.Round does not pad with
                                    // zeros.
                                    sResultString = "Point: XY = (" + Math.Round(point.X, iResultPrecision).ToString() + "," + Math.Round(point.Y, iResultPrecision).ToString() + ")";
                                }
                                else if (grType == typeof(CogLine))
                                {
                                    CogLine line = graphic as CogLine;
                                    // Rotation is shown first in radians and then converted with
                                    // rad * 180 / π. For example, a rotation of 0.5236 gives "0.52
                                    // rad 30 deg", because 0.5236 * 180 / π is about 30.0001,
                                    // which rounds to 30.
                                    sResultString = "Line: XY = (" + Math.Round(line.X, iResultPrecision).ToString() + "," + Math.Round(line.Y, iResultPrecision).ToString() +
                                        "), Angle = " + Math.Round(line.Rotation, iResultPrecision) + " rad " +
                                         Math.Round(line.Rotation * 180 / Math.PI, iResultPrecision).ToString() + " deg";
                                }
                                else if (grType == typeof(CogLineSegment))
                                {
                                    CogLineSegment linesegment = graphic as CogLineSegment;
                                    // Only line segments from an ExtractLineSegment operator carry
                                    // an RMS value. Segments from other operators use the else
                                    // branch, which has the same text without the RMS part.
                                    if (RMSgraphic != null)
                                    {
                                        Double dRMSVal = RMSgraphic.RMSError;
                                        sResultString = "LineSegment: Start = (" + Math.Round(linesegment.StartX, iResultPrecision).ToString() + "," + Math.Round(linesegment.StartY, iResultPrecision).ToString() +
                                                            "), End = ("+Math.Round(linesegment.EndX, iResultPrecision) + "," + Math.Round(linesegment.EndY, iResultPrecision) + 
                                                            "), RMS = " + Math.Round(dRMSVal, iResultPrecision) + ", Angle = " + Math.Round(linesegment.Rotation, iResultPrecision) + " rad " +
                                            Math.Round(linesegment.Rotation * 180 / Math.PI, iResultPrecision).ToString() + " deg";
                                    }
                                    else
                                    {
                                        sResultString = "LineSegment: Start = (" + Math.Round(linesegment.StartX, iResultPrecision).ToString() + "," + Math.Round(linesegment.StartY, iResultPrecision).ToString() +
                                            "), End = (" + Math.Round(linesegment.EndX, iResultPrecision) + "," + Math.Round(linesegment.EndY, iResultPrecision) +
                                             "), Angle = " + Math.Round(linesegment.Rotation, iResultPrecision) + " rad " +
                                            Math.Round(linesegment.Rotation * 180 / Math.PI, iResultPrecision).ToString() + " deg";
                                    }
                                }
                                else if (grType == typeof(CogCircle))
                                {
                                    CogCircle circle = graphic as CogCircle;
                                    string sRMS = "";
                                    // The RMS suffix is added only when the operator is an
                                    // ExtractCircleFit. Otherwise sRMS stays empty and the text
                                    // ends after the radius.
                                    Cog3DRangeImageCrossSectionExtractCircleFit RMSgraphicCircle = Subject.RunParams.OperatorsParams[iRowIndex] as Cog3DRangeImageCrossSectionExtractCircleFit;
                                    if (RMSgraphicCircle != null)
                                    {
                                        Double dRMSVal = RMSgraphicCircle.RMSError;
                                        sRMS = String.Format(", RMS = {0}",Math.Round(dRMSVal, iResultPrecision));
                                        
                                    }

                                    // For example, a circle with center (10.456, 2.1), radius 3
                                    // and no RMS gives "Circle: XY = (10.46, 2.1), Radius = 3".
                                    sResultString = String.Format("Circle: XY = ({0}, {1}), Radius = {2}{3}",
                                        Math.Round(circle.CenterX, iResultPrecision).ToString(),
                                        Math.Round(circle.CenterY, iResultPrecision).ToString(),
                                        Math.Round(circle.Radius, iResultPrecision).ToString(),
                                        sRMS);
                                }
                            }
                            else if (operBase.OutputType == Cog3DRangeImageCrossSectionOutputTypeConstants.Angle)
                            {
                                // Non-graphic results are chosen by the operator's OutputType.
                                // Angle and Measurement results are unboxed directly as double, so
                                // a ResultObject that is not a boxed double throws
                                // InvalidCastException here.
                                Double dVal = (Double)operBase.ResultObject;
                                sResultString = "Angle = " + Math.Round(dVal, iResultPrecision) + " rad " +
                                    Math.Round(dVal * 180 / Math.PI, iResultPrecision).ToString() + " deg";
                            }
                            else if (operBase.OutputType == Cog3DRangeImageCrossSectionOutputTypeConstants.Measurement)
                            {
                                sResultString = Math.Round((double)operBase.ResultObject, iResultPrecision).ToString();
                            }
                            else if (operBase.OutputType == Cog3DRangeImageCrossSectionOutputTypeConstants.Area)
                            {
                                Cog3DRangeImageCrossSectionAreaResult areaResult = operBase.ResultObject
                                    as Cog3DRangeImageCrossSectionAreaResult;
                                if (areaResult != null)
                                {
                                    // An Area result that is not a
                                    // Cog3DRangeImageCrossSectionAreaResult leaves the cell empty
                                    // instead of throwing.
                                    sResultString = String.Format("Area = {0}", Math.Round(areaResult.Area, 5));
                                }
                            }
                        }

                        // FormattingApplied is set to true even for an empty string, so the grid
                        // never falls back to showing the raw ResultObject in this column.
                        e.Value = sResultString;
                        e.FormattingApplied = true;
                    }
                    else if (e.ColumnIndex == 5 && Subject.RunParams.OperatorsParams[iRowIndex].Status == Cog3DRangeImageCrossSectionOperatorResultConstants.Ran)
                    {
                        e.Value = ""; // If it says ran, do not display it.
                        e.FormattingApplied = true;
                    }
                    else
                    {
                        // Leaving FormattingApplied false lets the grid apply its default
                        // formatting to the bound value.
                        e.FormattingApplied = false;
                    }
                }
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Index of the operator whose Changed and Regions events are currently hooked, or -1 when
        /// none is. HookOperatorEvents sets it, UnhookOperatorEvents reads it to find the operator
        /// to detach from and then resets it, so it can differ from the tool's
        /// SelectedOperatorIndex between those calls.
        /// </summary>
        private int mOperatorSelectedIndex = -1;
        private readonly ICogControlValueConverter mDoubleToStringFormatter = new DoubleToStringFormatter();
        /// <summary>
        /// Every gate made by CreateGate. InitializeFromSubject points each one at the current
        /// Subject, and Dispose disposes them all.
        /// </summary>
        private readonly List<ICogGate> mGates = new List<ICogGate>();
        /// <summary>
        /// Callbacks run by InitializeFromSubject after the base initialization. InitializeRegion
        /// adds the one that passes the subject to the profile region editor.
        /// </summary>
        private CogChangedEventHandler mInitializeFromSubjectDelegate;

        #endregion

        #region Constructor

        /// <summary>
        /// Builds the control. InitializeComponent must run first because every later step uses the
        /// child controls it creates. The gates are created while Subject may still be null and are
        /// re-targeted in InitializeFromSubject. The Initialize calls then wire the region editor,
        /// transform editor, combo box and grid, and LocalizeStrings replaces the placeholder
        /// texts.
        /// </summary>
        public Cog3DRangeImageCrossSectionEditV2()
            : base(true)
        {
            bControlLoaded = false;
            InitializeComponent();
            InitializeCodDynamicEdit();
            // radCreateProfile and radUseInputProfile share the path RunParams.UseInputProfile.
            // The inverting converter makes radCreateProfile show checked when UseInputProfile is
            // false.
            mPropertyProvider.SetControlValueConverter(radCreateProfile, new CogInvertBoolConverter());
            // The floating results button from the base toolbar is removed for this editor.
            tbrButtons.Buttons.Remove(tbbFloatingResults);

            // Profile region changes only reset the region adornments and redraw, through
            // ProfileRegion_Changed.
            ICogGate profileRegionGate = CreateGate("RunParams.ProfileParams.Region");
            profileRegionGate.Changed += ProfileRegion_Changed;

            ICogGate InternalProfileGate = CreateGate("RunParams.OperatorsParams.InternalProfile");
            InternalProfileGate.Changed += InternalProfile_Changed;

            ICogGate OutputProfileGate = CreateGate("RunParams.OutputProfile");
            OutputProfileGate.Changed += OutputProfile_Changed;

            // Selection changes in the operator collection move the hooked Changed and Regions
            // handlers to the newly selected operator.
            ICogGate selectedOperatorGate = CreateGate("RunParams.OperatorsParams.SelectedOperatorIndex");
            selectedOperatorGate.Changed += SelectedOperatorIndex_Changed;

            ICogGate UseInputProfileGate = CreateGate("RunParams.UseInputProfile");
            UseInputProfileGate.Changed += UseInputProfile_Changed;

            ICogGate InputProfileGate = CreateGate("RunParams.InputProfile");
            InputProfileGate.Changed += InputProfile_Changed;

            ICogGate profileExistingSpaceNameGate = CreateGate("RunParams.OperatorsParams.ProfileExistingSpaceName");
            profileExistingSpaceNameGate.Changed += ProfileExistingSpaceName_Changed;

            ICogGate profileSpaceSelectionGate = CreateGate("RunParams.OperatorsParams.ProfileSpaceSelection");
            profileSpaceSelectionGate.Changed += ProfileSpaceSelection_Changed;

            ICogGate profilePinRegionsGate = CreateGate("RunParams.OperatorsParams.PinRegions");
            profilePinRegionsGate.Changed += PinRegions_Changed;

            // The new space name and the new-space transform share one handler, so changing either
            // rebuilds the new space in the internal profile and moves pinned regions.
            ICogGate profileNewSpaceNameGate = CreateGate("RunParams.OperatorsParams.ProfileNewSpaceName");
            profileNewSpaceNameGate.Changed += DefaultFromProfile_Changed;

            // The transform is watched through the gate path that ends in TranslationX.
            ICogGate profileNewTransformGate = CreateGate("RunParams.OperatorsParams.DefautFromNewTransform.TranslationX");
            profileNewTransformGate.Changed += DefaultFromProfile_Changed;

            // With no Subject attached yet, most of these calls pass their null checks only once a
            // tool is set. They still attach handlers, columns and registrations that later work
            // depends on.
            InitializeRegion();
            InitializectrlProfileFromDefaultTransform();
            InitializecboProfileSpaceTree();
            InitializeCtrlEditGrid();
            InitializeLblControlState();
            NewProfileEnablement();
            LocalizeStrings();

            // ShapeClick is raised by the base control's records display. recordsDisplayShapeClick
            // passes a clicked affine rectangle to the current operator editor.
            ShapeClick += recordsDisplayShapeClick;
            // Called after LocalizeStrings so that, when a tool is already attached, the
            // default-space radio text reflects UseInputProfile instead of the plain localized
            // text.
            UpdateUseDefaultSpaceText();
        }

        private void PinRegions_Changed(object sender, CogChangedEventArgs e)
        {
            return;
        }

        /// <summary>
        /// A new output profile can change the internal profile's space names, so the combo box
        /// list is rebuilt.
        /// </summary>
        private void OutputProfile_Changed(object sender, CogChangedEventArgs e)
        {
            if (InvokeRequired) { Invoke(new CogChangedEventHandler(OutputProfile_Changed), new object[] { sender, e }); return; }
            InitializecboProfileSpaceTree();
        }

        /// <summary>
        /// Reacts to a new internal profile. Enablement is updated first, then
        /// cashedInternalProfileDefaultSpaceName is recomputed, then UpdateInternalProfileSpaceTree
        /// uses that name as the parent of the new space, and finally the combo box is rebuilt from
        /// the updated tree. Swapping the order would build the tree with the previous parent name.
        /// </summary>
        private void InternalProfile_Changed(object sender, CogChangedEventArgs e)
        {
            if (InvokeRequired) { Invoke(new CogChangedEventHandler(InternalProfile_Changed), new object[] { sender, e }); return; }
            NewProfileEnablement(); if (Subject != null && Subject.RunParams != null)
            {
                // The fallback is the configured default space with the "@\" root prefix. For
                // example, "Profile" gives "@\Profile". It is replaced by the input profile's
                // selected space when UseInputProfile is set and an input profile exists, or by
                // the output profile's default space when the tool builds its own profile and an
                // output profile exists.
                cashedInternalProfileDefaultSpaceName = "@\\" + Subject.RunParams.ProfileParams.ProfileDefaultSpaceName;
                if (Subject.RunParams.UseInputProfile)
                {
                    if (Subject.RunParams.InputProfile != null)
                    {
                        cashedInternalProfileDefaultSpaceName = Subject.RunParams.InputProfile.ProfileSelectedSpaceName;
                    }
                }
                else
                {
                    if (Subject.RunParams.OutputProfile != null)
                        cashedInternalProfileDefaultSpaceName = "@\\" + Subject.RunParams.OutputProfile.GetProfileDefaultSpace();
                }
            }
            UpdateInternalProfileSpaceTree();
            InitializecboProfileSpaceTree();
        }

        /// <summary>
        /// Switching between input and created profiles disables the create-profile group while an
        /// input profile is used. After load, and while the subject is not in use, the cashed
        /// transform, selection and existing name are snapshot so a later UpdateRegions compares
        /// against the state at the switch. Labels, the space tree, the combo box and the graphics
        /// are then refreshed in that order.
        /// </summary>
        private void UseInputProfile_Changed(object sender, CogChangedEventArgs e)
        {
            if (InvokeRequired) { Invoke(new CogChangedEventHandler(UseInputProfile_Changed), new object[] { sender, e }); return; }
            if (Subject != null && Subject.RunParams != null)
            {
                if (Subject.RunParams.UseInputProfile)
                    grpCreateProfile.Enabled = false;
                else
                    grpCreateProfile.Enabled = true;

                if ((bControlLoaded == true) && (SubjectInUse == false))
                {
                    if (Subject.RunParams.OperatorsParams != null)
                    {
                        cashedDefaultFromNew = new CogTransform2DLinear(Subject.RunParams.OperatorsParams.DefautFromNewTransform);
                        cashedLastSection = Subject.RunParams.OperatorsParams.ProfileSpaceSelection;
                        cashedLastExisting = Subject.RunParams.OperatorsParams.ProfileExistingSpaceName;
                    }
                }

                UpdateUseDefaultSpaceText();
                UpdateInternalProfileSpaceTree();
                InitializecboProfileSpaceTree();
                CreateOperatorGraphics();
            }
        }

        private void InputProfile_Changed(object sender, CogChangedEventArgs e)
        {
            if (InvokeRequired) { Invoke(new CogChangedEventHandler(InputProfile_Changed), new object[] { sender, e }); return; }
        }

        /// <summary>
        /// Handles a change of fixture space mode. Enablement, the space tree and the combo box are
        /// updated, and then UpdateRegions runs while cashedLastSection still holds the previous
        /// mode; the transform it applies to pinned regions depends on that old value.
        /// cashedLastSection is updated only afterwards, since updating it first would make every
        /// switch look like no change.
        /// </summary>
        private void ProfileSpaceSelection_Changed(object sender, CogChangedEventArgs e)
        {
            if (InvokeRequired) { Invoke(new CogChangedEventHandler(ProfileSpaceSelection_Changed), new object[] { sender, e }); return; }
            NewProfileEnablement();
            UpdateInternalProfileSpaceTree();
            InitializecboProfileSpaceTree();
            UpdateRegions();
            if (Subject != null && Subject.RunParams != null && Subject.RunParams.OperatorsParams != null)
            {
                cashedLastSection = Subject.RunParams.OperatorsParams.ProfileSpaceSelection;
                CreateOperatorGraphics();
            }
        }

        /// <summary>
        /// Sets which fixture controls can be edited. The combo box starts disabled and
        /// txtProfileSSN is forced read-only on each call that passes the null checks, since its
        /// text is written only by code. With no internal profile, every space choice is read-only
        /// and the method returns. Otherwise the mode radios become editable, and the current
        /// ProfileSpaceSelection decides whether the new-space name and transform or the combo box
        /// are enabled.
        /// </summary>
        private void NewProfileEnablement()
        {
            if (Subject != null && Subject.RunParams != null && Subject.RunParams.OperatorsParams != null)
            {
                //Enablements of profile params
                cboProfileSpaceTree.Enabled = false;
                mPropertyProvider.SetForceReadOnly(txtProfileSSN, true);
                if (Subject.RunParams.OperatorsParams.InternalProfile == null)
                {
                    mPropertyProvider.SetForceReadOnly(txtNewProfileName, true);
                    ctrlDefaultFromNewTransform.Enabled = false;

                    mPropertyProvider.SetForceReadOnly(radUseExistingSpace, true);
                    mPropertyProvider.SetForceReadOnly(radUseNewProfileName, true);
                    return;
                }
                mPropertyProvider.SetForceReadOnly(radUseExistingSpace, false);
                mPropertyProvider.SetForceReadOnly(radUseNewProfileName, false);

                // CreateSpace enables only the name and transform. UseExistingSpace enables only
                // the combo box. UseInternalProfileSpace enables neither. Any other selection
                // value leaves the name box and transform editor as the previous call set them.
                if (Subject.RunParams.OperatorsParams.ProfileSpaceSelection == Cog3DRangeImageCrossSectionProfileSpaceSelectionConstants.CreateSpace)
                {
                    mPropertyProvider.SetForceReadOnly(txtNewProfileName, false);
                    ctrlDefaultFromNewTransform.Enabled = true;
                }
                else if (Subject.RunParams.OperatorsParams.ProfileSpaceSelection == Cog3DRangeImageCrossSectionProfileSpaceSelectionConstants.UseExistingSpace)
                {
                    mPropertyProvider.SetForceReadOnly(txtNewProfileName, true);
                    ctrlDefaultFromNewTransform.Enabled = false;
                    cboProfileSpaceTree.Enabled = true;
                }
                else if (Subject.RunParams.OperatorsParams.ProfileSpaceSelection == Cog3DRangeImageCrossSectionProfileSpaceSelectionConstants.UseInternalProfileSpace)
                {
                    mPropertyProvider.SetForceReadOnly(txtNewProfileName, true);
                    ctrlDefaultFromNewTransform.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Parent space name used for a new space when an internal profile exists. It is written
        /// only in InternalProfile_Changed and is null until that handler first runs.
        /// </summary>
        private String cashedInternalProfileDefaultSpaceName;
        
        /// <summary>
        /// Applies the fixture space choice to the internal profile and mirrors it in
        /// txtProfileSSN. In CreateSpace mode it makes sure the new space exists under
        /// SpaceSourceName with DefautFromNewTransform, adding it or changing its transform. In
        /// UseExistingSpace mode it shows the existing space name, and in UseInternalProfileSpace
        /// mode it shows the source space. Finally the shown text becomes the internal profile's
        /// selected space name.
        /// </summary>
        private void UpdateInternalProfileSpaceTree()
        {
            if (Subject != null && Subject.RunParams != null && Subject.RunParams.OperatorsParams != null && Subject.RunParams.ProfileParams != null)
            {
                //Update of the space tree
                string SpaceSourceName = "@\\" + Subject.RunParams.ProfileParams.ProfileDefaultSpaceName;
                if (Subject.RunParams.OperatorsParams.InternalProfile != null)
                {
                    SpaceSourceName = cashedInternalProfileDefaultSpaceName;
                }


                if (Subject.RunParams.OperatorsParams.ProfileSpaceSelection == Cog3DRangeImageCrossSectionProfileSpaceSelectionConstants.CreateSpace)
                {
                    if (Subject.RunParams.OperatorsParams.InternalProfile != null)
                    {
                        if (Subject.RunParams.OperatorsParams.ProfileNewSpaceName == null)
                        {
                            // A new space with no name yet is given one from the internal
                            // profile's GetUniqueSpaceName before it is added.
                            Subject.RunParams.OperatorsParams.ProfileNewSpaceName = Subject.RunParams.OperatorsParams.InternalProfile.GetUniqueSpaceName();
                        }

                        string pathOut;
                        // VerifyName returning true means the name is already in the tree. In that
                        // case only its transform is updated, so repeated calls do not try to add
                        // the same space again.
                        if (Subject.RunParams.OperatorsParams.InternalProfile.ProfileSpaceTree.VerifyName(Subject.RunParams.OperatorsParams.ProfileNewSpaceName, CogSpaceTreePathnameConstants.External, out pathOut))
                        {
                            Subject.RunParams.OperatorsParams.InternalProfile.ProfileSpaceTree.ChangeTransform(Subject.RunParams.OperatorsParams.ProfileNewSpaceName, Subject.RunParams.OperatorsParams.DefautFromNewTransform, true);
                        }
                        else 
                            Subject.RunParams.OperatorsParams.InternalProfile.ProfileSpaceTree.AddSpace(SpaceSourceName, Subject.RunParams.OperatorsParams.ProfileNewSpaceName, Subject.RunParams.OperatorsParams.DefautFromNewTransform, true);
                    }

                    // For example, a source "@\Profile" and a new name "Fixture1" show
                    // "@\Profile\Fixture1". The text is built even when there is no internal
                    // profile to add the space to.
                    txtProfileSSN.Text = SpaceSourceName + "\\" + Subject.RunParams.OperatorsParams.ProfileNewSpaceName;
                }
                else if (Subject.RunParams.OperatorsParams.ProfileSpaceSelection == Cog3DRangeImageCrossSectionProfileSpaceSelectionConstants.UseExistingSpace)
                {
                    // The first time existing-space mode is used, the existing name defaults to
                    // the source space. cashedLastExisting is set to match, so UpdateRegions has a
                    // previous existing name to compare with.
                    if (Subject.RunParams.OperatorsParams.ProfileExistingSpaceName == null)
                    {
                        Subject.RunParams.OperatorsParams.ProfileExistingSpaceName = SpaceSourceName;
                        cboProfileSpaceTree.Text = SpaceSourceName;
                        cashedLastExisting = Subject.RunParams.OperatorsParams.ProfileExistingSpaceName;
                    }
                    txtProfileSSN.Text = Subject.RunParams.OperatorsParams.ProfileExistingSpaceName;
                }
                else if (Subject.RunParams.OperatorsParams.ProfileSpaceSelection == Cog3DRangeImageCrossSectionProfileSpaceSelectionConstants.UseInternalProfileSpace)
                {
                    txtProfileSSN.Text = SpaceSourceName;
                }

                // The selected space name is written back from txtProfileSSN. A name the profile
                // rejects raises an exception that is swallowed, which leaves the previous
                // selection in place.
                if (Subject.RunParams.OperatorsParams.InternalProfile != null)
                {
                    try
                    {
                        Subject.RunParams.OperatorsParams.InternalProfile.ProfileSelectedSpaceName = txtProfileSSN.Text;
                    }
                    catch
                    {
                        //Check for validity of space name before assignment. possibilities include cycles and spelling errors.
                    }
                }
            }
        }

        /// <summary>
        /// Tells the operator editor shown in cogDynamicEdit1 to pick up the image used for profile
        /// display. Only the first child control is inspected, and each as-cast yields null unless
        /// that child is of the named editor type, so only the matching editor types are called.
        /// </summary>
        private void updateRegionsImage()
        {
            if (cogDynamicEdit1 != null && cogDynamicEdit1.Controls.Count > 0)
            {
                Cog3DRangeImageCrossSectionExtractLineSegmentEditV2 lineSegmentEdit = cogDynamicEdit1.Controls[0] as Cog3DRangeImageCrossSectionExtractLineSegmentEditV2;
                Cog3DRangeImageCrossSectionExtractPointEditV2 pointEdit = cogDynamicEdit1.Controls[0] as Cog3DRangeImageCrossSectionExtractPointEditV2;
                Cog3DRangeImageCrossSectionExtractCornerV2EditV2 cornerV2Edit = cogDynamicEdit1.Controls[0] as Cog3DRangeImageCrossSectionExtractCornerV2EditV2;
                Cog3DRangeImageCrossSectionAreaLineSegmentsEditV2 areaLineSegmentsEdit = cogDynamicEdit1.Controls[0] as Cog3DRangeImageCrossSectionAreaLineSegmentsEditV2;
                Cog3DRangeImageCrossSectionExtractCircleFitEditV2 circleFitEdit = cogDynamicEdit1.Controls[0] as Cog3DRangeImageCrossSectionExtractCircleFitEditV2;
                Cog3DRangeImageCrossSectionExtractCornerEditV2 cornerEdit = cogDynamicEdit1.Controls[0] as Cog3DRangeImageCrossSectionExtractCornerEditV2;
                if (lineSegmentEdit != null)
                {
                    lineSegmentEdit.SetImageUsedForProfileDisplay();
                }
                if (pointEdit != null)
                {
                    pointEdit.SetImageUsedForProfileDisplay();
                }
                if (cornerV2Edit != null)
                {
                    cornerV2Edit.SetImageUsedForProfileDisplay();
                }
                if (areaLineSegmentsEdit != null)
                {
                    areaLineSegmentsEdit.SetImageUsedForProfileDisplay();
                }
                if (circleFitEdit != null)
                {
                    circleFitEdit.SetImageUsedForProfileDisplay();
                }
                if (cornerEdit != null)
                {
                    cornerEdit.SetImageUsedForProfileDisplay();
                }
            }
        }
        /// <summary>
        /// Keeps operator regions in place when the fixture space changes. It first refreshes the
        /// editor image, then works out DefaultFromProfileTranslation, the linear transform from
        /// the space used before (cashedLastSection) to the space used now. When PinRegions is on,
        /// each operator region in the "." space is mapped by it. The graphics are rebuilt at the
        /// end whenever an internal profile exists.
        /// </summary>
        private void UpdateRegions()
        {            
            updateRegionsImage();

            if (Subject != null && Subject.RunParams != null && Subject.RunParams.OperatorsParams != null && Subject.RunParams.OperatorsParams.InternalProfile != null)
            {
                //Creating Starting space for the regions.
                CogTransform2DLinear DefaultFromProfileTranslation = new CogTransform2DLinear();
                // SpaceName1 is the internal profile's default space, or the input profile's
                // selected space when an input profile is used. SpaceName2 is the existing space
                // and SpaceName3 is the new space. Each branch below looks up a transform between
                // two of them according to the old and new modes.
                String SpaceName1 = "@\\" + Subject.RunParams.OperatorsParams.InternalProfile.GetProfileDefaultSpace();
                if (Subject.RunParams.UseInputProfile && Subject.RunParams.InputProfile != null)
                {
                    SpaceName1 = Subject.RunParams.InputProfile.ProfileSelectedSpaceName;
                }

                String SpaceName2 = Subject.RunParams.OperatorsParams.ProfileExistingSpaceName;
                String SpaceName3 = Subject.RunParams.OperatorsParams.ProfileNewSpaceName;

                // Any exception from GetTransform or VerifyName is caught below, and the
                // default-constructed transform is used as it is.
                try
                {
                    if (Subject.RunParams.OperatorsParams.ProfileSpaceSelection == Cog3DRangeImageCrossSectionProfileSpaceSelectionConstants.CreateSpace)
                    {
                        // Staying in CreateSpace mode means only the new-space transform changed.
                        // The inverse of the new transform is composed with the cached old one.
                        // For example, a pure X translation changing from 5 to 8 gives a net
                        // translation of -3 (-8 then +5).
                        if (cashedLastSection == Cog3DRangeImageCrossSectionProfileSpaceSelectionConstants.CreateSpace)
                    {
                        DefaultFromProfileTranslation = Subject.RunParams.OperatorsParams.DefautFromNewTransform.Invert().Compose(cashedDefaultFromNew);
                    }
                        else if (cashedLastSection == Cog3DRangeImageCrossSectionProfileSpaceSelectionConstants.UseInternalProfileSpace)
                    {
                        // Moving from the internal default space to the new space uses just the
                        // inverse of the new transform.
                        DefaultFromProfileTranslation = Subject.RunParams.OperatorsParams.DefautFromNewTransform.Invert();
                    }
                        else if (cashedLastSection == Cog3DRangeImageCrossSectionProfileSpaceSelectionConstants.UseExistingSpace)
                    {
                            // Moving from the existing space to the new space uses the tree
                            // transform between them, linearized at the point (0, 0) so it can be
                            // applied with MapLinear.
                            DefaultFromProfileTranslation = Subject.RunParams.OperatorsParams.InternalProfile.ProfileSpaceTree.GetTransform(SpaceName3, SpaceName2).LinearTransform(0.0, 0.0);
                    }

                    // cashedDefaultFromNew is refreshed only while in CreateSpace mode, so the
                    // next CreateSpace-to-CreateSpace change is measured from the transform used
                    // now.
                    cashedDefaultFromNew = new CogTransform2DLinear(Subject.RunParams.OperatorsParams.DefautFromNewTransform);
                }
                    else if (Subject.RunParams.OperatorsParams.ProfileSpaceSelection == Cog3DRangeImageCrossSectionProfileSpaceSelectionConstants.UseInternalProfileSpace)
                    {
                        // Moving to the internal default space from the new or existing space uses
                        // the tree transform from SpaceName1 to that earlier space. Coming from
                        // the internal space itself leaves the default transform.
                        if (cashedLastSection == Cog3DRangeImageCrossSectionProfileSpaceSelectionConstants.CreateSpace)
                    {
                            DefaultFromProfileTranslation = Subject.RunParams.OperatorsParams.InternalProfile.ProfileSpaceTree.GetTransform(SpaceName1, SpaceName3).LinearTransform(0.0, 0.0);
                        }
                        else if (cashedLastSection == Cog3DRangeImageCrossSectionProfileSpaceSelectionConstants.UseExistingSpace)
                    {
                            DefaultFromProfileTranslation = Subject.RunParams.OperatorsParams.InternalProfile.ProfileSpaceTree.GetTransform(SpaceName1, SpaceName2).LinearTransform(0.0, 0.0);
                    }
                }
                    else
                    {
                        // This branch covers the current mode being UseExistingSpace, or any other
                        // value. The first test handles existing-to-existing changes and uses
                        // cashedLastExisting as the old space. The tests that follow handle the
                        // other old modes. All of them test different cashedLastSection values, so
                        // at most one assigns.
                        string ExistingSpacePathOut;
                        // Existing-to-existing is used only when the new existing name resolves in
                        // the internal profile's tree as an internal pathname. Otherwise no
                        // transform is assigned.
                        if (cashedLastSection == Cog3DRangeImageCrossSectionProfileSpaceSelectionConstants.UseExistingSpace &&
                            (Subject.RunParams.OperatorsParams.InternalProfile.ProfileSpaceTree.VerifyName(Subject.RunParams.OperatorsParams.ProfileExistingSpaceName, CogSpaceTreePathnameConstants.Internal, out ExistingSpacePathOut)))
                        {
                            DefaultFromProfileTranslation = Subject.RunParams.OperatorsParams.InternalProfile.ProfileSpaceTree.GetTransform(SpaceName2, cashedLastExisting).LinearTransform(0.0, 0.0);
                        }
                        if (cashedLastSection == Cog3DRangeImageCrossSectionProfileSpaceSelectionConstants.CreateSpace)
                        {
                            DefaultFromProfileTranslation = Subject.RunParams.OperatorsParams.InternalProfile.ProfileSpaceTree.GetTransform(SpaceName2, SpaceName3).LinearTransform(0.0, 0.0);
                        }
                        else if (cashedLastSection == Cog3DRangeImageCrossSectionProfileSpaceSelectionConstants.UseInternalProfileSpace)
                        {
                            DefaultFromProfileTranslation = Subject.RunParams.OperatorsParams.InternalProfile.ProfileSpaceTree.GetTransform(SpaceName2, SpaceName1).LinearTransform(0.0, 0.0);
                        }
                    }
                }
                catch
                {
                    //No translation info is GetTransform fails.
                }

                // Regions move only when PinRegions is set, the control has loaded and the subject
                // is not in use, so a tool that is running or still being built is not changed.
                if (Subject.RunParams.OperatorsParams.PinRegions)
                {
                    if ((bControlLoaded == true) && (SubjectInUse == false))
                    {
                        Int32 iNumberOfRegions = Subject.RunParams.OperatorsParams.Count;

                        for (Int32 i = 0; i < iNumberOfRegions; i++)
                        {
                            Cog3DRangeImageCrossSectionOperatorBase currOper = Subject.RunParams.OperatorsParams[i];
                            if (currOper != null)
                            {
                                if (currOper.Regions != null && currOper.Regions.Count > 0)
                                {
                                    for (Int32 j = 0; j < currOper.Regions.Count; j++)
                                    {
                                        // Only regions whose SelectedSpaceName is "." are mapped;
                                        // regions in any other space are left as they are.
                                        if (currOper.Regions[j].SelectedSpaceName == ".")
                                        {
                                            // Each such region is treated as a CogRectangleAffine.
                                            // The result of MapLinear replaces the entry in the
                                            // operator's Regions collection, so the operator holds
                                            // the moved region.
                                            CogRectangleAffine rectRegion = currOper.Regions[j] as CogRectangleAffine;
                                            rectRegion = rectRegion.MapLinear(DefaultFromProfileTranslation, CogCopyShapeConstants.All);
                                                
                                                currOper.Regions[j] = rectRegion;
                    
                                            // Change the xformed region if it's the selected one.
                                                if (cogDynamicEdit1 != null && cogDynamicEdit1.Controls.Count > 0)
                                                {
                                                    Cog3DRangeImageCrossSectionExtractLineSegmentEditV2 lineSegmentEdit = cogDynamicEdit1.Controls[0] as Cog3DRangeImageCrossSectionExtractLineSegmentEditV2;
                                                    Cog3DRangeImageCrossSectionExtractPointEditV2 pointEdit = cogDynamicEdit1.Controls[0] as Cog3DRangeImageCrossSectionExtractPointEditV2;
                                                    Cog3DRangeImageCrossSectionExtractCornerEditV2 cornerEdit = cogDynamicEdit1.Controls[0] as Cog3DRangeImageCrossSectionExtractCornerEditV2;
                                                    Cog3DRangeImageCrossSectionAreaLineSegmentsEditV2 areaLineSegmentsEdit = cogDynamicEdit1.Controls[0] as Cog3DRangeImageCrossSectionAreaLineSegmentsEditV2;
                                                    Cog3DRangeImageCrossSectionExtractCircleFitEditV2 circleFitEdit = cogDynamicEdit1.Controls[0] as Cog3DRangeImageCrossSectionExtractCircleFitEditV2;
                                                    Cog3DRangeImageCrossSectionExtractCornerV2EditV2 cornerV2Edit = cogDynamicEdit1.Controls[0] as Cog3DRangeImageCrossSectionExtractCornerV2EditV2;

                                                    // The visible editor is updated only for the
                                                    // operator's selected region, and only when that
                                                    // operator is the editor's own Subject, so the
                                                    // editor keeps showing the region now stored in the
                                                    // collection.
                                                    if (currOper.SelectedRegionIndex == j)
                                                    {
                                                    if (lineSegmentEdit != null &&
                                                    currOper == lineSegmentEdit.Subject)
                                                {
                                                        lineSegmentEdit.SetRegion(rectRegion);
                                                }
                                                    if (pointEdit != null &&
                                                        currOper == pointEdit.Subject)
                                                    {
                                                        pointEdit.SetRegion(rectRegion);
                                                    }

                                                    if (cornerEdit != null && currOper == cornerEdit.Subject)
                                                    {
                                                        cornerEdit.SetRegion(rectRegion);
                                                    }

                                                    if (areaLineSegmentsEdit != null && currOper == areaLineSegmentsEdit.Subject)
                                                    {
                                                        areaLineSegmentsEdit.SetRegion(rectRegion);
                                                    }

                                                    if (circleFitEdit != null && currOper == circleFitEdit.Subject)
                                                    {
                                                        circleFitEdit.SetRegion(rectRegion);
                                                    }

                                                    if (cornerV2Edit != null && currOper == cornerV2Edit.Subject)
                                                    {
                                                        cornerV2Edit.SetRegion(rectRegion);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                CreateOperatorGraphics();//It is necessary to recreate the graphics here as our default doesn't get regeneraeted until updated setting is made.
            }
        }

        /// <summary>
        /// False from the constructor until OnLoad. While false, CreateOperatorGraphics, cell
        /// formatting, op_Changed, region pinning and the snapshot in UseInputProfile_Changed do
        /// nothing, so events raised during construction do not build records for a control that is
        /// not shown.
        /// </summary>
        private bool bControlLoaded;

        /// <summary>
        /// The flag is set after base.OnLoad returns, so anything the base triggers during load
        /// still sees the control as not loaded.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            bControlLoaded = true;
        }

        /// <summary>
        /// Copy of DefautFromNewTransform taken when a baseline is recorded. The copy constructor
        /// is used so the later comparison in UpdateRegions does not read the live transform that
        /// the editor is changing.
        /// </summary>
        private CogTransform2DLinear cashedDefaultFromNew;
        /// <summary>
        /// Space selection mode in effect before the latest change. It is read by UpdateRegions and
        /// updated after it in ProfileSpaceSelection_Changed, and also in InitializeFromSubject,
        /// SubjectValuesChanged and UseInputProfile_Changed.
        /// </summary>
        private Cog3DRangeImageCrossSectionProfileSpaceSelectionConstants cashedLastSection;
        /// <summary>
        /// Existing space name before the latest change. cboSelectedSpaceName_SelectedIndexChanged
        /// saves it before writing the new name, so UpdateRegions can map from the old existing
        /// space.
        /// </summary>
        private String cashedLastExisting;

        /// <summary>
        /// Runs for a new space name or a new transform, but only when an internal profile exists.
        /// The space tree is updated first so the new space already carries the new transform when
        /// UpdateRegions looks up transforms and maps regions.
        /// </summary>
        private void DefaultFromProfile_Changed(object sender, CogChangedEventArgs e)
        {
            if (InvokeRequired) { Invoke(new CogChangedEventHandler(DefaultFromProfile_Changed), new object[] { sender, e }); return; }
            if (Subject != null && Subject.RunParams != null && Subject.RunParams.OperatorsParams != null && Subject.RunParams.OperatorsParams.InternalProfile != null)
            {
                UpdateInternalProfileSpaceTree();
                UpdateRegions();
            }
        }

        /// <summary>
        /// Moves the hooked handlers only when the tool's selected index differs from the hooked
        /// one. Unhook must come first: it reads the old index from mOperatorSelectedIndex and
        /// resets it before HookOperatorEvents records the new one. The graphics are rebuilt in
        /// every case.
        /// </summary>
        private void SelectedOperatorIndex_Changed(object sender, CogChangedEventArgs e)
        {
            if (InvokeRequired) { Invoke(new CogChangedEventHandler(SelectedOperatorIndex_Changed), new object[] { sender, e }); return; }
            if (Subject != null && Subject.RunParams != null && Subject.RunParams.OperatorsParams != null)
            {
                if (mOperatorSelectedIndex != Subject.RunParams.OperatorsParams.SelectedOperatorIndex)
                {
                    // Unhook
                    // Rehook
                    UnhookOperatorEvents();
                    HookOperatorEvents();
                }
            }
            CreateOperatorGraphics();
        }

        /// <summary>
        /// Detaches the region insert and remove handlers and the Changed handler from the operator
        /// at mOperatorSelectedIndex, not from the tool's current selection, because the selection
        /// may already have moved on. The index is reset to -1 whenever the Subject chain exists,
        /// even when it was out of range.
        /// </summary>
        private void UnhookOperatorEvents()
        {
            if (Subject != null && Subject.RunParams != null && Subject.RunParams.OperatorsParams != null)
            {
                Int32 iIndex = mOperatorSelectedIndex;
                if (iIndex > -1 && iIndex < Subject.RunParams.OperatorsParams.Count)
                {
                    Cog3DRangeImageCrossSectionOperatorBase currOper = Subject.RunParams.OperatorsParams[iIndex];
                    if (currOper != null && currOper.Regions != null)
                    {
                        currOper.Regions.InsertedItem -= new CogCollectionInsertEventHandler(Regions_InsertedItem);
                        currOper.Regions.RemovedItem -= new CogCollectionRemoveEventHandler(Regions_RemovedItem);
                    }
                    if (currOper != null)
                    {
                        currOper.Changed -= op_Changed;
                    }
                }
                mOperatorSelectedIndex = -1;   // Reset the index.
            }

        }

        /// <summary>
        /// Decides whether an operator change needs a redraw. Events before load are ignored, and
        /// calls from other threads are re-run on the UI thread. Events from an operator other than
        /// the selected one are dropped. The StateFlags bits 8 and 16 trigger a redraw for every
        /// operator, and each operator type adds its own bits. Graphics are rebuilt once at the end
        /// if any tested bit is set.
        /// </summary>
        private void op_Changed(object sender, CogChangedEventArgs e)
        {
            if (!bControlLoaded) { return; }
            if (InvokeRequired) { Invoke(new CogChangedEventHandler(op_Changed), new object[] { sender, e }); return; }
            bool bNeedRebuildGraphics = false;
            // Only senders that are operators go on; any other sender returns here without a
            // redraw.
            Cog3DRangeImageCrossSectionOperatorBase op = sender as Cog3DRangeImageCrossSectionOperatorBase;
            if (op == null)
            {
                return;
            }

            if (Subject != null && Subject.RunParams != null && Subject.RunParams.OperatorsParams != null)
            {
                // When the selected index is outside the collection, for example -1, the event is
                // not filtered by operator and goes on to the flag tests.
                if (Subject.RunParams.OperatorsParams.SelectedOperatorIndex > -1 &&
                    Subject.RunParams.OperatorsParams.SelectedOperatorIndex < Subject.RunParams.OperatorsParams.Count)
                {
                    if (Subject.RunParams.OperatorsParams[Subject.RunParams.OperatorsParams.SelectedOperatorIndex] != op)
                    {
                        return;
                    }
                }
            }

            if (op != null)
            {
                if ((e.StateFlags & 8) != 0 || (e.StateFlags & 16) != 0)
                {
                    bNeedRebuildGraphics = true;
                }
            }
        
            // The type tests run in order and the first match wins, so an operator matching
            // several of these types is checked only against the bits of the first.
            // ExtractLineSegment adds no bits of its own beyond the shared ones.
            if (op is Cog3DRangeImageCrossSectionExtractLineSegment)
            {
            }
            else if (op is Cog3DRangeImageCrossSectionExtractCorner)
            {
                if ((e.StateFlags & 65536) != 0 || (e.StateFlags & 32768) != 0)
                {
                    bNeedRebuildGraphics = true;
                }
            }
            else if (op is Cog3DRangeImageCrossSectionExtractCornerV2)
            {
                // The corner V2 operator has the longest list. The comment beside each bit names
                // the property it stands for.
                if ((e.StateFlags & 65536) != 0                  // Cog3DRangeImageCrossSectionExtract.InputImage
                    || (e.StateFlags & 131072) != 0             // Cog3DRangeImageCrossSectionExtract.Region
                    || (e.StateFlags & 4194304) != 0            // Cog3DRangeImageCrossSectionExtractCornerV2.CornerFeatureSpace
                    || (e.StateFlags & 2097152) != 0            // Cog3DRangeImageCrossSectionExtractCornerV2.ProjectionMode
                    || (e.StateFlags & 1073741824) != 0         // Cog3DRangeImageCrossSectionExtractCornerV2.EndOfScan0
                    || (e.StateFlags & 268435456) != 0          // Cog3DRangeImageCrossSectionExtractCornerV2.EndOfScan1
                    || (e.StateFlags & 536870912) != 0          // Cog3DRangeImageCrossSectionExtractCornerV2.EndOfScan2
                    || (e.StateFlags & 134217728) != 0          // Cog3DRangeImageCrossSectionExtractCornerV2.EndOfScan3
                    || (e.StateFlags & 262144) != 0)            // Cog3DRangeImageCrossSectionExtractCornerV2.OffsetFromInitialGuess
                {
                    bNeedRebuildGraphics = true;
                }
            }
            else if (op is Cog3DRangeImageCrossSectionExtractPoint)
            {
                if ((e.StateFlags & 524288) != 0)
                {
                    bNeedRebuildGraphics = true;
                }
            }
            else if (op is Cog3DRangeImageCrossSectionIntersectLineLine)
            {
                if ((e.StateFlags & 2048) != 0 || (e.StateFlags & 4096) != 0)
                {
                    bNeedRebuildGraphics = true;
                }
            }
            else if (op is Cog3DRangeImageCrossSectionAngleLineLine)
            {
                if ((e.StateFlags & 2048) != 0 || (e.StateFlags & 4096) != 0)
                {
                    bNeedRebuildGraphics = true;
                }
            }
            else if (op is Cog3DRangeImageCrossSectionPointLineSegment)
            {
                if ((e.StateFlags & 2048) != 0)
                {
                    bNeedRebuildGraphics = true;
                }
            }
            else if (op is Cog3DRangeImageCrossSectionMidpointPointPoint)
            {
                if ((e.StateFlags & 2048) != 0 || (e.StateFlags & 4096) != 0)
                {
                    bNeedRebuildGraphics = true;
                }
            }
            else if (op is Cog3DRangeImageCrossSectionLineSegmentPointPoint)
            {
                if ((e.StateFlags & 2048) != 0 || (e.StateFlags & 4096) != 0)
                {
                    bNeedRebuildGraphics = true;
                }
            }
            else if (op is Cog3DRangeImageCrossSectionDistancePointPoint)
            {
                if ((e.StateFlags & 2048) != 0 || (e.StateFlags & 4096) != 0)
                {
                    bNeedRebuildGraphics = true;
                }
            }
            else if (op is Cog3DRangeImageCrossSectionNearestPoint)
            {
                if ((e.StateFlags & 2048) != 0 || (e.StateFlags & 4096) != 0)
                {
                    bNeedRebuildGraphics = true;
                }
            }
            else if (op is Cog3DRangeImageCrossSectionDistancePointLine)
            {
                if ((e.StateFlags & 2048) != 0 || (e.StateFlags & 4096) != 0)
                {
                    bNeedRebuildGraphics = true;
                }
            }
            else if (op is Cog3DRangeImageCrossSectionAreaLineSegments)
            {
                if ((e.StateFlags & 67108864) != 0)
                {
                    bNeedRebuildGraphics = true;
                }
            }
            else if (op is Cog3DRangeImageCrossSectionPointAreaResult)
            {
                if ((e.StateFlags & 32768) != 0)
                {
                    bNeedRebuildGraphics = true;
                }
            }
            else if (op is Cog3DRangeImageCrossSectionPointCircle)
            {
                if ((e.StateFlags & 2048) != 0)
                {
                    bNeedRebuildGraphics = true;
                }
            }

            // Several matching bits still cause a single rebuild.
            if (bNeedRebuildGraphics == true)
            {
                CreateOperatorGraphics();
            }
        }

        /// <summary>
        /// Attaches this control to the operator at the tool's SelectedOperatorIndex: its region
        /// insert and remove events and its Changed event. The index is recorded for
        /// UnhookOperatorEvents. When the index is out of range nothing is attached and
        /// mOperatorSelectedIndex keeps its previous value, which is -1 after an unhook.
        /// </summary>
        private void HookOperatorEvents()
        {
            if (Subject != null && Subject.RunParams != null && Subject.RunParams.OperatorsParams != null)
            {
                Int32 iIndex = Subject.RunParams.OperatorsParams.SelectedOperatorIndex;

                if (iIndex > -1 && iIndex < Subject.RunParams.OperatorsParams.Count)
                {
                    Cog3DRangeImageCrossSectionOperatorBase op = Subject.RunParams.OperatorsParams[iIndex];
                    if (op != null && op.Regions != null)
                    {
                        op.Regions.InsertedItem += new CogCollectionInsertEventHandler(Regions_InsertedItem);
                        op.Regions.RemovedItem += new CogCollectionRemoveEventHandler(Regions_RemovedItem);
                    }
                    if (op != null)
                    {
                        op.Changed += op_Changed;
                    }
                    mOperatorSelectedIndex = iIndex;
                }
            }
        }

        /// <summary>
        /// Removing a region from the selected operator changes what is drawn, so the current
        /// record is rebuilt.
        /// </summary>
        private void Regions_RemovedItem(object sender, CogCollectionRemoveEventArgs e)
        {
            if (InvokeRequired) { Invoke(new CogCollectionRemoveEventHandler(Regions_RemovedItem), new object[] { sender, e }); return; }
            CreateOperatorGraphics();
        }

        /// <summary>
        /// Adding a region to the selected operator is handled the same way as a removal.
        /// </summary>
        private void Regions_InsertedItem(object sender, CogCollectionInsertEventArgs e)
        {
            if (InvokeRequired) { Invoke(new CogCollectionInsertEventHandler(Regions_InsertedItem), new object[] { sender, e }); return; }
            CreateOperatorGraphics();
        }

        /// <summary>
        /// Central redraw used by most handlers. It asks the tool for a fresh current record and
        /// pushes it to the displays. It does nothing before load or without a tool.
        /// </summary>
        private void CreateOperatorGraphics()
        {
            if (bControlLoaded == true && Subject != null)
            {
                CurrentRecord = Subject.CreateCurrentRecord();
                PushRecordsToDisplays();
            }
        }

        /// <summary>
        /// A new existing space name only needs a redraw here. Region mapping for combo box changes
        /// is done in cboSelectedSpaceName_SelectedIndexChanged.
        /// </summary>
        private void ProfileExistingSpaceName_Changed(object sender, CogChangedEventArgs e)
        {
            if (InvokeRequired) { Invoke(new CogChangedEventHandler(ProfileExistingSpaceName_Changed), new object[] { sender, e }); return; }
            if (Subject != null)
            {
                CreateOperatorGraphics();
            }
        }

        /// <summary>
        /// Handles clicks on shapes in the records display. Only CogRectangleAffine shapes are
        /// handled: the clicked rectangle is marked selected and passed through SetRegion to the
        /// current operator editor, if that editor is one of the line segment, point, corner or
        /// corner V2 editors. The area and circle fit editors are not sent clicked regions here.
        /// </summary>
        private void recordsDisplayShapeClick(object sender, CogShapeEventArgs e)
        {
            CogRectangleAffine rectRegion = e.Shape as CogRectangleAffine;
            if (rectRegion == null) return;
            if (rectRegion.Selected == false)
            {
                rectRegion.Selected = true;
            }

            if (cogDynamicEdit1 != null && cogDynamicEdit1.Controls.Count > 0)
            {
                Cog3DRangeImageCrossSectionExtractLineSegmentEditV2 lineSegmentEdit = cogDynamicEdit1.Controls[0] as Cog3DRangeImageCrossSectionExtractLineSegmentEditV2;
                Cog3DRangeImageCrossSectionExtractPointEditV2 pointEdit = cogDynamicEdit1.Controls[0] as Cog3DRangeImageCrossSectionExtractPointEditV2;
                Cog3DRangeImageCrossSectionExtractCornerEditV2 cornerEdit = cogDynamicEdit1.Controls[0] as Cog3DRangeImageCrossSectionExtractCornerEditV2;
                Cog3DRangeImageCrossSectionExtractCornerV2EditV2 cornerV2Edit =
                    cogDynamicEdit1.Controls[0] as Cog3DRangeImageCrossSectionExtractCornerV2EditV2;
                // Change the selected tool: (Set appropriate edit.)
                if (lineSegmentEdit != null)
                {
                    lineSegmentEdit.SetRegion(rectRegion);
                }
                if (pointEdit != null)
                {
                    pointEdit.SetRegion(rectRegion);
                }
                if (cornerEdit != null)
                {
                    cornerEdit.SetRegion(rectRegion);
                }
                if (cornerV2Edit != null)
                {
                    cornerV2Edit.SetRegion(rectRegion);
                }
            }
        }

        /// <summary>
        /// Builds the add menu with Extract, Compute and Measure submenus. The generic argument of
        /// each item is the operator type that is created when the item is clicked, and the item's
        /// text is derived from that type's name.
        /// </summary>
        private ContextMenuStrip CreateAdditionMenu()
        {
            ContextMenuStrip contextMenu = new ContextMenuStrip();

            ToolStripMenuItem extractItem = new ToolStripMenuItem("Extract");
            extractItem.DropDownItems.Add(new CogToolStripOperatorItem<Cog3DRangeImageCrossSectionExtractLineSegment>(this));
            extractItem.DropDownItems.Add(new CogToolStripOperatorItem<Cog3DRangeImageCrossSectionExtractPoint>(this));
            extractItem.DropDownItems.Add(new CogToolStripOperatorItem<Cog3DRangeImageCrossSectionExtractCornerV2>(this));
            extractItem.DropDownItems.Add(new CogToolStripOperatorItem<Cog3DRangeImageCrossSectionExtractCircleFit>(this));
            extractItem.DropDownItems[0].Width = 150;
            contextMenu.Items.Add(extractItem);

            ToolStripMenuItem computeItem = new ToolStripMenuItem("Compute");
            computeItem.DropDownItems.Add(new CogToolStripOperatorItem<Cog3DRangeImageCrossSectionIntersectLineLine>(this));
            computeItem.DropDownItems.Add(new CogToolStripOperatorItem<Cog3DRangeImageCrossSectionPointLineSegment>(this));
            computeItem.DropDownItems.Add(new CogToolStripOperatorItem<Cog3DRangeImageCrossSectionMidpointPointPoint>(this));
            computeItem.DropDownItems.Add(new CogToolStripOperatorItem<Cog3DRangeImageCrossSectionLineSegmentPointPoint>(this));
            computeItem.DropDownItems.Add(new CogToolStripOperatorItem<Cog3DRangeImageCrossSectionNearestPoint>(this));
            computeItem.DropDownItems.Add(new CogToolStripOperatorItem<Cog3DRangeImageCrossSectionPointAreaResult>(this));
            computeItem.DropDownItems.Add(new CogToolStripOperatorItem<Cog3DRangeImageCrossSectionPointCircle>(this));
            computeItem.DropDownItems[0].Width = 150;
            contextMenu.Items.Add(computeItem);

            ToolStripMenuItem measureItem = new ToolStripMenuItem("Measure");
            measureItem.DropDownItems.Add(new CogToolStripOperatorItem<Cog3DRangeImageCrossSectionAngleLineLine>(this));
            measureItem.DropDownItems.Add(new CogToolStripOperatorItem<Cog3DRangeImageCrossSectionDistancePointPoint>(this));
            measureItem.DropDownItems.Add(new CogToolStripOperatorItem<Cog3DRangeImageCrossSectionDistancePointLine>(this));
            measureItem.DropDownItems.Add(new CogToolStripOperatorItem<Cog3DRangeImageCrossSectionAreaLineSegments>(this));
            measureItem.DropDownItems[0].Width = 150;
            contextMenu.Items.Add(measureItem);

            return contextMenu;
        }

        // Update whether GenericGrid's Toolstrip is active.
        private void RefreshCtrlEditGridEnablement()
        {
            // The grid toolbar follows SubjectInUse. This runs at grid setup and in
            // InitializeFromSubject, and SubjectInUseChanged sets the same property directly.
            ctrlEditGrid.ForceDisableToolStrip = SubjectInUse;
        }

        /// <summary>
        /// Moves the selected operator one place down in the tool's collection instead of letting
        /// the grid move the row. It needs more than one operator and uses the first selected row.
        /// e.Cancel is always set, so the grid never performs its own move.
        /// </summary>
        private void ctrlEditGrid_ToolStripItemDownClicked(object sender, CancelEventArgs e)
        {
            AssertSafe();
            if (Subject.RunParams.OperatorsParams.Count > 1)
            {
                CogEditGrid grid = (CogEditGrid)sender;
                DataGridView view = grid.DataGridView;
                Int32 iSelectedRowIndex = view.SelectedRows[0].Index;
                // Validate commits any pending edit in the focused control before the collection
                // is reordered, so the edit is not applied to the wrong row.
                Validate();
                // The move is made on the tool's collection, and the grid follows through its
                // binding. The row at the new index is then reselected so the moved operator stays
                // selected.
                Subject.RunParams.OperatorsParams.Move(iSelectedRowIndex, iSelectedRowIndex + 1);
                ConcludeToolStripHandler(view.Rows[iSelectedRowIndex + 1]);
            }
            e.Cancel = true;
        }

        /// <summary>
        /// Selects the given row and makes it current in the same column as the previous current
        /// cell. Nothing is done if the row has left its grid or the grid is disposed.
        /// </summary>
        private void ConcludeToolStripHandler(DataGridViewRow row)
        {
            if (row.DataGridView != null && !row.DataGridView.IsDisposed)
            {
                row.DataGridView.ClearSelection();
                row.Selected = true;
                Point currentCell = row.DataGridView.CurrentCellAddress;
                row.DataGridView.CurrentCell = row.Cells[currentCell.X];
            }
        }

        /// <summary>
        /// Mirror of the down handler: the selected operator moves one place up, the row at the
        /// lower index is reselected, and the grid's own action is cancelled.
        /// </summary>
        private void ctrlEditGrid_ToolStripItemUpClicked(object sender, CancelEventArgs e)
        {
            AssertSafe();
            if (Subject.RunParams.OperatorsParams.Count > 1)
            {
                CogEditGrid grid = (CogEditGrid)sender;
                DataGridView view = grid.DataGridView;
                Int32 iSelectedRowIndex = view.SelectedRows[0].Index;
                Validate();
                Subject.RunParams.OperatorsParams.Move(iSelectedRowIndex, iSelectedRowIndex - 1);
                ConcludeToolStripHandler(view.Rows[iSelectedRowIndex - 1]);
            }
            e.Cancel = true;
        }

        /// <summary>
        /// Deletes the selected operator after a yes/no confirmation. It acts only with exactly one
        /// selected row, and e.Cancel is always set so the grid never removes the row itself.
        /// </summary>
        private void ctrlEditGrid_ToolStripItemRemoveClicked(object sender, CancelEventArgs e)
        {
            AssertSafe();
            DataGridView view = ctrlEditGrid.DataGridView;
            if (view.SelectedRows.Count == 1)
            {
                Int32 iSelectedRowIndex = view.SelectedRows[0].Index;
                // "op" is shown in the prompt when the row cannot be matched to an operator.
                string operName = "op";

                if (Subject != null && Subject.RunParams != null && Subject.RunParams.OperatorsParams != null &&
                    iSelectedRowIndex < Subject.RunParams.OperatorsParams.Count)
                {
                    operName = Subject.RunParams.OperatorsParams[iSelectedRowIndex].Name;
                }

                if (System.Windows.Forms.MessageBox.Show("Deleting " + operName, "Delete Op", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Handlers are removed from the operator before it leaves the collection, so
                    // none stay attached to a deleted operator.
                    UnhookOperatorEvents();
                    Subject.RunParams.OperatorsParams.RemoveAt(iSelectedRowIndex);
                    // The selection stays at the same index, or moves back one when the last
                    // operator was removed. For example, removing index 2 of 3 selects index 1,
                    // and removing the only operator gives -1, which selects no row.
                    if (iSelectedRowIndex >= Subject.RunParams.OperatorsParams.Count)
                    {
                        iSelectedRowIndex--;
                    }
                    // The new index is written through the path the selected-operator gate
                    // watches, so SelectedOperatorIndex_Changed hooks the operator now selected.
                    Subject.RunParams.OperatorsParams.SelectedOperatorIndex = iSelectedRowIndex;
                    if (iSelectedRowIndex > -1)
                    {
                            view.Rows[iSelectedRowIndex].Selected = true;
                    }
                    // When electric mode is active, the electric delegate runs so the tool reacts
                    // to the removal at once.
                    if (mElectricProvider.Active && mPropertyProvider.ExecuteElectricDelegate != null)
                    {
                        mPropertyProvider.ExecuteElectricDelegate();
                    }
                }
            }
            e.Cancel = true;
        }

        /// <summary>
        /// Writes each row's Index into column 0, so the numbers start at 0 and are rewritten for
        /// all rows after any addition or removal.
        /// </summary>
        private void PopulateNumColumn()
        {
            foreach (DataGridViewRow row in ctrlEditGrid.DataGridView.Rows)
            {
                row.Cells[0].Value = row.Index;
            }
        }

        /// <summary>
        /// Renumbering runs before AssertSafe, so rows are numbered even if that check reports a
        /// problem.
        /// </summary>
        private void ctrlEditGrid_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            PopulateNumColumn();
            AssertSafe();
        }

        /// <summary>
        /// Exact, case-sensitive comparison over the whole operator collection. Subject and its
        /// chain are not null-checked, so callers must provide them.
        /// </summary>
        private bool ContainsOperatorName(string name)
        {
            Int32 iCount = Subject.RunParams.OperatorsParams.Count;
            for (Int32 i = 0; i < iCount; i++)
            {
                if (Subject.RunParams.OperatorsParams[i].Name == name)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gives the last operator, the one just added, a unique name by appending the smallest
        /// positive integer that no operator already uses. For example, with "Point1" present and a
        /// new item named "Point", "Point1" is taken, so the name becomes "Point2". A base name
        /// already ending in a digit, such as "Op1", becomes "Op11".
        /// </summary>
        private void SetOperatorName()
        {
            if (Subject != null && Subject.RunParams != null && Subject.RunParams.OperatorsParams != null)
            {
                Int32 iOperatorIndex = Subject.RunParams.OperatorsParams.Count - 1;

                if (iOperatorIndex >= 0)
                {
                    string sName = Subject.RunParams.OperatorsParams[iOperatorIndex].Name;

                    // The counter starts at 1, so even the first operator of a kind gets a numeric
                    // suffix.
                    Int32 i = 1;
                    while (true)
                    {
                        if (!ContainsOperatorName(sName + i.ToString()))
                        {
                            break;
                        }
                        i++;
                    }

                    Subject.RunParams.OperatorsParams[iOperatorIndex].Name = sName + i.ToString();
                }
            }
        }

        private void ctrlEditGrid_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            PopulateNumColumn();
        }

        private delegate void RefreshGrpSubControlTextDelegate(string operatorName);

        private void RefreshGrpSubControlText(string operatorName)
        {
            if (InvokeRequired) { Invoke(new RefreshGrpSubControlTextDelegate(RefreshGrpSubControlText), new object[] { operatorName }); return; }
            DataGridView view = ctrlEditGrid.DataGridView;

            if (view.SelectedRows.Count > 0)
            {
                CogGridViewRow row = (CogGridViewRow)(object)view.SelectedRows[0];
            }
        }

        /// <summary>
        /// Shows the operator of the selected row in cogDynamicEdit1. While the subject is in use,
        /// the editor only gets its new subject, hidden, and is shown again later through the
        /// loop-safe delegate queue. Otherwise the editor is initialized with the operator, the
        /// tool's selected operator index is updated, its first region is selected and the current
        /// record is redrawn.
        /// </summary>
        private void ctrlEditGrid_SelectionChanged(object sender, EventArgs e)
        {
            DataGridView view = ctrlEditGrid.DataGridView;

            // With no selected row, the name is empty and item is null, so the editor is cleared.
            CogGridViewRow row = view.SelectedRows.Count > 0 ? (CogGridViewRow)(object)view.SelectedRows[0] : null;

            string operatorName = row != null ? row.Cells[1].FormattedValue.ToString() : "";

            RefreshGrpSubControlText(operatorName);

            object item = row != null ? row.Item : null;

            if (SubjectInUse == true)
            {
                cogDynamicEdit1.Visible = false;
                cogDynamicEdit1.Subject = item;
                // Showing the editor is queued instead of done at once, so it becomes visible only
                // after the queued work ahead of it has run.
                mPropertyProvider.LoopSafeDelegateQueue.Enqueue(
                    new DelegateQueueItem(
                    new MethodInvoker(delegate()
                    {
                        cogDynamicEdit1.Visible = true;
                    }), null));
            }
            else if (Subject != null)
            {
                cogDynamicEdit1.SetSubjectAndInitialize(item);

                if (view.SelectedRows.Count > 0)
                {
                    // Writing SelectedOperatorIndex goes through the path watched by the
                    // selected-operator gate, which moves the hooked handlers to this operator.
                    Subject.RunParams.OperatorsParams.SelectedOperatorIndex = view.SelectedRows[0].Index;

                    // Set the selected region of an operator to the first region. Needed for corner based operators.
                    Subject.RunParams.OperatorsParams[view.SelectedRows[0].Index].SelectedRegionIndex = 0;
                }
                
                // The record is rebuilt here directly, which also covers the case where the
                // selected index did not change.
                CurrentRecord = Subject.CreateCurrentRecord();
                PushRecordsToDisplays();
            }
        }

        private ICogRecord FetchRecord(string sKey, ICogRecords aRecords)
        {
            ICogRecord aRec = null; ;
            try
            {
                aRec = aRecords[sKey];
            }
            catch (Exception)
            {
                aRec = null;
            }
            return aRec;
        }

        #endregion

        #region Override InitializeFromSubject

        private void SetupFixtureTab()
        {
            if (Subject != null)
            {
                Cog3DRangeImageCrossSectionToolRunParams rp = Subject.RunParams;
            }
        }

        /// <summary>
        /// Prepares the control for a newly attached tool. The base runs first, then the registered
        /// callbacks pass the tool to the region editor, then enablement and the status label are
        /// updated. The cashed baselines are taken from the tool so UpdateRegions starts from its
        /// present state. Every gate is pointed at the tool last.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();

            SetupFixtureTab();

            // Initialize regions
            if (mInitializeFromSubjectDelegate != null)
            {
                mInitializeFromSubjectDelegate(this, new CogChangedEventArgs(-1));
            }

            RefreshCtrlEditGridEnablement();
            NewProfileEnablement();

            if (Subject != null && Subject.RunParams != null && Subject.RunParams.OperatorsParams != null)
            {
                // The status label shows passed or failed from OperatorsParams.Status.
                if (Subject.RunParams.OperatorsParams.Status == true)
                    lblOperatorsParamsStatus.Text = LocalizeString("RkPassed");
                else
                    lblOperatorsParamsStatus.Text = LocalizeString("RkFailed");

                cashedDefaultFromNew = new CogTransform2DLinear(Subject.RunParams.OperatorsParams.DefautFromNewTransform);
                cashedLastSection = Subject.RunParams.OperatorsParams.ProfileSpaceSelection;
                cashedLastExisting = Subject.RunParams.OperatorsParams.ProfileExistingSpaceName;
            }

            foreach (ICogGate gate in mGates)
            {
                gate.Subject = Subject;
            }
        }

        /// <summary>
        /// While the subject is in use, the new-space transform, the profile region editor, the
        /// grid's toolbar and the grid itself are disabled, and they are enabled again when it is
        /// no longer in use.
        /// </summary>
        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();
            ctrlDefaultFromNewTransform.Enabled = !SubjectInUse;
            ctrlProfileRegion.Enabled = !SubjectInUse;
            ctrlEditGrid.ForceDisableToolStrip = SubjectInUse;
            ctrlEditGrid.DataGridView.Enabled = !SubjectInUse;
        }

        /// <summary>
        /// Operator handlers are removed during the change notification, so none stay attached to
        /// an operator of the outgoing tool.
        /// </summary>
        protected override void OnSubjectChanging(EventArgs e)
        {
            base.OnSubjectChanging(e);
            UnhookOperatorEvents();
        }

        /// <summary>
        /// Runs on every change of subject values. When bit 16 of StateFlags is set and an internal
        /// profile exists, txtProfileSSN is refreshed from the profile's selected space. The status
        /// label and all three cashed baselines are refreshed on each call that passes the null
        /// checks, so UpdateRegions compares against the latest values.
        /// </summary>
        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);

            if ((e.StateFlags & 16) != 0)
            {
                if (Subject != null && Subject.RunParams != null)
                {
                    if (Subject.RunParams.OperatorsParams.InternalProfile != null)
                    {
                        txtProfileSSN.Text = Subject.RunParams.OperatorsParams.InternalProfile.ProfileSelectedSpaceName;
                    }
                }
            }

            if (Subject != null && Subject.RunParams != null && Subject.RunParams.OperatorsParams != null)
            {
                if (Subject.RunParams.OperatorsParams.Status == true)
                    lblOperatorsParamsStatus.Text = LocalizeString("RkPassed");
                else
                    lblOperatorsParamsStatus.Text = LocalizeString("RkFailed");

                cashedDefaultFromNew = new CogTransform2DLinear(Subject.RunParams.OperatorsParams.DefautFromNewTransform);
                cashedLastSection = Subject.RunParams.OperatorsParams.ProfileSpaceSelection;
                cashedLastExisting = Subject.RunParams.OperatorsParams.ProfileExistingSpaceName;
            }
        }

        protected override void OnHelpClick()
        {
            ShowBrowsigatorHelp("Cog3DRangeImageCrossSectionEditV2",
                                CogLocalizer.GetString(typeof(Cog3DResourceKeys),
                                                       "RkBrowsigator3DCrossSectionEditV2"),
                                "ControlReference.chm",
                                "Cognex.PlaneEstimator.html");
        }
        /// <summary>
        /// Shows the first missing piece of the Subject, RunParams, OperatorsParams and
        /// ProfileParams chain in lblControlState. When all of them are present the label keeps its
        /// previous text.
        /// </summary>
        void ControlStateChanged_Changed(object sender, CogChangedEventArgs e)
        {
            AssertSafe();
            if (Subject == null)
            {
                lblControlState.Text = LocalizeString("RkNoToolAttached");
                return;
            }
            if (Subject.RunParams == null)
            {
                lblControlState.Text = LocalizeString("RkNoRunParams");
                return;
            }
            if (Subject.RunParams.OperatorsParams == null)
            {
                lblControlState.Text = "~No OperatorsParams";
                return;
            }
            if (Subject.RunParams.ProfileParams == null)
            {
                lblControlState.Text = "~No ProfileParams";
                return;
            }
        }

        #endregion

        #region Localization

        /// <summary>
        /// Looks up localized text by key from the Cog3DResourceKeys resources. It is static
        /// because it uses no instance state.
        /// </summary>
        private static string LocalizeString(string key)
        {
            return CogLocalizer.GetString(typeof(Cog3DResourceKeys), key);
        }

        private void SetToolTip(Control ctl, string rkey)
        {
            mToolTips.SetToolTip(ctl, LocalizeString(rkey));
        }

        /// <summary>
        /// Replaces the "~" placeholder texts set in InitializeComponent with localized texts and
        /// tooltips. It runs once from the constructor. UpdateUseDefaultSpaceText later overrides
        /// the default-space radio text when an input profile is used.
        /// </summary>
        private void LocalizeStrings()
        {
            tpgSettings.Text = LocalizeString("RkProfile");
            tpgFixture.Text = LocalizeString("RkFixture");
            tpgOperators.Text = LocalizeString("RkOperators");
            tpgGraphics.Text = LocalizeString("RkGraphics");

            radCreateProfile.Text = LocalizeString("RkCreateProfile");
            radUseInputProfile.Text = LocalizeString("RkUseInputProfile");
            lblProfileDefaultSpaceName.Text = LocalizeString("RkProfileDefaultSpaceName");

            SetToolTip(radCreateProfile, "RkCreateProfileTT");
            SetToolTip(radUseInputProfile, "RkUseInputProfileTT");
            SetToolTip(lblProfileDefaultSpaceName, "RkProfileDefaultSpaceNameTT");
            SetToolTip(txtProfileDefaultSpaceName, "RkProfileDefaultSpaceNameTT");

            //Fixture Tab
            lblProfileSSN.Text = LocalizeString("RkProfileSSN");
            radUseDefaultSpace.Text = LocalizeString("RkDefaultSpace");
            radUseExistingSpace.Text = LocalizeString("RkExistingSpace");
            radUseNewProfileName.Text = LocalizeString("RkNewSpace");
            lblNewProfileName.Text = LocalizeString("RkName");
            chkKeepRegionsInPlace.Text = LocalizeString("RkKeepRegionsInPlace");

            SetToolTip(lblProfileSSN, "RkProfileSSNTT");
            SetToolTip(txtProfileSSN,"RkProfileSSNTT");
            SetToolTip(radUseDefaultSpace, "RkDefaultSpaceTT");
            SetToolTip(radUseExistingSpace, "RkExistingSpaceTT");
            SetToolTip(radUseNewProfileName, "RkNewSpaceTT");
            SetToolTip(lblNewProfileName, "RkNameTT");
            SetToolTip(txtNewProfileName, "RkNameTT");
            SetToolTip(chkKeepRegionsInPlace, "RkKeepRegionsInPlace");

            lblStatus.Text = LocalizeString("RkStatus");
            SetToolTip(lblStatus, "RkStatusTT");
            SetToolTip(lblOperatorsParamsStatus, "RkStatusTT");

            //Graphics Tab
            grpResults.Text = LocalizeString("RkGraphicsResults");
            chkShowFeatures.Text = LocalizeString("RkShowFeatures");
            chkShowMeasurements.Text = LocalizeString("RkShowMeasurements");

            grpInputGraphics.Text = LocalizeString("RkInputs");
            chkShowInputRegion.Text = LocalizeString("RkShowInputRegion");

            grpDiagnosticGraphics.Text = LocalizeString("RkDiagnostics");
            chkShowDiagInputRegion.Text = LocalizeString("RkShowDiagInputRegion");
            lblShowInputImage.Text = LocalizeString("RkShowInputImage");

            radShowImageNone.Text = LocalizeString("RkShowImageNone");
            radShowImageWithCopy.Text = LocalizeString("RkShowImageWithCopy");
            radShowImageWithoutCopy.Text = LocalizeString("RkShowImageWithoutCopy");

            grpProfile.Text = LocalizeString("RkGraphicsProfile");
            chkShowFixturedAxes.Text = LocalizeString("RkShowFixturedAxes");

            SetToolTip(grpResults, "RkGraphicsResultsTT");
            SetToolTip(chkShowFeatures, "RkShowFeaturesTT");
            SetToolTip(chkShowMeasurements, "RkShowMeasurementsTT");
            SetToolTip(grpInputGraphics, "RkGraphicsInputsTip");
            SetToolTip(grpDiagnosticGraphics, "RkGraphicsDiagsTip");
            SetToolTip(chkShowInputRegion,"RkShowRegionTip");
            SetToolTip(chkShowDiagInputRegion, "RkDiagShowRegionTip");
            SetToolTip(lblShowInputImage, "RkDiagShowInputImageTip");
            SetToolTip(radShowImageNone, "RkDiagNoneTip");
            SetToolTip(radShowImageWithCopy, "RkDiagWithCopyTip");
            SetToolTip(radShowImageWithoutCopy, "RkDiagWithoutCopyTip");
        }

        /// <summary>
        /// After a change to the profile region, the region is drawn with a solid X direction
        /// adornment and no Y adornment, then the current record is rebuilt. The displays are
        /// refreshed even when no tool is attached.
        /// </summary>
        private void ProfileRegion_Changed(object sender, CogChangedEventArgs e)
        {
            if (InvokeRequired) { Invoke(new CogChangedEventHandler(ProfileRegion_Changed), new object[] { sender, e }); return; }
            if (Subject != null && Subject.RunParams != null && Subject.RunParams.ProfileParams != null && Subject.RunParams.ProfileParams.Region != null)
            {
                CogRectangleAffine rect = Subject.RunParams.ProfileParams.Region;
                if (rect != null)
                {
                    rect.XDirectionAdornment = CogRectangleAffineDirectionAdornmentConstants.Solid;
                    rect.YDirectionAdornment = CogRectangleAffineDirectionAdornmentConstants.None;
                }
            }
            if (Subject != null)
            {
                CurrentRecord = Subject.CreateCurrentRecord();
            }
            PushRecordsToDisplays();
        }
		#endregion

        #region CreateGate

        /// <summary>
        /// Creates a gate for a path under the tool, bound to this control and to the current
        /// Subject, which is often null when called from the constructor. Each gate is kept in
        /// mGates so InitializeFromSubject can re-target it and Dispose can dispose it.
        /// </summary>
        private ICogGate CreateGate(params string[] path)
        {
            AssertSafe();
            ICogGate gate = new CogGate(this, Subject, path);
            mGates.Add(gate);
            return gate;
        }

        #endregion

        #region Asserts

        private void AssertSubjectNotInUseBecauseInConstructor()
        {
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// The tool's input image, or null when no tool is attached. InitializeRegion uses it to
        /// keep the region editor's image current.
        /// </summary>
        private ICogImage InputImage
        {
            get
            {
                AssertSafe();
                return Subject == null ? null : Subject.InputImage;
            }
        }

        #endregion

        /// <summary>
        /// Reacts to a space chosen in the combo box. Nothing happens when the text equals the
        /// stored ProfileExistingSpaceName, which is what keeps the programmatic selection in
        /// InitializecboProfileSpaceTree from writing anything back. The old name is saved to
        /// cashedLastExisting before the new one is stored, and UpdateRegions then maps pinned
        /// regions from the old existing space to the new one.
        /// </summary>
        private void cboSelectedSpaceName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Subject != null && Subject.RunParams != null && Subject.RunParams.OperatorsParams != null && (Subject.RunParams.OperatorsParams.ProfileExistingSpaceName != cboProfileSpaceTree.Text))
            {
                cashedLastExisting = Subject.RunParams.OperatorsParams.ProfileExistingSpaceName;
                txtProfileSSN.Text = cboProfileSpaceTree.Text;

                if (Subject.RunParams.OperatorsParams.InternalProfile != null)
                {
                    try
                    {
                        // A space name the internal profile rejects raises an exception that is
                        // swallowed, and the name is still stored as the existing space below.
                        Subject.RunParams.OperatorsParams.InternalProfile.ProfileSelectedSpaceName = cboProfileSpaceTree.Text;
                    }
                    catch
                    {
                        //Handling cases like non-existing space.
                    }
                }

                Subject.RunParams.OperatorsParams.ProfileExistingSpaceName = cboProfileSpaceTree.Text;
                UpdateRegions();
            }
        }

        /// <summary>
        /// Commits the default space name when the box loses focus. Unchanged text does nothing.
        /// Blank text, text that fails isSyntaxValid, or a name already in the internal tree puts
        /// back the stored value. The checks short-circuit in that order, so at most one of the two
        /// message boxes appears.
        /// </summary>
        private void txtProfileDefaultSpaceName_Leave(object sender, EventArgs e)
        {
            txtProfileDefaultSpaceName.BackColor = CogToolPropertyProvider.ValueWrittenBackColor;
            if (Subject != null && Subject.RunParams != null && Subject.RunParams.ProfileParams != null)
            {
                if (txtProfileDefaultSpaceName.Text != Subject.RunParams.ProfileParams.ProfileDefaultSpaceName)
                {
                    if (String.IsNullOrWhiteSpace(txtProfileDefaultSpaceName.Text) || (!isSyntaxValid(txtProfileDefaultSpaceName.Text)) || isSpaceNameInTree(txtProfileDefaultSpaceName.Text))
                    {
                        txtProfileDefaultSpaceName.Text = Subject.RunParams.ProfileParams.ProfileDefaultSpaceName;
                    }
                    else
                    {
                        Subject.RunParams.ProfileParams.ProfileDefaultSpaceName = txtProfileDefaultSpaceName.Text;
                    }
                }
            }
        }

        /// <summary>
        /// Any key other than Return marks the box as holding an unwritten change. Return applies
        /// the same checks and write as the Leave handler, so the two must be kept alike.
        /// </summary>
        private void txtProfileDefaultSpaceName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != System.Windows.Forms.Keys.Return)
                txtProfileDefaultSpaceName.BackColor = CogToolPropertyProvider.UserChangeNotWrittenBackColor;
            else
            {
                txtProfileDefaultSpaceName.BackColor = CogToolPropertyProvider.ValueWrittenBackColor;
                if (Subject != null && Subject.RunParams != null && Subject.RunParams.ProfileParams != null)
            {
                    if (txtProfileDefaultSpaceName.Text != Subject.RunParams.ProfileParams.ProfileDefaultSpaceName)
                {
                        if (String.IsNullOrWhiteSpace(txtProfileDefaultSpaceName.Text) || (!isSyntaxValid(txtProfileDefaultSpaceName.Text)) || isSpaceNameInTree(txtProfileDefaultSpaceName.Text))
                    {
                            txtProfileDefaultSpaceName.Text = Subject.RunParams.ProfileParams.ProfileDefaultSpaceName;
                    }
                    else
                    {
                            Subject.RunParams.ProfileParams.ProfileDefaultSpaceName = txtProfileDefaultSpaceName.Text;
                        }
                    }
            }
        }
        }

        /// <summary>
        /// Checks syntax by adding the name under "@" to a throwaway CogCoordinateSpaceTree. Any
        /// exception counts as invalid and shows a message box, so calling this has a visible side
        /// effect.
        /// </summary>
        private bool isSyntaxValid(String spaceName)
        {
            try
            {
                new CogCoordinateSpaceTree().AddSpace("@", spaceName, new CogTransform2DLinear(), false);
                return true;
            }
            catch
            {
                MessageBox.Show("Invalid syntax for space name. Please follow the proper syntax for specifying a space name.");
                return false;
            }
        }

        /// <summary>
        /// True when the name already resolves as an internal pathname in the internal profile's
        /// space tree, and a message box then tells the user. Without an internal profile the
        /// result is always false.
        /// </summary>
        private bool isSpaceNameInTree(String spaceName)
        {
            bool bInTree = false;
            String pathOut;
            if (Subject != null && Subject.RunParams != null && Subject.RunParams.OperatorsParams != null && Subject.RunParams.OperatorsParams.InternalProfile != null)
            {
                if (Subject.RunParams.OperatorsParams.InternalProfile.ProfileSpaceTree.VerifyName(spaceName, CogSpaceTreePathnameConstants.Internal, out pathOut))
                {
                    bInTree = true;
                }
            }

            if (bInTree)
                MessageBox.Show("Space Name is not unique. Please enter a space name that is unique.");

            return bInTree;
        }

        /// <summary>
        /// Same commit rules as the default space name, applied to ProfileNewSpaceName. A write
        /// reaches DefaultFromProfile_Changed through the gate on that path, which rebuilds the new
        /// space and moves pinned regions.
        /// </summary>
        private void txtNewProfileName_Leave(object sender, EventArgs e)
        {
            txtNewProfileName.BackColor = CogToolPropertyProvider.ValueWrittenBackColor;
            if (Subject != null && Subject.RunParams != null && Subject.RunParams.OperatorsParams != null)
            {
                if (txtNewProfileName.Text != Subject.RunParams.OperatorsParams.ProfileNewSpaceName)
                {
                    if (String.IsNullOrWhiteSpace(txtNewProfileName.Text) || (!isSyntaxValid(txtNewProfileName.Text)) || isSpaceNameInTree(txtNewProfileName.Text))
                    {
                        txtNewProfileName.Text = Subject.RunParams.OperatorsParams.ProfileNewSpaceName;
                    }
                    else
                    {
                        Subject.RunParams.OperatorsParams.ProfileNewSpaceName = txtNewProfileName.Text;
                    }
                }
            }
        }

        /// <summary>
        /// Return commits the new space name with the same checks as the Leave handler; any other
        /// key only marks the box as changed.
        /// </summary>
        private void txtNewProfileName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != System.Windows.Forms.Keys.Return)
                txtNewProfileName.BackColor = CogToolPropertyProvider.UserChangeNotWrittenBackColor;
            else
            {
                txtNewProfileName.BackColor = CogToolPropertyProvider.ValueWrittenBackColor;
                if (Subject != null && Subject.RunParams != null && Subject.RunParams.OperatorsParams != null)
                {
                    if (txtNewProfileName.Text != Subject.RunParams.OperatorsParams.ProfileNewSpaceName)
                    {
                        if (String.IsNullOrWhiteSpace(txtNewProfileName.Text) || (!isSyntaxValid(txtNewProfileName.Text)) || isSpaceNameInTree(txtNewProfileName.Text))
                        {
                            txtNewProfileName.Text = Subject.RunParams.OperatorsParams.ProfileNewSpaceName;
                        }
                        else
                        {
                            Subject.RunParams.OperatorsParams.ProfileNewSpaceName = txtNewProfileName.Text;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Switches the default-space radio's text and tooltip to the input-profile wording when
        /// UseInputProfile is set, and back to the plain wording otherwise. Without a tool nothing
        /// is changed.
        /// </summary>
        private void UpdateUseDefaultSpaceText()
        {
            if (Subject != null && Subject.RunParams != null)
            {
                String useDefaultSpaceText = LocalizeString("RkDefaultSpace");
                String useDefaultSpaceToolTipText = LocalizeString("RkDefaultSpaceTT");
                if (Subject.RunParams.UseInputProfile == true)
                {
                    useDefaultSpaceText = LocalizeString("RkDefaultSpaceUseInputProfileSSN");
                    useDefaultSpaceToolTipText = LocalizeString("RkDefaultSpaceUseInputProfileSSNTT");
                }
                radUseDefaultSpace.Text = useDefaultSpaceText;
                mToolTips.SetToolTip(radUseDefaultSpace, useDefaultSpaceToolTipText);
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Releases in dependency order: handlers are removed from the hooked operator, the
        /// operator editor is cleared, the region editor's image is cleared, the four registered
        /// components are unregistered, caches and the ShapeClick handler are dropped, and every
        /// gate is disposed before the child editor and the components container. The base is
        /// disposed last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                UnhookOperatorEvents();
                cogDynamicEdit1.SetSubjectAndInitialize(null);

                ctrlProfileRegion.Image = null;

                UnregisterComponent(cogDynamicEdit1);
                UnregisterComponent(ctrlProfileRegion);
                UnregisterComponent(ctrlEditGrid);
                UnregisterComponent(ctrlDefaultFromNewTransform);

                cashedDefaultFromNew = null;
                cashedLastExisting = null;

                ShapeClick -= recordsDisplayShapeClick;

                foreach (ICogGate gate in mGates)
                {
                    gate.Dispose();
                }

                cogDynamicEdit1.Dispose();
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the Fixture, Operators and Graphics tabs next to the base Settings
        /// tab. Controls are bound to tool paths through mPropertyProvider, and the placeholder "~"
        /// texts are replaced later by LocalizeStrings. The three fixture radios share the
        /// ProfileSpaceSelection path and differ only in their set and clear bit masks.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Cog3DRangeImageCrossSectionEditV2));
            tpgGraphics = new TabPage();
            grpResults = new GroupBox();
            chkShowMeasurements = new CheckBox();
            chkShowFeatures = new CheckBox();
            grpDiagnosticGraphics = new GroupBox();
            lblShowInputImage = new Label();
            radShowImageNone = new RadioButton();
            radShowImageWithoutCopy = new RadioButton();
            radShowImageWithCopy = new RadioButton();
            chkShowDiagInputRegion = new CheckBox();
            grpInputGraphics = new GroupBox();
            chkShowInputRegion = new CheckBox();
            tpgOperators = new TabPage();
            panel1 = new System.Windows.Forms.Panel();
            splitContainer1 = new SplitContainer();
            lblStatus = new Label();
            lblOperatorsParamsStatus = new Label();
            ctrlEditGrid = new CogEditGrid();
            cogDynamicEdit1 = new CogDynamicEdit();
            tpgFixture = new TabPage();
            lblProfileSSN = new Label();
            txtProfileSSN = new TextBox();
            radUseDefaultSpace = new RadioButton();
            chkKeepRegionsInPlace = new CheckBox();
            radUseNewProfileName = new RadioButton();
            cboProfileSpaceTree = new ComboBox();
            radUseExistingSpace = new RadioButton();
            grpNewSpace = new GroupBox();
            ctrlDefaultFromNewTransform = new CogTransform2DLinearEditV2();
            lblNewProfileName = new Label();
            txtNewProfileName = new TextBox();
            ctrlProfileRegion = new CogToolRegionEditV2();
            radUseInputProfile = new RadioButton();
            radCreateProfile = new RadioButton();
            lblProfileDefaultSpaceName = new Label();
            txtProfileDefaultSpaceName = new TextBox();
            grpCreateProfile = new GroupBox();
            grpProfile = new GroupBox();
            chkShowFixturedAxes = new CheckBox();
            ((ISupportInitialize)(sbpIcon)).BeginInit();
            ((ISupportInitialize)(sbpStatusCode)).BeginInit();
            ((ISupportInitialize)(sbpStatusMessage)).BeginInit();
            ((ISupportInitialize)(sbpProcessingTime)).BeginInit();
            ((ISupportInitialize)(sbpTotalTime)).BeginInit();
            tabControl.SuspendLayout();
            tpgSettings.SuspendLayout();
            ((ISupportInitialize)(mainSplitContainer)).BeginInit();
            mainSplitContainer.Panel1.SuspendLayout();
            mainSplitContainer.Panel2.SuspendLayout();
            mainSplitContainer.SuspendLayout();
            tpgGraphics.SuspendLayout();
            grpResults.SuspendLayout();
            grpDiagnosticGraphics.SuspendLayout();
            grpInputGraphics.SuspendLayout();
            tpgOperators.SuspendLayout();
            panel1.SuspendLayout();
            ((ISupportInitialize)(splitContainer1)).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            tpgFixture.SuspendLayout();
            grpNewSpace.SuspendLayout();
            grpCreateProfile.SuspendLayout();
            grpProfile.SuspendLayout();
            ((ISupportInitialize)(this)).BeginInit();
            SuspendLayout();
            // 
            // sbrStatus
            // 
            sbrStatus.Location = new Point(0, 473);
            sbrStatus.Size = new Size(748, 17);
            // 
            // tbrButtons
            // 
            tbrButtons.Size = new Size(748, 28);
            // 
            // sbpStatusMessage
            // 
            sbpStatusMessage.Width = 501;
            // 
            // imlButtons
            // 
            imlButtons.ImageStream = ((ImageListStreamer)(resources.GetObject("imlButtons.ImageStream")));
            imlButtons.Images.SetKeyName(0, "");
            imlButtons.Images.SetKeyName(1, "");
            imlButtons.Images.SetKeyName(2, "");
            imlButtons.Images.SetKeyName(3, "");
            imlButtons.Images.SetKeyName(4, "");
            imlButtons.Images.SetKeyName(5, "");
            imlButtons.Images.SetKeyName(6, "");
            imlButtons.Images.SetKeyName(7, "");
            imlButtons.Images.SetKeyName(8, "");
            imlButtons.Images.SetKeyName(9, "");
            imlButtons.Images.SetKeyName(10, "");
            imlButtons.Images.SetKeyName(11, "ImageMaskEditor.ico");
            // 
            // tbbSave
            // 
            tbbSave.Enabled = true;
            // 
            // tbbSaveAs
            // 
            tbbSaveAs.Enabled = true;
            // 
            // sbpProcessingTime
            // 
            sbpProcessingTime.Text = "";
            // 
            // sbpTotalTime
            // 
            sbpTotalTime.Text = "";
            // 
            // mCogRecordsDisplay
            // 
            mCogRecordsDisplay.Size = new Size(255, 445);
            // 
            // tabControl
            // 
            tabControl.Controls.Add(tpgFixture);
            tabControl.Controls.Add(tpgOperators);
            tabControl.Controls.Add(tpgGraphics);
            tabControl.Size = new Size(489, 445);
            tabControl.Controls.SetChildIndex(tpgGraphics, 0);
            tabControl.Controls.SetChildIndex(tpgOperators, 0);
            tabControl.Controls.SetChildIndex(tpgFixture, 0);
            tabControl.Controls.SetChildIndex(tpgSettings, 0);
            // 
            // tpgSettings
            // 
            tpgSettings.Controls.Add(grpCreateProfile);
            tpgSettings.Controls.Add(radCreateProfile);
            tpgSettings.Controls.Add(radUseInputProfile);
            tpgSettings.Size = new Size(481, 419);
            tpgSettings.Text = "~Profile Params";
            // 
            // lblControlState
            // 
            lblControlState.Location = new Point(8, 356);
            // 
            // mainSplitContainer
            // 
            mainSplitContainer.Size = new Size(748, 445);
            // 
            // tpgGraphics
            // 
            tpgGraphics.Controls.Add(grpProfile);
            tpgGraphics.Controls.Add(grpResults);
            tpgGraphics.Controls.Add(grpDiagnosticGraphics);
            tpgGraphics.Controls.Add(grpInputGraphics);
            tpgGraphics.Location = new Point(4, 22);
            tpgGraphics.Name = "tpgGraphics";
            tpgGraphics.Size = new Size(481, 419);
            tpgGraphics.TabIndex = 1;
            tpgGraphics.Text = "~Graphics";
            // 
            // grpResults
            // 
            grpResults.Controls.Add(chkShowMeasurements);
            grpResults.Controls.Add(chkShowFeatures);
            grpResults.Location = new Point(3, 135);
            grpResults.Name = "grpResults";
            grpResults.Size = new Size(467, 54);
            grpResults.TabIndex = 8;
            grpResults.TabStop = false;
            grpResults.Text = "~Results (Combined Graphics)";
            // 
            // chkShowMeasurements
            // 
            chkShowMeasurements.AutoSize = true;
            chkShowMeasurements.Location = new Point(278, 19);
            mPropertyProvider.SetMask(chkShowMeasurements, 2);
            mPropertyProvider.SetMaskEnabled(chkShowMeasurements, true);
            chkShowMeasurements.Name = "chkShowMeasurements";
            mPropertyProvider.SetPath(chkShowMeasurements, "LastRunRecordEnable");
            chkShowMeasurements.Size = new Size(132, 17);
            mPropertyProvider.SetSubjectInUseMode(chkShowMeasurements, CogSubjectInUseModeConstants.Enabled);
            chkShowMeasurements.TabIndex = 4;
            chkShowMeasurements.Text = "~Show Measurements";
            chkShowMeasurements.UseVisualStyleBackColor = true;
            // 
            // chkShowFeatures
            // 
            chkShowFeatures.AutoSize = true;
            chkShowFeatures.Location = new Point(10, 19);
            mPropertyProvider.SetMask(chkShowFeatures, 1);
            mPropertyProvider.SetMaskEnabled(chkShowFeatures, true);
            chkShowFeatures.Name = "chkShowFeatures";
            mPropertyProvider.SetPath(chkShowFeatures, "LastRunRecordEnable");
            chkShowFeatures.Size = new Size(104, 17);
            mPropertyProvider.SetSubjectInUseMode(chkShowFeatures, CogSubjectInUseModeConstants.Enabled);
            chkShowFeatures.TabIndex = 3;
            chkShowFeatures.Text = "~Show Features";
            chkShowFeatures.UseVisualStyleBackColor = true;
            // 
            // grpDiagnosticGraphics
            // 
            grpDiagnosticGraphics.Controls.Add(lblShowInputImage);
            grpDiagnosticGraphics.Controls.Add(radShowImageNone);
            grpDiagnosticGraphics.Controls.Add(radShowImageWithoutCopy);
            grpDiagnosticGraphics.Controls.Add(radShowImageWithCopy);
            grpDiagnosticGraphics.Controls.Add(chkShowDiagInputRegion);
            grpDiagnosticGraphics.Location = new Point(3, 195);
            grpDiagnosticGraphics.Name = "grpDiagnosticGraphics";
            grpDiagnosticGraphics.Size = new Size(467, 85);
            grpDiagnosticGraphics.TabIndex = 7;
            grpDiagnosticGraphics.TabStop = false;
            grpDiagnosticGraphics.Text = "~Diagnostics (re-run the tool to see the effect)";
            // 
            // lblShowInputImage
            // 
            lblShowInputImage.AutoSize = true;
            lblShowInputImage.Location = new Point(7, 23);
            lblShowInputImage.Name = "lblShowInputImage";
            lblShowInputImage.Size = new Size(100, 13);
            lblShowInputImage.TabIndex = 0;
            lblShowInputImage.Text = "~Show Input Image";
            // 
            // radShowImageNone
            // 
            radShowImageNone.AutoSize = true;
            mPropertyProvider.SetBitsToClearMask(radShowImageNone, 3);
            mElectricProvider.SetElectric(radShowImageNone, true);
            radShowImageNone.Location = new Point(386, 23);
            radShowImageNone.Name = "radShowImageNone";
            mPropertyProvider.SetPath(radShowImageNone, "LastRunRecordDiagEnable");
            radShowImageNone.Size = new Size(58, 17);
            mPropertyProvider.SetSubjectInUseMode(radShowImageNone, CogSubjectInUseModeConstants.Enabled);
            radShowImageNone.TabIndex = 0;
            radShowImageNone.Text = "~None";
            radShowImageNone.UseVisualStyleBackColor = true;
            // 
            // radShowImageWithoutCopy
            // 
            radShowImageWithoutCopy.AutoSize = true;
            mPropertyProvider.SetBitsToClearMask(radShowImageWithoutCopy, 2);
            mPropertyProvider.SetBitsToSetMask(radShowImageWithoutCopy, 1);
            mElectricProvider.SetElectric(radShowImageWithoutCopy, true);
            radShowImageWithoutCopy.Location = new Point(152, 23);
            radShowImageWithoutCopy.Name = "radShowImageWithoutCopy";
            mPropertyProvider.SetPath(radShowImageWithoutCopy, "LastRunRecordDiagEnable");
            radShowImageWithoutCopy.Size = new Size(96, 17);
            mPropertyProvider.SetSubjectInUseMode(radShowImageWithoutCopy, CogSubjectInUseModeConstants.Enabled);
            radShowImageWithoutCopy.TabIndex = 0;
            radShowImageWithoutCopy.Text = "~Without Copy";
            radShowImageWithoutCopy.UseVisualStyleBackColor = true;
            // 
            // radShowImageWithCopy
            // 
            radShowImageWithCopy.AutoSize = true;
            mPropertyProvider.SetBitsToClearMask(radShowImageWithCopy, 1);
            mPropertyProvider.SetBitsToSetMask(radShowImageWithCopy, 2);
            mElectricProvider.SetElectric(radShowImageWithCopy, true);
            radShowImageWithCopy.Location = new Point(278, 23);
            radShowImageWithCopy.Name = "radShowImageWithCopy";
            mPropertyProvider.SetPath(radShowImageWithCopy, "LastRunRecordDiagEnable");
            radShowImageWithCopy.Size = new Size(81, 17);
            mPropertyProvider.SetSubjectInUseMode(radShowImageWithCopy, CogSubjectInUseModeConstants.Enabled);
            radShowImageWithCopy.TabIndex = 0;
            radShowImageWithCopy.Text = "~With Copy";
            radShowImageWithCopy.UseVisualStyleBackColor = true;
            // 
            // chkShowDiagInputRegion
            // 
            chkShowDiagInputRegion.AutoSize = true;
            mElectricProvider.SetElectric(chkShowDiagInputRegion, true);
            chkShowDiagInputRegion.Location = new Point(10, 53);
            mPropertyProvider.SetMask(chkShowDiagInputRegion, 4);
            mPropertyProvider.SetMaskEnabled(chkShowDiagInputRegion, true);
            chkShowDiagInputRegion.Name = "chkShowDiagInputRegion";
            mPropertyProvider.SetPath(chkShowDiagInputRegion, "LastRunRecordDiagEnable");
            chkShowDiagInputRegion.Size = new Size(155, 17);
            mPropertyProvider.SetSubjectInUseMode(chkShowDiagInputRegion, CogSubjectInUseModeConstants.Enabled);
            chkShowDiagInputRegion.TabIndex = 0;
            chkShowDiagInputRegion.Text = "~Show Diagnostics Region";
            chkShowDiagInputRegion.UseVisualStyleBackColor = true;
            // 
            // grpInputGraphics
            // 
            grpInputGraphics.Controls.Add(chkShowInputRegion);
            grpInputGraphics.Location = new Point(3, 15);
            grpInputGraphics.Name = "grpInputGraphics";
            grpInputGraphics.Size = new Size(467, 54);
            grpInputGraphics.TabIndex = 6;
            grpInputGraphics.TabStop = false;
            grpInputGraphics.Text = "~Inputs";
            // 
            // chkShowInputRegion
            // 
            chkShowInputRegion.AutoSize = true;
            chkShowInputRegion.Location = new Point(10, 19);
            mPropertyProvider.SetMask(chkShowInputRegion, 2);
            mPropertyProvider.SetMaskEnabled(chkShowInputRegion, true);
            chkShowInputRegion.Name = "chkShowInputRegion";
            mPropertyProvider.SetPath(chkShowInputRegion, "CurrentRecordEnable");
            chkShowInputRegion.Size = new Size(124, 17);
            mPropertyProvider.SetSubjectInUseMode(chkShowInputRegion, CogSubjectInUseModeConstants.Enabled);
            chkShowInputRegion.TabIndex = 2;
            chkShowInputRegion.Text = "~Show Input Region";
            chkShowInputRegion.UseVisualStyleBackColor = true;
            // 
            // tpgOperators
            // 
            tpgOperators.Controls.Add(panel1);
            tpgOperators.Location = new Point(4, 22);
            tpgOperators.Name = "tpgOperators";
            tpgOperators.Padding = new Padding(3);
            tpgOperators.Size = new Size(481, 325);
            tpgOperators.TabIndex = 3;
            tpgOperators.Text = "~Operators";
            tpgOperators.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            panel1.Controls.Add(splitContainer1);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(3, 3);
            panel1.MinimumSize = new Size(475, 413);
            panel1.Name = "panel1";
            panel1.Size = new Size(475, 413);
            panel1.TabIndex = 3;
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(lblStatus);
            splitContainer1.Panel1.Controls.Add(lblOperatorsParamsStatus);
            splitContainer1.Panel1.Controls.Add(ctrlEditGrid);
            splitContainer1.Panel1MinSize = 132;
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(cogDynamicEdit1);
            splitContainer1.Panel2MinSize = 277;
            splitContainer1.Size = new Size(475, 413);
            splitContainer1.SplitterDistance = 132;
            splitContainer1.TabIndex = 5;
            // 
            // lblStatus
            // 
            lblStatus.AutoSize = true;
            lblStatus.Location = new Point(310, 4);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(47, 13);
            lblStatus.TabIndex = 3;
            lblStatus.Text = "~Status:";
            // 
            // lblOperatorsParamsStatus
            // 
            lblOperatorsParamsStatus.AutoSize = true;
            lblOperatorsParamsStatus.Location = new Point(380, 4);
            lblOperatorsParamsStatus.Name = "lblOperatorsParamsStatus";
            lblOperatorsParamsStatus.Size = new Size(0, 13);
            lblOperatorsParamsStatus.TabIndex = 4;
            // 
            // ctrlEditGrid
            // 
            ctrlEditGrid.AdditionMenu = null;
            ctrlEditGrid.AutoScroll = true;
            ctrlEditGrid.Dock = DockStyle.Fill;
            ctrlEditGrid.ForceDisableAdd = false;
            ctrlEditGrid.ForceDisableDown = false;
            ctrlEditGrid.ForceDisableRemove = false;
            ctrlEditGrid.ForceDisableToolStrip = false;
            ctrlEditGrid.ForceDisableUp = false;
            ctrlEditGrid.ItemWrapper = null;
            ctrlEditGrid.Location = new Point(0, 0);
            ctrlEditGrid.MinimumSize = new Size(475, 130);
            ctrlEditGrid.Name = "ctrlEditGrid";
            ctrlEditGrid.ShowElectricIndicators = true;
            ctrlEditGrid.SingleThreadedMode = false;
            ctrlEditGrid.Size = new Size(475, 132);
            ctrlEditGrid.TabIndex = 1;
            ctrlEditGrid.ToolStripVisible = true;
            // 
            // cogDynamicEdit1
            // 
            cogDynamicEdit1.AutoSize = true;
            cogDynamicEdit1.Dock = DockStyle.Fill;
            cogDynamicEdit1.Location = new Point(0, 0);
            cogDynamicEdit1.MinimumSize = new Size(475, 277);
            cogDynamicEdit1.Name = "cogDynamicEdit1";
            cogDynamicEdit1.Size = new Size(475, 277);
            cogDynamicEdit1.TabIndex = 2;
            // 
            // tpgFixture
            // 
            tpgFixture.Controls.Add(lblProfileSSN);
            tpgFixture.Controls.Add(txtProfileSSN);
            tpgFixture.Controls.Add(radUseDefaultSpace);
            tpgFixture.Controls.Add(chkKeepRegionsInPlace);
            tpgFixture.Controls.Add(radUseNewProfileName);
            tpgFixture.Controls.Add(cboProfileSpaceTree);
            tpgFixture.Controls.Add(radUseExistingSpace);
            tpgFixture.Controls.Add(grpNewSpace);
            tpgFixture.Location = new Point(4, 22);
            tpgFixture.Name = "tpgFixture";
            tpgFixture.Padding = new Padding(3);
            tpgFixture.Size = new Size(481, 325);
            tpgFixture.TabIndex = 5;
            tpgFixture.Text = "~Fixture";
            tpgFixture.UseVisualStyleBackColor = true;
            // 
            // lblProfileSSN
            // 
            lblProfileSSN.AutoSize = true;
            lblProfileSSN.Location = new Point(10, 13);
            lblProfileSSN.Name = "lblProfileSSN";
            lblProfileSSN.Size = new Size(71, 13);
            lblProfileSSN.TabIndex = 14;
            lblProfileSSN.Text = "~Profile SSN:";
            // 
            // txtProfileSSN
            // 
            txtProfileSSN.Location = new Point(87, 10);
            txtProfileSSN.Name = "txtProfileSSN";
            txtProfileSSN.Size = new Size(381, 20);
            txtProfileSSN.TabIndex = 13;
            // 
            // radUseDefaultSpace
            // 
            radUseDefaultSpace.AutoSize = true;
            mPropertyProvider.SetBitsToClearMask(radUseDefaultSpace, 3);
            radUseDefaultSpace.Location = new Point(13, 32);
            radUseDefaultSpace.Name = "radUseDefaultSpace";
            mPropertyProvider.SetPath(radUseDefaultSpace, "RunParams.OperatorsParams.ProfileSpaceSelection");
            radUseDefaultSpace.Size = new Size(98, 17);
            radUseDefaultSpace.TabIndex = 12;
            radUseDefaultSpace.TabStop = true;
            radUseDefaultSpace.Text = "~Default space";
            radUseDefaultSpace.UseVisualStyleBackColor = true;
            // 
            // chkKeepRegionsInPlace
            // 
            chkKeepRegionsInPlace.AutoSize = true;
            chkKeepRegionsInPlace.Location = new Point(6, 353);
            chkKeepRegionsInPlace.Name = "chkKeepRegionsInPlace";
            mPropertyProvider.SetPath(chkKeepRegionsInPlace, "RunParams.OperatorsParams.PinRegions");
            chkKeepRegionsInPlace.Size = new Size(138, 17);
            chkKeepRegionsInPlace.TabIndex = 11;
            chkKeepRegionsInPlace.Text = "~Keep regions in place ";
            chkKeepRegionsInPlace.UseVisualStyleBackColor = true;
            // 
            // radUseNewProfileName
            // 
            radUseNewProfileName.AutoSize = true;
            mPropertyProvider.SetBitsToClearMask(radUseNewProfileName, 1);
            mPropertyProvider.SetBitsToSetMask(radUseNewProfileName, 2);
            radUseNewProfileName.Location = new Point(13, 105);
            radUseNewProfileName.Name = "radUseNewProfileName";
            mPropertyProvider.SetPath(radUseNewProfileName, "RunParams.OperatorsParams.ProfileSpaceSelection");
            radUseNewProfileName.Size = new Size(89, 17);
            radUseNewProfileName.TabIndex = 8;
            radUseNewProfileName.TabStop = true;
            radUseNewProfileName.Text = "~New space:";
            radUseNewProfileName.UseVisualStyleBackColor = true;
            // 
            // cboProfileSpaceTree
            // 
            cboProfileSpaceTree.DropDownStyle = ComboBoxStyle.DropDownList;
            cboProfileSpaceTree.FormattingEnabled = true;
            cboProfileSpaceTree.Location = new Point(25, 78);
            cboProfileSpaceTree.Name = "cboProfileSpaceTree";
            cboProfileSpaceTree.Size = new Size(443, 21);
            cboProfileSpaceTree.TabIndex = 3;
            cboProfileSpaceTree.SelectedIndexChanged += new EventHandler(cboSelectedSpaceName_SelectedIndexChanged);
            // 
            // radUseExistingSpace
            // 
            radUseExistingSpace.AutoSize = true;
            mPropertyProvider.SetBitsToClearMask(radUseExistingSpace, 2);
            mPropertyProvider.SetBitsToSetMask(radUseExistingSpace, 1);
            radUseExistingSpace.Location = new Point(13, 55);
            radUseExistingSpace.Name = "radUseExistingSpace";
            mPropertyProvider.SetPath(radUseExistingSpace, "RunParams.OperatorsParams.ProfileSpaceSelection");
            radUseExistingSpace.Size = new Size(103, 17);
            radUseExistingSpace.TabIndex = 7;
            radUseExistingSpace.TabStop = true;
            radUseExistingSpace.Text = "~Existing space:";
            radUseExistingSpace.UseVisualStyleBackColor = true;
            // 
            // grpNewSpace
            // 
            grpNewSpace.Controls.Add(ctrlDefaultFromNewTransform);
            grpNewSpace.Controls.Add(lblNewProfileName);
            grpNewSpace.Controls.Add(txtNewProfileName);
            grpNewSpace.Location = new Point(25, 119);
            grpNewSpace.Name = "grpNewSpace";
            grpNewSpace.Size = new Size(275, 219);
            grpNewSpace.TabIndex = 4;
            grpNewSpace.TabStop = false;
            // 
            // ctrlDefaultFromNewTransform
            // 
            ctrlDefaultFromNewTransform.DOFEnable = CogTransform2DLinearEditV2DOFConstants.TranslationX | CogTransform2DLinearEditV2DOFConstants.TranslationY | CogTransform2DLinearEditV2DOFConstants.Rotation;
            ctrlDefaultFromNewTransform.Location = new Point(9, 62);
            ctrlDefaultFromNewTransform.Name = "ctrlDefaultFromNewTransform";
            ctrlDefaultFromNewTransform.Size = new Size(256, 141);
            ctrlDefaultFromNewTransform.TabIndex = 12;
            // 
            // lblNewProfileName
            // 
            lblNewProfileName.AutoSize = true;
            lblNewProfileName.Location = new Point(6, 15);
            lblNewProfileName.Name = "lblNewProfileName";
            lblNewProfileName.Size = new Size(45, 13);
            lblNewProfileName.TabIndex = 2;
            lblNewProfileName.Text = "~Name:";
            // 
            // txtNewProfileName
            // 
            txtNewProfileName.Location = new Point(9, 30);
            txtNewProfileName.Name = "txtNewProfileName";
            mPropertyProvider.SetPath(txtNewProfileName, "RunParams.OperatorsParams.ProfileNewSpaceName");
            txtNewProfileName.Size = new Size(222, 20);
            txtNewProfileName.TabIndex = 1;
            txtNewProfileName.KeyDown += new KeyEventHandler(txtNewProfileName_KeyDown);
            txtNewProfileName.Leave += new EventHandler(txtNewProfileName_Leave);
            // 
            // ctrlProfileRegion
            // 
            ctrlProfileRegion.AllowedShapes = CogRegionEditAllowedShapeConstants.None | CogRegionEditAllowedShapeConstants.RectangleAffine;
            ctrlProfileRegion.Location = new Point(6, 15);
            ctrlProfileRegion.Name = "ctrlProfileRegion";
            ctrlProfileRegion.Path = "RunParams.ProfileParams.Region";
            ctrlProfileRegion.Size = new Size(224, 268);
            ctrlProfileRegion.TabIndex = 8;
            // 
            // radUseInputProfile
            // 
            radUseInputProfile.AutoSize = true;
            mPropertyProvider.SetBoolMode(radUseInputProfile, true);
            radUseInputProfile.Checked = true;
            radUseInputProfile.Location = new Point(8, 331);
            radUseInputProfile.Name = "radUseInputProfile";
            mPropertyProvider.SetPath(radUseInputProfile, "RunParams.UseInputProfile");
            radUseInputProfile.Size = new Size(110, 17);
            radUseInputProfile.TabIndex = 10;
            radUseInputProfile.TabStop = true;
            radUseInputProfile.Text = "~Use Input Profile";
            radUseInputProfile.UseVisualStyleBackColor = true;
            // 
            // radCreateProfile
            // 
            radCreateProfile.AutoSize = true;
            mPropertyProvider.SetBoolMode(radCreateProfile, true);
            radCreateProfile.Location = new Point(8, 3);
            radCreateProfile.Name = "radCreateProfile";
            mPropertyProvider.SetPath(radCreateProfile, "RunParams.UseInputProfile");
            radCreateProfile.Size = new Size(95, 17);
            radCreateProfile.TabIndex = 11;
            radCreateProfile.Text = "~Create Profile";
            radCreateProfile.UseVisualStyleBackColor = true;
            // 
            // lblProfileDefaultSpaceName
            // 
            lblProfileDefaultSpaceName.AutoSize = true;
            lblProfileDefaultSpaceName.Location = new Point(236, 15);
            lblProfileDefaultSpaceName.Name = "lblProfileDefaultSpaceName";
            lblProfileDefaultSpaceName.Size = new Size(148, 13);
            lblProfileDefaultSpaceName.TabIndex = 12;
            lblProfileDefaultSpaceName.Text = "~Profile Default Space Name:";
            // 
            // txtProfileDefaultSpaceName
            // 
            txtProfileDefaultSpaceName.Location = new Point(239, 32);
            txtProfileDefaultSpaceName.Name = "txtProfileDefaultSpaceName";
            mPropertyProvider.SetPath(txtProfileDefaultSpaceName, "RunParams.ProfileParams.ProfileDefaultSpaceName");
            txtProfileDefaultSpaceName.Size = new Size(197, 20);
            txtProfileDefaultSpaceName.TabIndex = 13;
            txtProfileDefaultSpaceName.KeyDown += new KeyEventHandler(txtProfileDefaultSpaceName_KeyDown);
            txtProfileDefaultSpaceName.Leave += new EventHandler(txtProfileDefaultSpaceName_Leave);
            // 
            // grpCreateProfile
            // 
            grpCreateProfile.Controls.Add(lblProfileDefaultSpaceName);
            grpCreateProfile.Controls.Add(txtProfileDefaultSpaceName);
            grpCreateProfile.Controls.Add(ctrlProfileRegion);
            grpCreateProfile.Location = new Point(25, 20);
            grpCreateProfile.Name = "grpCreateProfile";
            grpCreateProfile.Size = new Size(442, 305);
            grpCreateProfile.TabIndex = 14;
            grpCreateProfile.TabStop = false;
            // 
            // grpProfile
            // 
            grpProfile.Controls.Add(chkShowFixturedAxes);
            grpProfile.Location = new Point(3, 75);
            grpProfile.Name = "grpProfile";
            grpProfile.Size = new Size(467, 54);
            grpProfile.TabIndex = 8;
            grpProfile.TabStop = false;
            grpProfile.Text = "~Profile";
            // 
            // chkShowFixturedAxes
            // 
            chkShowFixturedAxes.AutoSize = true;
            chkShowFixturedAxes.Location = new Point(10, 19);
            mPropertyProvider.SetMask(chkShowFixturedAxes, 4);
            mPropertyProvider.SetMaskEnabled(chkShowFixturedAxes, true);
            chkShowFixturedAxes.Name = "chkShowFixturedAxes";
            mPropertyProvider.SetPath(chkShowFixturedAxes, "CurrentRecordEnable");
            chkShowFixturedAxes.Size = new Size(126, 17);
            mPropertyProvider.SetSubjectInUseMode(chkShowFixturedAxes, CogSubjectInUseModeConstants.Enabled);
            chkShowFixturedAxes.TabIndex = 3;
            chkShowFixturedAxes.Text = "~Show Fixtured Axes";
            chkShowFixturedAxes.UseVisualStyleBackColor = true;
            // 
            // Cog3DRangeImageCrossSectionEditV2
            // 
            Name = "Cog3DRangeImageCrossSectionEditV2";
            Size = new Size(748, 490);
            ((ISupportInitialize)(sbpIcon)).EndInit();
            ((ISupportInitialize)(sbpStatusCode)).EndInit();
            ((ISupportInitialize)(sbpStatusMessage)).EndInit();
            ((ISupportInitialize)(sbpProcessingTime)).EndInit();
            ((ISupportInitialize)(sbpTotalTime)).EndInit();
            tabControl.ResumeLayout(false);
            tpgSettings.ResumeLayout(false);
            tpgSettings.PerformLayout();
            mainSplitContainer.Panel1.ResumeLayout(false);
            mainSplitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(mainSplitContainer)).EndInit();
            mainSplitContainer.ResumeLayout(false);
            tpgGraphics.ResumeLayout(false);
            grpResults.ResumeLayout(false);
            grpResults.PerformLayout();
            grpDiagnosticGraphics.ResumeLayout(false);
            grpDiagnosticGraphics.PerformLayout();
            grpInputGraphics.ResumeLayout(false);
            grpInputGraphics.PerformLayout();
            tpgOperators.ResumeLayout(false);
            panel1.ResumeLayout(false);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel1.PerformLayout();
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.Panel2.PerformLayout();
            ((ISupportInitialize)(splitContainer1)).EndInit();
            splitContainer1.ResumeLayout(false);
            tpgFixture.ResumeLayout(false);
            tpgFixture.PerformLayout();
            grpNewSpace.ResumeLayout(false);
            grpNewSpace.PerformLayout();
            grpCreateProfile.ResumeLayout(false);
            grpCreateProfile.PerformLayout();
            grpProfile.ResumeLayout(false);
            grpProfile.PerformLayout();
            ((ISupportInitialize)(this)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private IContainer components = null;
        private TabPage tpgGraphics;
        private GroupBox grpInputGraphics;
        private GroupBox grpDiagnosticGraphics;
        private Label lblShowInputImage;
        private RadioButton radShowImageNone;
        private RadioButton radShowImageWithoutCopy;
        private RadioButton radShowImageWithCopy;
        private CheckBox chkShowDiagInputRegion;
        private CheckBox chkShowInputRegion;
        private TabPage tpgOperators;
        /// <summary>
        /// Operator grid whose column positions are fixed by InitializeCtrlEditGrid and relied on
        /// by index elsewhere.
        /// </summary>
        private CogEditGrid ctrlEditGrid;
        /// <summary>
        /// Hosts the editor for the selected operator. Several methods check only its first child
        /// control to find which operator editor is showing.
        /// </summary>
        private CogDynamicEdit cogDynamicEdit1;
        private CheckBox chkShowMeasurements;
        private CheckBox chkShowFeatures;
        private TabPage tpgFixture;
        private System.Windows.Forms.Panel panel1;
        private CogToolRegionEditV2 ctrlProfileRegion;
        private GroupBox grpNewSpace;
        private TextBox txtNewProfileName;
        private ComboBox cboProfileSpaceTree;
        private RadioButton radUseNewProfileName;
        private RadioButton radUseExistingSpace;
        private CheckBox chkKeepRegionsInPlace;
        private Label lblNewProfileName; 
        private CogTransform2DLinearEditV2 ctrlDefaultFromNewTransform;
        /// <summary>
        /// Read-only display of the space the operators work in; it is written only by code.
        /// </summary>
        private TextBox txtProfileSSN;
        private RadioButton radUseDefaultSpace;
        private Label lblProfileSSN;
        private GroupBox grpCreateProfile;
        private Label lblProfileDefaultSpaceName;
        private TextBox txtProfileDefaultSpaceName;
        private RadioButton radCreateProfile;
        private RadioButton radUseInputProfile;
        private GroupBox grpResults;
        private Label lblOperatorsParamsStatus;
        private Label lblStatus;
        private SplitContainer splitContainer1;
        private GroupBox grpProfile;
        private CheckBox chkShowFixturedAxes;

        /// <summary>
        /// Negates a bool both ways, so radCreateProfile shows checked exactly when UseInputProfile
        /// is false. A value that is not a bool throws on the cast.
        /// </summary>
        private class CogInvertBoolConverter : ICogControlValueConverter
        {
            #region ICogControlValueConverter Members

            public object Convert(object rawValue)
            {
                return !(bool)rawValue;
            }

            public object ConvertBack(object cookedValue)
            {
                return !(bool)cookedValue;
            }

            #endregion
        }

        /// <summary>
        /// Menu button that adds an operator of type T to the tool. T needs a parameterless
        /// constructor, because each click creates a new instance with new T().
        /// </summary>
        private class CogToolStripOperatorItem<T> : ToolStripButton
            where T : Cog3DRangeImageCrossSectionOperatorBase, new()
        {
            private readonly Cog3DRangeImageCrossSectionEditV2 _editControl;
            public CogToolStripOperatorItem(Cog3DRangeImageCrossSectionEditV2 editControl)
            {
                if (editControl == null)
                {
                    throw new ArgumentNullException("editControl");
                }
                editControl.AssertSafe();
                _editControl = editControl;

                // The corner V2 operator is labelled simply "Corner"; every other type gets its
                // label from FormatTypenameForDisplay.
                if (typeof(T) == typeof(Cog3DRangeImageCrossSectionExtractCornerV2))
                {
                    Text = "Corner";
                }
                else
                {
                    Text = FormatTypenameForDisplay(typeof(T).Name);
                }
                this.Click += CogToolStripOperatorItem_Click;
            }

            /// <summary>
            /// Adds the new operator through the grid, then names it, then places its region.
            /// SetOperatorName renames whichever operator is last in OperatorsParams, so it must
            /// run after the add.
            /// </summary>
            void CogToolStripOperatorItem_Click(object sender, EventArgs e)
            {
                if (_editControl.Subject.RunParams.OperatorsParams != null)
                {
                    T newItem = new T();
                    _editControl.ctrlEditGrid.AddNewItemSafely(newItem);
                    _editControl.SetOperatorName();

                    // Set it to a default position.
                    newItem.SetRegionToDefaultLocation(0);
                }
            }

            /// <summary>
            /// Strips the common prefix and "Extract" and shortens the area operator's name. For
            /// example, Cog3DRangeImageCrossSectionExtractLineSegment gives "LineSegment",
            /// Cog3DRangeImageCrossSectionAreaLineSegments gives "Area", and
            /// Cog3DRangeImageCrossSectionIntersectLineLine gives "IntersectLineLine".
            /// </summary>
            private string FormatTypenameForDisplay(string typename)
            {
                return typename
                    .Replace("Cog3DRangeImageCrossSection", "")
                    .Replace("Extract", "")
                    .Replace("AreaLineSegments", "Area");
            }
        }

        private class DoubleToStringFormatter : ICogControlValueConverter
        {
            #region ICogControlValueConverter Members

            public object Convert(object rawValue)
            {
                // The value is reformatted to 6 significant digits. For example, 3.14159265
                // becomes "3.14159". A value that is not numeric throws.
                return System.Convert.ToDouble(rawValue).ToString("g6");
            }

            public object ConvertBack(object cookedValue)
            {
                return cookedValue;
            }

            #endregion
        }
        #endregion
    }
}

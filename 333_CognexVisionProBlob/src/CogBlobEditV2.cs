/*
 * Provides the settings editor for a blob tool, built on the shared tool edit control base. The
 * constructor builds the designer layout, fills three lists of localized measurement names that
 * need an extra compute option, localizes the texts, sets up the morphology and measurement grids,
 * and creates gates that watch property paths of the subject. Each gate's Changed handler calls a
 * Refresh method that enables or disables controls, rebuilds the sort-measure list, marks
 * measurement rows or copies diagnostic bits into the run parameters. InitializeFromSubject points
 * every gate and the region and results tabs at a new subject. After each run, the composite
 * result shapes of the last run record are stored by blob ID and their Changed events are hooked,
 * so selecting a shape, the docked results list or the floating results list selects the same blob
 * in the other two.
 */
using System;
using System.Collections.Generic;

namespace Cognex.VisionPro.Blob { 

[global::System.ComponentModel.ToolboxItem(true)]
[global::System.Drawing.ToolboxBitmap(typeof(CogBlobEditV2), "CogBlobEdit.bmp")]
public class CogBlobEditV2 : Cognex.VisionPro.CogToolEditControlBaseV2
{
    // Localized names of the measurements that need the matching compute option
    private List<string> mMeasuresRequiringTopology;
    /// <summary>
    /// Holds the measures that need ComputeBlobRLE. TweakMeasureCellContents looks up a grid row's
    /// text in this list, so the entries have to be the same localized strings that the measurement
    /// column shows.
    /// </summary>
    private List<string> mMeasuresRequiringBlobRLE;
    /// <summary>
    /// Holds the measures that need ComputeInertia. Three names here are also in the BlobRLE list,
    /// so a row for one of them can get the combined warning when both options are off.
    /// </summary>
    private List<string> mMeasuresRequiringInertia;

    // Results control shown in the floating results window, if open
    private CogBlobResultsCtrl ctrlFloatingResults;

    // Multi-threaded helper gates
    //	Whenever connectivityGate detects a change to the "RunParams.ConnectivityMode" or to the "RunParams.ConnectivityCleanup", it
    //	will call "RefreshConnectivityEnablement()" which will handle the task of disabling/enabling controls as appropriate for the
    //	connectivity mode selected.
    private Cognex.VisionPro.Implementation.Internal.CogGate connectivityGate;

    //	Whenever sortEnabledGate detects a change to the Subject's RunParams.SortEnabled, it will call RefreshChkSortAscendingEnable
    //	and RefreshCboSortMeasureEnable which will handle the task of disabling/enabling controls as appropriate.
    private Cognex.VisionPro.Implementation.Internal.CogGate sortEnabledGate;

    //	Whenever sortMeasureGate detects a change to the Subject's SortMeasure property, it will call RefreshSortControls which will
    //	update the list of sortable measures.
    private Cognex.VisionPro.Implementation.Internal.CogGate sortMeasureGate;

    //	Whenever computeGate detects a change to RunParams.ComputeInertia, RunParams.ComputeTopology, or RunParams.ComputeBlobRLE, it will call
    //	RefreshMeasurementWarnings to show/hide the warning indicators on the Measurements grid.
    private Cognex.VisionPro.Implementation.Internal.CogGate computeGate;

    //	Whenever lastRunRecordDiagEnableGate detects a change to LastRunRecordDiagEnable, it will call
    //	RefreshGraphicsControls which keeps the segmented image options of the run params in step.
    private Cognex.VisionPro.Implementation.Internal.CogGate lastRunRecordDiagEnableGate;

    //	Whenever measurementsGate detects a change to RunParams.RunTimeMeasures and its properties, it will refresh
    //	the measurement addition menu, the sorting controls and the measurement warnings.
    private Cognex.VisionPro.Implementation.Internal.CogSuperGate measurementsGate;

    //	Whenever extremaModeGate detects a change to RunParams.ExtremaExcludeMode, it will call RefreshExtremaControls
    //	which will determine setup tool tips, and modify limits appropriately
    private Cognex.VisionPro.Implementation.Internal.CogGate extremaModeGate;

    // Result graphics of the last run keyed by blob ID, used for setting corresponding Results selected.
    private Dictionary<int, CogCompositeShape> mGraphics;

    // --------------------------------------
    // Other constants.
    private readonly int num_measures = System.Enum.GetValues(typeof(CogBlobMeasureConstants)).Length;

    // LastRunRecordDiagEnable bits that request the segmented images
    private const int DiagSegmentedImage = 16;
    /// <summary>
    /// These values match the masks that InitializeComponent gives the segmented-image diagnostic
    /// check boxes (16, 32 and 64). Change them only together with those masks, or
    /// RefreshGraphicsControls will read the wrong bits.
    /// </summary>
    private const int DiagSegmentedImageBeforeMorphology = 32;
    private const int DiagSegmentedImageBeforeMasking = 64;

    /// <summary>
    /// The order matters. InitializeComponent has to run first because every later step uses the
    /// controls it creates. The measure lists and localization follow, then the subeditors and
    /// grids are registered. The gates come last and are built against this.Subject, which may
    /// still be null here. InitializeFromSubject gives them the real subject later.
    /// </summary>
    public CogBlobEditV2()
    : base(true)
    {
      // This call is required by the Windows Form Designer.
      InitializeComponent();

      //	Setup blob feature constant collections
      mMeasuresRequiringBlobRLE = new List<string>();
      // Each name goes through GString, so the list holds the localized display text and not the
      // enumeration name. If a resource is missing, the raw name is used, and it still matches a
      // cell that shows the same fallback text.
      mMeasuresRequiringBlobRLE.Add(GString("BoundaryPixelLength"));
      mMeasuresRequiringBlobRLE.Add(GString("Perimeter"));
      mMeasuresRequiringBlobRLE.Add(GString("Acircularity"));
      mMeasuresRequiringBlobRLE.Add(GString("AcircularityRms"));
      mMeasuresRequiringBlobRLE.Add(GString("MedianExtremaAngleX"));
      mMeasuresRequiringBlobRLE.Add(GString("MedianExtremaAngleY"));
      mMeasuresRequiringBlobRLE.Add(GString("BoundingBoxExtremaAngleCenterX"));
      mMeasuresRequiringBlobRLE.Add(GString("BoundingBoxExtremaAngleCenterY"));
      mMeasuresRequiringBlobRLE.Add(GString("BoundingBoxExtremaAngleMinX"));
      mMeasuresRequiringBlobRLE.Add(GString("BoundingBoxExtremaAngleMaxX"));
      mMeasuresRequiringBlobRLE.Add(GString("BoundingBoxExtremaAngleMinY"));
      mMeasuresRequiringBlobRLE.Add(GString("BoundingBoxExtremaAngleMaxY"));
      mMeasuresRequiringBlobRLE.Add(GString("BoundingBoxExtremaAngleWidth"));
      mMeasuresRequiringBlobRLE.Add(GString("BoundingBoxExtremaAngleHeight"));
      mMeasuresRequiringBlobRLE.Add(GString("BoundingBoxExtremaAngleAspect"));
      mMeasuresRequiringBlobRLE.Add(GString("BoundingBoxPrincipalAxisMinX"));
      mMeasuresRequiringBlobRLE.Add(GString("BoundingBoxPrincipalAxisMaxX"));
      mMeasuresRequiringBlobRLE.Add(GString("BoundingBoxPrincipalAxisMinY"));
      mMeasuresRequiringBlobRLE.Add(GString("BoundingBoxPrincipalAxisMaxY"));
      mMeasuresRequiringBlobRLE.Add(GString("BoundingBoxPrincipalAxisWidth"));
      mMeasuresRequiringBlobRLE.Add(GString("BoundingBoxPrincipalAxisHeight"));
      mMeasuresRequiringBlobRLE.Add(GString("BoundingBoxPrincipalAxisAspect"));
      mMeasuresRequiringBlobRLE.Add(GString("NotClipped"));
      // The inertia list is filled the same way. Its names are compared with the same cell text as
      // the BlobRLE list.
      mMeasuresRequiringInertia = new List<string>();
      mMeasuresRequiringInertia.Add(GString("CenterMassX"));
      mMeasuresRequiringInertia.Add(GString("CenterMassY"));
      mMeasuresRequiringInertia.Add(GString("InertiaX"));
      mMeasuresRequiringInertia.Add(GString("InertiaY"));
      mMeasuresRequiringInertia.Add(GString("InertiaMin"));
      mMeasuresRequiringInertia.Add(GString("InertiaMax"));
      mMeasuresRequiringInertia.Add(GString("Elongation"));
      mMeasuresRequiringInertia.Add(GString("Angle"));
      // This entry and the next two repeat names from the BlobRLE list. TweakMeasureCellContents
      // depends on that overlap to raise its combined BlobRLE-and-inertia warning.
      mMeasuresRequiringInertia.Add(GString("BoundingBoxExtremaAngleCenterX"));
      mMeasuresRequiringInertia.Add(GString("BoundingBoxExtremaAngleCenterY"));
      mMeasuresRequiringInertia.Add(GString("BoundingBoxPrincipalAxisAspect"));
      // The topology list has a single entry, so only that measurement can get the topology
      // warning.
      mMeasuresRequiringTopology = new List<string>();
      mMeasuresRequiringTopology.Add(GString("NumUnfilteredChildren"));

      // Sets the combo box Tag tables and the localized texts and tool tips. This has to come
      // before the grids are set up, because RefreshSortControls later replaces the sort combo
      // box's Tag that LocalizeGUI sets here.
      LocalizeGUI();

      // Set degree/radian button's associated textbox
      this.cogDegRadButtonExtremaAngle.NumericControl = nudExtremaAngle;

      // Register segmentation parameters GUI, and give it access to the subtraction image
      RegisterComponent(this.cogBlobSegmentationParamsEditV21);
      // The segmentation subeditor is bound through a path relative to the subject, so it follows
      // subject changes without being given the subject directly.
      this.RegisterSubcontrolPath(this.cogBlobSegmentationParamsEditV21, "RunParams.SegmentationParams");
      // When the subeditor asks for a subtraction image, the handler copies the tool's current
      // input image into the segmentation parameters.
      this.cogBlobSegmentationParamsEditV21.SubtractionImageRequested += new System.EventHandler(this.cogBlobSegmentationParamsEditV21_SubtractionImageRequested);

      // Register morphology operations editor
      InitializeMorphOpsEditGrid();

      // Register measurements editor
      InitializeMeasurementsEditGrid();

      // Register region tab components
      this.RegisterComponent(this.cogToolRegionEditV21);

      // Register results tab components
      this.RegisterComponent(this.ctrlBlobResults);
      // A selection in the docked results list is mirrored to the floating list and to the result
      // graphics.
      this.ctrlBlobResults.ResultSelected += new System.EventHandler<Cognex.VisionPro.Blob.CogBlobResultsCtrl.CogResultSelectedEventArgs>(ctrlBlobResults_ResultSelected);

      // Hook up gate for sorting state
      this.sortEnabledGate = new Cognex.VisionPro.Implementation.Internal.CogGate(this, this.Subject, "RunParams.SortEnabled");
      // A change to SortEnabled re-evaluates whether the ascending check box and the measure combo
      // box may be used.
      this.sortEnabledGate.Changed += new Cognex.VisionPro.CogChangedEventHandler(sortingGate_Changed);

      // Hook up gate for sorting type
      this.sortMeasureGate = new Cognex.VisionPro.Implementation.Internal.CogGate(this, this.Subject, "RunParams.SortMeasure");
      // A change to SortMeasure rebuilds the sort combo box entries, so a measure that is not in
      // the collection still shows in brackets.
      this.sortMeasureGate.Changed += new Cognex.VisionPro.CogChangedEventHandler(this.sortMeasureGate_Changed);

      //	Hook up gate for changes of params which require checking blob feature dependencies
      string[] check = { "RunParams.ComputeInertia", "RunParams.ComputeBlobRLE", "RunParams.ComputeTopology" };
      // One gate watches all three compute flags. A change to any of them refreshes the red
      // warning marks on the measurement rows.
      this.computeGate = new Cognex.VisionPro.Implementation.Internal.CogGate(this, this.Subject, check);
      this.computeGate.Changed += new Cognex.VisionPro.CogChangedEventHandler(this.computeGate_Changed);

      // Hook up gate for measurements checking
      this.measurementsGate = new Cognex.VisionPro.Implementation.Internal.CogSuperGate(this, this.Subject, "RunParams.RunTimeMeasures");
      this.measurementsGate.Changed += new Cognex.VisionPro.CogChangedEventHandler(this.measurementsGate_Changed);

      // Hook up gate for extrema mode checking
      this.extremaModeGate = new Cognex.VisionPro.Implementation.Internal.CogGate(this, this.Subject, "RunParams.ExtremaExcludeMode");
      // A change to the extrema exclude mode rebinds the area spin box to the property that
      // matches the mode.
      this.extremaModeGate.Changed += new Cognex.VisionPro.CogChangedEventHandler(this.extremaModeGate_Changed);

      // Hook up gate for LastRunRecordDiagEnable checking
      this.lastRunRecordDiagEnableGate = new Cognex.VisionPro.Implementation.Internal.CogGate(this, this.Subject, "LastRunRecordDiagEnable");
      // A change to the diagnostic enable bits is copied into the run parameters'
      // save-segmented-image flags.
      this.lastRunRecordDiagEnableGate.Changed += new Cognex.VisionPro.CogChangedEventHandler(this.lastRunRecordDiagEnableGate_Changed);

      // Hook up gate for connectivity changes
      string[] connectivityChecks = { "RunParams.ConnectivityCleanup", "RunParams.ConnectivityMode" };
      // The cleanup and the connectivity mode together decide which connectivity controls are
      // enabled, so one gate watches both paths.
      this.connectivityGate = new Cognex.VisionPro.Implementation.Internal.CogGate(this, this.Subject, connectivityChecks);
      this.connectivityGate.Changed += new Cognex.VisionPro.CogChangedEventHandler(this.connectivityGate_Changed);
    }

        /// <summary>
        /// Hides the base Subject with a typed version. The getter casts whatever the base holds to
        /// CogBlobTool, so a subject of another type throws an InvalidCastException here.
        /// </summary>
        [global::System.ComponentModel.Browsable(false), global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new CogBlobTool Subject
        {
            get
            {
                return (CogBlobTool)base.GetSubject();
            }
            set
            {
                base.SetSubject(value);
            }
        }

        /// <summary>
        /// Builds the floating results control on SubjectInUse and keeps it in ctrlFloatingResults.
        /// Every selection-mirroring handler checks that field before using it.
        /// </summary>
        protected override System.Windows.Forms.Control CreateFloatingResultsControl()
        {
            ctrlFloatingResults = new CogBlobResultsCtrl(SubjectInUse, EnableDelegateQueuing);
            RegisterComponent(ctrlFloatingResults);
            return ctrlFloatingResults;
        }

        /// <summary>
        /// The selection handler is hooked only after the base has opened the window. It is
        /// unhooked again in OnFloatingResultsClosed.
        /// </summary>
        protected override void OnFloatingResultsOpened(System.Windows.Forms.Control resultsControl)
        {
            base.OnFloatingResultsOpened(resultsControl);
            if (ctrlFloatingResults != null)
            {
                this.ctrlFloatingResults.ResultSelected += new System.EventHandler<Cognex.VisionPro.Blob.CogBlobResultsCtrl.CogResultSelectedEventArgs>(ctrlFloatingResults_ResultSelected);
            }
        }

        /// <summary>
        /// Gives the floating results control the current subject and copies the docked list's
        /// selection into it.
        /// </summary>
        protected override void InitializeFloatingResults()
        {
            SetupFloatingResults();
        }

        /// <summary>
        /// The control is unregistered before the base closes the window. The field is then set to
        /// null, so later selection events skip the closed control. Removing with a new delegate
        /// works because delegates with the same target and method compare equal.
        /// </summary>
        protected override void OnFloatingResultsClosed(System.Windows.Forms.Control resultsControl)
        {
            this.UnregisterComponent(resultsControl);
            base.OnFloatingResultsClosed(resultsControl);
            if (ctrlFloatingResults != null)
            {
                this.ctrlFloatingResults.ResultSelected -= new System.EventHandler<Cognex.VisionPro.Blob.CogBlobResultsCtrl.CogResultSelectedEventArgs>(ctrlFloatingResults_ResultSelected);
                ctrlFloatingResults = null;
            }
        }


    	/// <summary>
    	/// Runs whenever the editor's subject changes. The base initialization runs first, then
    	/// every existing gate is pointed at the new subject. The null checks let this method run
    	/// before the constructor has created the gates. The region and results tabs are set up
    	/// last because they are given the subject by hand.
    	/// </summary>
    	protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();

            if(connectivityGate!= null)
            {
                connectivityGate.Subject = Subject;
            }

            if(measurementsGate != null)
            {
                measurementsGate.Subject = Subject;
            }

            if(sortEnabledGate != null)
            {
                sortEnabledGate.Subject = Subject;
            }

            if(sortMeasureGate != null)
            {
                sortMeasureGate.Subject = Subject;
            }

            if(computeGate != null)
            {
                computeGate.Subject = Subject;
            }

            if(extremaModeGate != null)
            {
                extremaModeGate.Subject = Subject;
            }

            if(lastRunRecordDiagEnableGate != null)
            {
                lastRunRecordDiagEnableGate.Subject = Subject;
            }

            // The region editor and the results controls use a Path instead of a gate, so they get
            // the new subject explicitly here.
            this.SetupRegionTab();
            this.SetupResultsTab();
        }

        /// <summary>
        /// Opens the help topic for this editor, passing the localized title with the help file and
        /// page names.
        /// </summary>
        protected override void OnHelpClick()
        {
            ShowBrowsigatorHelp("CogBlobEditV2",
                Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkBrowsigatorCogBlobEditV2"),
                "ControlReference.chm", 
                "CognexBlob.Blob.html");
        }

        /// <summary>
        /// A click that hits no shape clears the selection in both results lists. An ID of -1 is
        /// the no-selection value that the selection handlers also test for.
        /// </summary>
        protected override void OnShapeClick(object sender, Cognex.VisionPro.CogShapeEventArgs e)
        {
            base.OnShapeClick(sender, e);
            if (e.Shape == null)
            {
                ctrlBlobResults.SetSelectedResult(-1);
                if (ctrlFloatingResults != null)
                {
                    ctrlFloatingResults.SetSelectedResult(-1);
                }
            }
        }

        /// <summary>
        /// After the base has handled the change, the region tab is rebuilt only when the change's
        /// state flags share a bit with the mask 768. Other changes leave the region editor as it
        /// is.
        /// </summary>
        protected override void SubjectValuesChanged(object sender, Cognex.VisionPro.CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);

            if ((e.StateFlags & 768L) != 0L)
            {
                SetupRegionTab();
            }
        }

        /// <summary>
        /// Only a new last-run record rebuilds the ID-to-shape map. The old shapes are detached
        /// first so they stop calling shape_Changed, then the new map is built from LastRunRecord
        /// and hooked. If no graphics are found, mGraphics becomes null and both helpers do nothing
        /// for it.
        /// </summary>
        protected override void ToolRecordsUpdated(bool currentRecordUpdated, bool lastRunRecordUpdated)
        {
            base.ToolRecordsUpdated(currentRecordUpdated, lastRunRecordUpdated);

            if (lastRunRecordUpdated)
            {
                DetachGraphicSelectedListners(mGraphics);
                mGraphics = MakeGraphicsList(LastRunRecord);
                AttachGraphicSelectedListners(mGraphics);
            }
        }

        /// <summary>
        /// Sets up the morphology grid. Items are wrapped through WrapConstant, the first column
        /// shows the localized names of the constants, and each cell change updates that cell's
        /// tool tip.
        /// </summary>
        private void InitializeMorphOpsEditGrid()
        {
            this.MorphOppsEditGrid.ItemWrapper = new Cognex.VisionPro.Implementation.CogEditGrid.CogItemWrapperDelegate(this.WrapConstant);		// Attach specialized wrapper for enumeration constant-based editing
            // This grid turns delegate queuing off and runs in single-threaded mode. The
            // measurements grid keeps the designer defaults for both.
            this.MorphOppsEditGrid.EnableDelegateQueuing = false;
            this.MorphOppsEditGrid.SingleThreadedMode = true;
            this.RegisterComponent(this.MorphOppsEditGrid, true, false);
            this.RegisterSubcontrolPath(this.MorphOppsEditGrid, "RunParams.MorphologyOperations");

            // The addition menu has one item per morphology constant, and each item's Tag holds
            // its constant for AddMorpOpp.
            this.MorphOppsEditGrid.AdditionMenu = GenerateLocalizedMorpConstantAdditionMenu();

            System.Windows.Forms.DataGridView gridView = this.MorphOppsEditGrid.DataGridView;
            gridView.ColumnHeadersVisible = false;
            // The tool tip handler checks the changed cell's value against the morphology
            // constants. Values that are not morphology constants leave the tool tip unchanged.
            gridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.morphGrid_CellValueChanged);

            // Inserted at index 0 and bound to MorphConstant, the property of CogMorphConstant.
            // The column is read-only, so an operation is changed by removing it and adding
            // another.
            Cognex.VisionPro.Implementation.CogGridViewComboBoxColumn column = new Cognex.VisionPro.Implementation.CogGridViewComboBoxColumn();
            gridView.Columns.Insert(0, column);
            column.Path = "MorphConstant";
            column.ReadOnly = true;
            column.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            // The combo column looks up each constant in the Tag table to get its localized text.
            column.CellTemplate.Tag = GenerateLocalizedMorphConstantHashTable();		// Attach HashTable containing localized names of enumeration constants to the combo box column. This allows those names to appear in the GUI, rather than the enumeration constants themselves.
        }

        /// <summary>
        /// Passes the raw enumeration constant from the menu item's Tag to the grid. WrapConstant
        /// is the grid's ItemWrapper, which turns such constants into CogMorphConstant items.
        /// </summary>
        private void AddMorpOpp(System.Object sender, System.EventArgs e)
        {
            MorphOppsEditGrid.AddNewItemSafely((sender as System.Windows.Forms.ToolStripItem).Tag);
        }

        /// <summary>
        /// The unboxing cast throws an InvalidCastException for anything that is not a boxed
        /// CogBlobMorphologyConstants value.
        /// </summary>
        private object WrapConstant(object constantToWrap)
        {
            // Generate a new CogMorphConstant class instance from an enumeration constant
            return new CogMorphConstant((CogBlobMorphologyConstants)constantToWrap);
        }

        /// <summary>
        /// The keys are the enumeration values and the values are their localized text from
        /// GString, which falls back to the constant's name when no resource is found.
        /// </summary>
        private System.Collections.Hashtable GenerateLocalizedMorphConstantHashTable()
        {
            // Generate a hashtable containing constants from CogBlobMorphologyConstants, and their localized equivalents
            System.Collections.Hashtable ht = new System.Collections.Hashtable();

            foreach (CogBlobMorphologyConstants constant in System.Enum.GetValues(typeof(CogBlobMorphologyConstants)))
            {
                ht.Add(constant, GString(constant.ToString()));
            }

            return ht;
        }

        /// <summary>
        /// Does the same as the morphology table but for any enumeration type. The measurement grid
        /// uses it for its measure, mode and filter-mode columns, and LocalizeGUI uses it for the
        /// initial sort list.
        /// </summary>
        private System.Collections.Hashtable GenerateLocalizedHashTableFromEnumType(Type EnumType)
        {
            // Generate a hashtable containing constants from EnumType, and their localized equivalents
            System.Collections.Hashtable ht = new System.Collections.Hashtable();

            foreach (object constant in System.Enum.GetValues(EnumType))
            {
                ht.Add(constant, GString(constant.ToString()));
            }

            return ht;
        }

        /// <summary>
        /// Builds the sort combo box entries from the measures actually in the collection. For
        /// example, with Area and Perimeter in the collection and SortMeasure set to CenterMassX,
        /// the table gets Area, Perimeter and a third entry, CenterMassX, shown in brackets. An
        /// empty collection gives only the bracketed sort measure. With no subject or no run
        /// parameters, the table is empty.
        /// </summary>
        private System.Collections.Hashtable GenerateLocalizedHashTableFromMeasureCollection(CogBlobMeasureCollection measures)
        {
            AssertSafe();

            // Generate a hashtable containing the measures of the collection, and their localized equivalents
            System.Collections.Hashtable ht = new System.Collections.Hashtable();

            if ((Subject != null) && (Subject.RunParams != null))
            {
                CogBlobMeasureConstants sortMeasure = Subject.RunParams.SortMeasure;
                bool sortMeasureFound = false;

                foreach (CogBlobMeasure measure in measures)
                {
                    ht.Add(measure.Measure, GString(measure.Measure.ToString()));
                    if (measure.Measure == sortMeasure)
                    {
                        sortMeasureFound = true;
                    }
                }

                // Keep the current sort measure selectable, marked as not being in the collection
                if (!sortMeasureFound)
                {
                    // The brackets mark a sort measure that is not in the collection. Keeping the
                    // entry lets the combo box still show the current value instead of a blank.
                    ht.Add(sortMeasure, "[" + GString(sortMeasure.ToString()) + "]");
                }
            }

            return ht;
        }

        /// <summary>
        /// Each item gets the localized text, the AddMorpOpp click handler and the constant's name
        /// as its item name. The Tag holds the constant itself.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip GenerateLocalizedMorpConstantAdditionMenu()
        {
            System.Windows.Forms.ContextMenuStrip newAdditionMenu = new System.Windows.Forms.ContextMenuStrip();

            newAdditionMenu.ShowImageMargin = false;
            newAdditionMenu.ShowCheckMargin = false;

            foreach (CogBlobMorphologyConstants constant in System.Enum.GetValues(typeof(CogBlobMorphologyConstants)))
            {
                System.Windows.Forms.ToolStripMenuItem item = new System.Windows.Forms.ToolStripMenuItem(GString(constant.ToString()), null, this.AddMorpOpp, constant.ToString());
                item.Tag = constant;
                newAdditionMenu.Items.Add(item);
            }

            return newAdditionMenu;
        }

        /// <summary>
        /// Sets the tool tip of a changed morphology cell. Both the cell value and each candidate
        /// constant go through GString, so the comparison is made on localized text whether the
        /// cell holds a constant or its display string. Header cells (negative indices) and empty
        /// cells are skipped, and a value that matches no constant keeps its old tool tip.
        /// </summary>
        private void morphGrid_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // get reference to grid view
            Cognex.VisionPro.Implementation.CogGridView gridView = sender as Cognex.VisionPro.Implementation.CogGridView;

            // set tooltips
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                // The sender is cast with 'as' to the grid view type. The indexer is used only
                // after both indices have been checked to be zero or more.
                System.Windows.Forms.DataGridViewCell cell = gridView[e.ColumnIndex, e.RowIndex];

                if (cell != null && cell.Value != null)
                {
                    string cellText = GString(cell.Value.ToString());

                    if (cellText == GString(CogBlobMorphologyConstants.ReconstructGrey.ToString()))
                        cell.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk5006");
                    else if (cellText == GString(CogBlobMorphologyConstants.ReconstructGrey2.ToString()))
                        cell.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk5008");
                    else if (cellText == GString(CogBlobMorphologyConstants.ReconstructGreyFill.ToString()))
                        cell.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk5007");
                    else if (cellText == GString(CogBlobMorphologyConstants.Fill.ToString()))
                        cell.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk5003");
                    else if (cellText == GString(CogBlobMorphologyConstants.ReconstructBinaryFill.ToString()))
                        cell.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk5005");
                    else if (cellText == GString(CogBlobMorphologyConstants.ReconstructBinaryFill2.ToString()))
                        cell.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk5004");
                    else if (cellText == GString(CogBlobMorphologyConstants.Close.ToString()))
                        cell.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk5000");
                    else if (cellText == GString(CogBlobMorphologyConstants.Open.ToString()))
                        cell.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk5002");
                    else if (cellText == GString(CogBlobMorphologyConstants.Erode.ToString()))
                        cell.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk5001");
                    else if (cellText == GString(CogBlobMorphologyConstants.Pad.ToString()))
                        cell.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk5009");
                    else if (cellText == GString(CogBlobMorphologyConstants.Thin.ToString()))
                        cell.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk5011");
                    else if (cellText == GString(CogBlobMorphologyConstants.Thicken.ToString()))
                        cell.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk5010");
                }
            }
        }

        /// <summary>
        /// Sets up the measurement grid columns. Their order fixes the indices that the event
        /// handlers hard-code: 0 is the measure, 1 is the mode, 2 is the filter mode, 3 is the low
        /// limit and 4 is the high limit. Reorder the inserts and gridView_CellValueChanged,
        /// RefreshCellToolTipText and RefreshMeasurementWarnings all have to change with them.
        /// </summary>
        private void InitializeMeasurementsEditGrid()
        {
            // connect measurement editor grid
            this.RegisterComponent(this.MeasurementsEditGrid);
            this.RegisterSubcontrolPath(this.MeasurementsEditGrid, "RunParams.RunTimeMeasures");

            // The addition menu holds one item per measure constant plus an item that adds all of
            // them. RefreshMeasurementsGridAdditionMenu hides items for measures already present.
            this.MeasurementsEditGrid.AdditionMenu = GenerateMeasureConstantAdditionMenu();

            // create grid columns
            Cognex.VisionPro.Implementation.CogGridViewCogNumericUpDownColumn limitLow = new Cognex.VisionPro.Implementation.CogGridViewCogNumericUpDownColumn();
            Cognex.VisionPro.Implementation.CogGridViewCogNumericUpDownColumn limitHigh = new Cognex.VisionPro.Implementation.CogGridViewCogNumericUpDownColumn();
            Cognex.VisionPro.Implementation.CogGridViewComboBoxColumn measureColumn = new Cognex.VisionPro.Implementation.CogGridViewComboBoxColumn();
            Cognex.VisionPro.Implementation.CogGridViewComboBoxColumn modeColumn = new Cognex.VisionPro.Implementation.CogGridViewComboBoxColumn();
            Cognex.VisionPro.Implementation.CogGridViewComboBoxColumn filterModeColumn = new Cognex.VisionPro.Implementation.CogGridViewComboBoxColumn();

            System.Windows.Forms.DataGridView gridView = this.MeasurementsEditGrid.DataGridView;

            gridView.ShowEditingIcon = false;
            gridView.RowHeadersVisible = false;
            gridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // Cell tool tips follow the tool tip component's Active state as it is at this moment.
            // Changing Active later does not update the grid.
            gridView.ShowCellToolTips = this.mToolTips.Active;

            // Fixes the row height at 20 pixels and does not let it shrink below that.
            gridView.RowTemplate.Height = 20;
            gridView.RowTemplate.MinimumHeight = 20;

            // set special cell templates for opacity control
            limitLow.CellTemplate = new CogHideableNumericUpDownCell();
            limitHigh.CellTemplate = new CogHideableNumericUpDownCell();
            filterModeColumn.CellTemplate = new CogHideableComboBoxCell();

            // Value changes toggle the hideable cells of their row. Begin-edit requests are
            // refused for cells that are hidden.
            gridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridView_CellValueChanged);
            gridView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.gridView_CellBeginEdit);

            // add columns to grid
            gridView.Columns.Insert(0, measureColumn);
            gridView.Columns.Insert(1, modeColumn);
            gridView.Columns.Insert(2, filterModeColumn);
            gridView.Columns.Insert(3, limitLow);
            gridView.Columns.Insert(4, limitHigh);

            // Measure Constant Column
            measureColumn.DefaultCellStyle = gridView.RowHeadersDefaultCellStyle;
            measureColumn.DefaultCellStyle.SelectionForeColor = gridView.RowHeadersDefaultCellStyle.ForeColor;
            measureColumn.DefaultCellStyle.SelectionBackColor = gridView.RowHeadersDefaultCellStyle.BackColor;
            measureColumn.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            measureColumn.HeaderText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkProperties");
            measureColumn.Name = "Properties";
            measureColumn.Path = "Measure";
            measureColumn.ReadOnly = true;
            measureColumn.HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            // The Tag table maps every CogBlobMeasureConstants value to its localized text.
            // TweakMeasureCellContents later reads the displayed text to decide on warnings.
            measureColumn.CellTemplate.Tag = GenerateLocalizedHashTableFromEnumType(typeof(CogBlobMeasureConstants));
            measureColumn.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            measureColumn.Width = 150;

            // Measure Mode Column
            modeColumn.Electric = true;
            modeColumn.ElectricIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
            modeColumn.ElectricIconHidden = false;
            modeColumn.ElectricIconPadding = 0;
            modeColumn.HeaderText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkMeasureFilter");
            modeColumn.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk5101");
            modeColumn.Name = "Mode";
            modeColumn.Path = "Mode";
            // Mode cells stay editable while the subject is in use in ScriptEditable mode. The
            // other editable columns use the same setting.
            modeColumn.SubjectInUseMode = Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable;
            modeColumn.HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            modeColumn.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            // Mode values are CogBlobMeasureModeConstants. Only Filter shows the filter-mode and
            // limit cells of its row.
            modeColumn.CellTemplate.Tag = GenerateLocalizedHashTableFromEnumType(typeof(CogBlobMeasureModeConstants));
            modeColumn.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            modeColumn.Width = 75;

            // Measure FilterModeConstants Column
            filterModeColumn.Electric = true;
            filterModeColumn.ElectricIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
            filterModeColumn.ElectricIconHidden = false;
            filterModeColumn.ElectricIconPadding = 0;
            filterModeColumn.HeaderText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkRange");
            filterModeColumn.Name = "FilterMode";
            filterModeColumn.Path = "FilterMode";
            filterModeColumn.SubjectInUseMode = Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable;
            filterModeColumn.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk5102");
            filterModeColumn.HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            filterModeColumn.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            // Filter-mode values come from CogBlobFilterModeConstants. RefreshCellToolTipText
            // matches the include and exclude range texts for column 2.
            filterModeColumn.CellTemplate.Tag = GenerateLocalizedHashTableFromEnumType(typeof(CogBlobFilterModeConstants));
            filterModeColumn.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            filterModeColumn.Width = 75;

            // LimitLow
            limitLow.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            limitLow.Electric = true;
            limitLow.ElectricIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
            limitLow.ElectricIconHidden = false;
            limitLow.ElectricIconPadding = 0;
            limitLow.HeaderText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkLow");
            limitLow.Name = "FilterRangeLow";
            // Bound to FilterRangeLow of the row's measure, with tool tip Rk5103.
            // RefreshCellToolTipText sets that same tool tip again when the cell is shown.
            limitLow.Path = "FilterRangeLow";
            limitLow.SubjectInUseMode = Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable;
            limitLow.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk5103");
            limitLow.HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            limitLow.Width = 75;

            // LimitHigh
            limitHigh.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            limitHigh.Electric = true;
            limitHigh.ElectricIconAlignment = System.Windows.Forms.ErrorIconAlignment.MiddleLeft;
            limitHigh.ElectricIconHidden = false;
            limitHigh.ElectricIconPadding = 0;
            limitHigh.HeaderText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkHigh");
            limitHigh.Name = "FilterRangeHigh";
            // Bound to FilterRangeHigh. Its tool tip key Rk5104 is also set again by
            // RefreshCellToolTipText.
            limitHigh.Path = "FilterRangeHigh";
            limitHigh.SubjectInUseMode = Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable;
            limitHigh.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk5104");
            limitHigh.HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            limitHigh.Width = 75;
        }

        /// <summary>
        /// Each menu item's name is the constant's enumeration name, and
        /// RefreshMeasurementsGridAdditionMenu looks items up by that name. Each Tag holds the
        /// constant. The final add-all item has no Tag, which AddAllMeasurements uses to skip it.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip GenerateMeasureConstantAdditionMenu()
        {
            System.Windows.Forms.ContextMenuStrip newAdditionMenu = new System.Windows.Forms.ContextMenuStrip();

            newAdditionMenu.ShowImageMargin = false;
            newAdditionMenu.ShowCheckMargin = false;

            foreach (CogBlobMeasureConstants constant in System.Enum.GetValues(typeof(CogBlobMeasureConstants)))
            {
                // Add items
                String key = constant.ToString();
                String value = GString(key);
                System.Windows.Forms.ToolStripMenuItem item = new System.Windows.Forms.ToolStripMenuItem(value, null, this.AddMeasurement, key);
                item.Tag = constant;
                newAdditionMenu.Items.Add(item);
            }

            // Add additional item to measurements menu to insert all measurements at once
            newAdditionMenu.Items.Add(Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1171"), null, this.AddAllMeasurements);

            return newAdditionMenu;
        }

        /// <summary>
        /// Builds a new measure from the constant stored in the clicked item's Tag and adds it to
        /// the grid. The cast throws if the Tag is not a CogBlobMeasureConstants value.
        /// </summary>
        private void AddMeasurement(System.Object sender, System.EventArgs e)
        {
            MeasurementsEditGrid.AddNewItemSafely(new CogBlobMeasure((CogBlobMeasureConstants)(sender as System.Windows.Forms.ToolStripItem).Tag));
        }

        /// <summary>
        /// Adds every measure whose menu item is still available and has a Tag. This leaves out
        /// measures already in the collection (hidden by the refresh) and the add-all item itself.
        /// Electric runs are switched off while the items are added, then one run is requested if
        /// the grid shows electric indicators, the electric provider is active and a run delegate
        /// is set.
        /// </summary>
        private void AddAllMeasurements(System.Object sender, System.EventArgs e)		// Add all possible measurements to measurement grid at once
        {
            this.SuspendElectricRuns = true;		// No need for an electric run per added measurement, stop them temporarily

            // The items are read through MeasurementsEditGrid.AdditionMenu, which is the menu
            // GenerateMeasureConstantAdditionMenu built, so this item list matches the measure
            // constants.
            foreach (System.Windows.Forms.ToolStripItem item in MeasurementsEditGrid.AdditionMenu.Items)
            {
                if (item.Available && item.Tag != null)
                {
                    this.AddMeasurement(item, e);
                }
            }

            this.SuspendElectricRuns = false;			// Turn electric runs back on

            // Force a single electric run now that all measurements are added
            if (MeasurementsEditGrid.ShowElectricIndicators && mElectricProvider.Active && mPropertyProvider.ExecuteElectricDelegate != null)
            {
                mPropertyProvider.ExecuteElectricDelegate();
            }
        }

        /// <summary>
        /// Keeps each row's filter cells consistent with its mode. Only columns 1 (mode) and 2
        /// (filter mode) are handled, and header rows are ignored. When the mode changes, Filter
        /// shows cells 2 to 4 and any other value hides them, and each of those cells gets its tool
        /// tip refreshed. In both cases the changed cell's own tool tip is refreshed last.
        /// </summary>
        private void gridView_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // get reference to grid view
            Cognex.VisionPro.Implementation.CogGridView gridView = sender as Cognex.VisionPro.Implementation.CogGridView;

            if (e.ColumnIndex == 1 || e.ColumnIndex == 2)			// Mode (CatchColumnIndex or FilterModeColumnIndex)
            {
                if (e.RowIndex >= 0)
                {
                    System.Windows.Forms.DataGridViewCell gridcell = gridView[e.ColumnIndex, e.RowIndex];

                    if (e.ColumnIndex == 1)
                    {
                        object val = gridcell.Value;

                        // The mode value can arrive as the enumeration constant or as its
                        // localized string, so both forms are checked. This branch handles the
                        // constant.
                        if (val is CogBlobMeasureModeConstants && object.Equals(val, CogBlobMeasureModeConstants.Filter))
                        {
                            CogHideableComboBoxCell filterModeCell = (CogHideableComboBoxCell)gridView[2, e.RowIndex];
                            filterModeCell.Hide = false;
                            RefreshCellToolTipText(gridView[2, e.RowIndex]);

                            CogHideableNumericUpDownCell limLowCell = (CogHideableNumericUpDownCell)gridView[3, e.RowIndex];
                            limLowCell.Hide = false;
                            RefreshCellToolTipText(gridView[3, e.RowIndex]);

                            CogHideableNumericUpDownCell limHighCell = (CogHideableNumericUpDownCell)gridView[4, e.RowIndex];
                            limHighCell.Hide = false;
                            RefreshCellToolTipText(gridView[4, e.RowIndex]);
                        }
                        else
                        {
                            // This branch handles the localized string. It is compared with
                            // GString of Filter's name, the same text the mode column's Tag table
                            // shows.
                            if (val is String && object.Equals(val, GString(CogBlobMeasureModeConstants.Filter.ToString())))
                            {
                                CogHideableComboBoxCell filterModeCell = (CogHideableComboBoxCell)gridView[2, e.RowIndex];
                                filterModeCell.Hide = false;
                                RefreshCellToolTipText(gridView[2, e.RowIndex]);

                                CogHideableNumericUpDownCell limLowCell = (CogHideableNumericUpDownCell)gridView[3, e.RowIndex];
                                limLowCell.Hide = false;
                                RefreshCellToolTipText(gridView[3, e.RowIndex]);

                                CogHideableNumericUpDownCell limHighCell = (CogHideableNumericUpDownCell)gridView[4, e.RowIndex];
                                limHighCell.Hide = false;
                                RefreshCellToolTipText(gridView[4, e.RowIndex]);
                            }
                            else
                            {
                                // Any other mode, a null value included, hides the filter mode and
                                // both limits. RefreshCellToolTipText then gives them the hidden
                                // tool tip, and gridView_CellBeginEdit blocks editing them.
                                CogHideableComboBoxCell filterModeCell = (CogHideableComboBoxCell)gridView[2, e.RowIndex];
                                filterModeCell.Hide = true;
                                RefreshCellToolTipText(gridView[2, e.RowIndex]);

                                CogHideableNumericUpDownCell limLowCell = (CogHideableNumericUpDownCell)gridView[3, e.RowIndex];
                                limLowCell.Hide = true;
                                RefreshCellToolTipText(gridView[3, e.RowIndex]);

                                CogHideableNumericUpDownCell limHighCell = (CogHideableNumericUpDownCell)gridView[4, e.RowIndex];
                                limHighCell.Hide = true;
                                RefreshCellToolTipText(gridView[4, e.RowIndex]);
                            }
                        }
                    }

                    // For a change in column 2, this is the only refresh that runs. It updates the
                    // include or exclude range tool tip.
                    RefreshCellToolTipText(gridView[e.ColumnIndex, e.RowIndex]);
                }
            }
        }

        /// <summary>
        /// Refuses to edit a cell that implements ICogHideableCell and is currently hidden, so a
        /// hidden filter value or limit cannot change through the grid. Cells that are not hideable
        /// are always editable here.
        /// </summary>
        private void gridView_CellBeginEdit(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
            Cognex.VisionPro.Implementation.CogGridView gridView = sender as Cognex.VisionPro.Implementation.CogGridView;

            ICogHideableCell cell = gridView[e.ColumnIndex, e.RowIndex] as ICogHideableCell;

            if (cell != null && cell.Hide)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Sets a measurement cell's tool tip from its column and state. Column 0 and header rows
        /// get none. A hidden cell gets the shared hidden text. Visible cells in columns 2 to 4 get
        /// their column's text, and column 2 uses its include or exclude value. A cell that is not
        /// hideable is taken to be a mode cell, and its text is picked from the Filter, PreCompute
        /// or None value. A null value returns early and leaves the old tool tip.
        /// </summary>
        private void RefreshCellToolTipText(System.Windows.Forms.DataGridViewCell cell)
        {
            if (cell.RowIndex < 0 || cell.ColumnIndex < 1)
            {
                // No tool tips on these cells
                return;
            }

            Cognex.VisionPro.Implementation.CogGridView gridView = cell.DataGridView as Cognex.VisionPro.Implementation.CogGridView;

            if (gridView != null)
            {
                ICogHideableCell hideableCell = cell as ICogHideableCell;
                if (hideableCell != null)
                {
                    if (hideableCell.Hide)
                    {
                        cell.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1129");
                    }
                    else
                    {
                        if (cell.ColumnIndex == 2)	// Column 2 is the FilterModeConstant column
                        {
                            if (cell.Value == null)
                            { // probably just clearing the cell
                                return;
                            }
                            // Both sides are compared as localized text. The value goes through
                            // GString and the reference comes straight from the localizer, so the
                            // two match only when both resolve to the same string.
                            if (GString(cell.Value.ToString()) == Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkIncludeBlobsInRange"))
                            {
                                cell.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk5301");
                            }
                            else if (GString(cell.Value.ToString()) == Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkExcludeBlobsInRange"))
                            {
                                cell.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk5300");
                            }
                        }
                        else if (cell.ColumnIndex == 3)	// Column 3 is the Low Limit column
                        {
                            cell.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk5103");
                        }
                        else if (cell.ColumnIndex == 4)	// Column 4 is the High Limit column
                        {
                            cell.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk5104");
                        }
                    }
                }
                else
                { // Must be Catch/Filter Cell
                    if (cell.ColumnIndex == 1)
                    {
                        if (cell.Value == null)
                        { // probably just cleared something
                            return;
                        }
                        if (GString(cell.Value.ToString()) == Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkFilter"))
                        {
                            cell.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk5202");
                        }
                        else if (GString(cell.Value.ToString()) == Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkPreCompute"))
                        {
                            cell.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk5201");
                        }
                        else if (GString(cell.Value.ToString()) == Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkNone"))
                        {
                            cell.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk5200");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the addition menu in step with the collection. For example, with 5 measures
        /// present and more constants available, Add is enabled, every item is shown again and then
        /// the 5 present measures' items are hidden. When the count equals num_measures, Add is
        /// disabled and the method returns without touching the items.
        /// </summary>
        private void RefreshMeasurementsGridAdditionMenu()
        {
            this.AssertSafe();

            // Only measures that are not yet in the collection stay available in the addition menu.

            if ((Subject != null) && (Subject.RunParams != null) && Subject.RunParams.RunTimeMeasures != null)
            {
                // This is a reference to the menu's live item collection, so setting Available on
                // its items changes the menu itself.
                System.Windows.Forms.ToolStripItemCollection menuCollection = MeasurementsEditGrid.AdditionMenu.Items;  // reference remains

                if (Subject.RunParams.RunTimeMeasures.Count < num_measures)
                {
                    MeasurementsEditGrid.ForceDisableAdd = false;
                }
                else
                {
                    if (Subject.RunParams.RunTimeMeasures.Count == num_measures)
                    {
                        MeasurementsEditGrid.ForceDisableAdd = true;
                    }
                    return;
                }


                // Enable all items, prep for refreshing
                foreach (System.Windows.Forms.ToolStripItem item in menuCollection)
                {
                    // Every item is shown again first so that items for measures removed since the
                    // last refresh come back. The add-all item is shown again here too.
                    item.Available = true;
                }

                // Pull all items that refer to existing members
                foreach (CogBlobMeasure measure in Subject.RunParams.RunTimeMeasures)
                {
                    // Looks an item up by the name set from the constant's enumeration name. A
                    // measure listed twice just sets the same item to unavailable twice.
                    menuCollection[measure.Measure.ToString()].Available = false;
                }
            }
        }

        /// <summary>
        /// The region radio buttons are force-disabled whenever there is no subject or the subject
        /// has no region, since the region mode means nothing without a region.
        /// </summary>
        private void SetupRegionTab()
        {
            this.AssertSafe();

            // We manually setup the association between the region editor and the Subject
            // because the cogToolRegionEditV21 uses a Path instead of a Subject.
            // This allows it to be shared between more than one control.
            this.cogToolRegionEditV21.SetSubjectAndInitialize(this.Subject);
            // The region editor gets the input image to draw on, or null when there is no subject.
            this.cogToolRegionEditV21.Image = (Subject != null ? Subject.InputImage : null);

            this.mPropertyProvider.SetForceDisabled(this.radBoundingBox, (Subject == null || Subject.Region == null));
            this.mPropertyProvider.SetForceDisabled(this.radMasked, (Subject == null || Subject.Region == null));
        }

        /// <summary>
        /// The docked results control gets the subject first, then the floating one, which copies
        /// the docked list's selected ID.
        /// </summary>
        private void SetupResultsTab()
        {
            this.AssertSafe();

            // The results controls are given the Subject manually as well.
            this.ctrlBlobResults.SetSubjectAndInitialize(this.Subject);
            SetupFloatingResults();
        }

        /// <summary>
        /// Does nothing while no floating window is open. Otherwise the floating list gets the
        /// subject and then the docked list's selected ID, in that order, so the selection applies
        /// to the new subject's results.
        /// </summary>
        private void SetupFloatingResults()
        {
            AssertSafe();

            if (this.ctrlFloatingResults != null)
            {
                this.ctrlFloatingResults.SetSubjectAndInitialize(this.Subject);
                this.ctrlFloatingResults.SetSelectedResult(this.ctrlBlobResults.GetSelectedResultID());
            }
        }

        // Multi-threaded model helper methods

        private void connectivityGate_Changed(object sender, Cognex.VisionPro.CogChangedEventArgs e)
        {
            // Re-evaluates which connectivity controls are enabled. See
            // RefreshConnectivityEnablement for the rules.
            RefreshConnectivityEnablement();
        }

        private void extremaModeGate_Changed(System.Object sender, Cognex.VisionPro.CogChangedEventArgs e)
        {
            // Rebinds the area spin box, and resets its limits, to match the new exclude mode.
            this.RefreshExtremaControls();
        }

        private void measurementsGate_Changed(System.Object sender, Cognex.VisionPro.CogChangedEventArgs e)
        {
            // The addition menu and the sort list are refreshed first. The warnings and the three
            // sort enable states follow, because all of them depend on the same collection.
            this.RefreshMeasurementsGridAdditionMenu();
            this.RefreshSortControls();

            RefreshMeasurementWarnings();
            RefreshChkSortEnable();
            RefreshChkSortAscendingEnable();
            RefreshCboSortMeasureEnable();
        }

        private void sortMeasureGate_Changed(System.Object sender, Cognex.VisionPro.CogChangedEventArgs e)
        {
            // Only the sort combo box entries change here. A new sort measure can be missing from
            // the collection and then needs its bracketed entry.
            RefreshSortControls();
        }

        private void computeGate_Changed(object sender, Cognex.VisionPro.CogChangedEventArgs e)
        {
            // The compute flags decide which measurement rows are shown in red.
            RefreshMeasurementWarnings();
        }

        private void lastRunRecordDiagEnableGate_Changed(object sender, Cognex.VisionPro.CogChangedEventArgs e)
        {
            // Copies the diagnostic bits into the run parameters' save flags.
            RefreshGraphicsControls();
        }

        private void sortingGate_Changed(object sender, Cognex.VisionPro.CogChangedEventArgs e)
        {
            // The check stops the two refresh methods from running before a subject with run
            // parameters is set.
            if ((Subject != null) && (Subject.RunParams != null))
            {
                RefreshChkSortAscendingEnable();
                RefreshCboSortMeasureEnable();
            }
        }

        /// <summary>
        /// Keeps the results lists in step when a result shape is selected on the display. When the
        /// event arrives off the control's thread, Invoke calls this same handler again on that
        /// thread and the first call returns. The lists are updated only when the change's state
        /// flags include the bit 128 and the shape is now selected, so deselection changes are
        /// ignored.
        /// </summary>
        private void shape_Changed(object sender, Cognex.VisionPro.CogChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new Cognex.VisionPro.CogChangedEventHandler(shape_Changed), new object[] { sender, e });
                return;
            }

            var shape = sender as CogCompositeShape;
            if ((e.StateFlags & 128L) != 0L && shape.Selected)
            {
                // The shape's ID is the blob ID that MakeGraphicsList used as the key, and both
                // results lists select by that same ID.
                ctrlBlobResults.SetSelectedResult(shape.ID);
                if (ctrlFloatingResults != null)
                {
                    ctrlFloatingResults.SetSelectedResult(shape.ID);
                }
            }
        }

        /// <summary>
        /// This only runs when a subject, its run parameters and its segmentation parameters all
        /// exist. Otherwise the request is ignored.
        /// </summary>
        private void cogBlobSegmentationParamsEditV21_SubtractionImageRequested(System.Object sender, System.EventArgs e)
        {
            this.AssertSafe();

            if (Subject != null && Subject.RunParams != null && Subject.RunParams.SegmentationParams != null)
            {
                Subject.RunParams.SegmentationParams.SubtractionImage = Subject.InputImage;
            }
        }

        /// <summary>
        /// Mirrors a selection made in the docked results list. The floating list, if open, gets
        /// the same ID. An ID of -1 deselects every shape, with the listeners detached while doing
        /// so, so that clearing Selected does not re-enter shape_Changed. Any other ID selects its
        /// shape if the map has it, and an unknown ID changes no graphics.
        /// </summary>
        private void ctrlBlobResults_ResultSelected(object sender, CogBlobResultsCtrl.CogResultSelectedEventArgs e)
        {
            if (ctrlFloatingResults != null)
            {
                ctrlFloatingResults.SetSelectedResult(e.ID);
            }

            if (mGraphics != null && e.ID == -1)
            {
                DetachGraphicSelectedListners(mGraphics);
                foreach (CogCompositeShape g in mGraphics.Values)
                {
                    g.Selected = false;
                }
                AttachGraphicSelectedListners(mGraphics);
            }
            else if (mGraphics != null && mGraphics.ContainsKey(e.ID))
            {
                mGraphics[e.ID].Selected = true;
            }
        }

        /// <summary>
        /// Mirrors a selection made in the floating list. It follows the same rules as the docked
        /// handler, except that the docked list is always updated because it always exists.
        /// </summary>
        private void ctrlFloatingResults_ResultSelected(object sender, CogBlobResultsCtrl.CogResultSelectedEventArgs e)
        {
            ctrlBlobResults.SetSelectedResult(e.ID);

            if (mGraphics != null && e.ID == -1)
            {
                DetachGraphicSelectedListners(mGraphics);
                foreach (CogCompositeShape g in mGraphics.Values)
                {
                    g.Selected = false;
                }
                AttachGraphicSelectedListners(mGraphics);
            }
            else if (mGraphics != null && mGraphics.ContainsKey(e.ID))
            {
                mGraphics[e.ID].Selected = true;
            }
        }


        // Control refresh helper methods (called after changeGates detect a change in values)
        private void RefreshChkSortEnable()
        {
            AssertSafe();
            CogBlobMeasureCollection collection = null;
            if (Subject != null && Subject.RunParams != null)
            {
                collection = Subject.RunParams.RunTimeMeasures;
            }

            // Sorting can only be switched on when there is at least one measure to sort by. A
            // missing subject or an empty collection disables the check box.
            this.mPropertyProvider.SetForceDisabled(this.chkSortEnabled, collection == null || collection.Count <= 0);
        }

        private void RefreshChkSortAscendingEnable()
        {
            AssertSafe();
            CogBlob runParams = (Subject == null ? null : Subject.RunParams);
            CogBlobMeasureCollection measures = (runParams == null ? null : runParams.RunTimeMeasures);
            // Ascending only matters when sorting is enabled and at least one measure exists. A
            // null subject or null run parameters also disable it.
            this.mPropertyProvider.SetForceDisabled(this.chkSortAscending, runParams == null || !runParams.SortEnabled || measures == null || measures.Count <= 0);
        }

        private void RefreshCboSortMeasureEnable()
        {
            AssertSafe();
            CogBlob runParams = (Subject == null ? null : Subject.RunParams);
            CogBlobMeasureCollection measures = (runParams == null ? null : runParams.RunTimeMeasures);
            // Uses the same condition as the ascending check box, so the two controls are always
            // enabled or disabled together.
            this.mPropertyProvider.SetForceDisabled(this.cboSortMeasure, runParams == null || !runParams.SortEnabled || measures == null || measures.Count <= 0);
        }

        /// <summary>
        /// A null map is allowed and does nothing. ToolRecordsUpdated and the deselect-all paths
        /// call this with whatever mGraphics currently holds.
        /// </summary>
        private void AttachGraphicSelectedListners(Dictionary<int, CogCompositeShape> graphics)
        {
            if (graphics == null) return;

            foreach (CogCompositeShape g in graphics.Values)
            {
                g.Changed += new Cognex.VisionPro.CogChangedEventHandler(shape_Changed);
            }
        }

        /// <summary>
        /// Searches the collection from start to end and stops at the first measure with the given
        /// constant. An empty collection returns false.
        /// </summary>
        private bool ContainsMeasure(CogBlobMeasureConstants measureConstant, CogBlobMeasureCollection measures)
        {
            foreach (CogBlobMeasure m in measures)
            {
                if (m.Measure == measureConstant)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A null map is allowed and does nothing. Removing with a new delegate of the same method
        /// works because delegate equality compares target and method.
        /// </summary>
        private void DetachGraphicSelectedListners(Dictionary<int, CogCompositeShape> graphics)
        {
            if (graphics == null) return;

            foreach (CogCompositeShape g in graphics.Values)
            {
                g.Changed -= new Cognex.VisionPro.CogChangedEventHandler(shape_Changed);
            }
        }

        /// <summary>
        /// Finds the last run's composite result graphics and maps each shape's ID to the shape.
        /// The first sub-record present among InputImage, BlobImage and BlobImageUnfiltered is
        /// used. If that one has no CompositeResultGraphics, the result is null even when a later
        /// image record might have it. A null record, a missing sub-record or null content all give
        /// null.
        /// </summary>
        private Dictionary<int, CogCompositeShape> MakeGraphicsList(Cognex.VisionPro.ICogRecord lastRunRecord)
        {
            if (lastRunRecord == null) return null;

            ICogRecord graphicsRecord = null;
            
            if (lastRunRecord.SubRecords.ContainsKey("InputImage"))
            {
                graphicsRecord = lastRunRecord.SubRecords["InputImage"];
            }
            else if (lastRunRecord.SubRecords.ContainsKey("BlobImage"))
            {
                graphicsRecord = lastRunRecord.SubRecords["BlobImage"];
            }
            else if (lastRunRecord.SubRecords.ContainsKey("BlobImageUnfiltered"))
            {
                graphicsRecord = lastRunRecord.SubRecords["BlobImageUnfiltered"];
            }

            if (graphicsRecord == null)
            {
                return null;
            }

            if (graphicsRecord.SubRecords.ContainsKey("CompositeResultGraphics"))
            {
                graphicsRecord = graphicsRecord.SubRecords["CompositeResultGraphics"];
            }
            else
            {
                return null;
            }

            Dictionary<int, CogCompositeShape> ret = new Dictionary<int, CogCompositeShape>();

            // The direct cast throws if the content is not a CogGraphicCollection. Null content
            // gets past the cast and is caught by the check below.
            CogGraphicCollection graphicCollection = (CogGraphicCollection)graphicsRecord.Content;
            if (graphicCollection == null)
            {
                return null;
            }

            foreach (ICogGraphic g in graphicCollection)
            {
                // Each graphic must be a CogCompositeShape, or the cast throws. IDs are expected
                // to be distinct, because Dictionary.Add throws on a repeated key.
                CogCompositeShape shape = (CogCompositeShape)g;
                ret.Add(shape.ID, shape);
            }

            return ret;
        }

        /// <summary>
        /// Rebuilds the sort combo box from the measures now in the collection. Only the Tag is
        /// replaced here, so the two property provider calls are what make the combo box pick up
        /// the new table.
        /// </summary>
        private void RefreshSortControls()
        {
            AssertSafe();

            if ((Subject != null) && (Subject.RunParams != null) && (Subject.RunParams.RunTimeMeasures != null))
            {
                // Update sort measure dropdown list with possible measurements
                this.cboSortMeasure.Tag = GenerateLocalizedHashTableFromMeasureCollection(Subject.RunParams.RunTimeMeasures);

                // Changing the tag doesn't update the combo box, so make it happen
                this.mPropertyProvider.SimulatePropertyDescriptorChanged(cboSortMeasure);

                // Refresh the combo box so it shows the new entries
                this.mPropertyProvider.RefreshControls(cboSortMeasure);
            }
        }

        /// <summary>
        /// Colors and labels one measure cell. The tool tip starts as the cell text. If both
        /// BlobRLE and inertia are needed but off, the combined text is added. Otherwise the first
        /// of the BlobRLE, inertia and topology warnings that applies is added. Any warning turns
        /// the cell red. For example, with BlobRLE off, Perimeter gets the BlobRLE text and a red
        /// background, while Area keeps the Control color. That resets any earlier red.
        /// </summary>
        private void TweakMeasureCellContents(ref System.Windows.Forms.DataGridViewCell aC, bool bBlobRLE, bool bInertia, bool bTopology)
        {
            String cellText = aC.Value.ToString();
            System.Drawing.Color defaultBackColor = System.Drawing.SystemColors.Control;		// Default colors when no warnings are present
            System.Drawing.Color defaultSelectionBackColor = System.Drawing.SystemColors.Control;
            String newToolTipText = String.Copy(cellText);

            bool requiresBlobRLE = mMeasuresRequiringBlobRLE.Contains(cellText);
            bool requiresInertia = mMeasuresRequiringInertia.Contains(cellText);
            bool requiresTopology = mMeasuresRequiringTopology.Contains(cellText);
            // A warning needs two things: the measure must depend on the option, and the option's
            // check box must be off. Measures that depend on nothing never warn.
            bool warnBlobRLE = (requiresBlobRLE && !bBlobRLE);
            bool warnInertia = (requiresInertia && !bInertia);
            bool warnBoth = (warnBlobRLE && warnInertia);
            bool warnTopology = (requiresTopology && !bTopology);
            bool warn = (warnBlobRLE || warnInertia || warnTopology);

            if (warnBoth)
            {
                newToolTipText += " " + GString("BlobMeasureRequiresBlobRLEAndInertia");
            }
            else if (warnBlobRLE)
            {
                newToolTipText += " " + GString("BlobMeasureRequiresBlobRLE");
            }
            else if (warnInertia)
            {
                newToolTipText += " " + GString("BlobMeasureRequiresInertia");
            }
            else if (warnTopology)
            {
                newToolTipText += " " + GString("BlobMeasureRequiresTopology");
            }

            // Red is set for any warning, topology included. The tool tip, however, carries only
            // one reason and never adds the topology text after a BlobRLE or inertia warning.
            if (warn)
            {
                defaultBackColor = System.Drawing.Color.Red;
                defaultSelectionBackColor = System.Drawing.Color.Red;
            }

            aC.ToolTipText = newToolTipText;
            aC.Style.BackColor = defaultBackColor;
            aC.Style.SelectionBackColor = defaultSelectionBackColor;
        }

        /// <summary>
        /// Re-marks every measurement row against the compute check boxes. The method reads the
        /// check boxes' Checked states, not the run parameters, so the result matches what the
        /// controls show. It returns early when there is no subject, no run parameters, no
        /// collection or no rows.
        /// </summary>
        private void RefreshMeasurementWarnings()
        {
            AssertSafe();

            if (Subject == null)
            {
                return;
            }
            if (Subject.RunParams == null)
            {
                return;
            }
            if (Subject.RunParams.RunTimeMeasures == null)
            {
                return;
            }

            var gridView = MeasurementsEditGrid.DataGridView;

            int rowCount = gridView.RowCount;

            if (rowCount < 1)
            {
                return;
            }

            bool inertiaState = chkInertia.Checked;
            bool blobRLEState = chkBlobRLE.Checked;
            bool topologyState = chkTopology.Checked;

            // Sift through measurements, and create a warning if a measurement needs a computation that is disabled.
            for (int i = 0; i < rowCount; i++)
            {
                // Column 0 is the measure name column, which is where the warnings are drawn.
                System.Windows.Forms.DataGridViewCell cell = gridView.Rows[i].Cells[0];
                TweakMeasureCellContents(ref cell, blobRLEState, inertiaState, topologyState);
            }
        }

        /// <summary>
        /// Copies three bits of LastRunRecordDiagEnable into the run parameters' save flags, so the
        /// segmented images are saved whenever they are asked to be shown. For example, the value
        /// 48 contains 16 and 32, which sets SaveSegmentedImage and
        /// SaveSegmentedImageBeforeMorphology and clears SaveSegmentedImageBeforeMasking. Other
        /// bits are ignored.
        /// </summary>
        private void RefreshGraphicsControls()
        {
            AssertSafe();

            if ((Subject != null) && (Subject.RunParams != null))
            {
                Subject.RunParams.SaveSegmentedImage = (((int)Subject.LastRunRecordDiagEnable & DiagSegmentedImage) > 0);
                Subject.RunParams.SaveSegmentedImageBeforeMasking = (((int)Subject.LastRunRecordDiagEnable & DiagSegmentedImageBeforeMasking) > 0);
                Subject.RunParams.SaveSegmentedImageBeforeMorphology = (((int)Subject.LastRunRecordDiagEnable & DiagSegmentedImageBeforeMorphology) > 0);
            }
        }

        /// <summary>
        /// Binds the single area spin box to the property that matches the exclude mode. The limits
        /// are reset first, so only PercentArea narrows them: below 50, with 50 itself excluded.
        /// None clears the path, which leaves the spin box unbound. The pels label is shown only
        /// for ImagePixelArea. A mode not listed changes the limits but keeps the previous binding.
        /// </summary>
        private void RefreshExtremaControls()
        {
            AssertSafe();

            if ((Subject != null) && (Subject.RunParams != null))
            {
                // Reset the limits; the percent area mode narrows them below.
                this.nudExtremaExcludeAreaPixels.Maximum = Double.MaxValue;
                this.nudExtremaExcludeAreaPixels.MaximumInclusive = true;

                switch (Subject.RunParams.ExtremaExcludeMode)
                {
                    case CogBlobExtremaExcludeConstants.None:
                        this.mToolTips.SetToolTip(this.nudExtremaExcludeAreaPixels, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1038"));
                        // An empty path unbinds the spin box, because in this mode no exclude area
                        // applies.
                        this.mPropertyProvider.SetPath(this.nudExtremaExcludeAreaPixels, "");
                        this.lblPels1.Visible = false;
                        break;

                    case CogBlobExtremaExcludeConstants.BlobArea:
                        this.mToolTips.SetToolTip(this.nudExtremaExcludeAreaPixels, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1038"));
                        this.mPropertyProvider.SetPath(this.nudExtremaExcludeAreaPixels, "RunParams.ExtremaExcludeArea");
                        this.lblPels1.Visible = false;
                        break;

                    case CogBlobExtremaExcludeConstants.PercentArea:
                        this.mToolTips.SetToolTip(this.nudExtremaExcludeAreaPixels, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1036"));
                        this.mPropertyProvider.SetPath(this.nudExtremaExcludeAreaPixels, "RunParams.ExtremaExcludeAreaPercent");
                        this.nudExtremaExcludeAreaPixels.Maximum = 50;
                        this.nudExtremaExcludeAreaPixels.MaximumInclusive = false;
                        this.lblPels1.Visible = false;
                        break;

                    case CogBlobExtremaExcludeConstants.ImagePixelArea:
                        this.mToolTips.SetToolTip(this.nudExtremaExcludeAreaPixels, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1034"));
                        this.mPropertyProvider.SetPath(this.nudExtremaExcludeAreaPixels, "RunParams.ExtremaExcludeAreaPixels");
                        this.lblPels1.Visible = true;
                        break;
                }
            }
        }

        /// <summary>
        /// WholeImage disables both the cleanup combo box and the minimum area. Any other mode
        /// enables cleanup, and enables the minimum area only when cleanup is not None. Without a
        /// subject or run parameters, the enable states stay as they were.
        /// </summary>
        private void RefreshConnectivityEnablement()
        {
            if ((Subject != null) && (Subject.RunParams != null))
            {
                if (Subject.RunParams.ConnectivityMode == CogBlobConnectivityModeConstants.WholeImage)
                {
                    mPropertyProvider.SetForceDisabled(cboConnectivityCleanup, true);
                    mPropertyProvider.SetForceDisabled(numConnectivityMinArea, true);
                }
                else
                {
                    mPropertyProvider.SetForceDisabled(cboConnectivityCleanup, false);
                    if (Subject.RunParams.ConnectivityCleanup == CogBlobConnectivityCleanupConstants.None)
                    {
                        mPropertyProvider.SetForceDisabled(numConnectivityMinArea, true);
                    }
                    else
                    {
                        mPropertyProvider.SetForceDisabled(numConnectivityMinArea, false);
                    }
                }
            }
        }

        /// <summary>
        /// Each combo box's Tag gets a table that maps enumeration values to localized text, which
        /// the combo box uses for display. The group boxes, labels, check boxes, radio buttons and
        /// tab pages all get their localized text and tool tips here.
        /// </summary>
        private void LocalizeGUI()
        {
            // Tags for Combo Boxes
            System.Collections.Hashtable cboConnectivityModeTags = new System.Collections.Hashtable();
            cboConnectivityModeTags.Add(CogBlobConnectivityModeConstants.GreyScale, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkConnectivityModeGreyScale"));
            cboConnectivityModeTags.Add(CogBlobConnectivityModeConstants.Labeled, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkConnectivityModeLabeled"));
            cboConnectivityModeTags.Add(CogBlobConnectivityModeConstants.WholeImage, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkConnectivityModeWholeImage"));
            cboConnectivityMode.Tag = cboConnectivityModeTags;

            System.Collections.Hashtable cboConnectivityCleanupTags = new System.Collections.Hashtable();
            cboConnectivityCleanupTags.Add(CogBlobConnectivityCleanupConstants.None, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkSegmentationModeNone"));
            cboConnectivityCleanupTags.Add(CogBlobConnectivityCleanupConstants.Prune, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkConnectivityCleanupPrune"));
            cboConnectivityCleanupTags.Add(CogBlobConnectivityCleanupConstants.FillHoles, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkConnectivityCleanupFill"));
            cboConnectivityCleanup.Tag = cboConnectivityCleanupTags;

            System.Collections.Hashtable cboExtremaModeTags = new System.Collections.Hashtable();
            cboExtremaModeTags.Add(CogBlobExtremaExcludeConstants.None, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkSegmentationModeNone"));
            cboExtremaModeTags.Add(CogBlobExtremaExcludeConstants.PercentArea, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1175"));
            cboExtremaModeTags.Add(CogBlobExtremaExcludeConstants.ImagePixelArea, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1174"));
            cboExtremaModeTags.Add(CogBlobExtremaExcludeConstants.BlobArea, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkArea"));
            cboExtremaMode.Tag = cboExtremaModeTags;

            // This first sort list holds every measure constant. RefreshSortControls later narrows
            // it to the collection's measures plus the current sort measure.
            cboSortMeasure.Tag = GenerateLocalizedHashTableFromEnumType(typeof(CogBlobMeasureConstants)); ;

            // Text
            grpConnectivity.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkgrpConnectivity");
            this.mToolTips.SetToolTip(this.grpConnectivity, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkgrpConnectivityToolTip"));

            grpSegmentation.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkgrpSegmentation");
            this.mToolTips.SetToolTip(this.grpSegmentation, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkgrpSegmentationToolTip"));

            cboConnectivityCleanupLbl.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkcboConnectivityCleanupLbl");
            this.mToolTips.SetToolTip(this.cboConnectivityCleanupLbl, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkcboConnectivityCleanupToolTip"));
            this.mToolTips.SetToolTip(this.cboConnectivityCleanup, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkcboConnectivityCleanupToolTip"));

            cboConnectivityModeLbl.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkcboSegmentationModeLbl");
            this.mToolTips.SetToolTip(this.cboConnectivityModeLbl, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkcboConnectivityModeToolTip"));
            this.mToolTips.SetToolTip(this.cboConnectivityMode, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkcboConnectivityModeToolTip"));

            numConnectivityMinAreaLbl.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RknumConnectivityMinAreaLbl");

            grpCompute.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkBlobCompute");

            chkInertia.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkBlobComputeInertia");
            this.mToolTips.SetToolTip(this.chkInertia, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkBlobComputeInertiaToolTip"));

            chkTopology.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkBlobComputeTopology");
            this.mToolTips.SetToolTip(this.chkTopology, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkBlobComputeTopologyToolTip"));

            chkBlobRLE.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkBlobComputeBlobRLE");
            this.mToolTips.SetToolTip(this.chkBlobRLE, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkBlobComputeBlobRLEToolTip"));

            this.mToolTips.SetToolTip(this.numConnectivityMinAreaLbl, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RknumConnectivityMinAreaToolTip"));
            this.mToolTips.SetToolTip(this.numConnectivityMinArea, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RknumConnectivityMinAreaToolTip"));

            lblPels.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RklblPels");

            grpMorphOpps.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1017");
            this.mToolTips.SetToolTip(this.grpMorphOpps, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1010"));

            // The tab page titles are localized here, replacing the "~" placeholder text set in
            // InitializeComponent.
            tpgSettings.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1001");
            tpgRegion.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1002");
            tpgMeasurements.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1003");
            tpgGraphics.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1004");
            tpgResults.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1005");

            grpRegionMode.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1203");
            this.mToolTips.SetToolTip(this.grpRegionMode, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1021"));

            radMasked.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1206");
            this.mToolTips.SetToolTip(this.radMasked, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1207"));

            radBoundingBox.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1204");
            this.mToolTips.SetToolTip(this.radBoundingBox, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1205"));

            chkSortEnabled.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1026");
            this.mToolTips.SetToolTip(this.chkSortEnabled, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1027"));

            chkSortAscending.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1024");
            this.mToolTips.SetToolTip(this.chkSortAscending, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1025"));

            lblMeasure.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1028");
            this.mToolTips.SetToolTip(this.lblMeasure, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1029"));
            this.mToolTips.SetToolTip(this.cboSortMeasure, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1029"));

            grpExtrema.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1030");
            this.mToolTips.SetToolTip(this.grpExtrema, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1189"));

            lblExtremaMode.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1041");
            this.mToolTips.SetToolTip(this.lblExtremaMode, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1042"));
            this.mToolTips.SetToolTip(this.cboExtremaMode, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1042"));

            lblExtremaExcludeAreaPixels.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1032");
            this.mToolTips.SetToolTip(this.lblExtremaExcludeAreaPixels, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1038"));
            // This tool tip is the one used for the None and BlobArea modes.
            // RefreshExtremaControls swaps it as the exclude mode changes.
            this.mToolTips.SetToolTip(this.nudExtremaExcludeAreaPixels, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1038"));

            lblExtremaAngle.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1039");
            this.mToolTips.SetToolTip(this.lblExtremaAngle, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1040"));
            this.mToolTips.SetToolTip(this.nudExtremaAngle, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1040"));

            lblPels1.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1033");
            this.mToolTips.SetToolTip(this.lblPels1, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1038"));

            grpInputGraphics.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1236");
            mToolTips.SetToolTip(this.grpInputGraphics, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1237"));

            grpResultGraphics.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1005");
            this.mToolTips.SetToolTip(grpResultGraphics, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1044"));

            grpDiagnosticGraphics.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1055");
            this.mToolTips.SetToolTip(grpDiagnosticGraphics, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1056"));

            chkShowBlobImage.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkShowBlobImage");
            this.mToolTips.SetToolTip(chkShowBlobImage, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkShowBlobImageTip"));

            chkShowBlobImageUnfiltered.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkShowBlobImageUnfiltered");
            this.mToolTips.SetToolTip(chkShowBlobImageUnfiltered, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkShowBlobImageUnfilteredTip"));

            chkShowCurrentImageMask.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1234");
            this.mToolTips.SetToolTip(chkShowCurrentImageMask, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1235"));

            chkLastRunRecordEnable2.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1049");
            this.mToolTips.SetToolTip(chkLastRunRecordEnable2, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1050"));

            chkLastRunRecordEnable4.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1053");
            this.mToolTips.SetToolTip(chkLastRunRecordEnable4, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1054"));

            chkLastRunRecordEnable3.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1051");
            this.mToolTips.SetToolTip(chkLastRunRecordEnable3, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1052"));

            chkLastRunRecordEnable1.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1047");
            this.mToolTips.SetToolTip(chkLastRunRecordEnable1, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1048"));

            chkLastRunRecordEnable.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1045");
            this.mToolTips.SetToolTip(chkLastRunRecordEnable, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1046"));

            chkLastRunRecordEnable5.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1213");
            this.mToolTips.SetToolTip(chkLastRunRecordEnable5, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1214"));

            chkLastRunRecordEnable6.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1215");
            this.mToolTips.SetToolTip(chkLastRunRecordEnable6, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1216"));

            chkLastRunRecordEnable7.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1217");
            this.mToolTips.SetToolTip(chkLastRunRecordEnable7, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1218"));

            chkLastRunRecordEnable8.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1219");
            this.mToolTips.SetToolTip(chkLastRunRecordEnable8, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1220"));

            chkLastRunRecordEnable9.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1230");
            this.mToolTips.SetToolTip(chkLastRunRecordEnable9, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1231"));

            chkLastRunRecordDiagEnable1.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1059");
            this.mToolTips.SetToolTip(chkLastRunRecordDiagEnable1, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1060"));

            chkLastRunRecordDiagEnable5.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1232");
            this.mToolTips.SetToolTip(chkLastRunRecordDiagEnable5, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1233"));

            chkLastRunRecordDiagEnable.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1057");
            this.mToolTips.SetToolTip(chkLastRunRecordDiagEnable, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1058"));

            chkLastRunRecordDiagEnable2.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1022");
            this.mToolTips.SetToolTip(chkLastRunRecordDiagEnable2, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1067"));

            chkLastRunRecordDiagEnable3.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1221");
            this.mToolTips.SetToolTip(chkLastRunRecordDiagEnable3, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1224"));

            chkLastRunRecordDiagEnable4.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1223");
            this.mToolTips.SetToolTip(chkLastRunRecordDiagEnable4, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1231"));

            this.lblShowInputImg.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1136");
            this.mToolTips.SetToolTip(this.lblShowInputImg, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkTipShowInputImage"));

            radShowInputImage1.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1135");
            this.mToolTips.SetToolTip(this.radShowInputImage1, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1137"));

            radShowInputImage.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1134");
            this.mToolTips.SetToolTip(this.radShowInputImage, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1138"));

            radShowInputImage2.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "RkSegmentationModeNone");
            this.mToolTips.SetToolTip(this.radShowInputImage2, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk1140"));
        }

        /// <summary>
        /// Localizes a key by adding the "Rk" prefix before the lookup. For example,
        /// GString("Perimeter") looks up "RkPerimeter", and if that lookup throws for any reason,
        /// "Perimeter" is returned. Many comparisons in this class depend on this fallback, because
        /// both sides of each comparison pass through it.
        /// </summary>
        internal static string GString(string resourceKey)
        {
            string rkString = "";
            try
            {
                rkString = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Implementation.Resources.CogBlobControlsResourceKeys), "Rk" + resourceKey);
            }
            catch
            {
                // Fall back to the key itself when no localized text exists
                rkString = resourceKey;
            }
            return rkString;
        }

        #region "Tool dispose override"
        /// <summary>
        /// When disposing, the grid event handlers are removed and the result shapes detached, so
        /// nothing calls back into this control. Then all seven gates are disposed. The gates are
        /// not checked for null because the constructor always creates them. The designer
        /// components and the base go last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                this.MeasurementsEditGrid.DataGridView.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(this.gridView_CellValueChanged);
                this.MeasurementsEditGrid.DataGridView.CellBeginEdit -= new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.gridView_CellBeginEdit);

                this.MorphOppsEditGrid.DataGridView.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(this.morphGrid_CellValueChanged);

                DetachGraphicSelectedListners(mGraphics);

                this.measurementsGate.Dispose();
                this.sortEnabledGate.Dispose();
                this.sortMeasureGate.Dispose();
                this.computeGate.Dispose();
                this.extremaModeGate.Dispose();
                this.connectivityGate.Dispose();
                this.lastRunRecordDiagEnableGate.Dispose();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

    #region Control initialization methods

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.GroupBox grpSegmentation;
    private System.Windows.Forms.GroupBox grpConnectivity;
    private System.Windows.Forms.ComboBox cboConnectivityMode;
    private CogBlobSegmentationParamsEditV2 cogBlobSegmentationParamsEditV21;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numConnectivityMinArea;
    private System.Windows.Forms.ComboBox cboConnectivityCleanup;
    private System.Windows.Forms.Label lblPels;
    private System.Windows.Forms.Label numConnectivityMinAreaLbl;
    private System.Windows.Forms.Label cboConnectivityModeLbl;
    private System.Windows.Forms.Label cboConnectivityCleanupLbl;
    private System.Windows.Forms.GroupBox grpMorphOpps;
    private Cognex.VisionPro.Implementation.CogEditGrid MorphOppsEditGrid;
    private System.Windows.Forms.TabPage tpgRegion;
    private System.Windows.Forms.TabPage tpgMeasurements;
    private System.Windows.Forms.TabPage tpgGraphics;
    private System.Windows.Forms.TabPage tpgResults;
    private Cognex.VisionPro.CogToolRegionEditV2 cogToolRegionEditV21;
    private System.Windows.Forms.GroupBox grpRegionMode;
    private System.Windows.Forms.RadioButton radBoundingBox;
    private System.Windows.Forms.RadioButton radMasked;
    private Cognex.VisionPro.Implementation.CogEditGrid MeasurementsEditGrid;
    private System.Windows.Forms.ComboBox cboSortMeasure;
    private System.Windows.Forms.CheckBox chkSortAscending;
    private System.Windows.Forms.GroupBox grbSorting;
    private System.Windows.Forms.Label lblMeasure;
    private System.Windows.Forms.CheckBox chkSortEnabled;
    private System.Windows.Forms.GroupBox grpExtrema;
    private Cognex.VisionPro.Implementation.CogNumericUpDown nudExtremaAngle;
    private Cognex.VisionPro.Implementation.CogNumericUpDown nudExtremaExcludeAreaPixels;
    private System.Windows.Forms.Label lblExtremaMode;
    private System.Windows.Forms.ComboBox cboExtremaMode;
    private System.Windows.Forms.Label lblExtremaAngle;
    private System.Windows.Forms.Label lblExtremaExcludeAreaPixels;
    private System.Windows.Forms.Label lblPels1;
    private CogBlobResultsCtrl ctrlBlobResults;
    private System.Windows.Forms.GroupBox grpDiagnosticGraphics;
    private System.Windows.Forms.Label lblShowInputImg;
    private System.Windows.Forms.CheckBox chkLastRunRecordDiagEnable5;
    private System.Windows.Forms.RadioButton radShowInputImage2;
    private System.Windows.Forms.RadioButton radShowInputImage1;
    private System.Windows.Forms.RadioButton radShowInputImage;
    private System.Windows.Forms.CheckBox chkLastRunRecordDiagEnable4;
    private System.Windows.Forms.CheckBox chkLastRunRecordDiagEnable3;
    private System.Windows.Forms.CheckBox chkLastRunRecordDiagEnable2;
    private System.Windows.Forms.CheckBox chkLastRunRecordDiagEnable1;
    private System.Windows.Forms.CheckBox chkLastRunRecordDiagEnable;
    private System.Windows.Forms.GroupBox grpResultGraphics;
    private System.Windows.Forms.CheckBox chkLastRunRecordEnable9;
    private System.Windows.Forms.CheckBox chkLastRunRecordEnable8;
    private System.Windows.Forms.CheckBox chkLastRunRecordEnable7;
    private System.Windows.Forms.CheckBox chkLastRunRecordEnable6;
    private System.Windows.Forms.CheckBox chkLastRunRecordEnable5;
    private System.Windows.Forms.CheckBox chkLastRunRecordEnable4;
    private System.Windows.Forms.CheckBox chkLastRunRecordEnable3;
    private System.Windows.Forms.CheckBox chkLastRunRecordEnable2;
    private System.Windows.Forms.CheckBox chkLastRunRecordEnable1;
    private System.Windows.Forms.CheckBox chkLastRunRecordEnable;
    private System.Windows.Forms.GroupBox grpInputGraphics;
    private System.Windows.Forms.CheckBox chkShowCurrentImageMask;
    private Cognex.VisionPro.Implementation.CogDegRadButton cogDegRadButtonExtremaAngle;
    private System.Windows.Forms.CheckBox chkShowBlobImage;
    private System.Windows.Forms.CheckBox chkShowBlobImageUnfiltered;
    private System.Windows.Forms.GroupBox grpCompute;
    private System.Windows.Forms.CheckBox chkInertia;
    private System.Windows.Forms.CheckBox chkBlobRLE;
    private System.Windows.Forms.CheckBox chkTopology;

    /// <summary>
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogBlobEditV2));
      this.grpSegmentation = new System.Windows.Forms.GroupBox();
      this.grpConnectivity = new System.Windows.Forms.GroupBox();
      this.numConnectivityMinAreaLbl = new System.Windows.Forms.Label();
      this.numConnectivityMinArea = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.cboConnectivityCleanup = new System.Windows.Forms.ComboBox();
      this.cboConnectivityMode = new System.Windows.Forms.ComboBox();
      this.lblPels = new System.Windows.Forms.Label();
      this.cboConnectivityModeLbl = new System.Windows.Forms.Label();
      this.cboConnectivityCleanupLbl = new System.Windows.Forms.Label();
      this.grpMorphOpps = new System.Windows.Forms.GroupBox();
      this.MorphOppsEditGrid = new Cognex.VisionPro.Implementation.CogEditGrid();
      this.tpgRegion = new System.Windows.Forms.TabPage();
      this.grpRegionMode = new System.Windows.Forms.GroupBox();
      this.radBoundingBox = new System.Windows.Forms.RadioButton();
      this.radMasked = new System.Windows.Forms.RadioButton();
      this.cogToolRegionEditV21 = new Cognex.VisionPro.CogToolRegionEditV2();
      this.tpgMeasurements = new System.Windows.Forms.TabPage();
      this.grpCompute = new System.Windows.Forms.GroupBox();
      this.chkBlobRLE = new System.Windows.Forms.CheckBox();
      this.chkTopology = new System.Windows.Forms.CheckBox();
      this.chkInertia = new System.Windows.Forms.CheckBox();
      this.grpExtrema = new System.Windows.Forms.GroupBox();
      this.cogDegRadButtonExtremaAngle = new Cognex.VisionPro.Implementation.CogDegRadButton();
      this.lblPels1 = new System.Windows.Forms.Label();
      this.lblExtremaAngle = new System.Windows.Forms.Label();
      this.lblExtremaExcludeAreaPixels = new System.Windows.Forms.Label();
      this.nudExtremaAngle = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.nudExtremaExcludeAreaPixels = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.cboExtremaMode = new System.Windows.Forms.ComboBox();
      this.lblExtremaMode = new System.Windows.Forms.Label();
      this.grbSorting = new System.Windows.Forms.GroupBox();
      this.chkSortAscending = new System.Windows.Forms.CheckBox();
      this.chkSortEnabled = new System.Windows.Forms.CheckBox();
      this.cboSortMeasure = new System.Windows.Forms.ComboBox();
      this.lblMeasure = new System.Windows.Forms.Label();
      this.MeasurementsEditGrid = new Cognex.VisionPro.Implementation.CogEditGrid();
      this.tpgGraphics = new System.Windows.Forms.TabPage();
      this.grpDiagnosticGraphics = new System.Windows.Forms.GroupBox();
      this.lblShowInputImg = new System.Windows.Forms.Label();
      this.chkLastRunRecordDiagEnable5 = new System.Windows.Forms.CheckBox();
      this.radShowInputImage2 = new System.Windows.Forms.RadioButton();
      this.radShowInputImage1 = new System.Windows.Forms.RadioButton();
      this.radShowInputImage = new System.Windows.Forms.RadioButton();
      this.chkLastRunRecordDiagEnable4 = new System.Windows.Forms.CheckBox();
      this.chkLastRunRecordDiagEnable3 = new System.Windows.Forms.CheckBox();
      this.chkLastRunRecordDiagEnable2 = new System.Windows.Forms.CheckBox();
      this.chkLastRunRecordDiagEnable1 = new System.Windows.Forms.CheckBox();
      this.chkLastRunRecordDiagEnable = new System.Windows.Forms.CheckBox();
      this.grpResultGraphics = new System.Windows.Forms.GroupBox();
      this.chkShowBlobImageUnfiltered = new System.Windows.Forms.CheckBox();
      this.chkShowBlobImage = new System.Windows.Forms.CheckBox();
      this.chkLastRunRecordEnable9 = new System.Windows.Forms.CheckBox();
      this.chkLastRunRecordEnable8 = new System.Windows.Forms.CheckBox();
      this.chkLastRunRecordEnable7 = new System.Windows.Forms.CheckBox();
      this.chkLastRunRecordEnable6 = new System.Windows.Forms.CheckBox();
      this.chkLastRunRecordEnable5 = new System.Windows.Forms.CheckBox();
      this.chkLastRunRecordEnable4 = new System.Windows.Forms.CheckBox();
      this.chkLastRunRecordEnable3 = new System.Windows.Forms.CheckBox();
      this.chkLastRunRecordEnable2 = new System.Windows.Forms.CheckBox();
      this.chkLastRunRecordEnable1 = new System.Windows.Forms.CheckBox();
      this.chkLastRunRecordEnable = new System.Windows.Forms.CheckBox();
      this.grpInputGraphics = new System.Windows.Forms.GroupBox();
      this.chkShowCurrentImageMask = new System.Windows.Forms.CheckBox();
      this.tpgResults = new System.Windows.Forms.TabPage();
      this.ctrlBlobResults = new Cognex.VisionPro.Blob.CogBlobResultsCtrl();
      this.cogBlobSegmentationParamsEditV21 = new Cognex.VisionPro.Blob.CogBlobSegmentationParamsEditV2();
      ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
      this.tabControl.SuspendLayout();
      this.tpgSettings.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).BeginInit();
      this.mainSplitContainer.Panel1.SuspendLayout();
      this.mainSplitContainer.Panel2.SuspendLayout();
      this.mainSplitContainer.SuspendLayout();
      this.grpSegmentation.SuspendLayout();
      this.grpConnectivity.SuspendLayout();
      this.grpMorphOpps.SuspendLayout();
      this.tpgRegion.SuspendLayout();
      this.grpRegionMode.SuspendLayout();
      this.tpgMeasurements.SuspendLayout();
      this.grpCompute.SuspendLayout();
      this.grpExtrema.SuspendLayout();
      this.grbSorting.SuspendLayout();
      this.tpgGraphics.SuspendLayout();
      this.grpDiagnosticGraphics.SuspendLayout();
      this.grpResultGraphics.SuspendLayout();
      this.grpInputGraphics.SuspendLayout();
      this.tpgResults.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // sbrStatus
      // 
      this.sbrStatus.Location = new System.Drawing.Point(0, 385);
      this.sbrStatus.Size = new System.Drawing.Size(748, 17);
      // 
      // tbrButtons
      // 
      this.tbrButtons.Size = new System.Drawing.Size(748, 28);
      // 
      // sbpStatusMessage
      // 
      this.sbpStatusMessage.Width = 501;
      // 
      // imlButtons
      // 
      this.imlButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlButtons.ImageStream")));
      this.imlButtons.Images.SetKeyName(0, "");
      this.imlButtons.Images.SetKeyName(1, "");
      this.imlButtons.Images.SetKeyName(2, "");
      this.imlButtons.Images.SetKeyName(3, "");
      this.imlButtons.Images.SetKeyName(4, "");
      this.imlButtons.Images.SetKeyName(5, "");
      this.imlButtons.Images.SetKeyName(6, "");
      this.imlButtons.Images.SetKeyName(7, "");
      this.imlButtons.Images.SetKeyName(8, "");
      this.imlButtons.Images.SetKeyName(9, "");
      this.imlButtons.Images.SetKeyName(10, "");
      // 
      // mCogRecordsDisplay
      // 
      this.mCogRecordsDisplay.Size = new System.Drawing.Size(255, 357);
      // 
      // tabControl
      // 
      this.tabControl.Controls.Add(this.tpgRegion);
      this.tabControl.Controls.Add(this.tpgMeasurements);
      this.tabControl.Controls.Add(this.tpgGraphics);
      this.tabControl.Controls.Add(this.tpgResults);
      this.tabControl.Size = new System.Drawing.Size(489, 357);
      this.tabControl.Controls.SetChildIndex(this.tpgResults, 0);
      this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
      this.tabControl.Controls.SetChildIndex(this.tpgMeasurements, 0);
      this.tabControl.Controls.SetChildIndex(this.tpgRegion, 0);
      this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
      // 
      // tpgSettings
      // 
      this.tpgSettings.Controls.Add(this.grpMorphOpps);
      this.tpgSettings.Controls.Add(this.grpSegmentation);
      this.tpgSettings.Controls.Add(this.grpConnectivity);
      this.tpgSettings.Size = new System.Drawing.Size(481, 331);
      this.tpgSettings.Text = "~Settings";
      // 
      // lblControlState
      // 
      this.lblControlState.Location = new System.Drawing.Point(9, 356);
      // 
      // mainSplitContainer
      // 
      this.mainSplitContainer.Size = new System.Drawing.Size(748, 357);
      // 
      // grpSegmentation
      // 
      this.grpSegmentation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
      this.grpSegmentation.Controls.Add(this.cogBlobSegmentationParamsEditV21);
      this.grpSegmentation.Location = new System.Drawing.Point(3, 7);
      this.grpSegmentation.Name = "grpSegmentation";
      this.grpSegmentation.Size = new System.Drawing.Size(246, 294);
      this.grpSegmentation.TabIndex = 0;
      this.grpSegmentation.TabStop = false;
      this.grpSegmentation.Text = "~Segmentation";
      // 
      // grpConnectivity
      // 
      this.grpConnectivity.Controls.Add(this.numConnectivityMinAreaLbl);
      this.grpConnectivity.Controls.Add(this.numConnectivityMinArea);
      this.grpConnectivity.Controls.Add(this.cboConnectivityCleanup);
      this.grpConnectivity.Controls.Add(this.cboConnectivityMode);
      this.grpConnectivity.Controls.Add(this.lblPels);
      this.grpConnectivity.Controls.Add(this.cboConnectivityModeLbl);
      this.grpConnectivity.Controls.Add(this.cboConnectivityCleanupLbl);
      this.grpConnectivity.Location = new System.Drawing.Point(252, 7);
      this.grpConnectivity.Name = "grpConnectivity";
      this.grpConnectivity.Size = new System.Drawing.Size(227, 132);
      this.grpConnectivity.TabIndex = 1;
      this.grpConnectivity.TabStop = false;
      this.grpConnectivity.Text = "~Connectivity";
      // 
      // numConnectivityMinAreaLbl
      // 
      this.numConnectivityMinAreaLbl.AutoSize = true;
      this.numConnectivityMinAreaLbl.Location = new System.Drawing.Point(17, 99);
      this.numConnectivityMinAreaLbl.Name = "numConnectivityMinAreaLbl";
      this.numConnectivityMinAreaLbl.Size = new System.Drawing.Size(59, 13);
      this.numConnectivityMinAreaLbl.TabIndex = 3;
      this.numConnectivityMinAreaLbl.Text = "~Min Area:";
      // 
      // numConnectivityMinArea
      // 
      this.numConnectivityMinArea.BackColor = System.Drawing.Color.White;
      this.mElectricProvider.SetElectric(this.numConnectivityMinArea, true);
      this.numConnectivityMinArea.Location = new System.Drawing.Point(108, 97);
      this.numConnectivityMinArea.Maximum = 2147483647D;
      this.numConnectivityMinArea.Minimum = 0D;
      this.numConnectivityMinArea.Name = "numConnectivityMinArea";
      this.mPropertyProvider.SetPath(this.numConnectivityMinArea, "RunParams.ConnectivityMinPixels");
      this.numConnectivityMinArea.Size = new System.Drawing.Size(75, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numConnectivityMinArea, Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable);
      this.numConnectivityMinArea.TabIndex = 2;
      // 
      // cboConnectivityCleanup
      // 
      this.mElectricProvider.SetElectric(this.cboConnectivityCleanup, true);
      this.cboConnectivityCleanup.FormattingEnabled = true;
      this.cboConnectivityCleanup.Location = new System.Drawing.Point(20, 67);
      this.cboConnectivityCleanup.Name = "cboConnectivityCleanup";
      this.mPropertyProvider.SetPath(this.cboConnectivityCleanup, "RunParams.ConnectivityCleanup");
      this.cboConnectivityCleanup.Size = new System.Drawing.Size(192, 21);
      this.mPropertyProvider.SetSubjectInUseMode(this.cboConnectivityCleanup, Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable);
      this.cboConnectivityCleanup.TabIndex = 1;
      // 
      // cboConnectivityMode
      // 
      this.mElectricProvider.SetElectric(this.cboConnectivityMode, true);
      this.cboConnectivityMode.ForeColor = System.Drawing.SystemColors.WindowText;
      this.cboConnectivityMode.FormattingEnabled = true;
      this.cboConnectivityMode.Location = new System.Drawing.Point(20, 28);
      this.cboConnectivityMode.Name = "cboConnectivityMode";
      this.mPropertyProvider.SetPath(this.cboConnectivityMode, "RunParams.ConnectivityMode");
      this.cboConnectivityMode.Size = new System.Drawing.Size(192, 21);
      this.mPropertyProvider.SetSubjectInUseMode(this.cboConnectivityMode, Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable);
      this.cboConnectivityMode.TabIndex = 0;
      // 
      // lblPels
      // 
      this.lblPels.AutoSize = true;
      this.lblPels.Location = new System.Drawing.Point(182, 99);
      this.lblPels.Name = "lblPels";
      this.lblPels.Size = new System.Drawing.Size(34, 13);
      this.lblPels.TabIndex = 4;
      this.lblPels.Text = "~Pels";
      // 
      // cboConnectivityModeLbl
      // 
      this.cboConnectivityModeLbl.AutoSize = true;
      this.cboConnectivityModeLbl.Location = new System.Drawing.Point(17, 16);
      this.cboConnectivityModeLbl.Name = "cboConnectivityModeLbl";
      this.cboConnectivityModeLbl.Size = new System.Drawing.Size(41, 13);
      this.cboConnectivityModeLbl.TabIndex = 6;
      this.cboConnectivityModeLbl.Text = "~Mode";
      // 
      // cboConnectivityCleanupLbl
      // 
      this.cboConnectivityCleanupLbl.AutoSize = true;
      this.cboConnectivityCleanupLbl.Location = new System.Drawing.Point(17, 55);
      this.cboConnectivityCleanupLbl.Name = "cboConnectivityCleanupLbl";
      this.cboConnectivityCleanupLbl.Size = new System.Drawing.Size(56, 13);
      this.cboConnectivityCleanupLbl.TabIndex = 5;
      this.cboConnectivityCleanupLbl.Text = "~Cleanup:";
      // 
      // grpMorphOpps
      // 
      this.grpMorphOpps.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.grpMorphOpps.Controls.Add(this.MorphOppsEditGrid);
      this.grpMorphOpps.Location = new System.Drawing.Point(252, 140);
      this.grpMorphOpps.Name = "grpMorphOpps";
      this.grpMorphOpps.Size = new System.Drawing.Size(226, 164);
      this.grpMorphOpps.TabIndex = 2;
      this.grpMorphOpps.TabStop = false;
      this.grpMorphOpps.Text = "Morphology Operations";
      // 
      // MorphOppsEditGrid
      // 
      this.MorphOppsEditGrid.AdditionMenu = null;
      this.MorphOppsEditGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.MorphOppsEditGrid.ForceDisableAdd = false;
      this.MorphOppsEditGrid.ForceDisableDown = false;
      this.MorphOppsEditGrid.ForceDisableRemove = false;
      this.MorphOppsEditGrid.ForceDisableToolStrip = false;
      this.MorphOppsEditGrid.ForceDisableUp = false;
      this.MorphOppsEditGrid.ItemWrapper = null;
      this.MorphOppsEditGrid.Location = new System.Drawing.Point(3, 16);
      this.MorphOppsEditGrid.Name = "MorphOppsEditGrid";
      this.MorphOppsEditGrid.ShowElectricIndicators = true;
      this.MorphOppsEditGrid.SingleThreadedMode = false;
      this.MorphOppsEditGrid.Size = new System.Drawing.Size(220, 145);
      this.MorphOppsEditGrid.TabIndex = 0;
      this.MorphOppsEditGrid.ToolStripVisible = true;
      // 
      // tpgRegion
      // 
      this.tpgRegion.Controls.Add(this.grpRegionMode);
      this.tpgRegion.Controls.Add(this.cogToolRegionEditV21);
      this.tpgRegion.Location = new System.Drawing.Point(4, 22);
      this.tpgRegion.Name = "tpgRegion";
      this.tpgRegion.Size = new System.Drawing.Size(481, 331);
      this.tpgRegion.TabIndex = 1;
      this.tpgRegion.Text = "~Region";
      // 
      // grpRegionMode
      // 
      this.grpRegionMode.Controls.Add(this.radBoundingBox);
      this.grpRegionMode.Controls.Add(this.radMasked);
      this.grpRegionMode.Location = new System.Drawing.Point(266, 13);
      this.grpRegionMode.Name = "grpRegionMode";
      this.grpRegionMode.Size = new System.Drawing.Size(201, 70);
      this.grpRegionMode.TabIndex = 2;
      this.grpRegionMode.TabStop = false;
      this.grpRegionMode.Text = "~RegionMode";
      // 
      // radBoundingBox
      // 
      this.radBoundingBox.AutoSize = true;
      this.mElectricProvider.SetElectric(this.radBoundingBox, true);
      this.radBoundingBox.Location = new System.Drawing.Point(15, 42);
      this.radBoundingBox.Name = "radBoundingBox";
      this.mPropertyProvider.SetPath(this.radBoundingBox, "RunParams.RegionMode");
      this.radBoundingBox.Size = new System.Drawing.Size(98, 17);
      this.radBoundingBox.TabIndex = 1;
      this.radBoundingBox.TabStop = true;
      this.radBoundingBox.Text = "~Bounding Box";
      this.radBoundingBox.UseVisualStyleBackColor = true;
      this.mPropertyProvider.SetValue(this.radBoundingBox, 1);
      // 
      // radMasked
      // 
      this.radMasked.AutoSize = true;
      this.mElectricProvider.SetElectric(this.radMasked, true);
      this.radMasked.Location = new System.Drawing.Point(15, 19);
      this.radMasked.Name = "radMasked";
      this.mPropertyProvider.SetPath(this.radMasked, "RunParams.RegionMode");
      this.radMasked.Size = new System.Drawing.Size(107, 17);
      this.radMasked.TabIndex = 0;
      this.radMasked.TabStop = true;
      this.radMasked.Text = "~Masked Region";
      this.radMasked.UseVisualStyleBackColor = true;
      // 
      // cogToolRegionEditV21
      // 
      this.cogToolRegionEditV21.AllowedShapes = ((Cognex.VisionPro.CogRegionEditAllowedShapeConstants)(((((((Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Rectangle | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.RotatedRectangle) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Circle) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Ellipse) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Polygon) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.Annulus) 
            | Cognex.VisionPro.CogRegionEditAllowedShapeConstants.All)));
      this.cogToolRegionEditV21.Location = new System.Drawing.Point(10, 13);
      this.cogToolRegionEditV21.Name = "cogToolRegionEditV21";
      this.cogToolRegionEditV21.Path = "Region";
      this.cogToolRegionEditV21.Size = new System.Drawing.Size(240, 292);
      this.cogToolRegionEditV21.TabIndex = 0;
      // 
      // tpgMeasurements
      // 
      this.tpgMeasurements.Controls.Add(this.grpCompute);
      this.tpgMeasurements.Controls.Add(this.grpExtrema);
      this.tpgMeasurements.Controls.Add(this.grbSorting);
      this.tpgMeasurements.Controls.Add(this.MeasurementsEditGrid);
      this.tpgMeasurements.Location = new System.Drawing.Point(4, 22);
      this.tpgMeasurements.Name = "tpgMeasurements";
      this.tpgMeasurements.Size = new System.Drawing.Size(481, 331);
      this.tpgMeasurements.TabIndex = 2;
      this.tpgMeasurements.Text = "~Measurements";
      // 
      // grpCompute
      // 
      this.grpCompute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.grpCompute.Controls.Add(this.chkBlobRLE);
      this.grpCompute.Controls.Add(this.chkTopology);
      this.grpCompute.Controls.Add(this.chkInertia);
      this.grpCompute.Location = new System.Drawing.Point(9, 259);
      this.grpCompute.Name = "grpCompute";
      this.grpCompute.Size = new System.Drawing.Size(470, 39);
      this.grpCompute.TabIndex = 4;
      this.grpCompute.TabStop = false;
      this.grpCompute.Text = "~Compute";
      // 
      // chkBlobRLE
      // 
      this.chkBlobRLE.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkBlobRLE, true);
      this.chkBlobRLE.Location = new System.Drawing.Point(40, 16);
      this.chkBlobRLE.Name = "chkBlobRLE";
      this.mPropertyProvider.SetPath(this.chkBlobRLE, "RunParams.ComputeBlobRLE");
      this.chkBlobRLE.Size = new System.Drawing.Size(75, 17);
      this.chkBlobRLE.TabIndex = 2;
      this.chkBlobRLE.Text = "~BlobRLE";
      this.chkBlobRLE.UseVisualStyleBackColor = true;
      // 
      // chkTopology
      // 
      this.chkTopology.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkTopology, true);
      this.chkTopology.Location = new System.Drawing.Point(355, 16);
      this.chkTopology.Name = "chkTopology";
      this.mPropertyProvider.SetPath(this.chkTopology, "RunParams.ComputeTopology");
      this.chkTopology.Size = new System.Drawing.Size(77, 17);
      this.chkTopology.TabIndex = 1;
      this.chkTopology.Text = "~Topology";
      this.chkTopology.UseVisualStyleBackColor = true;
      // 
      // chkInertia
      // 
      this.chkInertia.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkInertia, true);
      this.chkInertia.Location = new System.Drawing.Point(190, 16);
      this.chkInertia.Name = "chkInertia";
      this.mPropertyProvider.SetPath(this.chkInertia, "RunParams.ComputeInertia");
      this.chkInertia.Size = new System.Drawing.Size(62, 17);
      this.chkInertia.TabIndex = 0;
      this.chkInertia.Text = "~Inertia";
      this.chkInertia.UseVisualStyleBackColor = true;
      // 
      // grpExtrema
      // 
      this.grpExtrema.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.grpExtrema.Controls.Add(this.cogDegRadButtonExtremaAngle);
      this.grpExtrema.Controls.Add(this.lblPels1);
      this.grpExtrema.Controls.Add(this.lblExtremaAngle);
      this.grpExtrema.Controls.Add(this.lblExtremaExcludeAreaPixels);
      this.grpExtrema.Controls.Add(this.nudExtremaAngle);
      this.grpExtrema.Controls.Add(this.nudExtremaExcludeAreaPixels);
      this.grpExtrema.Controls.Add(this.cboExtremaMode);
      this.grpExtrema.Controls.Add(this.lblExtremaMode);
      this.grpExtrema.Location = new System.Drawing.Point(250, 152);
      this.grpExtrema.Name = "grpExtrema";
      this.grpExtrema.Size = new System.Drawing.Size(229, 103);
      this.grpExtrema.TabIndex = 3;
      this.grpExtrema.TabStop = false;
      this.grpExtrema.Text = "~Extrema";
      // 
      // cogDegRadButtonExtremaAngle
      // 
      this.cogDegRadButtonExtremaAngle.Location = new System.Drawing.Point(182, 79);
      this.cogDegRadButtonExtremaAngle.Name = "cogDegRadButtonExtremaAngle";
      this.cogDegRadButtonExtremaAngle.Size = new System.Drawing.Size(41, 20);
      this.cogDegRadButtonExtremaAngle.TabIndex = 4;
      this.cogDegRadButtonExtremaAngle.UseVisualStyleBackColor = true;
      // 
      // lblPels1
      // 
      this.lblPels1.AutoSize = true;
      this.lblPels1.Location = new System.Drawing.Point(182, 61);
      this.lblPels1.Name = "lblPels1";
      this.lblPels1.Size = new System.Drawing.Size(33, 13);
      this.lblPels1.TabIndex = 11;
      this.lblPels1.Text = "~pels";
      // 
      // lblExtremaAngle
      // 
      this.lblExtremaAngle.AutoSize = true;
      this.lblExtremaAngle.Location = new System.Drawing.Point(13, 83);
      this.lblExtremaAngle.Name = "lblExtremaAngle";
      this.lblExtremaAngle.Size = new System.Drawing.Size(44, 13);
      this.lblExtremaAngle.TabIndex = 10;
      this.lblExtremaAngle.Text = "~Angle:";
      // 
      // lblExtremaExcludeAreaPixels
      // 
      this.lblExtremaExcludeAreaPixels.AutoSize = true;
      this.lblExtremaExcludeAreaPixels.Location = new System.Drawing.Point(13, 61);
      this.lblExtremaExcludeAreaPixels.Name = "lblExtremaExcludeAreaPixels";
      this.lblExtremaExcludeAreaPixels.Size = new System.Drawing.Size(39, 13);
      this.lblExtremaExcludeAreaPixels.TabIndex = 9;
      this.lblExtremaExcludeAreaPixels.Text = "~Area:";
      // 
      // nudExtremaAngle
      // 
      this.nudExtremaAngle.BackColor = System.Drawing.SystemColors.Window;
      this.nudExtremaAngle.Location = new System.Drawing.Point(97, 79);
      this.nudExtremaAngle.Name = "nudExtremaAngle";
      this.mPropertyProvider.SetPath(this.nudExtremaAngle, "RunParams.ExtremaAngle");
      this.nudExtremaAngle.Size = new System.Drawing.Size(79, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.nudExtremaAngle, Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable);
      this.nudExtremaAngle.TabIndex = 7;
      // 
      // nudExtremaExcludeAreaPixels
      // 
      this.nudExtremaExcludeAreaPixels.BackColor = System.Drawing.SystemColors.Window;
      this.nudExtremaExcludeAreaPixels.Location = new System.Drawing.Point(97, 57);
      this.nudExtremaExcludeAreaPixels.Minimum = 0D;
      this.nudExtremaExcludeAreaPixels.Name = "nudExtremaExcludeAreaPixels";
      this.mPropertyProvider.SetPath(this.nudExtremaExcludeAreaPixels, "RunParams.ExtremaExcludeAreaPixels");
      this.nudExtremaExcludeAreaPixels.Size = new System.Drawing.Size(79, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.nudExtremaExcludeAreaPixels, Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable);
      this.nudExtremaExcludeAreaPixels.TabIndex = 6;
      // 
      // cboExtremaMode
      // 
      this.mElectricProvider.SetElectric(this.cboExtremaMode, true);
      this.cboExtremaMode.FormattingEnabled = true;
      this.cboExtremaMode.Location = new System.Drawing.Point(16, 30);
      this.cboExtremaMode.Name = "cboExtremaMode";
      this.mPropertyProvider.SetPath(this.cboExtremaMode, "RunParams.ExtremaExcludeMode");
      this.cboExtremaMode.Size = new System.Drawing.Size(207, 21);
      this.mPropertyProvider.SetSubjectInUseMode(this.cboExtremaMode, Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable);
      this.cboExtremaMode.TabIndex = 5;
      // 
      // lblExtremaMode
      // 
      this.lblExtremaMode.AutoSize = true;
      this.lblExtremaMode.Location = new System.Drawing.Point(13, 15);
      this.lblExtremaMode.Name = "lblExtremaMode";
      this.lblExtremaMode.Size = new System.Drawing.Size(82, 13);
      this.lblExtremaMode.TabIndex = 5;
      this.lblExtremaMode.Text = "~ExcludeMode:";
      // 
      // grbSorting
      // 
      this.grbSorting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.grbSorting.Controls.Add(this.chkSortAscending);
      this.grbSorting.Controls.Add(this.chkSortEnabled);
      this.grbSorting.Controls.Add(this.cboSortMeasure);
      this.grbSorting.Controls.Add(this.lblMeasure);
      this.grbSorting.Location = new System.Drawing.Point(9, 152);
      this.grbSorting.Name = "grbSorting";
      this.grbSorting.Size = new System.Drawing.Size(235, 103);
      this.grbSorting.TabIndex = 2;
      this.grbSorting.TabStop = false;
      // 
      // chkSortAscending
      // 
      this.chkSortAscending.AutoSize = true;
      this.chkSortAscending.Location = new System.Drawing.Point(15, 23);
      this.chkSortAscending.Name = "chkSortAscending";
      this.mPropertyProvider.SetPath(this.chkSortAscending, "RunParams.SortAscending");
      this.chkSortAscending.Size = new System.Drawing.Size(83, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkSortAscending, Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable);
      this.chkSortAscending.TabIndex = 4;
      this.chkSortAscending.Text = "~Ascending";
      this.chkSortAscending.UseVisualStyleBackColor = true;
      // 
      // chkSortEnabled
      // 
      this.chkSortEnabled.AutoSize = true;
      this.chkSortEnabled.Location = new System.Drawing.Point(15, 0);
      this.chkSortEnabled.Name = "chkSortEnabled";
      this.mPropertyProvider.SetPath(this.chkSortEnabled, "RunParams.SortEnabled");
      this.chkSortEnabled.Size = new System.Drawing.Size(108, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkSortEnabled, Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable);
      this.chkSortEnabled.TabIndex = 3;
      this.chkSortEnabled.Text = "~Sorting Enabled";
      this.chkSortEnabled.UseVisualStyleBackColor = true;
      // 
      // cboSortMeasure
      // 
      this.mElectricProvider.SetElectric(this.cboSortMeasure, true);
      this.cboSortMeasure.FormattingEnabled = true;
      this.cboSortMeasure.Location = new System.Drawing.Point(15, 65);
      this.cboSortMeasure.Name = "cboSortMeasure";
      this.mPropertyProvider.SetPath(this.cboSortMeasure, "RunParams.SortMeasure");
      this.cboSortMeasure.Size = new System.Drawing.Size(214, 21);
      this.mPropertyProvider.SetSubjectInUseMode(this.cboSortMeasure, Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable);
      this.cboSortMeasure.TabIndex = 1;
      // 
      // lblMeasure
      // 
      this.lblMeasure.AutoSize = true;
      this.lblMeasure.Location = new System.Drawing.Point(12, 50);
      this.lblMeasure.Name = "lblMeasure";
      this.lblMeasure.Size = new System.Drawing.Size(58, 13);
      this.lblMeasure.TabIndex = 2;
      this.lblMeasure.Text = "~Measure:";
      // 
      // MeasurementsEditGrid
      // 
      this.MeasurementsEditGrid.AdditionMenu = null;
      this.MeasurementsEditGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.MeasurementsEditGrid.ForceDisableAdd = false;
      this.MeasurementsEditGrid.ForceDisableDown = false;
      this.MeasurementsEditGrid.ForceDisableRemove = false;
      this.MeasurementsEditGrid.ForceDisableToolStrip = false;
      this.MeasurementsEditGrid.ForceDisableUp = false;
      this.MeasurementsEditGrid.ItemWrapper = null;
      this.MeasurementsEditGrid.Location = new System.Drawing.Point(3, 3);
      this.MeasurementsEditGrid.Name = "MeasurementsEditGrid";
      this.MeasurementsEditGrid.ShowElectricIndicators = true;
      this.MeasurementsEditGrid.SingleThreadedMode = false;
      this.MeasurementsEditGrid.Size = new System.Drawing.Size(476, 143);
      this.MeasurementsEditGrid.TabIndex = 0;
      this.MeasurementsEditGrid.ToolStripVisible = true;
      // 
      // tpgGraphics
      // 
      this.tpgGraphics.Controls.Add(this.grpDiagnosticGraphics);
      this.tpgGraphics.Controls.Add(this.grpResultGraphics);
      this.tpgGraphics.Controls.Add(this.grpInputGraphics);
      this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
      this.tpgGraphics.Name = "tpgGraphics";
      this.tpgGraphics.Size = new System.Drawing.Size(481, 331);
      this.tpgGraphics.TabIndex = 3;
      this.tpgGraphics.Text = "~Graphics";
      // 
      // grpDiagnosticGraphics
      // 
      this.grpDiagnosticGraphics.Controls.Add(this.lblShowInputImg);
      this.grpDiagnosticGraphics.Controls.Add(this.chkLastRunRecordDiagEnable5);
      this.grpDiagnosticGraphics.Controls.Add(this.radShowInputImage2);
      this.grpDiagnosticGraphics.Controls.Add(this.radShowInputImage1);
      this.grpDiagnosticGraphics.Controls.Add(this.radShowInputImage);
      this.grpDiagnosticGraphics.Controls.Add(this.chkLastRunRecordDiagEnable4);
      this.grpDiagnosticGraphics.Controls.Add(this.chkLastRunRecordDiagEnable3);
      this.grpDiagnosticGraphics.Controls.Add(this.chkLastRunRecordDiagEnable2);
      this.grpDiagnosticGraphics.Controls.Add(this.chkLastRunRecordDiagEnable1);
      this.grpDiagnosticGraphics.Controls.Add(this.chkLastRunRecordDiagEnable);
      this.grpDiagnosticGraphics.Location = new System.Drawing.Point(6, 165);
      this.grpDiagnosticGraphics.Name = "grpDiagnosticGraphics";
      this.grpDiagnosticGraphics.Size = new System.Drawing.Size(467, 133);
      this.grpDiagnosticGraphics.TabIndex = 3;
      this.grpDiagnosticGraphics.TabStop = false;
      this.grpDiagnosticGraphics.Text = "~Diagnostics (re-run the tool to see the effect)";
      // 
      // lblShowInputImg
      // 
      this.lblShowInputImg.AutoSize = true;
      this.lblShowInputImg.Location = new System.Drawing.Point(7, 19);
      this.lblShowInputImg.Name = "lblShowInputImg";
      this.lblShowInputImg.Size = new System.Drawing.Size(100, 13);
      this.lblShowInputImg.TabIndex = 0;
      this.lblShowInputImg.Text = "~Show Input Image";
      // 
      // chkLastRunRecordDiagEnable5
      // 
      this.chkLastRunRecordDiagEnable5.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkLastRunRecordDiagEnable5, true);
      this.chkLastRunRecordDiagEnable5.Location = new System.Drawing.Point(15, 56);
      this.mPropertyProvider.SetMask(this.chkLastRunRecordDiagEnable5, 4096);
      this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordDiagEnable5, true);
      this.chkLastRunRecordDiagEnable5.Name = "chkLastRunRecordDiagEnable5";
      this.mPropertyProvider.SetPath(this.chkLastRunRecordDiagEnable5, "LastRunRecordDiagEnable");
      this.chkLastRunRecordDiagEnable5.Size = new System.Drawing.Size(198, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordDiagEnable5, Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable);
      this.chkLastRunRecordDiagEnable5.TabIndex = 0;
      this.chkLastRunRecordDiagEnable5.Text = "~Show Diagnosic Input Image Mask";
      this.chkLastRunRecordDiagEnable5.UseVisualStyleBackColor = true;
      // 
      // radShowInputImage2
      // 
      this.radShowInputImage2.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage2, 5);
      this.mElectricProvider.SetElectric(this.radShowInputImage2, true);
      this.radShowInputImage2.Location = new System.Drawing.Point(387, 19);
      this.radShowInputImage2.Name = "radShowInputImage2";
      this.mPropertyProvider.SetPath(this.radShowInputImage2, "LastRunRecordDiagEnable");
      this.radShowInputImage2.Size = new System.Drawing.Size(58, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage2, Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable);
      this.radShowInputImage2.TabIndex = 0;
      this.radShowInputImage2.Text = "~None";
      this.radShowInputImage2.UseVisualStyleBackColor = true;
      // 
      // radShowInputImage1
      // 
      this.radShowInputImage1.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage1, 4);
      this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage1, 1);
      this.mElectricProvider.SetElectric(this.radShowInputImage1, true);
      this.radShowInputImage1.Location = new System.Drawing.Point(153, 19);
      this.radShowInputImage1.Name = "radShowInputImage1";
      this.mPropertyProvider.SetPath(this.radShowInputImage1, "LastRunRecordDiagEnable");
      this.radShowInputImage1.Size = new System.Drawing.Size(96, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage1, Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable);
      this.radShowInputImage1.TabIndex = 0;
      this.radShowInputImage1.Text = "~Without Copy";
      this.radShowInputImage1.UseVisualStyleBackColor = true;
      // 
      // radShowInputImage
      // 
      this.radShowInputImage.AutoSize = true;
      this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage, 1);
      this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage, 4);
      this.mElectricProvider.SetElectric(this.radShowInputImage, true);
      this.radShowInputImage.Location = new System.Drawing.Point(280, 19);
      this.radShowInputImage.Name = "radShowInputImage";
      this.mPropertyProvider.SetPath(this.radShowInputImage, "LastRunRecordDiagEnable");
      this.radShowInputImage.Size = new System.Drawing.Size(81, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage, Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable);
      this.radShowInputImage.TabIndex = 0;
      this.radShowInputImage.Text = "~With Copy";
      this.radShowInputImage.UseVisualStyleBackColor = true;
      // 
      // chkLastRunRecordDiagEnable4
      // 
      this.chkLastRunRecordDiagEnable4.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkLastRunRecordDiagEnable4, true);
      this.chkLastRunRecordDiagEnable4.Location = new System.Drawing.Point(256, 40);
      this.mPropertyProvider.SetMask(this.chkLastRunRecordDiagEnable4, 1024);
      this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordDiagEnable4, true);
      this.chkLastRunRecordDiagEnable4.Name = "chkLastRunRecordDiagEnable4";
      this.mPropertyProvider.SetPath(this.chkLastRunRecordDiagEnable4, "LastRunRecordDiagEnable");
      this.chkLastRunRecordDiagEnable4.Size = new System.Drawing.Size(97, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordDiagEnable4, Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable);
      this.chkLastRunRecordDiagEnable4.TabIndex = 0;
      this.chkLastRunRecordDiagEnable4.Text = "~Show Region";
      this.chkLastRunRecordDiagEnable4.UseVisualStyleBackColor = true;
      // 
      // chkLastRunRecordDiagEnable3
      // 
      this.chkLastRunRecordDiagEnable3.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkLastRunRecordDiagEnable3, true);
      this.chkLastRunRecordDiagEnable3.Location = new System.Drawing.Point(15, 107);
      this.mPropertyProvider.SetMask(this.chkLastRunRecordDiagEnable3, 16);
      this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordDiagEnable3, true);
      this.chkLastRunRecordDiagEnable3.Name = "chkLastRunRecordDiagEnable3";
      this.mPropertyProvider.SetPath(this.chkLastRunRecordDiagEnable3, "LastRunRecordDiagEnable");
      this.chkLastRunRecordDiagEnable3.Size = new System.Drawing.Size(149, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordDiagEnable3, Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable);
      this.chkLastRunRecordDiagEnable3.TabIndex = 0;
      this.chkLastRunRecordDiagEnable3.Text = "~Show Segmented Image";
      this.chkLastRunRecordDiagEnable3.UseVisualStyleBackColor = true;
      // 
      // chkLastRunRecordDiagEnable2
      // 
      this.chkLastRunRecordDiagEnable2.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkLastRunRecordDiagEnable2, true);
      this.chkLastRunRecordDiagEnable2.Location = new System.Drawing.Point(15, 91);
      this.mPropertyProvider.SetMask(this.chkLastRunRecordDiagEnable2, 32);
      this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordDiagEnable2, true);
      this.chkLastRunRecordDiagEnable2.Name = "chkLastRunRecordDiagEnable2";
      this.mPropertyProvider.SetPath(this.chkLastRunRecordDiagEnable2, "LastRunRecordDiagEnable");
      this.chkLastRunRecordDiagEnable2.Size = new System.Drawing.Size(240, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordDiagEnable2, Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable);
      this.chkLastRunRecordDiagEnable2.TabIndex = 0;
      this.chkLastRunRecordDiagEnable2.Text = "~Show Segmented Image before Morphology";
      this.chkLastRunRecordDiagEnable2.UseVisualStyleBackColor = true;
      // 
      // chkLastRunRecordDiagEnable1
      // 
      this.chkLastRunRecordDiagEnable1.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkLastRunRecordDiagEnable1, true);
      this.chkLastRunRecordDiagEnable1.Location = new System.Drawing.Point(15, 40);
      this.mPropertyProvider.SetMask(this.chkLastRunRecordDiagEnable1, 512);
      this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordDiagEnable1, true);
      this.chkLastRunRecordDiagEnable1.Name = "chkLastRunRecordDiagEnable1";
      this.mPropertyProvider.SetPath(this.chkLastRunRecordDiagEnable1, "LastRunRecordDiagEnable");
      this.chkLastRunRecordDiagEnable1.Size = new System.Drawing.Size(169, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordDiagEnable1, Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable);
      this.chkLastRunRecordDiagEnable1.TabIndex = 0;
      this.chkLastRunRecordDiagEnable1.Text = "~Show Input Image Histogram";
      this.chkLastRunRecordDiagEnable1.UseVisualStyleBackColor = true;
      // 
      // chkLastRunRecordDiagEnable
      // 
      this.chkLastRunRecordDiagEnable.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkLastRunRecordDiagEnable, true);
      this.chkLastRunRecordDiagEnable.Location = new System.Drawing.Point(15, 73);
      this.mPropertyProvider.SetMask(this.chkLastRunRecordDiagEnable, 64);
      this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordDiagEnable, true);
      this.chkLastRunRecordDiagEnable.Name = "chkLastRunRecordDiagEnable";
      this.mPropertyProvider.SetPath(this.chkLastRunRecordDiagEnable, "LastRunRecordDiagEnable");
      this.chkLastRunRecordDiagEnable.Size = new System.Drawing.Size(225, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordDiagEnable, Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable);
      this.chkLastRunRecordDiagEnable.TabIndex = 0;
      this.chkLastRunRecordDiagEnable.Text = "~Show Segmented Image before Masking";
      this.chkLastRunRecordDiagEnable.UseVisualStyleBackColor = true;
      // 
      // grpResultGraphics
      // 
      this.grpResultGraphics.Controls.Add(this.chkShowBlobImageUnfiltered);
      this.grpResultGraphics.Controls.Add(this.chkShowBlobImage);
      this.grpResultGraphics.Controls.Add(this.chkLastRunRecordEnable9);
      this.grpResultGraphics.Controls.Add(this.chkLastRunRecordEnable8);
      this.grpResultGraphics.Controls.Add(this.chkLastRunRecordEnable7);
      this.grpResultGraphics.Controls.Add(this.chkLastRunRecordEnable6);
      this.grpResultGraphics.Controls.Add(this.chkLastRunRecordEnable5);
      this.grpResultGraphics.Controls.Add(this.chkLastRunRecordEnable4);
      this.grpResultGraphics.Controls.Add(this.chkLastRunRecordEnable3);
      this.grpResultGraphics.Controls.Add(this.chkLastRunRecordEnable2);
      this.grpResultGraphics.Controls.Add(this.chkLastRunRecordEnable1);
      this.grpResultGraphics.Controls.Add(this.chkLastRunRecordEnable);
      this.grpResultGraphics.Location = new System.Drawing.Point(6, 46);
      this.grpResultGraphics.Name = "grpResultGraphics";
      this.grpResultGraphics.Size = new System.Drawing.Size(467, 115);
      this.grpResultGraphics.TabIndex = 4;
      this.grpResultGraphics.TabStop = false;
      this.grpResultGraphics.Text = "~Results";
      // 
      // chkShowBlobImageUnfiltered
      // 
      this.chkShowBlobImageUnfiltered.AutoSize = true;
      this.chkShowBlobImageUnfiltered.Location = new System.Drawing.Point(256, 94);
      this.mPropertyProvider.SetMask(this.chkShowBlobImageUnfiltered, 4);
      this.mPropertyProvider.SetMaskEnabled(this.chkShowBlobImageUnfiltered, true);
      this.chkShowBlobImageUnfiltered.Name = "chkShowBlobImageUnfiltered";
      this.mPropertyProvider.SetPath(this.chkShowBlobImageUnfiltered, "LastRunRecordEnable");
      this.chkShowBlobImageUnfiltered.Size = new System.Drawing.Size(164, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowBlobImageUnfiltered, Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable);
      this.chkShowBlobImageUnfiltered.TabIndex = 2;
      this.chkShowBlobImageUnfiltered.Text = "~Show Blob Image Unfiltered";
      this.chkShowBlobImageUnfiltered.UseVisualStyleBackColor = true;
      // 
      // chkShowBlobImage
      // 
      this.chkShowBlobImage.AutoSize = true;
      this.chkShowBlobImage.Location = new System.Drawing.Point(15, 94);
      this.mPropertyProvider.SetMask(this.chkShowBlobImage, 2);
      this.mPropertyProvider.SetMaskEnabled(this.chkShowBlobImage, true);
      this.chkShowBlobImage.Name = "chkShowBlobImage";
      this.mPropertyProvider.SetPath(this.chkShowBlobImage, "LastRunRecordEnable");
      this.chkShowBlobImage.Size = new System.Drawing.Size(116, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowBlobImage, Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable);
      this.chkShowBlobImage.TabIndex = 1;
      this.chkShowBlobImage.Text = "~Show Blob Image";
      this.chkShowBlobImage.UseVisualStyleBackColor = true;
      // 
      // chkLastRunRecordEnable9
      // 
      this.chkLastRunRecordEnable9.AutoSize = true;
      this.chkLastRunRecordEnable9.Location = new System.Drawing.Point(256, 78);
      this.mPropertyProvider.SetMask(this.chkLastRunRecordEnable9, 8);
      this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordEnable9, true);
      this.chkLastRunRecordEnable9.Name = "chkLastRunRecordEnable9";
      this.mPropertyProvider.SetPath(this.chkLastRunRecordEnable9, "LastRunRecordEnable");
      this.chkLastRunRecordEnable9.Size = new System.Drawing.Size(163, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordEnable9, Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable);
      this.chkLastRunRecordEnable9.TabIndex = 0;
      this.chkLastRunRecordEnable9.Text = "~Show Blob Overlay Graphic";
      this.chkLastRunRecordEnable9.UseVisualStyleBackColor = true;
      // 
      // chkLastRunRecordEnable8
      // 
      this.chkLastRunRecordEnable8.AutoSize = true;
      this.chkLastRunRecordEnable8.Location = new System.Drawing.Point(256, 62);
      this.mPropertyProvider.SetMask(this.chkLastRunRecordEnable8, 16777216);
      this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordEnable8, true);
      this.chkLastRunRecordEnable8.Name = "chkLastRunRecordEnable8";
      this.mPropertyProvider.SetPath(this.chkLastRunRecordEnable8, "LastRunRecordEnable");
      this.chkLastRunRecordEnable8.Size = new System.Drawing.Size(137, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordEnable8, Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable);
      this.chkLastRunRecordEnable8.TabIndex = 0;
      this.chkLastRunRecordEnable8.Text = "~Show Unfiltered Blobs";
      this.chkLastRunRecordEnable8.UseVisualStyleBackColor = true;
      // 
      // chkLastRunRecordEnable7
      // 
      this.chkLastRunRecordEnable7.AutoSize = true;
      this.chkLastRunRecordEnable7.Location = new System.Drawing.Point(256, 46);
      this.mPropertyProvider.SetMask(this.chkLastRunRecordEnable7, 512);
      this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordEnable7, true);
      this.chkLastRunRecordEnable7.Name = "chkLastRunRecordEnable7";
      this.mPropertyProvider.SetPath(this.chkLastRunRecordEnable7, "LastRunRecordEnable");
      this.chkLastRunRecordEnable7.Size = new System.Drawing.Size(141, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordEnable7, Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable);
      this.chkLastRunRecordEnable7.TabIndex = 0;
      this.chkLastRunRecordEnable7.Text = "~Show Principal Median";
      this.chkLastRunRecordEnable7.UseVisualStyleBackColor = true;
      // 
      // chkLastRunRecordEnable6
      // 
      this.chkLastRunRecordEnable6.AutoSize = true;
      this.chkLastRunRecordEnable6.Location = new System.Drawing.Point(256, 30);
      this.mPropertyProvider.SetMask(this.chkLastRunRecordEnable6, 256);
      this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordEnable6, true);
      this.chkLastRunRecordEnable6.Name = "chkLastRunRecordEnable6";
      this.mPropertyProvider.SetPath(this.chkLastRunRecordEnable6, "LastRunRecordEnable");
      this.chkLastRunRecordEnable6.Size = new System.Drawing.Size(130, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordEnable6, Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable);
      this.chkLastRunRecordEnable6.TabIndex = 0;
      this.chkLastRunRecordEnable6.Text = "~Show Image Median";
      this.chkLastRunRecordEnable6.UseVisualStyleBackColor = true;
      // 
      // chkLastRunRecordEnable5
      // 
      this.chkLastRunRecordEnable5.AutoSize = true;
      this.chkLastRunRecordEnable5.Location = new System.Drawing.Point(255, 14);
      this.mPropertyProvider.SetMask(this.chkLastRunRecordEnable5, 1024);
      this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordEnable5, true);
      this.chkLastRunRecordEnable5.Name = "chkLastRunRecordEnable5";
      this.mPropertyProvider.SetPath(this.chkLastRunRecordEnable5, "LastRunRecordEnable");
      this.chkLastRunRecordEnable5.Size = new System.Drawing.Size(98, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordEnable5, Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable);
      this.chkLastRunRecordEnable5.TabIndex = 0;
      this.chkLastRunRecordEnable5.Text = "~Show Median";
      this.chkLastRunRecordEnable5.UseVisualStyleBackColor = true;
      // 
      // chkLastRunRecordEnable4
      // 
      this.chkLastRunRecordEnable4.AutoSize = true;
      this.chkLastRunRecordEnable4.Location = new System.Drawing.Point(15, 30);
      this.mPropertyProvider.SetMask(this.chkLastRunRecordEnable4, 16);
      this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordEnable4, true);
      this.chkLastRunRecordEnable4.Name = "chkLastRunRecordEnable4";
      this.mPropertyProvider.SetPath(this.chkLastRunRecordEnable4, "LastRunRecordEnable");
      this.chkLastRunRecordEnable4.Size = new System.Drawing.Size(161, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordEnable4, Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable);
      this.chkLastRunRecordEnable4.TabIndex = 0;
      this.chkLastRunRecordEnable4.Text = "~Show Image Bounding Box";
      this.chkLastRunRecordEnable4.UseVisualStyleBackColor = true;
      // 
      // chkLastRunRecordEnable3
      // 
      this.chkLastRunRecordEnable3.AutoSize = true;
      this.chkLastRunRecordEnable3.Location = new System.Drawing.Point(15, 46);
      this.mPropertyProvider.SetMask(this.chkLastRunRecordEnable3, 32);
      this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordEnable3, true);
      this.chkLastRunRecordEnable3.Name = "chkLastRunRecordEnable3";
      this.mPropertyProvider.SetPath(this.chkLastRunRecordEnable3, "LastRunRecordEnable");
      this.chkLastRunRecordEnable3.Size = new System.Drawing.Size(172, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordEnable3, Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable);
      this.chkLastRunRecordEnable3.TabIndex = 0;
      this.chkLastRunRecordEnable3.Text = "~Show Principal Bounding Box";
      this.chkLastRunRecordEnable3.UseVisualStyleBackColor = true;
      // 
      // chkLastRunRecordEnable2
      // 
      this.chkLastRunRecordEnable2.AutoSize = true;
      this.chkLastRunRecordEnable2.Location = new System.Drawing.Point(15, 14);
      this.mPropertyProvider.SetMask(this.chkLastRunRecordEnable2, 64);
      this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordEnable2, true);
      this.chkLastRunRecordEnable2.Name = "chkLastRunRecordEnable2";
      this.mPropertyProvider.SetPath(this.chkLastRunRecordEnable2, "LastRunRecordEnable");
      this.chkLastRunRecordEnable2.Size = new System.Drawing.Size(129, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordEnable2, Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable);
      this.chkLastRunRecordEnable2.TabIndex = 0;
      this.chkLastRunRecordEnable2.Text = "~Show Bounding Box";
      this.chkLastRunRecordEnable2.UseVisualStyleBackColor = true;
      // 
      // chkLastRunRecordEnable1
      // 
      this.chkLastRunRecordEnable1.AutoSize = true;
      this.chkLastRunRecordEnable1.Location = new System.Drawing.Point(15, 62);
      this.mPropertyProvider.SetMask(this.chkLastRunRecordEnable1, 4096);
      this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordEnable1, true);
      this.chkLastRunRecordEnable1.Name = "chkLastRunRecordEnable1";
      this.mPropertyProvider.SetPath(this.chkLastRunRecordEnable1, "LastRunRecordEnable");
      this.chkLastRunRecordEnable1.Size = new System.Drawing.Size(108, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordEnable1, Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable);
      this.chkLastRunRecordEnable1.TabIndex = 0;
      this.chkLastRunRecordEnable1.Text = "~Show Boundary";
      this.chkLastRunRecordEnable1.UseVisualStyleBackColor = true;
      // 
      // chkLastRunRecordEnable
      // 
      this.chkLastRunRecordEnable.AutoSize = true;
      this.chkLastRunRecordEnable.Location = new System.Drawing.Point(15, 78);
      this.mPropertyProvider.SetMask(this.chkLastRunRecordEnable, 8192);
      this.mPropertyProvider.SetMaskEnabled(this.chkLastRunRecordEnable, true);
      this.chkLastRunRecordEnable.Name = "chkLastRunRecordEnable";
      this.mPropertyProvider.SetPath(this.chkLastRunRecordEnable, "LastRunRecordEnable");
      this.chkLastRunRecordEnable.Size = new System.Drawing.Size(134, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunRecordEnable, Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable);
      this.chkLastRunRecordEnable.TabIndex = 0;
      this.chkLastRunRecordEnable.Text = "~Show Center of Mass";
      this.chkLastRunRecordEnable.UseVisualStyleBackColor = true;
      // 
      // grpInputGraphics
      // 
      this.grpInputGraphics.Controls.Add(this.chkShowCurrentImageMask);
      this.grpInputGraphics.Location = new System.Drawing.Point(6, 4);
      this.grpInputGraphics.Name = "grpInputGraphics";
      this.grpInputGraphics.Size = new System.Drawing.Size(467, 38);
      this.grpInputGraphics.TabIndex = 5;
      this.grpInputGraphics.TabStop = false;
      this.grpInputGraphics.Text = "~Inputs";
      // 
      // chkShowCurrentImageMask
      // 
      this.chkShowCurrentImageMask.AutoSize = true;
      this.chkShowCurrentImageMask.Location = new System.Drawing.Point(15, 15);
      this.mPropertyProvider.SetMask(this.chkShowCurrentImageMask, 8);
      this.mPropertyProvider.SetMaskEnabled(this.chkShowCurrentImageMask, true);
      this.chkShowCurrentImageMask.Name = "chkShowCurrentImageMask";
      this.mPropertyProvider.SetPath(this.chkShowCurrentImageMask, "CurrentRecordEnable");
      this.chkShowCurrentImageMask.Size = new System.Drawing.Size(148, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowCurrentImageMask, Cognex.VisionPro.CogSubjectInUseModeConstants.ScriptEditable);
      this.chkShowCurrentImageMask.TabIndex = 0;
      this.chkShowCurrentImageMask.Text = "~Show Input Image Mask";
      this.chkShowCurrentImageMask.UseVisualStyleBackColor = true;
      // 
      // tpgResults
      // 
      this.tpgResults.Controls.Add(this.ctrlBlobResults);
      this.tpgResults.Location = new System.Drawing.Point(4, 22);
      this.tpgResults.Name = "tpgResults";
      this.tpgResults.Size = new System.Drawing.Size(481, 331);
      this.tpgResults.TabIndex = 4;
      this.tpgResults.Text = "~Results";
      // 
      // ctrlBlobResults
      // 
      this.ctrlBlobResults.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ctrlBlobResults.Location = new System.Drawing.Point(0, 0);
      this.ctrlBlobResults.Name = "ctrlBlobResults";
      this.ctrlBlobResults.Size = new System.Drawing.Size(481, 331);
      this.ctrlBlobResults.Subject = null;
      this.ctrlBlobResults.TabIndex = 0;
      // 
      // cogBlobSegmentationParamsEditV21
      // 
      this.cogBlobSegmentationParamsEditV21.Dock = System.Windows.Forms.DockStyle.Fill;
      this.cogBlobSegmentationParamsEditV21.Location = new System.Drawing.Point(3, 16);
      this.cogBlobSegmentationParamsEditV21.Name = "cogBlobSegmentationParamsEditV21";
      this.cogBlobSegmentationParamsEditV21.ShowToolTips = true;
      this.cogBlobSegmentationParamsEditV21.Size = new System.Drawing.Size(240, 275);
      this.cogBlobSegmentationParamsEditV21.TabIndex = 2;
      // 
      // CogBlobEditV2
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Name = "CogBlobEditV2";
      this.Size = new System.Drawing.Size(748, 402);
      ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
      this.tabControl.ResumeLayout(false);
      this.tpgSettings.ResumeLayout(false);
      this.mainSplitContainer.Panel1.ResumeLayout(false);
      this.mainSplitContainer.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
      this.mainSplitContainer.ResumeLayout(false);
      this.grpSegmentation.ResumeLayout(false);
      this.grpConnectivity.ResumeLayout(false);
      this.grpConnectivity.PerformLayout();
      this.grpMorphOpps.ResumeLayout(false);
      this.tpgRegion.ResumeLayout(false);
      this.grpRegionMode.ResumeLayout(false);
      this.grpRegionMode.PerformLayout();
      this.tpgMeasurements.ResumeLayout(false);
      this.grpCompute.ResumeLayout(false);
      this.grpCompute.PerformLayout();
      this.grpExtrema.ResumeLayout(false);
      this.grpExtrema.PerformLayout();
      this.grbSorting.ResumeLayout(false);
      this.grbSorting.PerformLayout();
      this.tpgGraphics.ResumeLayout(false);
      this.grpDiagnosticGraphics.ResumeLayout(false);
      this.grpDiagnosticGraphics.PerformLayout();
      this.grpResultGraphics.ResumeLayout(false);
      this.grpResultGraphics.PerformLayout();
      this.grpInputGraphics.ResumeLayout(false);
      this.grpInputGraphics.PerformLayout();
      this.tpgResults.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    ////////////////////
    // Inner Classes 
    ////////////////////

    // These inner classes are meant to serve as wrappers for enumeration constants

    /// <summary>
    /// Lightweight class wrapping a morphology constant for exclusive use with
    /// the CogEditGrid control
    /// </summary>
    private class CogMorphConstant : Cognex.VisionPro.Implementation.CogChangedEventBase
    {
        /// <summary>
        /// This is the only state of the wrapper. It is exposed through MorphConstant, the path the
        /// morphology grid's first column binds to.
        /// </summary>
        private CogBlobMorphologyConstants mMorphConstant;

        /// <summary>
        /// Sf0 has the value 1. SfMorphConstant exposes the same value publicly.
        /// </summary>
        private const long Sf0 = 1L;

        /// <summary>
        /// Wraps a single morphology constant so the edit grid can list it as an object with a
        /// bindable property. WrapConstant creates one for each added operation.
        /// </summary>
        public CogMorphConstant(CogBlobMorphologyConstants constantToWrap)
            : base()
        {
            mMorphConstant = constantToWrap;
        }

        /// <summary>
        /// Reads and writes the wrapped constant. The setter only stores the value.
        /// </summary>
        public CogBlobMorphologyConstants MorphConstant
        {
            get
            {
                return this.mMorphConstant;
            }
            set
            {
                this.mMorphConstant = value;
            }
        }

        /// <summary>
        /// Holds the same value as Sf0, the constant 1.
        /// </summary>
        public const long SfMorphConstant = Sf0;
    }
    }
}

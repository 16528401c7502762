/*
 * Hosts the editor for a circle-fitting tool on top of a generic fit-shape editor base, which only
 * sees shape-neutral tool, run-parameter and result types. The public Subject and the load, reset
 * and save hooks wrap the raw tool on the way in and unwrap it on the way out, so the stored
 * subject is a wrapper. InitializeFromSubject calls the wrapper's Initialize before the base reads
 * it; Initialize builds the run-parameter and result wrappers and listens for tool changes. On
 * flagged changes it rebuilds those wrappers and re-raises the flags. A gate disables the radius
 * box unless the constraint is enabled, and selector bindings tie the result point list to the
 * last run's point graphics.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.ImageProcessing;
using System.Diagnostics.CodeAnalysis;
using Cognex.VisionPro.Implementation.Internal;
using System.Annotations;
using Cognex.VisionPro.Implementation.Resources;
#endregion

namespace Cognex.VisionPro
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(CogFitCircleEditV2), "Bitmaps.CogFitCircleEditV2.bmp")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class CogFitCircleEditV2 : CogFitShapeEditBaseV2
    {
        /// <summary>
        /// Links the last run's used-point graphics to the embedded result editor's point selector;
        /// created in InitializeCtrlFitCircleResultEdit, disposed in Dispose.
        /// </summary>
        private CogSelectorBinding mUsedPointsSelectorBinding;
        /// <summary>
        /// Same as the used-point binding, but for the ignored-point graphics, and it targets the
        /// same selector.
        /// </summary>
        private CogSelectorBinding mIgnoredPointsSelectorBinding;
        /// <summary>
        /// Non-null only while the floating results window is open: set in OnFloatingResultsOpened,
        /// disposed and cleared in OnFloatingResultsClosed.
        /// </summary>
        private CogSelectorBinding mFloatingResultSelectorBinding;

        /// <summary>
        /// The settings object tells the base that at least three points are needed.
        /// InitializeComponent must run first, because the later steps use the controls it creates.
        /// </summary>
        public CogFitCircleEditV2()
            : base(new CogFitCircleEditSettings())
        {
            InitializeComponent();

            InitializeNumRadiusConstraint();
            InitializeCtrlFitCircleResultEdit();

            LocalizeStrings();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CogFitCircleTool Subject
        {
            // The base stores a wrapper, so it is unwrapped here; a null subject stays null.
            get { return UnwrapSubject((CogFitCircleToolWrapper)GetSubject()); }
            // Each assignment builds a new wrapper around the given tool, or passes null.
            set { SetSubject(WrapSubject(value)); }
        }

        /// <summary>
        /// Initialize must run before the base reads RunParams and Result, which stay null until
        /// then. Repeat calls do nothing because of the wrapper's mInitialized flag.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            if (InternalSubject != null)
            {
                InternalSubject.Initialize();
            }

            base.InitializeFromSubject();
        }

        protected override Control CreateFloatingResultsControl()
        {
            // The floating editor gets the current in-use and queuing modes. It is registered here
            // and unregistered in OnFloatingResultsClosed.
            var control = new CogFitCircleResultEditV2(SubjectInUse, EnableDelegateQueuing);
            RegisterComponent(control);

            return control;
        }

        protected override void OnFloatingResultsOpened(Control resultsControl)
        {
            // Uses the same "Result" path as the embedded result editor, so both show the same
            // result.
            RegisterSubcontrolPath((CogEditControlBaseV2)(object)resultsControl, "Result");

            // Links the embedded and floating point selectors so they follow each other.
            mFloatingResultSelectorBinding = new CogSelectorBinding(
                ctrlFitCircleResultEdit.ResultPointsSelector,
                ((CogFitCircleResultEditV2)resultsControl).ResultPointsSelector);

            base.OnFloatingResultsOpened(resultsControl);
        }

        protected override void OnFloatingResultsClosed(Control resultsControl)
        {
            // Undoes both registrations made when the window was created and opened.
            UnregisterComponent((ICogMultithreadedComponent)(object)resultsControl);
            UnregisterSubcontrolPath((CogEditControlBaseV2)(object)resultsControl);

            mFloatingResultSelectorBinding.Dispose(false, false);
            // Cleared so the next open creates a fresh binding.
            mFloatingResultSelectorBinding = null;

            base.OnFloatingResultsClosed(resultsControl);
        }

        protected override object OnResetSubject(Type subjectType)
        {
            // The base hands back the raw tool; it is wrapped so the stored subject keeps the same
            // wrapper type the rest of this class casts to.
            var subject = (CogFitCircleTool)base.OnResetSubject(subjectType);
            if (subject == null) { return null; }
            return WrapSubject(subject);
        }

        protected override object OnLoadSubject(String filename)
        {
            var subject = (CogFitCircleTool)base.OnLoadSubject(filename);
            if (subject == null) { return null; }
            return WrapSubject(subject);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "System.Windows.Forms guarantees not to pass null here")]
        protected override void OnSaveSubject(Object subject, String path, Type formatterType, CogSerializationOptionsConstants serializationOptions)
        {
            // The raw tool is saved, not the wrapper, so a file saved here loads back through
            // OnLoadSubject.
            base.OnSaveSubject(UnwrapSubject((CogFitCircleToolWrapper)subject), path, formatterType, serializationOptions);
        }

        protected override void OnHelpClick()
        {
            ShowBrowsigatorHelp("CogFitCircleEditV2", CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkBrowsigatorCogFitCircleEditV2"), "ControlReference.chm", "CognexCore.CogFitCircle.html");
        }

        protected override void OnToolTipsClick(Boolean pressed)
        {
            base.OnToolTipsClick(pressed);
            // The embedded result editor keeps its own tooltip switch, so the button state is
            // copied to it.
            ctrlFitCircleResultEdit.ShowToolTips = pressed;
        }

        /// <summary>
        /// The numeric box is bound to RunParams.RadiusConstraint, and this makes its enabled state
        /// follow RadiusConstraintEnabled.
        /// </summary>
        private void InitializeNumRadiusConstraint()
        {
            CogChangedEventHandler handler = (sender, e) =>
            {
                AssertSafe();
                // Force-disabled when there is no subject, no run parameters, or the constraint is
                // off. For example, unchecking the box makes the gate fire, and the handler
                // disables the numeric field.
                mPropertyProvider.SetForceDisabled(
                    numRadiusConstraint,
                    (InternalRunParams == null) || (!InternalRunParams.RadiusConstraintEnabled));
            };

            var runParamsGate = CreateGate(new String[] { "RunParams.RadiusConstraintEnabled" });
            runParamsGate.Changed += handler;
            // Called once at once with all flags set, so the box starts in the right state before
            // any change arrives.
            handler(runParamsGate, new CogChangedEventArgs(-1L));
        }

        private void InitializeCtrlFitCircleResultEdit()
        {
            RegisterComponent(ctrlFitCircleResultEdit);
            // Same "Result" path as the floating editor uses in OnFloatingResultsOpened.
            RegisterSubcontrolPath(ctrlFitCircleResultEdit, "Result");

            // Both bindings target one ResultPointsSelector, so that selector is linked to both
            // the used and the ignored point graphics.
            mUsedPointsSelectorBinding = new CogSelectorBinding(
                new CogGraphicCollectionToIDSelectorAdapter(this, "LastRun.InputImage.UsedPoints"),
                ctrlFitCircleResultEdit.ResultPointsSelector);

            mIgnoredPointsSelectorBinding = new CogSelectorBinding(
                new CogGraphicCollectionToIDSelectorAdapter(this, "LastRun.InputImage.IgnoredPoints"),
                ctrlFitCircleResultEdit.ResultPointsSelector);
        }

        private void LocalizeStrings()
        {
            // Replaces the designer's placeholder texts with localized ones.
            chkRadiusConstraint.Text = LocalizeString("RkFitCircle1013");
            mToolTips.SetToolTip(chkRadiusConstraint, LocalizeString("RkFitCircle1059"));
            mToolTips.SetToolTip(numRadiusConstraint, LocalizeString("RkFitCircle1057"));
        }

        private CogFitCircleToolWrapper WrapSubject(CogFitCircleTool externalSubject)
        {
            // Null in gives null out, so a cleared subject stays cleared.
            return externalSubject ==  null
                ? null
                : new CogFitCircleToolWrapper(externalSubject);
        }

        private CogFitCircleTool UnwrapSubject(CogFitCircleToolWrapper subjectWrapper)
        {
            return subjectWrapper == null
                ? null
                : subjectWrapper.Subject;
        }

        /// <summary>
        /// A plain cast; it holds because the shown paths that supply a subject (Subject setter,
        /// OnResetSubject, OnLoadSubject) all store a wrapper.
        /// </summary>
        private CogFitCircleToolWrapper InternalSubject
        {
            get { return (CogFitCircleToolWrapper)GetSubject(); }
        }

        /// <summary>
        /// Null if there is no subject or the wrapper has no run parameters, as before Initialize
        /// or when the tool's RunParams is null.
        /// </summary>
        private CogFitCircleRunParamsWrapper InternalRunParams
        {
            get
            {
                AssertSafe();
                return InternalSubject == null ? null : (CogFitCircleRunParamsWrapper)InternalSubject.RunParams;
            }
        }

        /// <summary>
        /// Null under the same conditions as InternalRunParams, for the result.
        /// </summary>
        private CogFitCircleResultWrapper InternalResult
        {
            get
            {
                AssertSafe();
                return InternalSubject == null ? null : (CogFitCircleResultWrapper)InternalSubject.Result;
            }
        }

        /// <summary>
        /// Bindings are released first. The subject wrapper is then disposed, which unhooks it from
        /// the tool's Changed event if Initialize ran. Designer components go last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (mUsedPointsSelectorBinding != null)
                {
                    mUsedPointsSelectorBinding.Dispose();
                }

                if (mIgnoredPointsSelectorBinding != null)
                {
                    mIgnoredPointsSelectorBinding.Dispose();
                }

                if (InternalSubject != null)
                {
                    InternalSubject.Dispose();
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Designer-created fields; the control names used by the property paths are set in
        /// InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private CogNumericUpDown numRadiusConstraint;
        private System.Windows.Forms.CheckBox chkRadiusConstraint;
        private CogFitCircleResultEditV2 ctrlFitCircleResultEdit;

        /// <summary>
        /// Binds chkRadiusConstraint to RunParams.RadiusConstraintEnabled and numRadiusConstraint
        /// to RunParams.RadiusConstraint, both in Queue in-use mode. The numeric minimum of 0 is
        /// exclusive, so only positive radii are accepted; it starts at 1E-16.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogFitCircleEditV2));
            this.numRadiusConstraint = new CogNumericUpDown();
            this.chkRadiusConstraint = new System.Windows.Forms.CheckBox();
            this.ctrlFitCircleResultEdit = new CogFitCircleResultEditV2();
            this.pnlConstraint.SuspendLayout();
            this.tpgResults.SuspendLayout();
            this.pnlSettingsStackPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tpgSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();

            // pnlConstraint
            this.pnlConstraint.Controls.Add(this.numRadiusConstraint);
            this.pnlConstraint.Controls.Add(this.chkRadiusConstraint);
            this.pnlConstraint.Location = new System.Drawing.Point(0, 5);
            this.pnlConstraint.Padding = new System.Windows.Forms.Padding(10, 0, 0, 5);
            this.pnlConstraint.Size = new System.Drawing.Size(246, 29);

            // tpgResults
            this.tpgResults.Controls.Add(this.ctrlFitCircleResultEdit);
            this.tpgResults.Size = new System.Drawing.Size(481, 331);

            // pnlSettingsStackPanel
            this.pnlSettingsStackPanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);

            // pnlNumPointsToIgnore
            this.pnlNumPointsToIgnore.Location = new System.Drawing.Point(0, 34);
            this.pnlNumPointsToIgnore.Padding = new System.Windows.Forms.Padding(10, 0, 5, 0);

            // tbrButtons
            this.tbrButtons.Size = new System.Drawing.Size(748, 28);

            // imlButtons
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

            // tabControl
            this.tabControl.Size = new System.Drawing.Size(489, 359);

            // tpgSettings
            this.tpgSettings.Size = new System.Drawing.Size(481, 333);

            // numRadiusConstraint
            this.mElectricProvider.SetElectric(this.numRadiusConstraint, true);
            this.numRadiusConstraint.Location = new System.Drawing.Point(155, 1);
            this.numRadiusConstraint.Minimum = 0D;
            this.numRadiusConstraint.MinimumInclusive = false;
            this.numRadiusConstraint.Name = "numRadiusConstraint";
            this.mPropertyProvider.SetPath(this.numRadiusConstraint, "RunParams.RadiusConstraint");
            this.numRadiusConstraint.Size = new System.Drawing.Size(90, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numRadiusConstraint, CogSubjectInUseModeConstants.Queue);
            this.numRadiusConstraint.TabIndex = 3;
            this.numRadiusConstraint.Value = 1E-16D;

            // chkRadiusConstraint
            this.chkRadiusConstraint.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkRadiusConstraint, true);
            this.chkRadiusConstraint.Location = new System.Drawing.Point(10, 2);
            this.chkRadiusConstraint.Name = "chkRadiusConstraint";
            this.mPropertyProvider.SetPath(this.chkRadiusConstraint, "RunParams.RadiusConstraintEnabled");
            this.chkRadiusConstraint.Size = new System.Drawing.Size(119, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkRadiusConstraint, CogSubjectInUseModeConstants.Queue);
            this.chkRadiusConstraint.TabIndex = 2;
            this.chkRadiusConstraint.Text = "~Radius Constraint:";
            this.chkRadiusConstraint.UseVisualStyleBackColor = true;

            // ctrlFitCircleResultEdit
            this.ctrlFitCircleResultEdit.Location = new System.Drawing.Point(8, 6);
            this.ctrlFitCircleResultEdit.Name = "ctrlFitCircleResultEdit";
            this.ctrlFitCircleResultEdit.Padding = new System.Windows.Forms.Padding(5);
            this.ctrlFitCircleResultEdit.Size = new System.Drawing.Size(463, 300);
            this.ctrlFitCircleResultEdit.Subject = null;
            this.ctrlFitCircleResultEdit.TabIndex = 0;

            // CogFitCircleEditV2
            this.Name = "CogFitCircleEditV2";

            this.pnlConstraint.ResumeLayout(false);
            this.pnlConstraint.PerformLayout();
            this.tpgResults.ResumeLayout(false);
            this.pnlSettingsStackPanel.ResumeLayout(false);
            this.pnlSettingsStackPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tpgSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Subject Helper Classes

        /// <summary>
        /// Settings shared by this editor and CogFitCircleResultEditV2: the minimum point count and
        /// the localized shape name.
        /// </summary>
        internal class CogFitCircleEditSettings : CogFitShapeEditSettings
        {
            public override int MinPoints
            {
                // Three, because three non-collinear points define a circle.
                get { return 3; }
            }

            public override string ShapeDisplayName
            {
                get { return LocalizeString("RkFitCircle1030"); }
            }
        }

        /// <summary>
        /// Gives the base a shape-neutral view of a circle fit result. Circle and RMSError are read
        /// from the result on every access. The per-point list is built once in the constructor, so
        /// new point data appears only when the tool wrapper builds a new result wrapper.
        /// </summary>
        internal class CogFitCircleResultWrapper : CogFitShapeResult
        {
            private readonly CogFitCircleResult mSubject;

            private readonly IList<CogFitShapeResultPoint> mPoints = new List<CogFitShapeResultPoint>();

            public CogFitCircleResultWrapper([NotNull] CogFitCircleResult subject)
            {
                if (subject == null)
                {
                    throw new ArgumentNullException("subject");
                }

                mSubject = subject;

                mPoints.Clear();
                // One point object per result index. For NumPoints 5, indices 0 to 4 each read
                // used flag, distance, X and Y at this moment.
                for (Int32 i = 0; i < mSubject.NumPoints; i++)
                {
                    mPoints.Add(new CogFitCircleResultPoint(subject, i));
                }
            }

            public CogCircle Circle
            {
                get { return mSubject.GetCircle(); }
            }

            public override Double RMSError
            {
                get { return mSubject.RMSError; }
            }

            public override IList<CogFitShapeResultPoint> Points
            {
                get { return mPoints; }
            }
        }

        /// <summary>
        /// Presents a CogFitCircleTool as a CogFitShapeTool. The run-parameter and result wrappers
        /// are built in Initialize and rebuilt when the tool reports changes.
        /// </summary>
        private class CogFitCircleToolWrapper : CogFitShapeTool
        {
            /// <summary>
            /// Flag bits used to filter the tool's Changed events. Initialize raises them combined
            /// to announce both wrappers.
            /// </summary>
            private const Int64 SfSubjectRunParams = 512L;
            private const Int64 SfSubjectResult = 1024L;

            private readonly CogFitCircleTool mSubject;

            public CogFitCircleToolWrapper([NotNull] CogFitCircleTool subject)
                : base(subject)
            {
                if (subject == null)
                {
                    throw new ArgumentNullException("subject");
                }

                mSubject = subject;
            }

            private Boolean mInitialized;
            /// <summary>
            /// Runs only once per wrapper. The wrappers are built before subscribing and before
            /// OnChanged, so listeners that react to the raised flags find them in place.
            /// </summary>
            public void Initialize()
            {
                if (!mInitialized)
                {
                    mRunParamsWrapper = (mSubject.RunParams != null) ? new CogFitCircleRunParamsWrapper(mSubject.RunParams) : null;
                    mResultWrapper = (mSubject.Result != null) ? new CogFitCircleResultWrapper(mSubject.Result) : null;
                    mInitialized = true;

                    mSubject.Changed += mSubject_Changed;
                    OnChanged(SfSubjectRunParams | SfSubjectResult);
                }
            }

            /// <summary>
            /// Null until Initialize, and null whenever the tool has no RunParams.
            /// </summary>
            private CogFitCircleRunParamsWrapper mRunParamsWrapper;

            private CogFitCircleResultWrapper mResultWrapper;

            public CogFitCircleTool Subject
            {
                get { return mSubject; }
            }

            public override CogFitShapeRunParams RunParams
            {
                get { return mRunParamsWrapper; }
            }

            public override CogFitShapeCurrentRecordConstants CurrentRecordEnable
            {
                // Enum casts keep the numeric value, so the circle and generic record-flag enums
                // are mapped bit for bit.
                get { return (CogFitShapeCurrentRecordConstants)mSubject.CurrentRecordEnable; }
                set { mSubject.CurrentRecordEnable = (CogFitCircleCurrentRecordConstants)value; }
            }

            public override CogFitShapeLastRunRecordConstants LastRunRecordEnable
            {
                get { return (CogFitShapeLastRunRecordConstants)mSubject.LastRunRecordEnable; }
                set { mSubject.LastRunRecordEnable = (CogFitCircleLastRunRecordConstants)value; }
            }

            public override CogFitShapeLastRunRecordDiagConstants LastRunRecordDiagEnable
            {
                get { return (CogFitShapeLastRunRecordDiagConstants)mSubject.LastRunRecordDiagEnable; }
                set { mSubject.LastRunRecordDiagEnable = (CogFitCircleLastRunRecordDiagConstants)value; }
            }

            public override CogFitShapeResult Result
            {
                get { return mResultWrapper; }
            }

            /// <summary>
            /// Unsubscribes only if Initialize ran, since that is where the subscription is made.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (mInitialized)
                {
                    mSubject.Changed -= mSubject_Changed;

                    if (mRunParamsWrapper != null)
                    {
                        mRunParamsWrapper.Dispose();
                        mRunParamsWrapper = null;
                    }
                }
                base.Dispose(disposing);
            }

            /// <summary>
            /// On the run-parameter flag, the old wrapper is disposed so its handler leaves the old
            /// run parameters, then a new one is built. On the result flag, the result wrapper is
            /// rebuilt, which re-reads the points. The flags are then passed on unchanged.
            /// </summary>
            void mSubject_Changed(System.Object sender, CogChangedEventArgs e)
            {
                if ((e.StateFlags & SfSubjectRunParams) != 0)
                {
                    if (mRunParamsWrapper != null)
                    {
                        mRunParamsWrapper.Dispose();
                    }
                    mRunParamsWrapper = (mSubject.RunParams != null) ? new CogFitCircleRunParamsWrapper(mSubject.RunParams) : null;
                }
                if ((e.StateFlags & SfSubjectResult) != 0)
                {
                    mResultWrapper = (mSubject.Result != null) ? new CogFitCircleResultWrapper(mSubject.Result) : null;
                }

                OnChanged(e.StateFlags);
            }
        }

        /// <summary>
        /// Presents the tool's CogFitCircle run parameters through the shape-neutral run-parameter
        /// type. It adds the radius-constraint properties and remaps the subject's change flags
        /// onto its own.
        /// </summary>
        private class CogFitCircleRunParamsWrapper : CogFitShapeRunParams
        {
            private const Int64 Sf0 = 4L;
            public const Int64 SfRadiusConstraintEnabled = 4L;
            public const Int64 SfRadiusConstraint = 8L;
            protected const Int64 SfNextSf = 16L;

            private readonly CogFitCircle mSubject;

            private readonly CogFitShapePointCollection mPoints;

            public CogFitCircleRunParamsWrapper([NotNull] CogFitCircle subject)
            {
                if (subject == null)
                {
                    throw new ArgumentNullException("subject");
                }

                mSubject = subject;

                // The point collection reads and writes points through an adapter on the same
                // CogFitCircle.
                mPoints = new CogFitShapePointCollection(new CogFitCircleRunParamsPointsAdapter(mSubject));

                mSubject.Changed += mSubject_Changed;
            }

            public Boolean RadiusConstraintEnabled
            {
                get
                {
                    return mSubject.RadiusConstraintEnabled;
                }
                set
                {
                    mSubject.RadiusConstraintEnabled = value;
                }
            }

            public Double RadiusConstraint
            {
                get
                {
                    return mSubject.RadiusConstraint;
                }
                set
                {
                    mSubject.RadiusConstraint = value;
                }
            }

            public override Int32 NumToIgnore
            {
                get { return mSubject.NumToIgnore; }
                set { mSubject.NumToIgnore = value; }
            }

            public override CogFitShapePointCollection Points
            {
                get { return mPoints; }
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    mSubject.Changed -= mSubject_Changed;
                    mPoints.Dispose();
                }
            }

            /// <summary>
            /// Remaps subject flags: 8 raises 1, 16 raises 4, and 32 raises 8. For example, an
            /// event carrying 8 and 16 raises 1 and then 4, all inside one suspender scope.
            /// </summary>
            void mSubject_Changed(object sender, CogChangedEventArgs e)
            {
                using (new CogChangedEventSuspender(this))
                {
                    if ((e.StateFlags & SfRadiusConstraint) != 0)
                    {
                        OnChanged(1L);
                    }

                    // This has to be after the radius constraint handling, because
                    // when the enable flag goes false, the radius constraint is zeroized.
                    if ((e.StateFlags & SfNextSf) != 0)
                    {
                        OnChanged(SfRadiusConstraintEnabled);
                    }

                    if ((e.StateFlags & 32L) != 0)
                    {
                        OnChanged(8L);
                    }
                }
            }
        }

        /// <summary>
        /// Forwards point count, coordinates and edits straight to CogFitCircle, with no range
        /// checks of its own, and re-raises flags 1, 2 and 4 unchanged.
        /// </summary>
        private class CogFitCircleRunParamsPointsAdapter : CogFitShapeRunParamsPointsAdapter
        {
            private readonly CogFitCircle mRunParams;

            public CogFitCircleRunParamsPointsAdapter([NotNull] CogFitCircle runParams)
            {
                if (runParams == null)
                {
                    throw new ArgumentNullException("runParams");
                }

                mRunParams = runParams;
                mRunParams.Changed += mRunParams_Changed;
                // An all-flags call once at construction, so listeners are told about the current
                // points at once.
                mRunParams_Changed(runParams, new CogChangedEventArgs(-1L));
            }

            void mRunParams_Changed(object sender, CogChangedEventArgs e)
            {
                using (new CogChangedEventSuspender(this))
                {
                    if ((e.StateFlags & 1L) != 0)
                    {
                        OnChanged(1L);
                    }
                    if ((e.StateFlags & 2L) != 0)
                    {
                        OnChanged(2L);
                    }
                    if ((e.StateFlags & 4L) != 0)
                    {
                        OnChanged(4L);
                    }
                }
            }

            public override Int32 NumPoints
            {
                get { return mRunParams.NumPoints; }
                set { mRunParams.NumPoints = value; }
            }

            public override double GetX(Int32 index)
            {
                return mRunParams.GetX(index);
            }

            public override void SetX(Int32 index, Double x)
            {
                mRunParams.SetX(index, x);
            }

            public override double GetY(Int32 index)
            {
                return mRunParams.GetY(index);
            }

            public override void SetY(Int32 index, Double y)
            {
                mRunParams.SetY(index, y);
            }

            public override void SetPoint(Int32 index, Double x, Double y)
            {
                mRunParams.SetPoint(index, x, y);
            }

            public override void AddPoint(Double x, Double y)
            {
                mRunParams.AddPoint(x, y);
            }

            public override void DeletePoint(Int32 index)
            {
                mRunParams.DeletePoint(index);
            }

            /// <summary>
            /// Unhooks the handler added in the constructor, so the run parameters no longer hold
            /// this adapter.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    mRunParams.Changed -= mRunParams_Changed;
                }
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Captures one result point's used flag, distance, X and Y. Static helpers compute the
        /// base constructor arguments because no statements can run before the base call.
        /// </summary>
        private class CogFitCircleResultPoint : CogFitShapeResultPoint
        {
            public CogFitCircleResultPoint([NotNull] CogFitCircleResult result, Int32 index)
                : base(GetIsUsed(result, index), GetDistance(result, index), GetX(result, index), GetY(result, index))
            {
            }

            private static void ValidatePoint([NotNull] CogFitCircleResult result, Int32 index)
            {
                if (result == null)
                {
                    throw new ArgumentNullException("result");
                }

                // Valid indices run from 0 to NumPoints-1. With NumPoints 4, index 4 throws. The
                // check runs once per helper, four times per point.
                if (index < 0 || index >= result.NumPoints)
                {
                    throw new IndexOutOfRangeException();
                }
            }

            private static Boolean GetIsUsed(CogFitCircleResult result, Int32 index)
            {
                ValidatePoint(result, index);
                return result.GetUsed(index);
            }

            private static Double GetDistance(CogFitCircleResult result, Int32 index)
            {
                ValidatePoint(result, index);
                return result.GetDistance(index);
            }

            private static Double GetX(CogFitCircleResult result, Int32 index)
            {
                ValidatePoint(result, index);
                return result.GetX(index);
            }

            private static Double GetY(CogFitCircleResult result, Int32 index)
            {
                ValidatePoint(result, index);
                return result.GetY(index);
            }
        }
        #endregion Subject Helper Classes
    }
}

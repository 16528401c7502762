/*
 * Provides a WinForms editor for a 3x3 grey morphology element, with a check box and a numeric box
 * for each of the nine cells. The control never binds the element directly: each subject is
 * wrapped in a CogMorphElementWrapper, which exposes a per-cell object through paths like
 * "PositionNW.IsUsed" and "PositionNW.Value". These paths are what the property provider and the
 * gates bind to. Changes on the element come back through the wrapper as change flags, which
 * update the layout and enablement. One gate per cell watches the cell's IsUsed value and disables
 * the matching numeric box whenever that value is false.
 */
namespace Cognex.VisionPro.ImageProcessing.Implementation.Internal {
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Cognex.VisionPro;
	using System.ComponentModel;
	using System.Collections.Generic;
	using Cognex.VisionPro.Implementation.Internal;
	using Cognex.VisionPro.Implementation;

	[ToolboxItem(false)]
    public class CogIPGreyMorphElementEditV2 : CogEditControlBaseV2 {
        #region Constructors
        public CogIPGreyMorphElementEditV2() : this(false, false) {
        }

        /// <summary>
        /// The base is always built with false, and SubjectInUse is assigned at the end instead.
        /// InitializeComponent must run first, because InitializePositionControls passes the
        /// numeric box fields into the gate dictionary. LayoutGUI(false) then sets the initial
        /// cache and layout; with no subject this hides every numeric box and disables every check
        /// box.
        /// </summary>
        public CogIPGreyMorphElementEditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing) {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            this.InitializePositionControls();

            LocalizeStrings();

            LayoutGUI(false);

            SubjectInUse = subjectInUse;
        }
        #endregion

        /// <summary>
        /// Gets or sets the subject (CogIPOneImageGreyMorphology3x3Element) that is edited with this Edit Control.
        /// </summary>
        public CogIPOneImageGreyMorphology3x3Element Subject {
            // Unwraps the current wrapper, so the result is null when no subject is set.
            get {
                return ((CogMorphElementWrapper)base.GetSubject())?.Subject;
            }
            // The previous wrapper is disposed first so it unhooks its handlers from the old
            // element. A null value clears the subject; any other value gets a new wrapper.
            set {
                ((CogMorphElementWrapper)base.GetSubject())?.Dispose();
                CogIPOneImageGreyMorphology3x3Element newMorph3x3ElementSubject = value;
                base.SetSubject(newMorph3x3ElementSubject != null ? new CogMorphElementWrapper(newMorph3x3ElementSubject) : null);
            }
        }

        /// <summary>
        /// Same wrap-and-replace steps as the Subject setter, but goes through the base initialize
        /// path. A value that is not a CogIPOneImageGreyMorphology3x3Element throws
        /// InvalidCastException at the cast.
        /// </summary>
        public override void SetSubjectAndInitialize(object value) {
            ((CogMorphElementWrapper)base.GetSubject())?.Dispose();
            CogIPOneImageGreyMorphology3x3Element newMorph3x3ElementSubject = (CogIPOneImageGreyMorphology3x3Element)value;
            base.SetSubjectAndInitialize(newMorph3x3ElementSubject != null ? new CogMorphElementWrapper(newMorph3x3ElementSubject) : null);
        }

        protected override void InitializeFromSubject() {
            base.InitializeFromSubject();

            // The layout is redone only when the custom mode differs from the cached mode. The
            // cache is updated inside LayoutGUI(bool), so repeated initializations with an
            // unchanged type skip the relayout.
            if (IsCustomType((CogMorphElementWrapper)GetSubject()) != mCachedIsCustomElementMode) {
                LayoutGUI(IsCustomType((CogMorphElementWrapper)GetSubject()));
            }

            // initialize gates
            // the gates are not in the Subject's containing tree, so they don't notice our containing tree's
            // initialization.  We must initialize them themselves.
            foreach(ICogGate gate in mGateToPositionValueControls.Keys) {
                // Rebinds each gate to the current wrapper (or null) so its IsUsed path resolves
                // against the new subject.
                gate.Subject = GetSubject();
            }
        }

        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e) {
            base.SubjectValuesChanged(sender, e);
            // Reacts only to the type flag the wrapper raises. Value or usedness changes pass
            // through the base handler without a relayout.
            if ((e.StateFlags & CogMorphElementWrapper.SfType) != 0) {
                if (IsCustomType((CogMorphElementWrapper)GetSubject()) != mCachedIsCustomElementMode) {
                    LayoutGUI(IsCustomType((CogMorphElementWrapper)GetSubject()));
                }
            }
        }

        private CogMorphElementWrapper InternalSubject => (CogMorphElementWrapper)GetSubject();

        #region Gate wrapper and initialization.

        /// <summary>
        /// Maps each IsUsed gate to the numeric box it controls. Keys are filled once, at
        /// construction, and iterated on initialization, on enablement updates and on dispose.
        /// </summary>
        private readonly Dictionary<ICogGate, CogNumericUpDown> mGateToPositionValueControls = new Dictionary<ICogGate, CogNumericUpDown>();

        /// <summary>
        /// Set up the gates and corresponding datasets for the Position/Value controls.
        /// </summary>
        private void InitializePositionControls() {
            AssertSafe();

            // The nine calls pair each cell's IsUsed path with the numeric box bound to the same
            // cell's Value path. The paths must match the wrapper's Position property names for
            // the gates to resolve.
            this.CreateGateAndAddToDictionary("PositionNW.IsUsed", numOffsetNW);
            this.CreateGateAndAddToDictionary("PositionN.IsUsed", numOffsetN);
            this.CreateGateAndAddToDictionary("PositionNE.IsUsed", numOffsetNE);
            this.CreateGateAndAddToDictionary("PositionW.IsUsed", numOffsetW);
            this.CreateGateAndAddToDictionary("PositionC.IsUsed", numOffsetC);
            this.CreateGateAndAddToDictionary("PositionE.IsUsed", numOffsetE);
            this.CreateGateAndAddToDictionary("PositionSW.IsUsed", numOffsetSW);
            this.CreateGateAndAddToDictionary("PositionS.IsUsed", numOffsetS);
            this.CreateGateAndAddToDictionary("PositionSE.IsUsed", numOffsetSE);

            // initialize Gate/valueControl enablement
            foreach(ICogGate gate in mGateToPositionValueControls.Keys) {
                // Sets the starting enablement before any change event arrives.
                this.SetEnablementOfGateDependent(gate);
            }
        }

        private ICogGate CreateGateAndAddToDictionary(string path, CogNumericUpDown valueControl) {
            AssertSafe();

            // Each gate watches a single path on the current subject and reports through
            // gate_Changed.
            CogGate result = new CogGate(this, GetSubject(), new string[] { path });
            result.Changed += new CogChangedEventHandler(this.gate_Changed);
            mGateToPositionValueControls.Add(result, valueControl);
            return result;
        }
        /// <summary>
        /// Runs when a gate's IsUsed value changes, and recomputes enablement only for that gate's
        /// numeric box.
        /// </summary>
        private void gate_Changed(object sender, CogChangedEventArgs e) {
            AssertSafe();
            ICogGate gate = (ICogGate)sender;
            this.SetEnablementOfGateDependent(gate);
        }

        private void SetEnablementOfGateDependent(ICogGate gate) {
            AssertSafe();
            CogNumericUpDown valueControl = mGateToPositionValueControls[gate];
            // An unconnected proxy, such as when there is no subject, counts as false. The numeric
            // box is then force-disabled.
            Boolean gateValue = gate.ValueProxy.IsConnected ? (Boolean)gate.ValueProxy.Value : false;
            mPropertyProvider.SetForceDisabled(valueControl, !gateValue);
        }
        #endregion

        #region Layout GUI
        /// <summary>
        /// Holds the mode last passed to LayoutGUI(bool). InitializeFromSubject and
        /// SubjectValuesChanged compare against it to avoid redundant layouts.
        /// </summary>
        bool mCachedIsCustomElementMode;
        private void LayoutGUI(bool isCustomElementMode) {
            mCachedIsCustomElementMode = isCustomElementMode;
            // The cache stores the argument, but the parameterless overload decides visibility
            // from the subject's actual type.
            LayoutGUI();
        }
        private void LayoutGUI() {
            // Only a Custom element type lets the user pick cells and values. For any other type,
            // the check boxes are force-disabled and the numeric boxes are hidden.
            bool isCustomElementMode = IsCustomType((CogMorphElementWrapper)GetSubject());
            mPropertyProvider.SetForceDisabled(chkUseNW, !isCustomElementMode);
            mPropertyProvider.SetForceDisabled(chkUseN, !isCustomElementMode);
            mPropertyProvider.SetForceDisabled(chkUseNE, !isCustomElementMode);
            mPropertyProvider.SetForceDisabled(chkUseW, !isCustomElementMode);
            mPropertyProvider.SetForceDisabled(chkUseC, !isCustomElementMode);
            mPropertyProvider.SetForceDisabled(chkUseE, !isCustomElementMode);
            mPropertyProvider.SetForceDisabled(chkUseSW, !isCustomElementMode);
            mPropertyProvider.SetForceDisabled(chkUseS, !isCustomElementMode);
            mPropertyProvider.SetForceDisabled(chkUseSE, !isCustomElementMode);
            // Layout is suspended while the nine visibility changes are made, then resumed with a
            // single pass.
            tableLayoutPanel1.SuspendLayout();
            numOffsetNW.Visible = isCustomElementMode;
            numOffsetN.Visible = isCustomElementMode;
            numOffsetNE.Visible = isCustomElementMode;
            numOffsetW.Visible = isCustomElementMode;
            numOffsetC.Visible = isCustomElementMode;
            numOffsetE.Visible = isCustomElementMode;
            numOffsetSW.Visible = isCustomElementMode;
            numOffsetS.Visible = isCustomElementMode;
            numOffsetSE.Visible = isCustomElementMode;
            tableLayoutPanel1.ResumeLayout(true);
        }
        private static bool IsCustomType(CogMorphElementWrapper element) {
            // A null wrapper counts as not custom.
            return element != null && element.Type == CogIPOneImageMorphology3x3ElementTypeConstants.Custom;
        }
        /// <summary>
        /// Resolves a key against the image-processing control resource table.
        /// </summary>
        private static string LocalizeString(string key) {
            return Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ImageProcessing.Implementation.Resources.CogControlsResourceKeys), key);
        }
        private void SetToolTip(System.Windows.Forms.Control ctrl, string key) {
            mToolTips.SetToolTip(ctrl, LocalizeString(key));
        }
        private void LocalizeStrings() {

            // Every check box shares one tooltip key, and every numeric box below shares another.
            SetToolTip(this.chkUseNW, "RkIPOneImage1043");
            SetToolTip(this.chkUseN, "RkIPOneImage1043");
            SetToolTip(this.chkUseNE, "RkIPOneImage1043");
            SetToolTip(this.chkUseW, "RkIPOneImage1043");
            SetToolTip(this.chkUseC, "RkIPOneImage1043");
            SetToolTip(this.chkUseE, "RkIPOneImage1043");
            SetToolTip(this.chkUseSW, "RkIPOneImage1043");
            SetToolTip(this.chkUseS, "RkIPOneImage1043");
            SetToolTip(this.chkUseSE, "RkIPOneImage1043");

            SetToolTip(numOffsetNW, "RkIPOneImage1052");
            SetToolTip(this.numOffsetW, "RkIPOneImage1052");
            SetToolTip(this.numOffsetSW, "RkIPOneImage1052");
            SetToolTip(this.numOffsetNE, "RkIPOneImage1052");
            SetToolTip(this.numOffsetE, "RkIPOneImage1052");
            SetToolTip(this.numOffsetSE, "RkIPOneImage1052");
            SetToolTip(this.numOffsetN, "RkIPOneImage1052");
            SetToolTip(this.numOffsetC, "RkIPOneImage1052");
            SetToolTip(this.numOffsetS, "RkIPOneImage1052");
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Only when disposing: the wrapper and every gate are disposed to detach their Changed
            // handlers from the element. The base is called in both cases.
            if (disposing) {
                ((CogMorphElementWrapper)base.GetSubject())?.Dispose();
                // explicitly dispose gates
                foreach(ICogGate gate in mGateToPositionValueControls.Keys) {
                    ((IDisposable)gate).Dispose();
                }
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// Adapts the element into an object with one property per cell, so the control's path
        /// bindings can address each cell. It relays the element's type change as its own SfType
        /// flag. It owns ten subscriptions to the element's Changed event, its own and one per
        /// position, and all are removed in Dispose.
        /// </summary>
        private class CogMorphElementWrapper: CogChangedEventBase, IDisposable {
            #region Wrapable state flags
            private const long Sf0 = 1L;
            /// <summary>
            /// SfType is bit value 1. SfNextSf is 2, which is where any further flags would begin.
            /// </summary>
            public const long SfType = Sf0 << 0;

            protected new const long SfNextSf = Sf0 << 1;
            #endregion

            private readonly CogIPOneImageGreyMorphology3x3Element mElement;

            public CogMorphElementWrapper(CogIPOneImageGreyMorphology3x3Element element) {
                mElement = element;
                // Subscribes before the positions are built. Each position then adds its own
                // subscription to the same element.
                mElement.Changed += new CogChangedEventHandler(mElement_Changed);

                this.mPositionNW = new CogMorphElementPosition(mElement, CogIPOneImageMorphologyPositionConstants.NorthWest);
                this.mPositionN = new CogMorphElementPosition(mElement, CogIPOneImageMorphologyPositionConstants.North);
                this.mPositionNE = new CogMorphElementPosition(mElement, CogIPOneImageMorphologyPositionConstants.NorthEast);
                this.mPositionW = new CogMorphElementPosition(mElement, CogIPOneImageMorphologyPositionConstants.West);
                this.mPositionC = new CogMorphElementPosition(mElement, CogIPOneImageMorphologyPositionConstants.Center);
                this.mPositionE = new CogMorphElementPosition(mElement, CogIPOneImageMorphologyPositionConstants.East);
                this.mPositionSW = new CogMorphElementPosition(mElement, CogIPOneImageMorphologyPositionConstants.SouthWest);
                this.mPositionS = new CogMorphElementPosition(mElement, CogIPOneImageMorphologyPositionConstants.South);
                this.mPositionSE = new CogMorphElementPosition(mElement, CogIPOneImageMorphologyPositionConstants.SouthEast);
            }

            /// <summary>
            /// The wrapped element, returned unchanged to the edit control's Subject getter.
            /// </summary>
            public CogIPOneImageGreyMorphology3x3Element Subject => mElement;

            /// <summary>
            /// Reads and writes go straight to the element. IsCustomType compares this against
            /// Custom.
            /// </summary>
            public CogIPOneImageMorphology3x3ElementTypeConstants Type {
                get { return mElement.Type; }
                set { mElement.Type = value; }
            }



            #region Per-morph-element position structure to wrap values and usedness.
            private readonly CogMorphElementPosition mPositionNW;
            private readonly CogMorphElementPosition mPositionN;
            private readonly CogMorphElementPosition mPositionNE;
            private readonly CogMorphElementPosition mPositionW;
            private readonly CogMorphElementPosition mPositionC;
            private readonly CogMorphElementPosition mPositionE;
            private readonly CogMorphElementPosition mPositionSW;
            private readonly CogMorphElementPosition mPositionS;
            private readonly CogMorphElementPosition mPositionSE;

            /// <summary>
            /// These properties are the targets of the "PositionXX.IsUsed" and "PositionXX.Value"
            /// paths used by the gates and the designer bindings.
            /// </summary>
            public CogMorphElementPosition PositionNW => mPositionNW;
            public CogMorphElementPosition PositionN => mPositionN;
            public CogMorphElementPosition PositionNE => mPositionNE;
            public CogMorphElementPosition PositionW => mPositionW;
            public CogMorphElementPosition PositionC => mPositionC;
            public CogMorphElementPosition PositionE => mPositionE;
            public CogMorphElementPosition PositionSW => mPositionSW;
            public CogMorphElementPosition PositionS => mPositionS;
            public CogMorphElementPosition PositionSE => mPositionSE;

            /// <summary>
            /// Represents one cell of the 3x3 element. IsUsed is read from and written to the
            /// element's MemberMask bit for this position, and Value goes through
            /// GetMemberValue/SetMemberValue. It caches both so it raises its own change flags only
            /// when the underlying value actually differs.
            /// </summary>
            public class CogMorphElementPosition: CogChangedEventBase, IDisposable {
                private readonly CogIPOneImageGreyMorphology3x3Element mMorph3x3Element;
                private readonly CogIPOneImageMorphologyPositionConstants mRelativePositionInMorph3x3Element;

                private const long Sf0 = 1L;
                /// <summary>
                /// Flags are IsUsed = 1 and Value = 2, and SfNextSf = 4 marks where further flags
                /// would begin.
                /// </summary>
                public const long SfIsUsed = Sf0 << 0;
                public const long SfValue = Sf0 << 1;

                protected new const long SfNextSf = Sf0 << 2;

                #region Construction and initialization

                public CogMorphElementPosition(CogIPOneImageGreyMorphology3x3Element element, CogIPOneImageMorphologyPositionConstants position) {
                    mMorph3x3Element = element;
                    mRelativePositionInMorph3x3Element = position;

                    // Caches are filled before subscribing, so the first element event compares
                    // against real values.
                    mCachedIsUsed = IsUsed;
                    mCachedValue = Value;

                    mMorph3x3Element.Changed += new CogChangedEventHandler(this.mMorph3x3Element_Changed);
                }
                #endregion

                #region Public Accessors and Modifiers
                private bool mCachedIsUsed;
                public bool IsUsed {
                    get {
                        // A set bit in MemberMask means the cell is excluded. For example, if the
                        // mask contains the NorthWest bit, IsUsed for NorthWest is false while the
                        // other cells read true.
                        return (mMorph3x3Element.MemberMask & mRelativePositionInMorph3x3Element) == 0;
                    }
                    set {
                        // Setting true clears this position's bit and setting false sets it.
                        // Setting the current value does nothing and raises no event.
                        if (value != this.IsUsed) {
                            if (value == true)
                                mMorph3x3Element.MemberMask &= ~mRelativePositionInMorph3x3Element;
                            else
                                mMorph3x3Element.MemberMask |= mRelativePositionInMorph3x3Element;
                            // Raised directly here, even though the element's own Changed event
                            // may also reach mMorph3x3Element_Changed. The cache check there is
                            // what limits the duplicate.
                            OnChanged(CogMorphElementWrapper.CogMorphElementPosition.SfIsUsed);
                        }
                    }
                }

                private int mCachedValue;
                public int Value {
                    get {
                        return mMorph3x3Element.GetMemberValue(mRelativePositionInMorph3x3Element);
                    }
                    set {
                        // Writes and notifies only on an actual change, so writing the same number
                        // back triggers nothing.
                        if (value != this.Value) {
                            mMorph3x3Element.SetMemberValue(mRelativePositionInMorph3x3Element, value);
                            OnChanged(CogMorphElementWrapper.CogMorphElementPosition.SfValue);
                        }
                    }
                }
                #endregion

                private void mMorph3x3Element_Changed(object sender, CogChangedEventArgs e) {
                    // Both checks run under a CogChangedEventSuspender on this position. Each
                    // refreshes its cache before raising, so a later event carrying the same state
                    // raises nothing.
                    using(new CogChangedEventSuspender(this)) {
                        if (IsBitSet(e.StateFlags, SfNextSf) && IsUsed != mCachedIsUsed) {
                            mCachedIsUsed = IsUsed;
                            OnChanged(SfIsUsed);
                        }

                        if (IsBitSet(e.StateFlags, SfValue) && Value != mCachedValue) {
                            mCachedValue = Value;
                            OnChanged(SfValue);
                        }
                    }
                }

                /// <summary>
                /// True when any bit of the given mask is present in stateFlags.
                /// </summary>
                bool IsBitSet(long stateFlags, long bit) {
                    return ((stateFlags & bit) != 0);
                }

                public void Dispose() {
                    // Removing a new delegate instance works because delegate equality compares
                    // the target and the method.
                    mMorph3x3Element.Changed -= new CogChangedEventHandler(this.mMorph3x3Element_Changed);
                }
            }

            #endregion

            #region Event handling and state initialization
            /// <summary>
            /// The element's lowest state flag is forwarded as SfType. This is the flag
            /// SubjectValuesChanged in the edit control checks before re-laying out.
            /// </summary>
            private void mElement_Changed(object sender, CogChangedEventArgs e) {
                // use Wrapable way rather than CogMorph3x3Element way
                if ((e.StateFlags & 1L) != 0) {
                    OnChanged(SfType);
                }
            }
            #endregion

            /// <summary>
            /// Detaches the wrapper's handler and each of the nine position handlers, so the
            /// element keeps no references to this wrapper.
            /// </summary>
            public void Dispose() {
                mElement.Changed -= new CogChangedEventHandler(this.mElement_Changed);

                mPositionNW.Dispose();
                mPositionN.Dispose();
                mPositionNE.Dispose();
                mPositionW.Dispose();
                mPositionC.Dispose();
                mPositionE.Dispose();
                mPositionSW.Dispose();
                mPositionS.Dispose();
                mPositionSE.Dispose();
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.chkUseNW = new System.Windows.Forms.CheckBox();
            this.chkUseN = new System.Windows.Forms.CheckBox();
            this.chkUseNE = new System.Windows.Forms.CheckBox();
            this.numOffsetNE = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.chkUseC = new System.Windows.Forms.CheckBox();
            this.numOffsetC = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.chkUseW = new System.Windows.Forms.CheckBox();
            this.chkUseE = new System.Windows.Forms.CheckBox();
            this.numOffsetW = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numOffsetSW = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numOffsetE = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numOffsetNW = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.chkUseSW = new System.Windows.Forms.CheckBox();
            this.numOffsetSE = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numOffsetS = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.chkUseSE = new System.Windows.Forms.CheckBox();
            this.chkUseS = new System.Windows.Forms.CheckBox();
            this.numOffsetN = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.chkUseNW, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkUseN, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkUseNE, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.numOffsetNE, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkUseC, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.numOffsetC, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkUseW, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkUseE, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.numOffsetW, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.numOffsetSW, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.numOffsetE, 5, 2);
            this.tableLayoutPanel1.Controls.Add(this.numOffsetNW, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkUseSW, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.numOffsetSE, 5, 3);
            this.tableLayoutPanel1.Controls.Add(this.numOffsetS, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.chkUseSE, 4, 3);
            this.tableLayoutPanel1.Controls.Add(this.chkUseS, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.numOffsetN, 3, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(255, 156);
            this.tableLayoutPanel1.TabIndex = 20;
            // 
            // chkUseNW
            // 
            this.chkUseNW.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkUseNW, true);
            this.mElectricProvider.SetElectricIconPadding(this.chkUseNW, -7);
            this.chkUseNW.Location = new System.Drawing.Point(3, 43);
            this.chkUseNW.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.chkUseNW.Name = "chkUseNW";
            this.chkUseNW.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.mPropertyProvider.SetPath(this.chkUseNW, "PositionNW.IsUsed");
            this.chkUseNW.Size = new System.Drawing.Size(22, 14);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkUseNW, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUse);
            this.chkUseNW.TabIndex = 7;
            this.chkUseNW.UseVisualStyleBackColor = true;
            // 
            // chkUseN
            // 
            this.chkUseN.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkUseN, true);
            this.mElectricProvider.SetElectricIconPadding(this.chkUseN, -7);
            this.chkUseN.Location = new System.Drawing.Point(87, 43);
            this.chkUseN.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.chkUseN.Name = "chkUseN";
            this.chkUseN.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.mPropertyProvider.SetPath(this.chkUseN, "PositionN.IsUsed");
            this.chkUseN.Size = new System.Drawing.Size(22, 14);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkUseN, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUse);
            this.chkUseN.TabIndex = 6;
            this.chkUseN.UseVisualStyleBackColor = true;
            // 
            // chkUseNE
            // 
            this.chkUseNE.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkUseNE, true);
            this.mElectricProvider.SetElectricIconPadding(this.chkUseNE, -7);
            this.chkUseNE.Location = new System.Drawing.Point(171, 43);
            this.chkUseNE.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.chkUseNE.Name = "chkUseNE";
            this.chkUseNE.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.mPropertyProvider.SetPath(this.chkUseNE, "PositionNE.IsUsed");
            this.chkUseNE.Size = new System.Drawing.Size(22, 14);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkUseNE, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUse);
            this.chkUseNE.TabIndex = 9;
            this.chkUseNE.UseVisualStyleBackColor = true;
            // 
            // numOffsetNE
            // 
            this.mElectricProvider.SetElectric(this.numOffsetNE, true);
            this.mElectricProvider.SetElectricIconHidden(this.numOffsetNE, true);
            this.numOffsetNE.Location = new System.Drawing.Point(199, 43);
            this.numOffsetNE.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.numOffsetNE.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.numOffsetNE.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
            this.numOffsetNE.Name = "numOffsetNE";
            this.mPropertyProvider.SetPath(this.numOffsetNE, "PositionNE.Value");
            this.numOffsetNE.Size = new System.Drawing.Size(51, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numOffsetNE, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUse);
            this.numOffsetNE.TabIndex = 17;
            // 
            // chkUseC
            // 
            this.chkUseC.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkUseC, true);
            this.mElectricProvider.SetElectricIconPadding(this.chkUseC, -7);
            this.chkUseC.Location = new System.Drawing.Point(87, 68);
            this.chkUseC.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.chkUseC.Name = "chkUseC";
            this.chkUseC.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.mPropertyProvider.SetPath(this.chkUseC, "PositionC.IsUsed");
            this.chkUseC.Size = new System.Drawing.Size(22, 14);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkUseC, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUse);
            this.chkUseC.TabIndex = 5;
            this.chkUseC.UseVisualStyleBackColor = true;
            // 
            // numOffsetC
            // 
            this.mElectricProvider.SetElectric(this.numOffsetC, true);
            this.mElectricProvider.SetElectricIconHidden(this.numOffsetC, true);
            this.numOffsetC.Location = new System.Drawing.Point(115, 68);
            this.numOffsetC.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.numOffsetC.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.numOffsetC.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
            this.numOffsetC.Name = "numOffsetC";
            this.mPropertyProvider.SetPath(this.numOffsetC, "PositionC.Value");
            this.numOffsetC.Size = new System.Drawing.Size(50, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numOffsetC, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUse);
            this.numOffsetC.TabIndex = 13;
            // 
            // chkUseW
            // 
            this.chkUseW.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkUseW, true);
            this.mElectricProvider.SetElectricIconPadding(this.chkUseW, -7);
            this.chkUseW.Location = new System.Drawing.Point(3, 68);
            this.chkUseW.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.chkUseW.Name = "chkUseW";
            this.chkUseW.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.mPropertyProvider.SetPath(this.chkUseW, "PositionW.IsUsed");
            this.chkUseW.Size = new System.Drawing.Size(22, 14);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkUseW, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUse);
            this.chkUseW.TabIndex = 8;
            this.chkUseW.UseVisualStyleBackColor = true;
            // 
            // chkUseE
            // 
            this.chkUseE.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkUseE, true);
            this.mElectricProvider.SetElectricIconPadding(this.chkUseE, -7);
            this.chkUseE.Location = new System.Drawing.Point(171, 68);
            this.chkUseE.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.chkUseE.Name = "chkUseE";
            this.chkUseE.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.mPropertyProvider.SetPath(this.chkUseE, "PositionE.IsUsed");
            this.chkUseE.Size = new System.Drawing.Size(22, 14);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkUseE, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUse);
            this.chkUseE.TabIndex = 2;
            this.chkUseE.UseVisualStyleBackColor = true;
            // 
            // numOffsetW
            // 
            this.mElectricProvider.SetElectric(this.numOffsetW, true);
            this.mElectricProvider.SetElectricIconHidden(this.numOffsetW, true);
            this.numOffsetW.Location = new System.Drawing.Point(31, 68);
            this.numOffsetW.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.numOffsetW.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.numOffsetW.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
            this.numOffsetW.Name = "numOffsetW";
            this.mPropertyProvider.SetPath(this.numOffsetW, "PositionW.Value");
            this.numOffsetW.Size = new System.Drawing.Size(50, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numOffsetW, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUse);
            this.numOffsetW.TabIndex = 15;
            // 
            // numOffsetSW
            // 
            this.mElectricProvider.SetElectric(this.numOffsetSW, true);
            this.mElectricProvider.SetElectricIconHidden(this.numOffsetSW, true);
            this.numOffsetSW.Location = new System.Drawing.Point(31, 93);
            this.numOffsetSW.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.numOffsetSW.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.numOffsetSW.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
            this.numOffsetSW.Name = "numOffsetSW";
            this.mPropertyProvider.SetPath(this.numOffsetSW, "PositionSW.Value");
            this.numOffsetSW.Size = new System.Drawing.Size(50, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numOffsetSW, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUse);
            this.numOffsetSW.TabIndex = 18;
            // 
            // numOffsetE
            // 
            this.mElectricProvider.SetElectric(this.numOffsetE, true);
            this.mElectricProvider.SetElectricIconHidden(this.numOffsetE, true);
            this.numOffsetE.Location = new System.Drawing.Point(199, 68);
            this.numOffsetE.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.numOffsetE.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.numOffsetE.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
            this.numOffsetE.Name = "numOffsetE";
            this.mPropertyProvider.SetPath(this.numOffsetE, "PositionE.Value");
            this.numOffsetE.Size = new System.Drawing.Size(51, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numOffsetE, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUse);
            this.numOffsetE.TabIndex = 14;
            // 
            // numOffsetNW
            // 
            this.mElectricProvider.SetElectric(this.numOffsetNW, true);
            this.mElectricProvider.SetElectricIconHidden(this.numOffsetNW, true);
            this.numOffsetNW.Location = new System.Drawing.Point(31, 43);
            this.numOffsetNW.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.numOffsetNW.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.numOffsetNW.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
            this.numOffsetNW.Name = "numOffsetNW";
            this.mPropertyProvider.SetPath(this.numOffsetNW, "PositionNW.Value");
            this.numOffsetNW.Size = new System.Drawing.Size(50, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numOffsetNW, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUse);
            this.numOffsetNW.TabIndex = 16;
            // 
            // chkUseSW
            // 
            this.chkUseSW.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkUseSW, true);
            this.mElectricProvider.SetElectricIconPadding(this.chkUseSW, -7);
            this.chkUseSW.Location = new System.Drawing.Point(3, 93);
            this.chkUseSW.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.chkUseSW.Name = "chkUseSW";
            this.chkUseSW.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.mPropertyProvider.SetPath(this.chkUseSW, "PositionSW.IsUsed");
            this.chkUseSW.Size = new System.Drawing.Size(22, 14);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkUseSW, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUse);
            this.chkUseSW.TabIndex = 1;
            this.chkUseSW.UseVisualStyleBackColor = true;
            // 
            // numOffsetSE
            // 
            this.mElectricProvider.SetElectric(this.numOffsetSE, true);
            this.mElectricProvider.SetElectricIconHidden(this.numOffsetSE, true);
            this.numOffsetSE.Location = new System.Drawing.Point(199, 93);
            this.numOffsetSE.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.numOffsetSE.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.numOffsetSE.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
            this.numOffsetSE.Name = "numOffsetSE";
            this.mPropertyProvider.SetPath(this.numOffsetSE, "PositionSE.Value");
            this.numOffsetSE.Size = new System.Drawing.Size(51, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numOffsetSE, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUse);
            this.numOffsetSE.TabIndex = 11;
            // 
            // numOffsetS
            // 
            this.mElectricProvider.SetElectric(this.numOffsetS, true);
            this.mElectricProvider.SetElectricIconHidden(this.numOffsetS, true);
            this.numOffsetS.Location = new System.Drawing.Point(115, 93);
            this.numOffsetS.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.numOffsetS.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.numOffsetS.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
            this.numOffsetS.Name = "numOffsetS";
            this.mPropertyProvider.SetPath(this.numOffsetS, "PositionS.Value");
            this.numOffsetS.Size = new System.Drawing.Size(50, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numOffsetS, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUse);
            this.numOffsetS.TabIndex = 12;
            // 
            // chkUseSE
            // 
            this.chkUseSE.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkUseSE, true);
            this.mElectricProvider.SetElectricIconPadding(this.chkUseSE, -7);
            this.chkUseSE.Location = new System.Drawing.Point(171, 93);
            this.chkUseSE.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.chkUseSE.Name = "chkUseSE";
            this.chkUseSE.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.mPropertyProvider.SetPath(this.chkUseSE, "PositionSE.IsUsed");
            this.chkUseSE.Size = new System.Drawing.Size(22, 14);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkUseSE, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUse);
            this.chkUseSE.TabIndex = 3;
            this.chkUseSE.UseVisualStyleBackColor = true;
            // 
            // chkUseS
            // 
            this.chkUseS.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkUseS, true);
            this.mElectricProvider.SetElectricIconPadding(this.chkUseS, -7);
            this.chkUseS.Location = new System.Drawing.Point(87, 93);
            this.chkUseS.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.chkUseS.Name = "chkUseS";
            this.chkUseS.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.mPropertyProvider.SetPath(this.chkUseS, "PositionS.IsUsed");
            this.chkUseS.Size = new System.Drawing.Size(22, 14);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkUseS, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUse);
            this.chkUseS.TabIndex = 4;
            this.chkUseS.UseVisualStyleBackColor = true;
            // 
            // numOffsetN
            // 
            this.mElectricProvider.SetElectric(this.numOffsetN, true);
            this.mElectricProvider.SetElectricIconHidden(this.numOffsetN, true);
            this.numOffsetN.Location = new System.Drawing.Point(115, 43);
            this.numOffsetN.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.numOffsetN.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.numOffsetN.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
            this.numOffsetN.Name = "numOffsetN";
            this.mPropertyProvider.SetPath(this.numOffsetN, "PositionN.Value");
            this.numOffsetN.Size = new System.Drawing.Size(50, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numOffsetN, Cognex.VisionPro.CogSubjectInUseModeConstants.NotInUse);
            this.numOffsetN.TabIndex = 10;
            // 
            // CogIPGreyMorphElementEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "CogIPGreyMorphElementEditV2";
            this.Size = new System.Drawing.Size(255, 156);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Private data members
        /// <summary>
        /// Disposed in Dispose only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// A 7-column, 5-row grid whose top and bottom rows each take 50%, which keeps the 3x3 cell
        /// grid centered vertically.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Each check box is bound to its cell's IsUsed path and is force-disabled unless the
        /// element type is Custom.
        /// </summary>
        private System.Windows.Forms.CheckBox chkUseNW;
        private System.Windows.Forms.CheckBox chkUseN;
        private System.Windows.Forms.CheckBox chkUseNE;
        /// <summary>
        /// Each numeric box is bound to its cell's Value path, limited to -128 through 127, and
        /// visible only in Custom mode. It is also disabled while its cell's IsUsed is false.
        /// </summary>
        private CogNumericUpDown numOffsetNE;
        private System.Windows.Forms.CheckBox chkUseC;
        private CogNumericUpDown numOffsetC;
        private System.Windows.Forms.CheckBox chkUseW;
        private System.Windows.Forms.CheckBox chkUseE;
        private CogNumericUpDown numOffsetW;
        private CogNumericUpDown numOffsetSW;
        private CogNumericUpDown numOffsetE;
        private CogNumericUpDown numOffsetNW;
        private System.Windows.Forms.CheckBox chkUseSW;
        private CogNumericUpDown numOffsetSE;
        private CogNumericUpDown numOffsetS;
        private System.Windows.Forms.CheckBox chkUseSE;
        private System.Windows.Forms.CheckBox chkUseS;
        private CogNumericUpDown numOffsetN;
        #endregion
    }
}

/*
 * A Windows Forms user control that edits a Transform2DLinear subject through six numeric fields:
 * translation X and Y, scaling, aspect, rotation and skew. Each field is given a property path and
 * the Queue subject-in-use mode through mPropertyProvider in InitializeComponent. Two bit masks
 * drive the fields: DofVisible shows or hides whole rows, and DofEnable force-disables single
 * up-downs. ReadOnly force-sets all six up-downs read only, and the refresh is deferred through
 * the provider's delegate queue while the subject is in use. The constructor must build the
 * designer controls before it fills the field list and applies the three refresh methods.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using MivaNix;
using Cognex.VisionProUI;
using Cognex.VisionProUI.Controls.Implementation;

using CvxT = MivaNix.Transform2DLinear;
using NumericUpDown = Cognex.VisionProUI.Controls.Implementation.NumericUpDown;

namespace Cognex.VisionProUI.Controls {
  /// <summary>Edit control for a Transform2DLinear.</summary>
  /// <remarks>
  /// <para>A user interface editing component for Transform2DLinear</para>
  /// </remarks>
  [ToolboxItem(true)]
  [ToolboxBitmap(typeof(Transform2DLinearEdit), "Bitmaps.Transform2DLinearEdit.bmp")]
  public class Transform2DLinearEdit : EditControlBase {
    /// <summary>Initializes a new instance of the Transform2DLinearEdit class.</summary>
    public Transform2DLinearEdit() : this(false, false) {
    }

    /// <summary>
    /// The six up-downs that RefreshReadOnlyModeLayout walks. A field added to the form but not to
    /// this list would ignore ReadOnly.
    /// </summary>
    private readonly List<NumericUpDown> _mNumericUpDowns = new List<NumericUpDown>();
    /// <summary>
    /// Both masks start at DofAll, so every field is enabled and visible until a caller clears
    /// bits.
    /// </summary>
    private Transform2DLinearEditDofConstants _mDofEnable = Transform2DLinearEditDofConstants.DofAll;
    private Transform2DLinearEditDofConstants _mDofVisible = Transform2DLinearEditDofConstants.DofAll;

    /// <summary>Initializes a new instance of the Transform2DLinearEdit class with specified parameters.</summary>
    /// <param name="subjectInUse">If true, the subject is in use and can not be modified.</param>
    /// <param name="enableDelegateQueuing">If true, re-entrant Cognex callbacks will be queued.</param>
    public Transform2DLinearEdit(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing, false) {
      // This must run first, because every later statement dereferences controls it creates;
      // moving it down would throw NullReferenceException.
      InitializeComponent();

      // Need direct access to all numeric up downs, so add them to a list
      // instead of using reflection or any other means to get a list of controls.
      _mNumericUpDowns.AddRange(new[] 
                                  {
                                    numTranslationX,
                                    numTranslationY,
                                    numScaling,
                                    numAspectRatio,
                                    numRotation,
                                    numSkew
                                  });

      // Links each DegRadButton to the angle field it sits beside in the same row.
      btnRotationDegRad.NumericControl = numRotation;
      btnSkewDegRad.NumericControl = numSkew;

      // Field initializers don't run the property setters, so the three refreshes push the
      // starting state (_mReadOnly false, both masks DofAll) onto the new controls.
      RefreshReadOnlyModeLayout();
      RefreshDofVisible();
      RefreshDofEnable();
      LocalizeStrings();

      // Set the error provider alignment.
      mPropertyProvider.ErrorProvider.SetIconAlignment(numTranslationX, ErrorIconAlignment.MiddleLeft);
      mPropertyProvider.ErrorProvider.SetIconAlignment(numTranslationY, ErrorIconAlignment.MiddleLeft);
      mPropertyProvider.ErrorProvider.SetIconAlignment(numScaling, ErrorIconAlignment.MiddleLeft);
      mPropertyProvider.ErrorProvider.SetIconAlignment(numAspectRatio, ErrorIconAlignment.MiddleLeft);
      mPropertyProvider.ErrorProvider.SetIconAlignment(numRotation, ErrorIconAlignment.MiddleLeft);
      mPropertyProvider.ErrorProvider.SetIconAlignment(numSkew, ErrorIconAlignment.MiddleLeft);

      // Set the subject in use property after initializing the component.
      SubjectInUse = subjectInUse; // Re-set the value here so that everything is update when the value is SET.
    }

    /// <summary>Degrees-of-freedom that may be used.  Default is DofAll.</summary>
    /// <value>Enables or disables the corresponding edit fields for the dof bits specified.  Note that if we have all the dofs on this, then everything in the UI is enabled when the subject is enabled.</value>
    /// <remarks>If a bit is not set, then the edit field is disabled -- i.e. you may look at the value, but not change it.</remarks>
    [Category("Appearance")]
    [DefaultValue(Transform2DLinearEditDofConstants.DofAll)]
    public Transform2DLinearEditDofConstants DofEnable {
      get {
        return _mDofEnable;
      }

      set {
        // Unlike ReadOnly, this applies at once even when SubjectInUse is true; nothing is queued.
        _mDofEnable = value;
        RefreshDofEnable();
      }
    }

    /// <summary>Degrees-of-freedom that are visible.  Default is DofAll.</summary>
    /// <value>Expose the dof bits that are visible.  Container objects can then decide how to arrange the size of the control.</value>
    [Category("Appearance")]
    [DefaultValue(Transform2DLinearEditDofConstants.DofAll)]
    public Transform2DLinearEditDofConstants DofVisible {
      get {
        return _mDofVisible;
      }

      set {
        // Hiding a panel removes its label, field and any button together, and the other
        // top-docked rows close up the space.
        _mDofVisible = value;
        RefreshDofVisible();
      }
    }

    /// <summary>If the read only mode is true, then all the visible dofs are held at their current values, and they can not be changed.</summary>
    /// <value>ReadOnly property.</value>
    [DefaultValue(false)]
    public bool ReadOnly {
      get {
        return _mReadOnly;
      }

      set {
        // The value is stored before the refresh is scheduled, so a queued refresh reads whichever
        // value is current when it finally runs.
        _mReadOnly = value;

        // When the subject is in use, the refresh goes onto
        // mPropertyProvider.LoopSafeDelegateQueue as a MethodInvoker with null arguments instead
        // of running in this call.
        if(SubjectInUse) // Cross thread - set it.
          mPropertyProvider.LoopSafeDelegateQueue.Enqueue(
            new DelegateQueueItem(new MethodInvoker(RefreshReadOnlyModeLayout), null));
        else // Not cross thread - do it directly.
          RefreshReadOnlyModeLayout();
      }
    }

    /// <summary>Gets or sets the subject for this user interface component.</summary>
    /// <value>The Transform2DLinear instance to be managed by this editor.</value>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public CvxT Subject {
      get {
        // A null subject comes back as null. The explicit cast means an object of any other type
        // would throw InvalidCastException.
        return (CvxT) GetSubject();
      }

      set {
        SetSubject(value);
      }
    }

    private bool IsDofEnableSet(Transform2DLinearEditDofConstants dof) {
      return IsDofSet(_mDofEnable, dof);
    }

    /// <summary>
    /// True only when every bit of dof is also set in prop. With prop = DofTranslationX|DofScale,
    /// dof = DofScale gives true, but dof = DofTranslationX|DofTranslationY gives false because the
    /// Y bit is missing. A dof of zero always gives true.
    /// </summary>
    private static bool IsDofSet(Transform2DLinearEditDofConstants prop, Transform2DLinearEditDofConstants dof) {
      return (prop & dof) == dof;
    }

    private bool IsDofVisibleSet(Transform2DLinearEditDofConstants dof) {
      return IsDofSet(_mDofVisible, dof);
    }

    /// <summary>
    /// Replaces the "~" placeholder texts set in InitializeComponent with resource strings. The
    /// rotation and skew labels take their text from the RectangleAffine resource keys.
    /// </summary>
    private void LocalizeStrings() {
      // Main window strings.
      lblTranslationX.Text = Properties.Resources.RkTransform2DLinearTranslationX;
      lblTranslationY.Text = Properties.Resources.RkTransform2DLinearTranslationY;
      lblScaling.Text = Properties.Resources.RkTransform2DLinearScaling;
      lblAspectRatio.Text = Properties.Resources.RkTransform2DLinearAspectRatio;
      lblYX.Text = Properties.Resources.RkTransform2DLinearYX;
      lblRotation.Text = Properties.Resources.RkRectangleAffineRotation;
      lblSkew.Text = Properties.Resources.RkRectangleAffineSkew;

      // Tool tips.
      SetToolTip(lblTranslationX, Properties.Resources.RkTransform2DLinearTipTranslationX);
      SetToolTip(numTranslationX, Properties.Resources.RkTransform2DLinearTipTranslationX);
      SetToolTip(lblTranslationY, Properties.Resources.RkTransform2DLinearTipTranslationY);
      SetToolTip(numTranslationY, Properties.Resources.RkTransform2DLinearTipTranslationY);
      SetToolTip(lblScaling, Properties.Resources.RkTransform2DLinearTipScaling);
      SetToolTip(numScaling, Properties.Resources.RkTransform2DLinearTipScaling);
      SetToolTip(lblAspectRatio, Properties.Resources.RkTransform2DLinearTipAspectRatio);
      SetToolTip(numAspectRatio, Properties.Resources.RkTransform2DLinearTipAspectRatio);
      // lblYX sits inside pnlAspectRatio beside numAspectRatio, so it shares the aspect-ratio tip.
      SetToolTip(lblYX, Properties.Resources.RkTransform2DLinearTipAspectRatio);
      SetToolTip(lblRotation, Properties.Resources.RkTransform2DLinearTipRotation);
      SetToolTip(numRotation, Properties.Resources.RkTransform2DLinearTipRotation);
      SetToolTip(lblSkew, Properties.Resources.RkTransform2DLinearTipSkew);
      SetToolTip(numSkew, Properties.Resources.RkTransform2DLinearTipSkew);
    }

    /// <summary>
    /// A cleared bit passes true to SetForceDisabled, so the field still shows its value but can't
    /// be edited. Bits map one to one: DofScale to numScaling and DofAspect to numAspectRatio.
    /// </summary>
    private void RefreshDofEnable() {
      mPropertyProvider.SetForceDisabled(numTranslationX, !IsDofEnableSet(Transform2DLinearEditDofConstants.DofTranslationX));
      mPropertyProvider.SetForceDisabled(numTranslationY, !IsDofEnableSet(Transform2DLinearEditDofConstants.DofTranslationY));
      mPropertyProvider.SetForceDisabled(numScaling, !IsDofEnableSet(Transform2DLinearEditDofConstants.DofScale));
      mPropertyProvider.SetForceDisabled(numAspectRatio, !IsDofEnableSet(Transform2DLinearEditDofConstants.DofAspect));
      mPropertyProvider.SetForceDisabled(numRotation, !IsDofEnableSet(Transform2DLinearEditDofConstants.DofRotation));
      mPropertyProvider.SetForceDisabled(numSkew, !IsDofEnableSet(Transform2DLinearEditDofConstants.DofSkew));
    }

    /// <summary>
    /// Visibility is set on the row panels rather than the up-downs, so a hidden degree of freedom
    /// leaves no orphaned label.
    /// </summary>
    private void RefreshDofVisible() {
      pnlTranslationX.Visible = IsDofVisibleSet(Transform2DLinearEditDofConstants.DofTranslationX);
      pnlTranslationY.Visible = IsDofVisibleSet(Transform2DLinearEditDofConstants.DofTranslationY);
      pnlScaling.Visible = IsDofVisibleSet(Transform2DLinearEditDofConstants.DofScale);
      pnlAspectRatio.Visible = IsDofVisibleSet(Transform2DLinearEditDofConstants.DofAspect);
      pnlRotation.Visible = IsDofVisibleSet(Transform2DLinearEditDofConstants.DofRotation);
      pnlSkew.Visible = IsDofVisibleSet(Transform2DLinearEditDofConstants.DofSkew);
    }

    private void RefreshReadOnlyModeLayout() {
      // Reads _mReadOnly at the moment it runs, which keeps the queued and direct paths in
      // ReadOnly consistent.
      foreach(NumericUpDown upDown in _mNumericUpDowns)
        mPropertyProvider.SetForceReadOnly(upDown, _mReadOnly);
    }

    /// <summary>
    /// A thin wrapper so that every tooltip goes through the single mToolTips component.
    /// </summary>
    private void SetToolTip(Control ctrl, string localValue) {
      mToolTips.SetToolTip(ctrl, localValue);
    }

    #region Windows Forms Designer support code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      // When disposing is false, only the base cleanup runs and components is not touched.
      if(disposing && (null != components))
        components.Dispose();

      base.Dispose(disposing);
    }

    /// <summary>Windows Forms editor required method. DO NOT MODIFY OR REMOVE</summary>
    private void InitializeComponent() {
      this.pnlTranslationX = new System.Windows.Forms.Panel();
      this.numTranslationX = new Implementation.NumericUpDown();
      this.lblTranslationX = new System.Windows.Forms.Label();
      this.pnlTranslationY = new System.Windows.Forms.Panel();
      this.numTranslationY = new Implementation.NumericUpDown();
      this.lblTranslationY = new System.Windows.Forms.Label();
      this.pnlScaling = new System.Windows.Forms.Panel();
      this.numScaling = new Implementation.NumericUpDown();
      this.lblScaling = new System.Windows.Forms.Label();
      this.pnlAspectRatio = new System.Windows.Forms.Panel();
      this.pnlYX = new System.Windows.Forms.TableLayoutPanel();
      this.lblYX = new System.Windows.Forms.Label();
      this.numAspectRatio = new Implementation.NumericUpDown();
      this.lblAspectRatio = new System.Windows.Forms.Label();
      this.pnlRotation = new System.Windows.Forms.Panel();
      this.btnRotationDegRad = new Implementation.DegRadButton();
      this.numRotation = new Implementation.NumericUpDown();
      this.lblRotation = new System.Windows.Forms.Label();
      this.pnlSkew = new System.Windows.Forms.Panel();
      this.btnSkewDegRad = new Implementation.DegRadButton();
      this.numSkew = new Implementation.NumericUpDown();
      this.lblSkew = new System.Windows.Forms.Label();
      this.pnlTranslationX.SuspendLayout();
      this.pnlTranslationY.SuspendLayout();
      this.pnlScaling.SuspendLayout();
      this.pnlAspectRatio.SuspendLayout();
      this.pnlYX.SuspendLayout();
      this.pnlRotation.SuspendLayout();
      this.pnlSkew.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlTranslationX
      // 
      this.pnlTranslationX.AutoSize = true;
      this.pnlTranslationX.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.pnlTranslationX.Controls.Add(this.numTranslationX);
      this.pnlTranslationX.Controls.Add(this.lblTranslationX);
      this.pnlTranslationX.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlTranslationX.Location = new System.Drawing.Point(0,0);
      this.pnlTranslationX.Margin = new System.Windows.Forms.Padding(0);
      this.pnlTranslationX.MinimumSize = new System.Drawing.Size(0,21);
      this.pnlTranslationX.Name = "pnlTranslationX";
      this.pnlTranslationX.Size = new System.Drawing.Size(256,21);
      this.pnlTranslationX.TabIndex = 32;
      // 
      // numTranslationX
      // 
      this.numTranslationX.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
      this.MElectricProvider.SetElectric(this.numTranslationX,true);
      this.numTranslationX.HideSpinnersWhenReadOnly = true;
      this.numTranslationX.Location = new System.Drawing.Point(113,1);
      this.numTranslationX.Margin = new System.Windows.Forms.Padding(0);
      this.numTranslationX.Name = "numTranslationX";
      this.mPropertyProvider.SetPath(this.numTranslationX,"TranslationX");
      this.numTranslationX.Size = new System.Drawing.Size(109,20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numTranslationX,SubjectInUseModeConstants.Queue);
      this.numTranslationX.TabIndex = 27;
      // 
      // lblTranslationX
      // 
      this.lblTranslationX.AutoSize = true;
      this.lblTranslationX.Location = new System.Drawing.Point(2,4);
      this.lblTranslationX.Name = "lblTranslationX";
      this.lblTranslationX.Size = new System.Drawing.Size(79,13);
      this.lblTranslationX.TabIndex = 25;
      this.lblTranslationX.Text = "~Translation X:";
      // 
      // pnlTranslationY
      // 
      this.pnlTranslationY.AutoSize = true;
      this.pnlTranslationY.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.pnlTranslationY.Controls.Add(this.numTranslationY);
      this.pnlTranslationY.Controls.Add(this.lblTranslationY);
      this.pnlTranslationY.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlTranslationY.Location = new System.Drawing.Point(0,21);
      this.pnlTranslationY.Margin = new System.Windows.Forms.Padding(0);
      this.pnlTranslationY.MinimumSize = new System.Drawing.Size(0,21);
      this.pnlTranslationY.Name = "pnlTranslationY";
      this.pnlTranslationY.Size = new System.Drawing.Size(256,21);
      this.pnlTranslationY.TabIndex = 33;
      // 
      // numTranslationY
      // 
      this.numTranslationY.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
      this.MElectricProvider.SetElectric(this.numTranslationY,true);
      this.numTranslationY.HideSpinnersWhenReadOnly = true;
      this.numTranslationY.Location = new System.Drawing.Point(113,1);
      this.numTranslationY.Margin = new System.Windows.Forms.Padding(0);
      this.numTranslationY.Name = "numTranslationY";
      this.mPropertyProvider.SetPath(this.numTranslationY,"TranslationY");
      this.numTranslationY.Size = new System.Drawing.Size(109,20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numTranslationY,SubjectInUseModeConstants.Queue);
      this.numTranslationY.TabIndex = 28;
      // 
      // lblTranslationY
      // 
      this.lblTranslationY.AutoSize = true;
      this.lblTranslationY.Location = new System.Drawing.Point(2,4);
      this.lblTranslationY.Name = "lblTranslationY";
      this.lblTranslationY.Size = new System.Drawing.Size(79,13);
      this.lblTranslationY.TabIndex = 26;
      this.lblTranslationY.Text = "~Translation Y:";
      // 
      // pnlScaling
      // 
      this.pnlScaling.AutoSize = true;
      this.pnlScaling.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.pnlScaling.Controls.Add(this.numScaling);
      this.pnlScaling.Controls.Add(this.lblScaling);
      this.pnlScaling.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlScaling.Location = new System.Drawing.Point(0,42);
      this.pnlScaling.Margin = new System.Windows.Forms.Padding(0);
      this.pnlScaling.MinimumSize = new System.Drawing.Size(0,21);
      this.pnlScaling.Name = "pnlScaling";
      this.pnlScaling.Size = new System.Drawing.Size(256,21);
      this.pnlScaling.TabIndex = 34;
      // 
      // numScaling
      // 
      this.numScaling.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
      this.MElectricProvider.SetElectric(this.numScaling,true);
      this.numScaling.HideSpinnersWhenReadOnly = true;
      this.numScaling.Increment = 0.1;
      this.numScaling.Location = new System.Drawing.Point(113,1);
      this.numScaling.Margin = new System.Windows.Forms.Padding(0);
      this.numScaling.Name = "numScaling";
      this.mPropertyProvider.SetPath(this.numScaling,"Scaling");
      this.numScaling.Size = new System.Drawing.Size(109,20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numScaling,SubjectInUseModeConstants.Queue);
      this.numScaling.TabIndex = 29;
      // 
      // lblScaling
      // 
      this.lblScaling.AutoSize = true;
      this.lblScaling.Location = new System.Drawing.Point(2,4);
      this.lblScaling.Name = "lblScaling";
      this.lblScaling.Size = new System.Drawing.Size(52,13);
      this.lblScaling.TabIndex = 27;
      this.lblScaling.Text = "~Scaling:";
      // 
      // pnlAspectRatio
      // 
      this.pnlAspectRatio.AutoSize = true;
      this.pnlAspectRatio.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.pnlAspectRatio.Controls.Add(this.pnlYX);
      this.pnlAspectRatio.Controls.Add(this.numAspectRatio);
      this.pnlAspectRatio.Controls.Add(this.lblAspectRatio);
      this.pnlAspectRatio.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlAspectRatio.Location = new System.Drawing.Point(0,63);
      this.pnlAspectRatio.Margin = new System.Windows.Forms.Padding(0);
      this.pnlAspectRatio.MinimumSize = new System.Drawing.Size(0,21);
      this.pnlAspectRatio.Name = "pnlAspectRatio";
      this.pnlAspectRatio.Size = new System.Drawing.Size(256,21);
      this.pnlAspectRatio.TabIndex = 35;
      // 
      // pnlYX
      // 
      this.pnlYX.ColumnCount = 1;
      this.pnlYX.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent,100F));
      this.pnlYX.Controls.Add(this.lblYX,0,1);
      this.pnlYX.Dock = System.Windows.Forms.DockStyle.Right;
      this.pnlYX.Location = new System.Drawing.Point(222,0);
      this.pnlYX.Margin = new System.Windows.Forms.Padding(0);
      this.pnlYX.Name = "pnlYX";
      this.pnlYX.RowCount = 3;
      this.pnlYX.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent,50F));
      this.pnlYX.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.pnlYX.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent,50F));
      this.pnlYX.Size = new System.Drawing.Size(34,21);
      this.pnlYX.TabIndex = 37;
      // 
      // lblYX
      // 
      this.lblYX.AutoSize = true;
      this.lblYX.Dock = System.Windows.Forms.DockStyle.Left;
      this.lblYX.Location = new System.Drawing.Point(1,4);
      this.lblYX.Margin = new System.Windows.Forms.Padding(1,0,0,0);
      this.lblYX.Name = "lblYX";
      this.lblYX.Size = new System.Drawing.Size(33,13);
      this.lblYX.TabIndex = 35;
      this.lblYX.Text = "~Y/X";
      this.lblYX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // numAspectRatio
      // 
      this.numAspectRatio.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
      this.MElectricProvider.SetElectric(this.numAspectRatio,true);
      this.numAspectRatio.HideSpinnersWhenReadOnly = true;
      this.numAspectRatio.Increment = 0.1;
      this.numAspectRatio.Location = new System.Drawing.Point(113,1);
      this.numAspectRatio.Margin = new System.Windows.Forms.Padding(0);
      this.numAspectRatio.Name = "numAspectRatio";
      this.mPropertyProvider.SetPath(this.numAspectRatio,"Aspect");
      this.numAspectRatio.Size = new System.Drawing.Size(109,20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numAspectRatio,SubjectInUseModeConstants.Queue);
      this.numAspectRatio.TabIndex = 36;
      // 
      // lblAspectRatio
      // 
      this.lblAspectRatio.AutoSize = true;
      this.lblAspectRatio.Location = new System.Drawing.Point(2,4);
      this.lblAspectRatio.Name = "lblAspectRatio";
      this.lblAspectRatio.Size = new System.Drawing.Size(73,13);
      this.lblAspectRatio.TabIndex = 33;
      this.lblAspectRatio.Text = "~Aspect ratio:";
      // 
      // pnlRotation
      // 
      this.pnlRotation.AutoSize = true;
      this.pnlRotation.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.pnlRotation.Controls.Add(this.btnRotationDegRad);
      this.pnlRotation.Controls.Add(this.numRotation);
      this.pnlRotation.Controls.Add(this.lblRotation);
      this.pnlRotation.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlRotation.Location = new System.Drawing.Point(0,84);
      this.pnlRotation.Margin = new System.Windows.Forms.Padding(0);
      this.pnlRotation.MinimumSize = new System.Drawing.Size(0,21);
      this.pnlRotation.Name = "pnlRotation";
      this.pnlRotation.Size = new System.Drawing.Size(256,21);
      this.pnlRotation.TabIndex = 36;
      // 
      // btnRotationDegRad
      // 
      this.btnRotationDegRad.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnRotationDegRad.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnRotationDegRad.Location = new System.Drawing.Point(223,0);
      this.btnRotationDegRad.Margin = new System.Windows.Forms.Padding(0);
      this.btnRotationDegRad.MaximumSize = new System.Drawing.Size(0,21);
      this.btnRotationDegRad.MinimumSize = new System.Drawing.Size(33,0);
      this.btnRotationDegRad.Name = "btnRotationDegRad";
      this.btnRotationDegRad.Size = new System.Drawing.Size(33,21);
      this.btnRotationDegRad.TabIndex = 35;
      this.btnRotationDegRad.UseVisualStyleBackColor = true;
      // 
      // numRotation
      // 
      this.numRotation.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
      this.MElectricProvider.SetElectric(this.numRotation,true);
      this.numRotation.HideSpinnersWhenReadOnly = true;
      this.numRotation.Location = new System.Drawing.Point(113,1);
      this.numRotation.Margin = new System.Windows.Forms.Padding(0);
      this.numRotation.Name = "numRotation";
      this.mPropertyProvider.SetPath(this.numRotation,"Rotation");
      this.numRotation.Size = new System.Drawing.Size(109,20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numRotation,SubjectInUseModeConstants.Queue);
      this.numRotation.TabIndex = 34;
      // 
      // lblRotation
      // 
      this.lblRotation.AutoSize = true;
      this.lblRotation.Location = new System.Drawing.Point(2,4);
      this.lblRotation.Name = "lblRotation";
      this.lblRotation.Size = new System.Drawing.Size(57,13);
      this.lblRotation.TabIndex = 31;
      this.lblRotation.Text = "~Rotation:";
      // 
      // pnlSkew
      // 
      this.pnlSkew.AutoSize = true;
      this.pnlSkew.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.pnlSkew.Controls.Add(this.btnSkewDegRad);
      this.pnlSkew.Controls.Add(this.numSkew);
      this.pnlSkew.Controls.Add(this.lblSkew);
      this.pnlSkew.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlSkew.Location = new System.Drawing.Point(0,105);
      this.pnlSkew.Margin = new System.Windows.Forms.Padding(0);
      this.pnlSkew.MinimumSize = new System.Drawing.Size(0,21);
      this.pnlSkew.Name = "pnlSkew";
      this.pnlSkew.Size = new System.Drawing.Size(256,21);
      this.pnlSkew.TabIndex = 37;
      // 
      // btnSkewDegRad
      // 
      this.btnSkewDegRad.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnSkewDegRad.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnSkewDegRad.Location = new System.Drawing.Point(223,0);
      this.btnSkewDegRad.Margin = new System.Windows.Forms.Padding(0);
      this.btnSkewDegRad.MaximumSize = new System.Drawing.Size(0,21);
      this.btnSkewDegRad.MinimumSize = new System.Drawing.Size(33,0);
      this.btnSkewDegRad.Name = "btnSkewDegRad";
      this.btnSkewDegRad.Size = new System.Drawing.Size(33,21);
      this.btnSkewDegRad.TabIndex = 36;
      this.btnSkewDegRad.UseVisualStyleBackColor = true;
      // 
      // numSkew
      // 
      this.numSkew.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
      this.MElectricProvider.SetElectric(this.numSkew,true);
      this.numSkew.HideSpinnersWhenReadOnly = true;
      this.numSkew.Location = new System.Drawing.Point(113,1);
      this.numSkew.Margin = new System.Windows.Forms.Padding(0);
      this.numSkew.Name = "numSkew";
      this.mPropertyProvider.SetPath(this.numSkew,"Skew");
      this.numSkew.Size = new System.Drawing.Size(109,20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numSkew,SubjectInUseModeConstants.Queue);
      this.numSkew.TabIndex = 35;
      // 
      // lblSkew
      // 
      this.lblSkew.AutoSize = true;
      this.lblSkew.Location = new System.Drawing.Point(2,4);
      this.lblSkew.Name = "lblSkew";
      this.lblSkew.Size = new System.Drawing.Size(44,13);
      this.lblSkew.TabIndex = 32;
      this.lblSkew.Text = "~Skew:";
      // 
      // Transform2DLinearEdit
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F,13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.pnlSkew);
      this.Controls.Add(this.pnlRotation);
      this.Controls.Add(this.pnlAspectRatio);
      this.Controls.Add(this.pnlScaling);
      this.Controls.Add(this.pnlTranslationY);
      this.Controls.Add(this.pnlTranslationX);
      this.Name = "Transform2DLinearEdit";
      this.Size = new System.Drawing.Size(256,233);
      this.pnlTranslationX.ResumeLayout(false);
      this.pnlTranslationX.PerformLayout();
      this.pnlTranslationY.ResumeLayout(false);
      this.pnlTranslationY.PerformLayout();
      this.pnlScaling.ResumeLayout(false);
      this.pnlScaling.PerformLayout();
      this.pnlAspectRatio.ResumeLayout(false);
      this.pnlAspectRatio.PerformLayout();
      this.pnlYX.ResumeLayout(false);
      this.pnlYX.PerformLayout();
      this.pnlRotation.ResumeLayout(false);
      this.pnlRotation.PerformLayout();
      this.pnlSkew.ResumeLayout(false);
      this.pnlSkew.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Each pnl panel holds one label and one field (plus a DegRadButton for rotation and skew),
    /// docks to the top and is shown or hidden as a unit.
    /// </summary>
    private System.Windows.Forms.Panel pnlTranslationX;
    private System.Windows.Forms.Label lblTranslationX;
    private System.Windows.Forms.Panel pnlTranslationY;
    private System.Windows.Forms.Label lblTranslationY;
    private System.Windows.Forms.Panel pnlScaling;
    private System.Windows.Forms.Label lblScaling;
    private System.Windows.Forms.Panel pnlAspectRatio;
    private System.Windows.Forms.Label lblAspectRatio;
    private System.Windows.Forms.Panel pnlRotation;
    private System.Windows.Forms.Label lblRotation;
    private System.Windows.Forms.Panel pnlSkew;
    private System.Windows.Forms.Label lblSkew;
    /// <summary>
    /// These are the control library's NumericUpDown, chosen by the alias at the top of the file,
    /// not the Windows Forms one.
    /// </summary>
    private NumericUpDown numTranslationX;
    private NumericUpDown numTranslationY;
    private NumericUpDown numScaling;
    private NumericUpDown numAspectRatio;
    private NumericUpDown numRotation;
    private NumericUpDown numSkew;
    private System.Windows.Forms.TableLayoutPanel pnlYX;
    private System.Windows.Forms.Label lblYX;
    private DegRadButton btnRotationDegRad;
    private DegRadButton btnSkewDegRad;
    /// <summary>
    /// Backing field for ReadOnly; false by default. RefreshReadOnlyModeLayout reads it directly.
    /// </summary>
    private bool _mReadOnly;
  }
}

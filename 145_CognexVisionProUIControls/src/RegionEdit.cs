/*
 * Hosts a region editor made of a shape-picker combo box and a panel that shows one child editor
 * matched to the exact runtime type of Subject. Picking an entry builds a new region of that kind,
 * carrying over the old region's bounds, space name and colors, and assigns it as Subject. When
 * the Subject is initialized, the child editor is rebuilt and the combo box is resynced under an
 * in-use flag, so that resync does not loop back into region creation. AllowedShapes drives both
 * the item list and the index-to-type mapping, so it has to be set before Subject. Image is
 * forwarded to whichever child editor is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using MivaNix;
using ArgumentException = System.ArgumentException;
using InvalidOperationException = System.InvalidOperationException;
using Cognex.VisionProUI.Controls.Implementation;
using Cognex.VisionProUI.Implementation.Internal;
using Cognex.VisionProUI.Controls.Properties;

namespace Cognex.VisionProUI.Controls
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(Cognex.VisionProUI.Controls.RegionEdit), "Bitmaps.ToolRegion.bmp")]
    public partial class RegionEdit : EditControlBase
    {
        /// <summary>
        /// Bit flags for the shapes the user may pick; the default is all of them. The flag order
        /// here is mirrored by the item order in ComboBoxPopulate and by both index-mapping
        /// methods.
        /// </summary>
        private RegionEditAllowedShapeConstants _mAllowedShapes = RegionEditAllowedShapeConstants.All;
        /// <summary>
        /// Image handed to each child editor. It is also used to size a new polygon and to fit a
        /// new shape when there is no prior Subject.
        /// </summary>
        private MivaNix.IImage _mImage = null;
        /// <summary>
        /// Set while EstablishNewShapeControl runs. The SelectedIndexChanged handler returns early
        /// while it is in use, so index changes made by code do not create a new region.
        /// </summary>
        private readonly InUseFlag _mControlFlag = new InUseFlag();

        public RegionEdit() : this(false, false)
        {
        }

        /// <summary>
        /// InitializeComponent has to run first, because ComboBoxPopulate needs mComboBox. After
        /// that the list is filled and the resource text and tooltip are applied to the label and
        /// combo box. SubjectInUse is applied last, after the list is populated.
        /// </summary>
        public RegionEdit(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing, false)
        {
            InitializeComponent();
            // Selecting the last item here can raise SelectedIndexChanged, so the handler may
            // assign a new Subject of that shape before SubjectInUse is applied below.
            ComboBoxPopulate();
            mLabel.Text = Properties.Resources.RkRegionEditLabel;
            string tip = Properties.Resources.RkRegionEditTip;
            mToolTips.SetToolTip(mLabel, tip);
            mToolTips.SetToolTip(mComboBox, tip);
            SubjectInUse = subjectInUse;
        }

        /// <summary>
        /// Outside design mode, changing this once a Subject exists throws
        /// InvalidOperationException. An unchanged value is ignored; a new value repopulates the
        /// list, which reselects the last entry.
        /// </summary>
        public RegionEditAllowedShapeConstants AllowedShapes     // This property must be set *before* the Subject property is set.
        {
            get
            {
                return _mAllowedShapes;
            }
            set
            {
                // In design mode the check is skipped, so the property may change even while a
                // Subject is set.
                if ((Subject != null) && (!this.DesignMode))
                {
                    throw new InvalidOperationException(Properties.Resources.RkRegionEditAllowedShapesErr);
                }
                if (_mAllowedShapes != value)
                {
                    _mAllowedShapes = value;
                    ComboBoxPopulate();
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MivaNix.IImage Image
        {
            get
            {
                return (_mImage);
            }
            set
            {
                // The same reference means there is nothing new to forward.
                if (StaticUtilities.IsSameReference(_mImage, value))
                {
                    return;
                }
                _mImage = value;
                // Forwards the image by reflection to the single hosted child editor, whatever its
                // concrete type, when that editor exposes a public property named Image. A child
                // without such a property is left alone.
                if (mPanel.Controls.Count > 0)
                {
                    Control control = mPanel.Controls[0];
                    PropertyInfo imageProperty = control.GetType().GetProperty("Image");
                    if (imageProperty != null)
                    {
                        imageProperty.SetValue(control, value, null);
                    }
                }
            }
        }
        /// <summary>
        /// A null value stands for the entire image and is accepted only when NoneUseEntireImage is
        /// allowed. Any other value must be one of the listed shape types with its flag set;
        /// otherwise ArgumentException is thrown before SetSubject is reached.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MivaNix.IRegion Subject
        {
            get
            {
                return (GetSubject() as MivaNix.IRegion);
            }
            set
            {
                if (!IsAllowedShape(value))
                {
                    throw new ArgumentException(Properties.Resources.RkRegionEditSubjectErr);
                }
                SetSubject(value);
            }
        }

        /// <summary>
        /// Base initialization runs first, then the child editor is rebuilt to match the type of
        /// the new Subject.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            EstablishNewShapeControl();
        }

        /// <summary>
        /// Keeps the shape selector disabled while the Subject is in use.
        /// </summary>
        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();
            SetupEnablement();
        }

        /// <summary>
        /// Shared step of both index mappings. Only a flavor present in AllowedShapes counts: if
        /// the two values are equal it reports a match, otherwise it advances counter by one. As a
        /// result, counter always equals the combo box position of the next allowed entry, and
        /// disallowed flavors leave it unchanged.
        /// </summary>
        private bool ComboBoxHelper(RegionEditAllowedShapeConstants flavor, object leftSide, object rightSide, ref int counter)
        {
            if ((_mAllowedShapes & flavor) != 0)
            {
                if (leftSide.Equals(rightSide))
                {
                    return (true);
                }
                counter += 1;
            }
            return (false);
        }
        /// <summary>
        /// Maps a shape type to its combo box position by walking the flavors in item order.
        /// Example with Circle, Rectangle and NoneUseEntireImage allowed: Circle does not match, so
        /// counter becomes 1; Ellipse and Polygon are skipped; Rectangle matches and 1 is returned.
        /// A type whose flavor is not allowed yields -1.
        /// </summary>
        private int ComboBoxIndexFromShapeType(Type shapeType)
        {
            int counter = 0;

            if (ComboBoxHelper(RegionEditAllowedShapeConstants.Circle, shapeType, typeof(MivaNix.Circle), ref counter)) return (counter);
            if (ComboBoxHelper(RegionEditAllowedShapeConstants.Ellipse, shapeType, typeof(MivaNix.Ellipse), ref counter)) return (counter);
            if (ComboBoxHelper(RegionEditAllowedShapeConstants.Polygon, shapeType, typeof(MivaNix.Polygon), ref counter)) return (counter);
            if (ComboBoxHelper(RegionEditAllowedShapeConstants.Rectangle, shapeType, typeof(MivaNix.Rectangle), ref counter)) return (counter);
            if (ComboBoxHelper(RegionEditAllowedShapeConstants.RectangleAffine, shapeType, typeof(MivaNix.RectangleAffine), ref counter)) return (counter);
            if (ComboBoxHelper(RegionEditAllowedShapeConstants.CircularAnnulusSection, shapeType, typeof(MivaNix.CircularAnnulusSection), ref counter)) return (counter);
            if (ComboBoxHelper(RegionEditAllowedShapeConstants.EllipticalAnnulusSection, shapeType, typeof(MivaNix.EllipticalAnnulusSection), ref counter)) return (counter);
            // typeof(object) stands for no shape, that is, the entire-image entry, which is always
            // listed last.
            if (ComboBoxHelper(RegionEditAllowedShapeConstants.NoneUseEntireImage, shapeType, typeof(object), ref counter)) return (counter);
            return (-1);
        }

        /// <summary>
        /// The item order here must match the flavor order in ComboBoxIndexFromShapeType and
        /// ShapeTypeFromComboBoxIndex, since those methods turn a position into a type by counting
        /// the allowed flags.
        /// </summary>
        private void ComboBoxPopulate()
        {
            mComboBox.Items.Clear();
            if ((_mAllowedShapes & RegionEditAllowedShapeConstants.Circle) != 0) mComboBox.Items.Add("Circle");
            if ((_mAllowedShapes & RegionEditAllowedShapeConstants.Ellipse) != 0) mComboBox.Items.Add("Ellipse");
            if ((_mAllowedShapes & RegionEditAllowedShapeConstants.Polygon) != 0) mComboBox.Items.Add("Polygon");
            if ((_mAllowedShapes & RegionEditAllowedShapeConstants.Rectangle) != 0) mComboBox.Items.Add("Rectangle");
            if ((_mAllowedShapes & RegionEditAllowedShapeConstants.RectangleAffine) != 0) mComboBox.Items.Add("RectangleAffine");
            if ((_mAllowedShapes & RegionEditAllowedShapeConstants.CircularAnnulusSection) != 0) mComboBox.Items.Add("CircularAnnulusSection");
            if ((_mAllowedShapes & RegionEditAllowedShapeConstants.EllipticalAnnulusSection) != 0) mComboBox.Items.Add("EllipticalAnnulusSection");
            if ((_mAllowedShapes & RegionEditAllowedShapeConstants.NoneUseEntireImage) != 0) mComboBox.Items.Add(Properties.Resources.RkRegionEditNone);
            // Selects the last entry, which is the entire-image entry when that flag is allowed.
            // With no allowed flags the list is empty and the index becomes -1.
            int lastValue = mComboBox.Items.Count - 1;
            mComboBox.SelectedIndex = lastValue;
        }
        /// <summary>
        /// Builds a region of the kind at the given combo box index, or returns null for the
        /// entire-image entry. The new shape is made interactive and takes its bounds from the
        /// current Subject when there is one, otherwise from Image. It is not assigned here; the
        /// caller does that.
        /// </summary>
        private IRegion CreateNewRegion(int comboBoxIndex)
        {
            IRegion retval = null;
            Type newRegionType = ShapeTypeFromComboBoxIndex(comboBoxIndex);
            // The entire-image entry maps to typeof(object), and no instance is made for it.
            if (newRegionType != typeof(object))
            {
                retval = (IRegion)Activator.CreateInstance(newRegionType);
            }
            if (retval != null)     // Null will be returned when the type is "Entire Image"
            {
                IGraphicInteractive graphicRetval = (IGraphicInteractive)retval;
                graphicRetval.Interactive = true;
                // ~0 has every bit set, so every flag of GraphicDOFConstants is turned on.
                graphicRetval.GraphicDOFEnableBase = (GraphicDOFConstants)~0;
                // A new polygon has no vertices, so four are added here. The code below that
                // reuses a previous Subject's bounds moves vertices 0 to 3 and relies on them
                // existing.
                if (newRegionType == typeof(MivaNix.Polygon))
                {
                    // Makes a box over the top-left quarter of each dimension. A 640x480 image
                    // gives the vertices (160,120), (0,120), (0,0), (160,0).
                    if ((_mImage != null) && (_mImage.Width > 0) && (_mImage.Height > 0))
                    {
                        MivaNix.Polygon polyRetval = (MivaNix.Polygon)(object)retval;
                        polyRetval.AddVertex(_mImage.Width / 4, _mImage.Height / 4, 0);
                        polyRetval.AddVertex(0, _mImage.Height / 4, 1);
                        polyRetval.AddVertex(0, 0, 2);
                        polyRetval.AddVertex(_mImage.Width / 4, 0, 3);
                    }
                    else   // the default size for a new polygon is 100x100
                    {
                        MivaNix.Polygon polyRetval = (MivaNix.Polygon)(object)retval;
                        polyRetval.AddVertex(0, 0, 0);                  
                        polyRetval.AddVertex(100  , 0,  1);
                        polyRetval.AddVertex(100, 100, 2);
                        polyRetval.AddVertex(0    , 100, 3);
                    }
                }
                // Carries over the previous shape's selected space name, bounds and colors, so
                // switching kinds keeps the region in place.
                if (Subject != null)
                {
                    ((IDiamondGraphicShape)retval).SelectedSpaceName = ((IDiamondGraphicShape)Subject).SelectedSpaceName;
                    // Other shapes resize themselves to the enclosing rectangle of the previous
                    // Subject. A polygon instead has its four vertices moved to that rectangle's
                    // corners.
                    if (newRegionType != typeof(Polygon))
                    {
                        ((IShape)retval).FitToBoundingBox(((IShape)Subject).EnclosingRectangle(CopyShapeConstants.Default));
                    }
                    else
                    {
                        MivaNix.Polygon polyRetval = (MivaNix.Polygon)(object)retval;
                        MivaNix.Rectangle enclosingRect = ((IShape)Subject).EnclosingRectangle(CopyShapeConstants.Default);
                        // If the rectangle is null, the polygon keeps the vertices set above.
                        if (enclosingRect != null)  // when the image has not yet been acquired, EnclosingRectangle equals NULL.
                        {
                            double x; double y; double width; double height;
                            // Corners go in order from (x, y). A rectangle at (10,20) sized 30x40
                            // gives (10,20), (40,20), (40,60), (10,60).
                            enclosingRect.GetXYWidthHeight(out x, out y, out width, out height);
                            polyRetval.SetVertex(0, x, y);
                            polyRetval.SetVertex(1, x + width, y);
                            polyRetval.SetVertex(2, x + width, y + height);
                            polyRetval.SetVertex(3, x, y + height);
                        }
                    }
                    IGraphicInteractive graphicSubject = (IGraphicInteractive)Subject;
                    if (graphicSubject != null)
                    {
                        graphicRetval.Color = graphicSubject.Color;
                        graphicRetval.DragColor = graphicSubject.DragColor;
                        graphicRetval.SelectedColor = graphicSubject.SelectedColor;
                    }
                }
                else if (Image != null)
                {
                    ((IShape)retval).FitToImage(Image, .5, .5);
                }
            }
            return (retval);
        }
        /// <summary>
        /// Replaces the hosted child editor with one matching the exact runtime type of Subject,
        /// then resyncs the combo box. Everything runs under _mControlFlag, so the index change at
        /// the end does not trigger region creation in the handler.
        /// </summary>
        private void EstablishNewShapeControl()
        {
            using (_mControlFlag.StartUsing())
            {
                RectangleAffineEdit rotatedRectangleEdit = null;
                CircleEdit circleEdit = null;
                EllipseEdit ellipseEdit = null;
                RectangleEdit rectangleEdit = null;
                CircularAnnulusSectionEdit circleAnnulusEdit = null;
                EllipticalAnnulusSectionEdit ellipticalAnnulusEdit = null;
                PolygonEdit polygonEdit = null;

                // The panel is cleared before the old editor is disposed, so the panel never holds
                // a disposed control.
                if (mPanel.Controls.Count > 0)
                {
                    EditControlBase thisRegionEdit = (EditControlBase)mPanel.Controls[0];
                    mPanel.Controls.Clear();// We only want the current control being shown.
                    if (thisRegionEdit != null)
                    {
                        UnregisterComponent(thisRegionEdit);// Since we are no longer using it, unregister the component.
                        thisRegionEdit.Dispose();
                    }
                }
                // A null Subject maps to typeof(object), which matches no editor branch, so the
                // panel stays empty for the entire-image choice.
                Type ShapeType;
                if (Subject != null)
                {
                    ShapeType = Subject.GetType();
                }
                else
                {
                    ShapeType = typeof(object);
                }
                // Matching is by exact type, so a subclass of a listed shape gets no editor. Each
                // branch passes on SubjectInUse and EnableDelegateQueuing, and sets Image before
                // handing over the Subject.
                if (ShapeType == typeof(Circle)) 
                {
                    circleEdit = new CircleEdit(SubjectInUse, EnableDelegateQueuing);
                    RegisterComponent(circleEdit); // Need to register the new sub-control so it knows it's a multi-threaded control.
                    circleEdit.Image = _mImage;
                    circleEdit.SetSubjectAndInitialize((Circle)GetSubject());
                    mPanel.Controls.Add(circleEdit);
                }
                else
                    if (ShapeType == typeof(Ellipse)) 
                    {
                        ellipseEdit = new EllipseEdit(SubjectInUse, EnableDelegateQueuing);
                        RegisterComponent(ellipseEdit);	// Need to register the new sub-control so it knows it's a multi-threaded control.
                        ellipseEdit.Image = _mImage;
                        ellipseEdit.SetSubjectAndInitialize((MivaNix.Ellipse)GetSubject());
                        mPanel.Controls.Add(ellipseEdit);
                    }
                    else
                        if (ShapeType == typeof(MivaNix.Rectangle))
                        {
                            rectangleEdit = new RectangleEdit(SubjectInUse, EnableDelegateQueuing);
                            RegisterComponent(rectangleEdit);	// Need to register the new sub-control so it knows it's a multi-threaded control.
                            rectangleEdit.Image = _mImage;
                            rectangleEdit.SetSubjectAndInitialize((MivaNix.Rectangle)GetSubject());
                            mPanel.Controls.Add(rectangleEdit);
                        }
                        else
                            if (ShapeType == typeof(RectangleAffine))
                            {
                                rotatedRectangleEdit = new RectangleAffineEdit(SubjectInUse, EnableDelegateQueuing);
                                RegisterComponent(rotatedRectangleEdit);	// Need to register the new sub-control so it knows it's a multi-threaded control.
                                rotatedRectangleEdit.Image = _mImage;
                                rotatedRectangleEdit.SetSubjectAndInitialize((RectangleAffine)GetSubject());
                                mPanel.Controls.Add(rotatedRectangleEdit);
                            }
                            else
                                if (ShapeType == typeof(CircularAnnulusSection))
                                {
                                    circleAnnulusEdit = new CircularAnnulusSectionEdit(SubjectInUse, EnableDelegateQueuing);
                                    RegisterComponent(circleAnnulusEdit);	// Need to register the new sub-control so it knows it's a multi-threaded control.
                                    circleAnnulusEdit.Image = _mImage;
                                    circleAnnulusEdit.SetSubjectAndInitialize((CircularAnnulusSection)GetSubject());
                                    mPanel.Controls.Add(circleAnnulusEdit);
                                }
                                else
                                    if (ShapeType == typeof(EllipticalAnnulusSection))
                                    {
                                        ellipticalAnnulusEdit = new EllipticalAnnulusSectionEdit(SubjectInUse, EnableDelegateQueuing);
                                        RegisterComponent(ellipticalAnnulusEdit);	// Need to register the new sub-control so it knows it's a multi-threaded control.
                                        ellipticalAnnulusEdit.Image = _mImage;
                                        ellipticalAnnulusEdit.SetSubjectAndInitialize((EllipticalAnnulusSection)GetSubject());
                                        mPanel.Controls.Add(ellipticalAnnulusEdit);
                                    }
                                    else
                                        if (ShapeType == typeof(Polygon))
                                        {
                                            polygonEdit = new PolygonEdit(SubjectInUse, EnableDelegateQueuing);
                                            RegisterComponent(polygonEdit);	// Need to register the new sub-control so it knows it's a multi-threaded control.
                                            polygonEdit.Image = _mImage;
                                            polygonEdit.SetSubjectAndInitialize((Polygon)GetSubject());
                                            mPanel.Controls.Add(polygonEdit);
                                        }


                // For a null Subject this selects the entire-image entry, or -1 if that flag is
                // not allowed. The guard skips setting an index that has not changed.
                int index = ComboBoxIndexFromShapeType(ShapeType);
                if (mComboBox.SelectedIndex != index)
                {
                    mComboBox.SelectedIndex = index;
                }
            }

        }

        /// <summary>
        /// Null and typeof(object) are both treated as the entire-image choice. Each listed shape
        /// type is allowed only when its flag is in AllowedShapes, and any other type, including
        /// subclasses, is rejected.
        /// </summary>
        private bool IsAllowedShape(object shape)
        {
            Type shapeType;
            if (shape == null)
            {
                shapeType = typeof(object);
            }
            else
            {
                shapeType = shape.GetType();
            }
            if (shapeType == typeof(object))
            {
                return (((_mAllowedShapes & RegionEditAllowedShapeConstants.NoneUseEntireImage) != 0));
            }
            if (shapeType == typeof(MivaNix.Circle))
            {
                return (((_mAllowedShapes & RegionEditAllowedShapeConstants.Circle) != 0));
            }
            if (shapeType == typeof(MivaNix.Ellipse))
            {
                return (((_mAllowedShapes & RegionEditAllowedShapeConstants.Ellipse) != 0));
            }
            if (shapeType == typeof(MivaNix.Polygon))
            {
                return (((_mAllowedShapes & RegionEditAllowedShapeConstants.Polygon) != 0));
            }
            if (shapeType == typeof(MivaNix.Rectangle))
            {
                return (((_mAllowedShapes & RegionEditAllowedShapeConstants.Rectangle) != 0));
            }
            if (shapeType == typeof(MivaNix.RectangleAffine))
            {
                return (((_mAllowedShapes & RegionEditAllowedShapeConstants.RectangleAffine) != 0));
            }
            if (shapeType == typeof(MivaNix.CircularAnnulusSection))
            {
                return (((_mAllowedShapes & RegionEditAllowedShapeConstants.CircularAnnulusSection) != 0));
            }
            if (shapeType == typeof(MivaNix.EllipticalAnnulusSection))
            {
                return (((_mAllowedShapes & RegionEditAllowedShapeConstants.EllipticalAnnulusSection) != 0));
            }
            return (false);
        }

        /// <summary>
        /// Does nothing while the child editor is being rebuilt or while the Subject is in use.
        /// Otherwise the pick replaces Subject with a new region of that kind, and then the
        /// electric provider's delegate runs if the provider is active.
        /// </summary>
        private void mComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (_mControlFlag.InUse)
            {
                return;
            }
            if (!SubjectInUse)
            {
                Subject = CreateNewRegion(mComboBox.SelectedIndex);
                if (mPropertyProvider.ElectricProvider.Active)
                {
                    mPropertyProvider.ExecuteElectricDelegate();
                }
            }
        }
        /// <summary>
        /// Runs on every SubjectInUse change, so the selector is usable only when the Subject is
        /// free.
        /// </summary>
        private void SetupEnablement()
        {
            mComboBox.Enabled = (!SubjectInUse);
        }

        /// <summary>
        /// Reverse of ComboBoxIndexFromShapeType. At each call counter is boxed and compared to the
        /// index before it is advanced. Example with Circle, Rectangle and NoneUseEntireImage
        /// allowed: index 2 passes Circle (0) and Rectangle (1), then matches the entire-image
        /// flavor at 2 and returns typeof(object). Any index that matches nothing, such as -1, also
        /// yields typeof(object).
        /// </summary>
        private Type ShapeTypeFromComboBoxIndex(int comboBoxIndex)
        {
            int counter = 0;

            if (ComboBoxHelper(RegionEditAllowedShapeConstants.Circle, counter, comboBoxIndex, ref counter)) return (typeof(MivaNix.Circle));
            if (ComboBoxHelper(RegionEditAllowedShapeConstants.Ellipse, counter, comboBoxIndex, ref counter)) return (typeof(MivaNix.Ellipse));
            if (ComboBoxHelper(RegionEditAllowedShapeConstants.Polygon, counter, comboBoxIndex, ref counter)) return (typeof(MivaNix.Polygon));
            if (ComboBoxHelper(RegionEditAllowedShapeConstants.Rectangle, counter, comboBoxIndex, ref counter)) return (typeof(MivaNix.Rectangle));
            if (ComboBoxHelper(RegionEditAllowedShapeConstants.RectangleAffine, counter, comboBoxIndex, ref counter)) return (typeof(MivaNix.RectangleAffine));
            if (ComboBoxHelper(RegionEditAllowedShapeConstants.CircularAnnulusSection, counter, comboBoxIndex, ref counter)) return (typeof(MivaNix.CircularAnnulusSection));
            if (ComboBoxHelper(RegionEditAllowedShapeConstants.EllipticalAnnulusSection, counter, comboBoxIndex, ref counter)) return (typeof(EllipticalAnnulusSection));
            if (ComboBoxHelper(RegionEditAllowedShapeConstants.NoneUseEntireImage, counter, comboBoxIndex, ref counter)) return (typeof(object));
            return (typeof(object));
        }
    }
}

#region Utility

namespace Cognex.VisionProUI.Controls
{
}

#endregion

using Cognex.Extensions;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Constructs the commands for the composite's dynamic menu items.
    /// </summary>
    internal class CompositeMenuController
    {
        /// <summary>
        /// Upper limit on subregions; CanAddSubregion stops adding at this count.
        /// </summary>
        private const int MaxSubregionCount = 32;

        private static readonly TypeConverter sShapeTypeConverter = TypeDescriptor.GetConverter(typeof(SolmetorCompositeShapeType));
        private static readonly TypeConverter sCompositeOperationCoverter = TypeDescriptor.GetConverter(typeof(SolmetorCompositeOperation));
        private static readonly SolmetorCompositeShapeType[] sShapeTypes = EnumExtensions.AllValues<SolmetorCompositeShapeType>().Where(t => t != SolmetorCompositeShapeType.None).ToArray();

        private readonly SolmetorDisplayableComposite mCompositeRegion;
        private readonly SolmetorInSightDisplayInteractiveGraphics mInteractiveGraphics;

        public CompositeMenuController(SolmetorDisplayableComposite graphic, SolmetorInSightDisplayInteractiveGraphics interactiveGraphics)
        {
            mCompositeRegion = graphic;
            mInteractiveGraphics = interactiveGraphics;
        }

        /// <summary>
        /// The list of menu items that will be shown to the user.
        /// </summary>
        public ISolmetorEditableGraphicMenuItemCollection MenuItems
        {
            get
            {
                var menuItemList = new List<ISolmetorEditableGraphicMenuItem>();

                // The AddCommands does not meet the ISolmetorEditableGraphicMenuItem interface,
                // therefore we create a SolmetorEditableGraphicMenuItemCollection to fit the
                // interface.
                menuItemList.Add(new SolmetorEditableGraphicMenuItemCollection(InSightDisplay.CompositeRegionContextMenu_Add, AddCommands));

                // Delete (only 1 command object)
                menuItemList.AddIff(DeleteCommand);

                // Operation.
                menuItemList.Add(new SolmetorEditableGraphicMenuItemCollection(InSightDisplay.CompositeRegionContextMenu_Operation, OperationCommands));

                // ChangeRegion
                menuItemList.Add(new SolmetorEditableGraphicMenuItemCollection(InSightDisplay.ContextMenuItems_ChangeRegion, ConvertCommands));

                // construct and return the menu item collection
                return new SolmetorEditableGraphicMenuItemCollection(menuItemList);
            }
        }

        private bool IsLiteUI => mInteractiveGraphics.EasyBuilderConnectionMode == SolmetorEasyBuilderConnectionMode.EasyBuilderLiteOnly;

        private string GetShapeTypeText(SolmetorCompositeShapeType type)
        {
            var text = sShapeTypeConverter.ConvertToString(type);

            // With any EasyBuilder connection the Region shape is labelled as a rectangle, so menu
            // and undo text match that editor's naming.
            if ((type == SolmetorCompositeShapeType.RegionType) && (mInteractiveGraphics != null) && (mInteractiveGraphics.EasyBuilderConnectionMode != SolmetorEasyBuilderConnectionMode.Disabled))
            {
                text = InSightDisplay.Rectangle;
            }

            return text;
        }

        private SolmetorGraphicAnnulus CreateAnnulus()
        {
            // determine default sizes... different logic depending on if the composite already has
            // children or not.
            var childBounds = mCompositeRegion.EditBounds;

            // if the composite already has children, initialize the size area to bound all of them.
            // If it has no existing children use the default shape size from the Edit Bounds.
            var boundingBox = mCompositeRegion.BoundingBox;
            // An empty bounding box means no parts yet, so the edit bounds supply the size
            // instead.
            var defaultSize = boundingBox.IsEmpty ? childBounds : boundingBox;

            // the dimensions include some white space so that the boundary doesn't intersect the
            // children.  If none exist, they will default to the given size, but be clamped to the
            // min/max.
            var annulus = new SolmetorGraphicAnnulus();
            annulus.Center = new SolmetorImageLocation(defaultSize.Top + defaultSize.Height / 2, defaultSize.Left + defaultSize.Width / 2);
            // Outer radius is 40% of the smaller side, clamped to 30..240; the inner radius is 60
            // less, floored at 15. Example: a 200x100 box gives outer 40 and inner max(-20, 15) =
            // 15. With outer at its 30 minimum the inner is also 15.
            annulus.OuterRadius = 0.4f * Math.Min(defaultSize.Width, defaultSize.Height);
            annulus.OuterRadius = Math.Max(annulus.OuterRadius, 30);
            annulus.OuterRadius = Math.Min(annulus.OuterRadius, 240);
            annulus.InnerRadius = annulus.OuterRadius - 60;
            annulus.InnerRadius = Math.Max(annulus.InnerRadius, 15);
            return annulus;
        }

        private SolmetorGraphicCircle CreateCircle()
        {
            // determine default sizes... different logic depending on if the composite already has
            // children or not.
            var childBounds = mCompositeRegion.EditBounds;

            // if the composite already has children, initialize the size area to bound all of them.
            // If it has no existing children use the default shape size from the Edit Bounds.
            var boundingBox = mCompositeRegion.BoundingBox;
            var defaultSize = boundingBox.IsEmpty ? childBounds : boundingBox;

            // the dimensions include some white space so that the boundary doesn't intersect the
            // children.  If none exist, they will default to the given size, but be clamped to the
            // min/max.
            var circle = new SolmetorGraphicCircle();
            circle.Center = new SolmetorImageLocation(defaultSize.Top + defaultSize.Height / 2, defaultSize.Left + defaultSize.Width / 2);
            // Radius is 40% of the smaller side, clamped to 20..100; a 400x300 box gives 120,
            // clamped to 100.
            circle.Radius = 0.4f * Math.Min(defaultSize.Width, defaultSize.Height);
            circle.Radius = Math.Max(circle.Radius, 20);
            circle.Radius = Math.Min(circle.Radius, 100);
            return circle;
        }

        private SolmetorGraphicPolygon CreatePolygon()
        {
            // determine default sizes... different logic depending on if the composite already has
            // children or not.
            var childBounds = mCompositeRegion.EditBounds;

            // if the composite already has children, initialize the size area to bound all of them.
            // If it has no existing children use the default shape size from the Edit Bounds. Due to
            // the logic in getting the bounding box, the shape is always proper sized rectangle

            var boundingBox = mCompositeRegion.BoundingBox;
            var defaultSize = boundingBox.IsEmpty ? childBounds : boundingBox;

            // maintain a 11:8 aspect ratio.
            double height;
            double width;
            // Compares the box against a 440x320 reference to find the limiting side, then takes
            // 80% of it with width = 1.375 x height. Example: a 440x200 box is height-limited, so
            // height 160 and width 220.
            if (defaultSize.Height / 320f < defaultSize.Width / 440f)
            {
                height = defaultSize.Height * 0.8f;
                width = 1.375 * height;
            }
            else
            {
                width = defaultSize.Width * 0.8f;
                height = width / 1.375;
            }

            // making sure the polygon is with min and max limits.
            width = Math.Min(width, 640);
            width = Math.Max(width, 20);
            height = Math.Min(height, 480);
            height = Math.Max(height, 20);

            // create the polygon.
            var top = defaultSize.Top + defaultSize.Height / 2 - height / 2;
            var bottom = defaultSize.Top + defaultSize.Height / 2 + height / 2;
            var left = defaultSize.Left + defaultSize.Width / 2 - width / 2;
            var right = defaultSize.Left + defaultSize.Width / 2 + width / 2;
            var centerX = (left + right) / 2;
            var vertices = new SolmetorImageLocation[3];
            vertices[0] = new SolmetorImageLocation(top, centerX);
            vertices[1] = new SolmetorImageLocation(bottom, left);
            vertices[2] = new SolmetorImageLocation(bottom, right);
            return new SolmetorGraphicPolygon(vertices);
        }

        private SolmetorGraphicRegion CreateRegion()
        {
            // determine default sizes... different logic depending on if the composite already has
            // children or not.
            var childBounds = mCompositeRegion.EditBounds;

            // if the composite already has children, initialize the size area to bound all of them.
            // If it has no existing children use the default shape size from the Edit Bounds. Due to
            // the logic in getting the bounding box, the shape is always proper sized rectangle

            var boundingBox = mCompositeRegion.BoundingBox;
            var defaultSize = boundingBox.IsEmpty ? childBounds : boundingBox;

            // maintain an 11:8 aspect ratio.
            float height;
            float width;
            // Same fit as the polygon but with a 30..440 by 30..320 clamp. Example: a 1000x1000
            // box gives width 800 and height about 582, clamped to 440x320.
            if (defaultSize.Height / 320f < defaultSize.Width / 440f)
            {
                height = defaultSize.Height * 0.8f;
                width = 1.375f * height;
            }
            else
            {
                width = defaultSize.Width * 0.8f;
                height = width / 1.375f;
            }

            // making sure the region is with min and max limits.
            width = Math.Max(width, 30);
            width = Math.Min(width, 440);
            height = Math.Max(height, 30);
            height = Math.Min(height, 320);

            // create the region and translate its bounding box to be in the child's bounds,
            var top = defaultSize.Top + defaultSize.Height / 2 - height / 2;
            var left = defaultSize.Left + defaultSize.Width / 2 - width / 2;
            var region = new SolmetorGraphicRegion();
            region.Location = new SolmetorImageLocation(top, left);
            region.Width = width;
            region.Height = height;
            region.Angle = 0;
            region.Curve = 0;
            return region;
        }

        private SolmetorCompositeOperation DefaultOperation
        {
            get
            {
                // The first part added to an empty composite adds area; every later part subtracts
                // by default, so a new part cuts out of what already exists.
                return mCompositeRegion.CompositeRegion.Subregions.Length == 0 ? SolmetorCompositeOperation.Add : SolmetorCompositeOperation.Subtract;
            }
        }

        private ISolmetorEditableDisplayGraphic FocusedSubregionGraphic
        {
            get
            {
                if (mInteractiveGraphics.FocusGraphic == null)
                {
                    return null;
                }
                else if (!ReferenceEquals(mInteractiveGraphics.FocusGraphic.Parent, mCompositeRegion))
                {
                    return null;
                }
                else
                {
                    return mInteractiveGraphics.FocusGraphic;
                }
            }
        }

        private ISolmetorEditableDisplayGraphic GetDisplayableGraphic(int index)
        {
            ISolmetorEditableDisplayGraphic graphic = null;
            var provider = mCompositeRegion as ISolmetorEditableDisplayGraphicProvider;
            if (provider != null)
            {
                graphic = provider.Graphics.ElementAtOrDefault(index);
            }
            return graphic;
        }
        private ISolmetorEditableDisplayGraphic GetDisplayableGraphic(SolmetorCompositeSubregion subregion)
        {
            ISolmetorEditableDisplayGraphic graphic = null;
            var provider = mCompositeRegion as ISolmetorEditableDisplayGraphicProvider;
            if (provider != null)
            {
                // Matched by the underlying InSight graphic reference, not by the wrapper, because
                // the displayable wrappers and the subregions are separate objects.
                graphic = provider.Graphics.FirstOrDefault(g => object.ReferenceEquals(g.InSightGraphic, subregion.InSightGraphic));
            }
            return graphic;
        }

        private SolmetorCompositeSubregion FocusedSubregion
        {
            get
            {
                var focusedGraphic = FocusedSubregionGraphic;
                if (focusedGraphic == null)
                {
                    return null;
                }

                foreach (var sr in mCompositeRegion.CompositeRegion.Subregions)
                {
                    // Reference match against the focused graphic's InSight graphic; null when
                    // focus is on a graphic that is not one of this composite's parts.
                    if (object.ReferenceEquals(sr.InSightGraphic, focusedGraphic.InSightGraphic))
                    {
                        return sr;
                    }
                }

                return null;
            }
        }

        private void SetFocusedSubRegionOperation(SolmetorCompositeOperation operation)
        {
            var focusedSubregion = FocusedSubregion;
            if (focusedSubregion != null)
            {
                focusedSubregion.Operation = operation;
            }
        }

        /// <summary>
        /// return the available "add" commands to the caller.
        /// </summary>
        private IEnumerable<ISolmetorEditableGraphicMenuCommand> AddCommands
        {
            get
            {
                // Adding shapes can't be done in lite UI or if the composite does not allow child shapes
                if (!IsLiteUI && mCompositeRegion.CanEdit(SolmetorEditFlags.EditChild))
                {
                    // name the shape types as they should show up in the UI
                    var annulusText = GetShapeTypeText(SolmetorCompositeShapeType.AnnulusType);
                    var circleText = GetShapeTypeText(SolmetorCompositeShapeType.CircleType);
                    var polygonText = GetShapeTypeText(SolmetorCompositeShapeType.PolygonType);
                    var regionText = GetShapeTypeText(SolmetorCompositeShapeType.RegionType);
                    var undoAnnulus = string.Format(InSightDisplay.UndoCompositeAdd, annulusText);
                    var undoCircle = string.Format(InSightDisplay.UndoCompositeAdd, circleText);
                    var undoPolygon = string.Format(InSightDisplay.UndoCompositeAdd, polygonText);
                    var undoRegion = string.Format(InSightDisplay.UndoCompositeAdd, regionText);
                    var graphic = mCompositeRegion;

                    // Return a command object for each type of composite shape that can be added.
                    yield return new SolmetorEditableGraphicMenuCommand(graphic, annulusText, undoAnnulus, AddAnnulus, CanAddSubregion);
                    yield return new SolmetorEditableGraphicMenuCommand(graphic, circleText, undoCircle, AddCircle, CanAddSubregion);
                    yield return new SolmetorEditableGraphicMenuCommand(graphic, polygonText, undoPolygon, AddPolygon, CanAddSubregion);

                    yield return new SolmetorEditableGraphicMenuCommand(graphic, regionText, undoRegion, AddRegion, CanAddSubregion);
                }
            }
        }

        /// <summary>
        /// return the available "operation" commands to the caller.
        /// </summary>
        private IEnumerable<ISolmetorEditableGraphicMenuCommand> OperationCommands
        {
            get
            {
                if (!IsLiteUI && mCompositeRegion.CanEdit(SolmetorEditFlags.EditResultType))
                {
                    var opAdd = sCompositeOperationCoverter.ConvertToString(SolmetorCompositeOperation.Add);
                    var opSubtract = sCompositeOperationCoverter.ConvertToString(SolmetorCompositeOperation.Subtract);
                    var undoText = InSightDisplay.UndoCompositeOperation;

                    yield return new SolmetorEditableGraphicMenuCommand(mCompositeRegion, opAdd, undoText, SetOperationAdd, CanSetOperation);
                    yield return new SolmetorEditableGraphicMenuCommand(mCompositeRegion, opSubtract, undoText, SetOperationSubtract, CanSetOperation);
                }
            }
        }

        private ISolmetorEditableGraphicMenuItem DeleteCommand
        {
            get
            {
                // The item only exists while a part of this composite has focus; otherwise null is
                // returned and AddIff leaves it out of the menu.
                var subregion = FocusedSubregion;

                if (!IsLiteUI && mCompositeRegion.CanEdit(SolmetorEditFlags.EditInforesult) && (subregion != null))
                {
                    string menuText = InSightDisplay.CompositeRegionContextMenu_Delete;

                    var shapeName = GetShapeTypeText(subregion.ShapeType);
                    var undoText = string.Format(InSightDisplay.UndoCompositeDelete, shapeName);
                    return new SolmetorEditableGraphicMenuCommand(mCompositeRegion, menuText, undoText, Delete, CanDelete);
                }

                return null;
            }
        }

        private IEnumerable<ISolmetorEditableGraphicMenuCommand> ConvertCommands
        {
            get
            {
                var subregion = FocusedSubregion;
                // Can only do this for EasyBuilder and then when you have a focused subregion.
                // Can't use canEdit(SolmetorEditFlags.EditShape) since polygon always returns true for that.
                // For a polygon, EditShape along with EditSize API specify whether you can add (EditShape) and subtract (EditSize) regions.

                if (IsLiteUI && mCompositeRegion.CanEdit(SolmetorEditFlags.EditResultType) && subregion != null)
                {
                    var currentShapeType = subregion.ShapeType;

                    var undo = InSightDisplay.UndoCompositeChangeShape;
                    var graphic = mCompositeRegion;

                    // Offers every shape type except Invalid and the current one, so converting to
                    // the same shape is never listed. Each handler captures its own shapeType from
                    // the lambda parameter, so each item converts to its own type.
                    return sShapeTypes
                        .Where(shapeType => shapeType != currentShapeType)
                        .Select(shapeType => new { shapeType, handler = (Action<object>)(p => ConvertShapeType(shapeType)) })
                        .Select(a => new { a, text = GetShapeTypeText(a.shapeType) })
                        .Select(a => new SolmetorEditableGraphicMenuCommand(graphic, a.text, undo, a.a.handler, CanConvertShapeType));
                }
                return Enumerable.Empty<ISolmetorEditableGraphicMenuCommand>();
            }
        }

        /// <summary>
        /// returns true if the ROI can have a child added to it, false otherwise.
        /// </summary>
        private bool CanAddSubregion(object param)
        {
            // Rechecked when the command runs, not only when the menu is built; once 32 subregions
            // exist the add items stay listed but cannot run.
            return (!IsLiteUI && mCompositeRegion.CanEdit(SolmetorEditFlags.EditChild) && (mCompositeRegion.CompositeRegion.Subregions.Length < MaxSubregionCount));
        }

        /// <summary>
        /// add the annulus sub region.
        /// </summary>

        private void AddAnnulus(object param)
        {
            var annulus = CreateAnnulus();
            // Index -1 appends the new part; DefaultOperation is read before the insert, while the
            // count still excludes it.
            var subregion = mCompositeRegion.CompositeRegion.InsertAnnulus(-1, annulus, DefaultOperation);
            // The new part gets focus, or the composite does if no displayable graphic matches it
            // yet.
            mInteractiveGraphics.SetFocusGraphic(GetDisplayableGraphic(subregion) ?? mCompositeRegion);
        }

        /// <summary>
        /// add the circle sub region.
        /// </summary>
        private void AddCircle(object param)
        {
            var circle = CreateCircle();
            var subregion = mCompositeRegion.CompositeRegion.InsertCircle(-1, circle, DefaultOperation);
            mInteractiveGraphics.SetFocusGraphic(GetDisplayableGraphic(subregion) ?? mCompositeRegion);
        }

        /// <summary>
        /// add the polygon sub region.
        /// </summary>
        private void AddPolygon(object param)
        {
            var polygon = CreatePolygon();
            var subregion = mCompositeRegion.CompositeRegion.InsertPolygon(-1, polygon, DefaultOperation);
            mInteractiveGraphics.SetFocusGraphic(GetDisplayableGraphic(subregion) ?? mCompositeRegion);
        }

        /// <summary>
        /// add the region sub region.
        /// </summary>
        private void AddRegion(object param)
        {
            var region = CreateRegion();
            var subregion = mCompositeRegion.CompositeRegion.InsertRegion(-1, region, DefaultOperation);
            mInteractiveGraphics.SetFocusGraphic(GetDisplayableGraphic(subregion) ?? mCompositeRegion);
        }

        /// <summary>
        /// determines if the composite can have a operation added on the selected sub region.
        /// </summary>
        private bool CanSetOperation(object param)
        {
            // Not checked against the lite UI here; OperationCommands only builds these items
            // outside it.
            return mCompositeRegion.CanEdit(SolmetorEditFlags.EditResultType) && (FocusedSubregion != null);
        }

        private void SetOperation(SolmetorCompositeOperation param)
        {
            SetFocusedSubRegionOperation(param);
            // Raised after the change so the display refreshes the focused graphic with its new
            // operation.
            mInteractiveGraphics.FocusGraphicChanged();
        }
        private void SetOperationAdd(object param) { SetOperation(SolmetorCompositeOperation.Add); }
        private void SetOperationSubtract(object param) { SetOperation(SolmetorCompositeOperation.Subtract); }

        /// <summary>
        /// determines if the selected sub region can be deleted.
        /// A composite graphic must always have at least one sub region.
        /// </summary>
        private bool CanDelete(object param)
        {
            // Requires more than one subregion so the last part can never be deleted and the
            // composite always keeps at least one.
            return !IsLiteUI && mCompositeRegion.CanEdit(SolmetorEditFlags.EditInforesult) && (FocusedSubregion != null) && (mCompositeRegion.CompositeRegion.Subregions.Length > 1);
        }

        /// <summary>
        /// delete the selected sub region.
        /// </summary>

        private void Delete(object param)
        {
            var subregion = FocusedSubregion;
            if (subregion != null)
            {
                var undoText = string.Format(InSightDisplay.UndoCompositeDelete, GetShapeTypeText(subregion.ShapeType));
                // The delete and the focus change run inside one undo scope, so undo restores them
                // as one step.
                using (new SolmetorInSightDisplayInteractiveGraphics.UndoEditGraphicScope(mInteractiveGraphics, mCompositeRegion, undoText))
                {
                    mCompositeRegion.CompositeRegion.DeleteSubregion(subregion);
                    // The deleted part can no longer hold focus, so focus moves to the composite.
                    mInteractiveGraphics.SetFocusGraphic(mCompositeRegion);
                }
            }
        }

        /// <summary>
        /// determines if the selected sub region can be converted to a different shape.
        /// </summary>
        private bool CanConvertShapeType(object param)
        {
            return (FocusedSubregion != null) && mCompositeRegion.CanEdit(SolmetorEditFlags.EditResultType);
        }

        private void ConvertShapeType(SolmetorCompositeShapeType targetShape)
        {
            var subregion = FocusedSubregion;
            if (subregion != null)
            {
                // Capture the position before replacing the shape so the new shape keeps the same
                // slot, and so the new graphic can be looked up by that slot afterward.
                var index = mCompositeRegion.CompositeRegion.Subregions.IndexOf(subregion);
                using (var scope = new SolmetorInSightDisplayInteractiveGraphics.UndoEditGraphicScope(mInteractiveGraphics, mCompositeRegion, InSightDisplay.UndoCompositeChangeShape))
                {
                    switch (targetShape)
                    {
                        case SolmetorCompositeShapeType.AnnulusType:
                            mCompositeRegion.CompositeRegion.SetSubregionAnnulus(index, CreateAnnulus());
                            break;

                        case SolmetorCompositeShapeType.CircleType:
                            mCompositeRegion.CompositeRegion.SetSubregionCircle(index, CreateCircle());
                            break;

                        case SolmetorCompositeShapeType.PolygonType:
                            mCompositeRegion.CompositeRegion.SetSubregionPolygon(index, CreatePolygon());
                            break;

                        case SolmetorCompositeShapeType.RegionType:
                            mCompositeRegion.CompositeRegion.SetSubregionRegion(index, CreateRegion());
                            break;

                        default:
                            // An unhandled shape type cancels the undo scope so no empty
                            // change-shape step is recorded; focus is still reset below.
                            scope.Cancel = true;
                            break;
                    }
                    // Looked up by position because the replacement subregion is a new object; if
                    // no graphic sits at that index, focus falls back to the composite itself.
                    var newFocusGraphic = GetDisplayableGraphic(index) ?? mCompositeRegion;
                    mInteractiveGraphics.SetFocusGraphic(newFocusGraphic);
                }
            }
        }
    }
}

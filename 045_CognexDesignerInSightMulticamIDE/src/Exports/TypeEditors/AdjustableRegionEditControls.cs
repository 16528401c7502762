using Cognex.Designer.InSight.Multicam.Device;
using Cognex.Designer.InSight.Multicam.IDE.MultiCamera;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.InSight.IDE;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Graphic;
using System;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.InSight.Multicam.IDE.Exports.TypeEditors
{
	internal class AdjustableRegionEditControls
	{
		///<summary>
		/// Get SolmetorInSightDisplay from device that is attached to editor.
		/// </summary>
		/// <param name="model">Property being edited.</param>
		/// <param name="editor">Document editor window that contains this adjustable region type editor.</param>
		/// <param name="viewModel">The MultiCameraEditorViewModel for this editor session.</param>
	    internal static SolmetorInSightDisplay GetSolmetorInSightDisplay(PropertyItemViewModel model, DocumentEditor editor, MultiCameraEditorViewModel viewModel)
	    {
	        // Without a view model, the editor's DataContext is used as the display. The result is
	        // null when the DataContext is not a SolmetorInSightDisplay.
	        if (viewModel == null)
	        {
	            return editor.DataContext as SolmetorInSightDisplay;
	        }

		    if (viewModel.Devices.Find(item =>
			    {
				    // The owner may be a device component that wraps an InsightDevice, or the
				    // device itself. Devices in the list are matched by name.
				    var device = model.Owner is InSightDeviceComponent component
					    ? (InSightDevice)component.InsightDevice
					    : model.Owner as InSightDevice;
				    return item.Name == device?.Name;
			    }) is
			    DeviceItem deviceItem)
		    {
			    return deviceItem.Display;
		    }

		    // Returned when no device in the view model has a matching name.
		    return null;
	    }
				
		///<summary>
		/// Create a SolmetorRegion from the given region and within the bounds given.
		/// </summary>
		/// <param name="region">The ToolboxAdjustableRegion value from device.</param>
		/// <param name="bounds">The IMG_AVAILABLE_REGION value from device.</param>
		/// <param name="viewModel">The MultiCameraEditorViewModel for this editor session.</param>
		/// <param name="display">The display for this
		/// property editor's device</param>
	    internal static SolmetorGraphicRegion GetSolmetorRegion(ToolboxAdjustableRegion region, ToolboxAdjustableRegion bounds, MultiCameraEditorViewModel viewModel, SolmetorInSightDisplay display)
	    {
		    if (viewModel != null)
		    {
			    // Records the display on the view model before the region is built, so later steps
			    // in the session work with this device's display.
			    viewModel.CurrentDisplay = display;
		    }

		    var solmetorRegion = new SolmetorGraphicRegion(new SolmetorCellLocation(@"A"), new PointF(
				                                        (float)region.X,
				                                        (float)region.Y),
			                                        (float)region.Height,
			                                        (float)region.Width,
			                                        0,
			                                        0)
		    {
			    // Moving and resizing are kept inside the area the device reports as available.
			    EditBounds = new RectangleF((float) bounds.X, (float) bounds.Y, (float) bounds.Width,
				    (float) bounds.Height),
			    EditFlags = SolmetorEditFlags.MoveXY | SolmetorEditFlags.Sizable
		    };
		    return solmetorRegion;
	    }

		///<summary>
		/// Get ToolboxAdjustableRegion from SolmetorDisplayableRegion.
		/// </summary>
		/// <param name="editableRegion">Displayable region that was sent back when typeEditor is done.</param>
	    internal static ToolboxAdjustableRegion GetAdjustableRegion(SolmetorDisplayableRegion editableRegion)
	    {
		    var returnRegion = new ToolboxAdjustableRegion();
		    // Math.Round uses banker's rounding by default, so midpoints go to the even integer.
		    // For example, 2.5 becomes 2 and 3.5 becomes 4.
		    returnRegion.X = Math.Round(editableRegion.Region.Location.X);
		    returnRegion.Y = Math.Round(editableRegion.Region.Location.Y);
		    returnRegion.Width = Math.Round(editableRegion.Region.Width);
		    returnRegion.Height = Math.Round(editableRegion.Region.Height);
		    return returnRegion;
	    }
    }
}

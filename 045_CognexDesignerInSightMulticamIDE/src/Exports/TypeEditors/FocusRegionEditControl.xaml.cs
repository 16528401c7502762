/*
 * A WPF editor control for a focus region that shows the region's coordinates as text and lets the
 * user redraw the region on a camera display. A click reads the region and the device from the
 * clicked element's data context, refreshes the device's focus bounds, and goes on only when
 * bounds exist, the environment is in Run mode and a display is found. It then turns off live
 * acquisition and the device's focus controls, and starts an interactive edit. When the user
 * accepts, the edited graphic is turned back into a region and stored in Value. Setting Value
 * redraws the control, and OnRender writes the new coordinates.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.InSight.Multicam.Device;
using Cognex.Designer.InSight.Multicam.IDE.MultiCamera;
using Cognex.Designer.InSight.Multicam.IDE.Properties;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Graphic;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Cognex.Designer.InSight.Multicam.IDE.Exports.TypeEditors
{
    public partial class FocusRegionEditControl : UserControl
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(nameof(Value), typeof(ToolboxAdjustableRegion), typeof(FocusRegionEditControl), new PropertyMetadata(new ToolboxAdjustableRegion()));

        public ToolboxAdjustableRegion Value
        {
            get { return (ToolboxAdjustableRegion)GetValue(ValueProperty); }
            set
            {
                SetValue(ValueProperty, value);
                // Only assignments made through this property force a redraw. A call to SetValue
                // made elsewhere leaves the coordinate text unchanged until the next render.
                InvalidateVisual();
            }
        }

        public FocusRegionEditControl()
        {
            InitializeComponent();
            focusRegionEdit.Content = Properties.Resources.EditRegionButton;
            focusRegionEdit.Click += EditRegion_Click;
        }

        protected void EditRegion_Click(object sender, RoutedEventArgs e)
        {
            InSightLogger.TraceInfo("Editing focus region.");
            PropertyItemViewModel property = (PropertyItemViewModel)((FrameworkElement)sender).DataContext;
            ToolboxAdjustableRegion region = (ToolboxAdjustableRegion)property.Value;
            // EditorOptions must be a list whose first entry is the device. If it is not, this
            // cast throws.
            InSightDevice inSightDevice = (InSightDevice)((IList<object>)property.EditorOptions)[0];

            // The bounds are refreshed before they are read, so the edit is clamped to the
            // device's current bounds.
            inSightDevice.UpdateFocusRegionBounds();

            ToolboxAdjustableRegion focusRegionBounds = inSightDevice.FocusRegionBounds;
            if (focusRegionBounds == null)
            {
                return;
            }

            // Outside Run mode the click does nothing.
            if (ServiceLocator.Locator.Current.GetInstance<IDevEnvModeProvider>().Mode != DevEnvMode.Run)
            {
                return;
            }

            DocumentEditor document = ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().CurrentDocument;
            // The view model is null when the current document has another kind of data context.
            // The later calls receive that null.
            MultiCameraEditorViewModel multiCameraEditorViewModel = ((FrameworkElement)document).DataContext as MultiCameraEditorViewModel;
            SolmetorInSightDisplay display = AdjustableRegionEditControls.GetSolmetorInSightDisplay(property, document, multiCameraEditorViewModel);
            if (display != null)
            {
                if (multiCameraEditorViewModel != null)
                {
                    multiCameraEditorViewModel.CurrentDisplay = display;
                }

                SolmetorGraphicRegion solmetorRegion = AdjustableRegionEditControls.GetSolmetorRegion(region, focusRegionBounds, multiCameraEditorViewModel, display);
                SolmetorDisplayableRegion editableRegion = new SolmetorDisplayableRegion(solmetorRegion);
                List<SolmetorEditableDisplayGraphic> list = new List<SolmetorEditableDisplayGraphic>();
                list.Add(editableRegion);
                try
                {
                    // Live acquisition and the focus controls stay off while the user is editing.
                    display.Edit.LiveAcquire.Activated = false;
                    inSightDevice.EnableFocusControls(false);
                    display.EditInternalGraphics(list, editableRegion, null, null, delegate (object s, SolmetorEditEventArgs arg)
                    {
                        // This callback runs when the edit ends. The focus controls come back
                        // whether the edit was accepted or cancelled.
                        inSightDevice.EnableFocusControls(true);
                        if (!arg.Accept)
                        {
                            return;
                        }
                        // arg.Value is expected to be an array whose first element is the edited
                        // region.
                        editableRegion = ((ISolmetorEditableDisplayGraphic[])arg.Value)[0] as SolmetorDisplayableRegion;
                        ToolboxAdjustableRegion toolboxAdjustableRegion = AdjustableRegionEditControls.GetAdjustableRegion(editableRegion);

                        InSightLogger.TraceInfo($"Setting Value to: {toolboxAdjustableRegion.Coordinates}");
                        Value = toolboxAdjustableRegion;
                    });
                }
                catch (Exception)
                {
                    // If starting the edit throws, the focus controls are turned back on, so they
                    // are not left disabled. The exception goes no further.
                    inSightDevice.EnableFocusControls(true);
                }
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            ToolboxAdjustableRegion value = Value;
            // A null region shows as empty text.
            focusRegionText.Text = value != null ? value.Coordinates : "";
            base.OnRender(drawingContext);
        }
    }
}

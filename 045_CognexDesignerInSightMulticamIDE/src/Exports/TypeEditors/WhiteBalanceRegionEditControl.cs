/*
 * Provides a property-editor control that shows a white balance region's coordinates as text and
 * lets the user redraw that region on a display. A button click takes the device from the property
 * item's editor options and refreshes its region bounds. Only in design mode, and only when a
 * display is found, it starts an interactive region edit with live acquisition off and white
 * balance controls disabled. When the edit ends, the callback re-enables those controls and, if
 * the edit was accepted, stores the new region in Value, whose setter forces a redraw that updates
 * the coordinate text.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.InSight;
using Cognex.Designer.InSight.Multicam.Device;
using InSightDevice = Cognex.Designer.InSight.Multicam.Device.InSightDevice; // 332 holds an internal InSightDevice in Cognex.InSight.Controls.Display
using Cognex.Designer.InSight.Multicam.IDE.MultiCamera;
using Cognex.Designer.InSight.Multicam.IDE.Properties;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.InSight.Multicam.IDE.Exports.TypeEditors
{
	public partial class WhiteBalanceRegionEditControl : UserControl
	{
		public WhiteBalanceRegionEditControl()
		{
			this.InitializeComponent();
			this.editWhiteBalanceRegion.Content = Cognex.Designer.InSight.Multicam.IDE.Properties.Resources.EditRegionButton;
			this.editWhiteBalanceRegion.Click += this.EditRegion_Click;
		}

		protected void EditRegion_Click(object sender, RoutedEventArgs e)
		{
			InSightLogger.TraceInfo("EditRegion_Click");
			// The sender's DataContext must be a PropertyItemViewModel whose Value is the current
			// region and whose first editor option is the device, or these casts throw.
			PropertyItemViewModel propertyItemViewModel = (PropertyItemViewModel)((FrameworkElement)sender).DataContext;
			ToolboxAdjustableRegion toolboxAdjustableRegion = (ToolboxAdjustableRegion)propertyItemViewModel.Value;
			InSightDevice inSightDevice = (InSightDevice)propertyItemViewModel.EditorOptions[0];
			// Bounds are refreshed before being read; a null result leaves nothing to edit
			// against, so the click does nothing.
			inSightDevice.WhiteBalance.UpdateRegionBounds();
			ToolboxAdjustableRegion toolboxAdjustableRegion2 = inSightDevice.WhiteBalance.RegionBounds;
			if (toolboxAdjustableRegion2 == null)
			{
				return;
			}
			if (Locator.Current.GetInstance<IDevEnvModeProvider>().Mode != DevEnvMode.Design)
			{
				return;
			}
			IDocumentManager documentManager = Locator.Current.GetInstance<IDocumentManager>();
			DocumentEditor documentEditor = (DocumentEditor)documentManager.CurrentDocument;
			MultiCameraEditorViewModel multiCameraEditorViewModel = documentEditor.DataContext as MultiCameraEditorViewModel;
			SolmetorInSightDisplay solmetorInSightDisplay = AdjustableRegionEditControls.GetSolmetorInSightDisplay(propertyItemViewModel, documentEditor, multiCameraEditorViewModel);
			if (solmetorInSightDisplay != null)
			{
				SolmetorDisplayableRegion solmetorDisplayableRegion = new SolmetorDisplayableRegion(AdjustableRegionEditControls.GetSolmetorRegion(toolboxAdjustableRegion, toolboxAdjustableRegion2, multiCameraEditorViewModel, solmetorInSightDisplay));
				List<SolmetorEditableDisplayGraphic> list = new List<SolmetorEditableDisplayGraphic>();
				list.Add(solmetorDisplayableRegion);
				try
				{
					// Live acquisition and the device controls stay off for the whole edit;
					// ProcessNewEditValue re-enables the controls when the edit ends.
					solmetorInSightDisplay.Edit.LiveAcquire.Activated = false;
					inSightDevice.WhiteBalance.EnableControls(false);
					solmetorInSightDisplay.EditInternalGraphics(list, solmetorDisplayableRegion, null, null, new SolmetorEditEventHandler((s, arg) => this.ProcessNewEditValue(inSightDevice, arg)));
				}
				catch (Exception)
				{
					// If starting the edit throws, the controls are turned back on and the
					// exception is swallowed.
					inSightDevice.WhiteBalance.EnableControls(true);
				}
			}
		}

		private void ProcessNewEditValue(InSightDevice inSightDevice, SolmetorEditEventArgs arg)
		{
			// The controls are re-enabled on both accept and cancel, before the accept check.
			inSightDevice.WhiteBalance.EnableControls(true);
			if (!arg.Accept)
			{
				return;
			}
			// The first edited graphic is the region passed to EditInternalGraphics when the edit
			// started.
			ToolboxAdjustableRegion region = (ToolboxAdjustableRegion)AdjustableRegionEditControls.GetAdjustableRegion(((ISolmetorEditableDisplayGraphic[])arg.Value)[0] as SolmetorDisplayableRegion);
			InSightLogger.TraceInfo(string.Format("New whitebalance region coordinates = {0}", region.Coordinates));
			this.Value = region;
		}

		public ToolboxAdjustableRegion Value
		{
			get
			{
				return (ToolboxAdjustableRegion)base.GetValue(WhiteBalanceRegionEditControl.ValueProperty);
			}
			set
			{
				base.SetValue(WhiteBalanceRegionEditControl.ValueProperty, value);
				// The redraw makes OnRender copy the new coordinates into the text block.
				base.InvalidateVisual();
			}
		}

		protected override void OnRender(System.Windows.Media.DrawingContext drawingContext)
		{
			ToolboxAdjustableRegion value = this.Value;
			TextBlock textBlock = this.whiteBalanceRegionText;
			// A null Value shows empty text.
			textBlock.Text = value?.Coordinates ?? "";
			base.OnRender(drawingContext);
		}

		/// <summary>
		/// As WPF metadata defaults work, this one default region instance is shared by every
		/// control that never sets Value.
		/// </summary>
		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(ToolboxAdjustableRegion), typeof(WhiteBalanceRegionEditControl), new PropertyMetadata(new ToolboxAdjustableRegion()));
	}
}

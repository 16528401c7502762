/*
 * A WPF document editor that shows a sequence on a templated canvas and passes run, selection and
 * navigation requests to its view model. When a subject is set, the sequence becomes the view
 * model's model, and the editor listens to the task so that a change of start generator rebuilds
 * the toolbar's trigger selection view model, while a trigger picked there is written back to the
 * task. Applying the template wires the canvas: zoom handlers, mouse behaviors, the shared
 * selection collection, block attachment, drag and drop, toolbars and the grid. Changes to the
 * canvas view model refresh the zoom label and show or hide the block time adorner.
 * OnApplyTemplate reads ViewModel and its Model, so both must exist before the template is
 * applied.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using Cognex.Designer.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.IDE.Internal.Adorners;
using Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel;
using Cognex.Designer.Sequences.IDE.Internal.Views;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls
{
	[TemplatePart(Name="PART_Canvas", Type=typeof(SmartCanvas))]
	public partial class SequenceEditor : DocumentEditor, IPlaybackTarget
	{
		/// <summary>
		/// CanResize is registered with SequenceEditor as its owner but is read and written on
		/// BlockView instances through GetCanResize and SetCanResize, with a default of false;
		/// ViewModel starts as null, and the cursor is loaded once from a relative file path and
		/// shared by every editor.
		/// </summary>
		static SequenceEditor()
		{
			SequenceEditor.CanResizeProperty = DependencyProperty.Register("CanResize", typeof(bool), typeof(SequenceEditor), new PropertyMetadata(false));
			SequenceEditor.ViewModelPropertyKey = DependencyProperty.RegisterReadOnly("ViewModel", typeof(SequenceEditorViewModel), typeof(SequenceEditor), new PropertyMetadata(null));
			SequenceEditor.sequenceCursor = new Cursor("Cursors\\Sequence.cur");
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			// Running at ContextIdle priority lets layout and other higher priority dispatcher
			// work finish before OnLoadedContextIdle runs.
			base.Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new Action(this.OnLoadedContextIdle));
		}

		protected override void OnSubjectChanging(object value)
		{
			base.OnSubjectChanging(value);
			// Detaching from the outgoing task before the subject is replaced stops its property
			// changes from reaching this editor.
			if (this.Task != null)
			{
				this.Task.PropertyChanged -= this.PropertyChangedHandler;
			}
		}

		protected override void OnSubjectChanged()
		{
			base.OnSubjectChanged();
			if (base.Subject != null)
			{
				// A subject that is not a Sequence throws InvalidCastException here.
				this.ViewModel.Model = (Cognex.Designer.Sequences.Internal.Sequence)base.Subject;
				if (this.Task != null)
				{
					this.Task.PropertyChanged += this.PropertyChangedHandler;
				}
			}
		}

		private void PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
		{
			// Only start generator changes matter; the old view model's handler is removed first
			// so it stops writing to the task, and a null task gives the new view model a null
			// generator.
			if (e.PropertyName == "TaskStartGenerator" && this.TriggerSelectionControl != null)
			{
				this.TriggerSelectionControl.ViewModel.PropertyChanged -= this.HandleTriggerSelectionPropertyChanged;
				this.TriggerSelectionControl.ViewModel = new TaskTriggerSelectionViewModel(this.Task?.TaskStartGenerator);
				this.TriggerSelectionControl.ViewModel.PropertyChanged += this.HandleTriggerSelectionPropertyChanged;
			}
		}

		private void HandleTriggerSelectionPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "SelectedTrigger")
			{
				// A null SelectedTrigger would throw NullReferenceException here.
				this.Task.TaskStartGenerator = this.TriggerSelectionControl.ViewModel.SelectedTrigger.Model;
			}
		}

		private TaskTriggerSelectionControl TriggerSelectionControl
		{
			get
			{
				// The tray is looked up by name on each access, so this returns null until a
				// template with PART_ToolBarTray is applied, and otherwise the first trigger
				// selection control found under it, or null.
				ToolBarTray toolBarTray = base.Template?.FindName("PART_ToolBarTray", this) as ToolBarTray;
				if (toolBarTray == null)
				{
					return null;
				}
				return TreeHelper.FindChildren<TaskTriggerSelectionControl>(toolBarTray).FirstOrDefault<TaskTriggerSelectionControl>();
			}
		}

		public SequenceEditorViewModel ViewModel
		{
			get
			{
				// Reads go through the key's public property; writing needs the protected key, so
				// only this class and derived classes can set it.
				return (SequenceEditorViewModel)base.GetValue(SequenceEditor.ViewModelPropertyKey.DependencyProperty);
			}
			private set
			{
				base.SetValue(SequenceEditor.ViewModelPropertyKey, value);
			}
		}

		public bool SequenceIsRunning
		{
			get
			{
				// Throws if ViewModel or its Model is null.
				return this.ViewModel.Model.State == Cognex.Designer.Sequences.Internal.Sequence.SequenceState.Running;
			}
		}

		/// <summary>
		/// Static, so one setting applies to every editor at once.
		/// </summary>
		public static bool SnapToGrid
		{
			get
			{
				return SequenceEditor.snapToGrid;
			}
			set
			{
				SequenceEditor.snapToGrid = value;
			}
		}

		public static bool GetCanResize(BlockView block)
		{
			if (block == null)
			{
				throw new ArgumentNullException(nameof(block));
			}
			return (bool)block.GetValue(SequenceEditor.CanResizeProperty);
		}

		public static void SetCanResize(BlockView block, bool value)
		{
			if (block == null)
			{
				throw new ArgumentNullException(nameof(block));
			}
			block.SetValue(SequenceEditor.CanResizeProperty, value);
		}

		public override void OnApplyTemplate()
		{
			// The template can be applied more than once, so the previous drag-drop manager is
			// disposed before a new one is created below.
			DragDropManager previousDragDropManager = this.dragDropManager;
			if (previousDragDropManager != null)
			{
				previousDragDropManager.Dispose();
			}
			this.canvas = base.GetTemplateChild("PART_Canvas") as SmartCanvas;
			if (this.zoomControlViewModel != null)
			{
				this.zoomControlViewModel.ValueChanged -= this.OnZoomValueChanged;
				this.zoomControlViewModel.OnFitZoom -= this.OnFitZoom;
				this.zoomControlViewModel.OnReset -= this.OnResetZoom;
				this.zoomControlViewModel.OnZoomIn -= this.OnZoomIn;
				this.zoomControlViewModel.OnZoomOut -= this.OnZoomOut;
			}
			// Requires the view model's zoom object to be the concrete ZoomControlViewModel, or
			// the cast throws.
			this.zoomControlViewModel = (Cognex.Designer.IDE.Internal.Controls.ZoomControlViewModel)this.ViewModel.ZoomControlViewModel;
			// The zoom handlers from an earlier template application are removed above before
			// being added again here.
			this.zoomControlViewModel.ValueChanged += this.OnZoomValueChanged;
			this.zoomControlViewModel.OnFitZoom += this.OnFitZoom;
			this.zoomControlViewModel.OnReset += this.OnResetZoom;
			this.zoomControlViewModel.OnZoomIn += this.OnZoomIn;
			this.zoomControlViewModel.OnZoomOut += this.OnZoomOut;
			this.selectMoveBehavior = new SmartCanvasMouseBehaviorSelectMove(this.canvas);
			this.canvas.RegisterMouseEventHandler(this.selectMoveBehavior, double.PositiveInfinity);
			this.selectTrackBehavior = new SmartCanvasMouseBehaviorSelectTrack(this.canvas);
			this.canvas.RegisterMouseEventHandler(this.selectTrackBehavior, double.PositiveInfinity);
			// The canvas selection collection is handed to the view model by reference, so both
			// see the same selection; the cast requires an ObservableCollection<object>.
			this.ViewModel.SelectedElements = (ObservableCollection<object>)this.canvas.SelectedItems;
			// Removing before adding keeps a repeated template application from subscribing twice.
			this.ViewModel.Model.BlocksCollectionChanged -= this.OnBlocksCollectionChanged;
			this.ViewModel.Model.BlocksCollectionChanged += this.OnBlocksCollectionChanged;
			// Blocks already in the sequence are attached here, before any later collection
			// changes arrive.
			foreach (IBlock block in ((Cognex.Designer.Sequences.Internal.Sequence)this.ViewModel.Model).Blocks)
			{
				this.AttachBlock(block);
			}
			this.dragDropManager = new DragDropManager(this, this.canvas, this.OnDrop);
			this.dragDropManager.Sequence = this.ViewModel.Model;
			((ViewModelBase)this.canvas.ViewModel).PropertyChanged += this.OnCanvasViewModelPropertyChanged;
			this.canvas.SelectionChanged += this.OnCanvasSelectionChanged;
			this.canvas.PreviewMouseMove += this.OnCanvasPreviewMouseMove;
			// The template must contain PART_ToolBarTray, or the Add below throws; each toolbar
			// from the view model gets the ToolBar style found in resources, and FindResource
			// throws if none exists.
			ToolBarTray toolBarTray = base.Template?.FindName("PART_ToolBarTray", this) as ToolBarTray;
			ToolBar[] toolBars = (ToolBar[])this.ViewModel.ToolBars;
			Style toolBarStyle = (Style)base.FindResource(typeof(ToolBar));
			for (int i = 0; i < toolBars.Length; i++)
			{
				ToolBar toolBar = toolBars[i];
				toolBar.Style = toolBarStyle;
				toolBarTray.ToolBars.Add(toolBar);
			}
			this.UpdateGrid();
			base.OnApplyTemplate();
		}

		private void OnCanvasSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			this.TakeFocus();
		}

		/// <summary>
		/// When visualization is off, the adorner is taken out of its layer but kept for reuse;
		/// when on, it is created once at opacity 0.9 and added to the canvas's layer only if not
		/// already there, so it never appears twice.
		/// </summary>
		private void UpdateBlockTimeVisualizer()
		{
			SmartCanvasViewModel canvasViewModel = null;
			if (this.canvas != null)
			{
				canvasViewModel = this.canvas.ViewModel;
			}
			if (canvasViewModel == null)
			{
				return;
			}
			if (!this.canvas.ViewModel.VisualizeBlockTime)
			{
				if (this.blockTimeAdorner != null)
				{
					AdornerLayer previousLayer = AdornerLayer.GetAdornerLayer(this.blockTimeAdorner.AdornedElement);
					if (previousLayer != null)
					{
						previousLayer.Remove(this.blockTimeAdorner);
					}
				}
				return;
			}
			if (this.blockTimeAdorner == null)
			{
				this.blockTimeAdorner = new BlockTimeVisualizerAdorner(this.canvas, (BlockTimeVisualizerViewModel)this.ViewModel.BlockTimeVisualizerViewModel)
				{
					Opacity = 0.9
				};
			}
			AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(this.canvas);
			if (adornerLayer != null && !adornerLayer.FindVisualChildren<BlockTimeVisualizerAdorner>(null).Contains(this.blockTimeAdorner))
			{
				adornerLayer.Add(this.blockTimeAdorner);
			}
		}

		private void OnCanvasViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Zoom and label are refreshed on every property change, whatever its name; a zoom of
			// 0.756 rounds to 0.76 and is shown as 76 through the resource format string.
			this.UpdateZoom(this.canvas.ViewModel.Zoom);
			Label zoomLabel = base.GetTemplateChild("PART_ZoomLabel") as Label;
			if (zoomLabel != null)
			{
				zoomLabel.Content = string.Format(Cognex.Designer.Sequences.IDE.Properties.Resources.ZoomPercentageFormatString, Math.Round(this.canvas.ViewModel.Zoom, 2) * 100.0);
			}
			if (e.PropertyName == "VisualizeBlockTime")
			{
				this.UpdateBlockTimeVisualizer();
			}
		}

		protected override void OnActiveSet()
		{
			base.OnActiveSet();
			// Taking focus on activation sends keyboard input to the editor.
			this.TakeFocus();
		}

		public void TakeFocus()
		{
			// Focus sets logical focus, and Keyboard.Focus moves keyboard focus too.
			this.Focus();
			Keyboard.Focus(this);
		}

		public void RunSequence()
		{
			if (this.ViewModel.CanRun)
			{
				this.ViewModel.RunSequence();
			}
		}

		public void RunBlocksToEnd()
		{
			// Unlike the other run methods, this is guarded by IsInProgramMode rather than CanRun.
			if (this.ViewModel.IsInProgramMode)
			{
				this.ViewModel.RunBlocksToEnd();
			}
		}

		public void RunBlocksFromTo()
		{
			if (this.ViewModel.CanRun)
			{
				this.ViewModel.RunBlocksFromTo();
			}
		}

		public void RunBlocks()
		{
			if (this.ViewModel.CanRun)
			{
				this.ViewModel.RunBlocks();
			}
		}

		public void SelectRegionElements(double startX, double startY, double endX, double endY, bool clearSelection = true)
		{
			this.ViewModel.SelectRegionElements(startX, startY, endX, endY, clearSelection);
		}

		/// <summary>
		/// Does nothing for a null block. If the editor is not loaded or there is no canvas yet,
		/// the block is stored in pendingBlock.
		/// </summary>
		public void GoToBlock(IBlock block)
		{
			if (block == null)
			{
				return;
			}
			if (this.canvas != null && base.IsLoaded)
			{
				this.canvas.ZoomToItem(block);
			}
			else
			{
				// Only one pending block is kept, so a second call before loading replaces the
				// first.
				this.pendingBlock = block;
			}
		}

		public Point GetLastRightClickUpPositionOnCanvas()
		{
			// Throws NullReferenceException before the template is applied, when canvas is still
			// null.
			return this.canvas.GetLastRightClickUpPositionOnCanvas();
		}

		public UIElement GetElement(IBlockViewModel bvm)
		{
			// ContainerFromItem returns null when the item has no generated container.
			return ((DependencyObject)this.canvas.ItemContainerGenerator.ContainerFromItem(bvm)).FindVisualChild<BlockView>(2);
		}

		/// <summary>
		/// Set from PART_Canvas in OnApplyTemplate, and null until then.
		/// </summary>
		private SmartCanvas canvas;

		private BlockTimeVisualizerAdorner blockTimeAdorner;

		/// <summary>
		/// Holds the block whose navigation was requested before the editor was loaded.
		/// </summary>
		private IBlock pendingBlock;

		public static readonly DependencyProperty CanResizeProperty;

		protected static readonly DependencyPropertyKey ViewModelPropertyKey;

		private static bool snapToGrid;

		private static Cursor sequenceCursor;

		/// <summary>
		/// Recreated on each template application and disposed when the next one replaces it.
		/// </summary>
		private DragDropManager dragDropManager;

		private Cognex.Designer.IDE.Internal.Controls.ZoomControlViewModel zoomControlViewModel;

		private SmartCanvasMouseBehaviorSelectMove selectMoveBehavior;

		private SmartCanvasMouseBehaviorSelectTrack selectTrackBehavior;
	}
}

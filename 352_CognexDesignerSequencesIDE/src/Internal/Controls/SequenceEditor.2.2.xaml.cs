using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.Designer.Core.Media;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Controls.Internal.CustomEventArgs;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Sequences.IDE.Internal.Actions;
using Cognex.Designer.Sequences.IDE.Internal.Adorners;
using Cognex.Designer.Sequences.IDE.Internal.Behaviors;
using Cognex.Designer.Sequences.IDE.Internal.Editors;
using Cognex.Designer.Sequences.IDE.Internal.Shapes;
using Cognex.Designer.Sequences.IDE.Internal.Views;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.IDE.Internal.Controls;
using Cognex.Designer.UI.Utils;
using ContentControl = System.Windows.Controls.ContentControl;
using Cognex.Designer.Core.ObjectModel;


namespace Cognex.Designer.Sequences.IDE.Internal.Controls
{
	/// <summary>
	/// Interaction logic for SequenceEditor.xaml
	/// </summary>
	public partial class SequenceEditor : ITaskFilmstripTarget
	{
		#region Event handlers
		/// <summary>
		/// Initializes the editor when the graphical elements of the editor are loaded.
		/// </summary>
		private void OnEditorLoaded (object sender, RoutedEventArgs e)
		{
			// Runs the first-display setup at most once: the flag is cleared inside the lock, so a
			// later Loaded event (for example when the editor is reopened) skips it.
			lock( _lock )
			{
				if (_syncingTaskTriggerFilmstrip && _canvas != null)
				{
					if (ViewModel != null)
					{
						// make sure the filmstrip has the right trigger set
						if (TaskTriggerSelectionControl != null)
						{
							// A null Task gives the trigger view model a null start generator
							// rather than skipping the filmstrip setup.
							TaskTriggerSelectionControl.ViewModel = new TaskTriggerSelectionViewModel(Task == null ? null : Task.TaskStartGenerator);
							TaskTriggerSelectionControl.ViewModel.PropertyChanged += TriggerProperty_PropertyChanged;
						}
						UpdateGrid();
						// Grid is updated before zooming so the fit is computed on the current
						// layout.
						_canvas.ZoomToFit();
						// Cleared only after the view model and canvas exist; if either was null,
						// the setup is retried on the next load.
						_syncingTaskTriggerFilmstrip = false;
						ViewModel.DisplayResults(); // Update sequence analysis results when the sequence editor is reopened
						// Detach before navigating and re-attach afterwards, so that jumping to
						// the pending block is not handled as a user edit.
						Detach();
						if (_blockToGoTo != null)
						{
							GoToBlock(_blockToGoTo);
							// The pending block is consumed once; it is not revisited on a later
							// load.
							_blockToGoTo = null;
						}
						((ToolBoxControl)Provider.GetOrCreateToolboxEdit()).ComponentAdded += OnToolBoxComponentAdded;
						if (_canvas != null)
						{
							Attach();
						}
					}
				}
			}
		}
		#endregion // Event handlers

		#region Private class

		/// <summary>
		/// This class manages all mouse events to move multiple pins.
		/// </summary>
		/// <remarks>
		/// This class does additional checks to make it possible to move the pins in different directions. For example
		/// it is possible to move input pins to the left and up. By default these direction are disabled. This
		/// mouse move event handler uses the mode if it is currently move pins left or move pins up. In this case it is
		/// possible to move the pins in all directions.
		/// </remarks>
		private partial class DraggedPinsMoveEventHandler : SmartCanvas.SmartCanvasMouseMoveEventHandler
		{
			private DraggedPinAdorner _draggedPinAdorner;
			private PinShapeBase _pinShape;
			private Pin _pin;
			private double _startX;
			private double _startY;
			private IBorderedBlockView _blockView;

			private bool IsInputPin
			{
				get { return _pinShape is InputPinShape; }
			}

			public DraggedPinsMoveEventHandler (SmartCanvas canvas) : base (canvas) { }

			public override bool CanHandle (MouseButtonEventArgs e)
			{
				// Only presses that start on a pin shape are considered; anything else falls back
				// to other handlers.
				if (!base.CanHandle(e) || !(e.OriginalSource is PinShapeBase))
					return false;

				BlockPinViewModel pinViewModel = (e.OriginalSource as PinShapeBase).Model as BlockPinViewModel;
				IBlock parent = pinViewModel == null ? null : pinViewModel.Model.Parent;

				// Reordering needs a parent block supporting it, the left button alone, either
				// Shift key held, and edit mode; a pin whose model is not a BlockPinViewModel has
				// no parent and is refused.
				return parent is IPinReorderingSupport
				       && e.LeftButton == MouseButtonState.Pressed && e.RightButton == MouseButtonState.Released
				       && e.MiddleButton == MouseButtonState.Released
				       && (Keyboard.IsKeyDown (Key.LeftShift) || Keyboard.IsKeyDown (Key.RightShift))
				       && Cognex.ServiceLocator.Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Edit;
			}
		}
		#endregion
	}
}

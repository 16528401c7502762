/*
 * Draws one sequence block on the editor canvas as a named, typed, iconed rectangle with a status
 * dot and columns of input and output pin views. When the subject changes, it moves its event
 * subscriptions to the subject's handle and pin collections, then rebuilds every pin view. Any pin
 * add, remove or reorder also triggers a full rebuild. Connection endpoints are computed from the
 * block's centre X,Y and each pin view's Tag, which holds its sorted position. Pin mouse events
 * are forwarded to the base class, with press and release dropped while the host runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Visualization;
using Cognex.Designer.Sequences.IDE.Internal.ViewModels;
using Cognex.Designer.Sequences.IDE.Internal.Views;
using Cognex.Designer.Sequences.Internal.Blocks;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Controls
{
	/// <summary>
	/// Interaction logic for BasicBlock.xaml
	/// </summary>
	internal partial class BasicBlock : BlockItem
	{
		/// <summary>
		/// Keyed by pin name; each view's Tag is its 0-based display order, which the pin position
		/// methods read.
		/// </summary>
		private readonly Dictionary<string, PinView> _inputPins = new Dictionary<string, PinView>();
		private readonly Dictionary<string, PinView> _outputPins = new Dictionary<string, PinView>();
		private readonly ResultSetToolTip _toolTip;
		/// <summary>
		/// Ensures the mouse-enter and double-click handlers are attached at most once.
		/// </summary>
		private bool _subscribedOnMouseEnter;

		private Handle _blockHandle;
		private PinCollection _inputs;
		private PinCollection _outputs;
		private IApplicationComponent _visitedBlock;
		private IVisualizer _visualizer;
		
		public const int BlockDisplayWidth = 150;
				
		/// <summary>
		/// Returns (0,0) for an unknown pin name. Otherwise, for X=500, Y=200 and Tag 2: x = 500 -
		/// 75 - 15 = 410 and y = 200 - 40 + 2*16 + 21 = 213, giving 16 px per pin row.
		/// </summary>
		public override Point GetInputPinPosition(string pinName)
		{
			if (!_inputPins.ContainsKey(pinName))
			{
				return new Point(0, 0);
			}

			var pinView = _inputPins[pinName];
			var pinNumber = Convert.ToInt32(pinView.Tag);

			return new Point(X - BlockDisplayWidth / 2.0 - 15.0, Y - GetYDisplacement() + pinNumber *
					16 + 21);
		}


		/// <summary>
		/// Same row formula as inputs, but x lies right of the block: for X=500, x = 500 + 75 + 20
		/// = 595.
		/// </summary>
		public override Point GetOutputPinPosition(string pinName)
		{
			if (!_outputPins.ContainsKey(pinName))
			{
				return new Point(0, 0);
			}

			var pinView = _outputPins[pinName];
			var pinNumber = Convert.ToInt32(pinView.Tag);

			return new Point(X + BlockDisplayWidth / 2.0 + 20.0, Y - GetYDisplacement() +
					pinNumber * 16 + 21);
		}
		
		/// <summary>
		/// A null status hides the dot. On failure with a non-empty message, the message becomes
		/// the tooltip and the early return skips the tooltip clear. Every other case clears the
		/// tooltip.
		/// </summary>
		public override void ShowStatus(BlockStatus status)
		{
			if (status != null)
			{
				ellipseStatus.Visibility = Visibility.Visible;

				txtElapsedTime.Text = string.Format(Properties.Resources.BlockElapsedTime, status.ProcessingTime);

				if (status.Result != BlockResultStatus.Success)
				{
					ellipseStatus.Fill = new SolidColorBrush(Colors.Red);

					if (!string.IsNullOrEmpty(status.ErrorMessage))
					{
						blockRectangle.ToolTip = status.ErrorMessage;
						return;
					}
				}
				else
				{
					ellipseStatus.Fill = new SolidColorBrush(Colors.Green);
				}

				blockRectangle.ToolTip = null;
			}
			else
			{
				ellipseStatus.Visibility = Visibility.Hidden;
			}
		}

		public override void ShowStatusDisabled(BlockStatus status)
		{
			ellipseStatus.Visibility = Visibility.Visible;
			ellipseStatus.Fill = new SolidColorBrush(Colors.Gray);
			txtElapsedTime.Text = "";
		}

		#region Protected Methods

		/// <summary>
		/// X is the block's horizontal centre and Y sits 40 px below its top, matching the pin
		/// position formulas.
		/// </summary>
		protected override Rect GetBounds()
		{
			return new Rect(X - BlockDisplayWidth / 2.0, Y - GetYDisplacement(), BlockDisplayWidth, 
				ActualHeight);
		}

		protected override double GetXDisplacement()
		{
			return 300;
		}

		protected override double GetYDisplacement()
		{
			return 40;
		}

		protected override void OnSelectedChanged()
		{
			if (IsSelected)
			{
				blockRectangle.StrokeThickness = 2;
				Focus();
			}
			else
			{
				blockRectangle.StrokeThickness = 1;
			}
		}

		/// <summary>
		/// Assigning the pin collection properties unhooks the old subject's collections before the
		/// view is rebuilt.
		/// </summary>
		protected override void OnSubjectChanged()
		{
			base.OnSubjectChanged();

			if (Subject != null)
			{
				_MInputs = Subject.Inputs;
				_MOutputs = Subject.Outputs;
			}
			else
			{
				_MInputs = null;
				_MOutputs = null;
			}

			UpdateViewFromSubject();
		}

		#endregion

		#region Private Properties

		/// <summary>
		/// Unsubscribes from the old handle before subscribing to the new one. The equality check
		/// stops a repeated assignment from adding the same handler twice.
		/// </summary>
		private Handle _BlockHandle
		{
			get { return _blockHandle; }
			set
			{
				if (_blockHandle == value)
				{
					return;
				}

				if (_blockHandle != null)
				{
					_blockHandle.NameChanged -= HandleNameChanged;
				}

				_blockHandle = value;

				if (_blockHandle != null)
				{
					_blockHandle.NameChanged += HandleNameChanged;
				}
			}
		}

		/// <summary>
		/// Moves the add, reorder and remove subscriptions from the old collection to the new one,
		/// so only the displayed subject's pins trigger rebuilds.
		/// </summary>
		private PinCollection _MInputs
		{
			get { return _inputs; }
			set
			{
				if (_inputs == value)
				{
					return;
				}

				if (_inputs != null)
				{
					_inputs.PinsAdded -= OnInputPinAdded;
					_inputs.PinOrderChanged -= OnInputPinOrderChanged;
					_inputs.PinsRemoved -= OnInputPinRemoved;
				}

				_inputs = value;

				if (_inputs != null)
				{
					_inputs.PinsAdded += OnInputPinAdded;
					_inputs.PinOrderChanged += OnInputPinOrderChanged;
					_inputs.PinsRemoved += OnInputPinRemoved;
				}
			}
		}

		private PinCollection _MOutputs
		{
			get { return _outputs; }
			set
			{
				if (_outputs == value)
				{
					return;
				}

				if (_outputs != null)
				{
					_outputs.PinsAdded -= OnOutputPinAdded;
					_outputs.PinOrderChanged -= OnOutputPinOrderChanged;
					_outputs.PinsRemoved -= OnOutputPinRemoved;
				}

				_outputs = value;

				if (_outputs != null)
				{
					_outputs.PinsAdded += OnOutputPinAdded;
					_outputs.PinOrderChanged += OnOutputPinOrderChanged;
					_outputs.PinsRemoved += OnOutputPinRemoved;
				}
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Copies name, type name, type tooltip and icon from the subject. It then always rebuilds
		/// the pins, including when the subject is null, which leaves the canvases empty.
		/// </summary>
		private void UpdateViewFromSubject()
		{
			if (Subject != null)
			{
				_visitedBlock = Subject;
				_BlockHandle = _visitedBlock.Handle;

				//Name
				AutomationProperties.SetAutomationId(this, _visitedBlock.Handle.ShortName);
				txtName.Text = _visitedBlock.Handle.ShortName;

				//Type
				txtType.Text = GetGroupName(_visitedBlock.GetType());
				// The type tooltip joins the display name, a resource separator text and the block
				// name.
				txtType.ToolTip = GetGroupName(Subject.GetType()) + Properties.Resources.GroupBox2Text + txtName.Text;

				//Icon
				imgLibIcon.Source = GetBlockFromReference(Subject.GetType());
			}
			else
			{
				imgLibIcon.Source = null;
				txtType.ToolTip = null;
				_visitedBlock = null;
				_BlockHandle = null;
			}

			UpdateBlockPinViews();
		}

		/// <summary>
		/// WPF elements may only be touched on their dispatcher thread, so a call from another
		/// thread re-runs synchronously there through Invoke.
		/// </summary>
		private void UpdateBlockPinViews()
		{
			if (!Dispatcher.CheckAccess())
			{
				Dispatcher.Invoke(new Action(UpdateBlockPinViews));
				return;
			}

			// Views are discarded and rebuilt rather than patched, so the dictionaries and
			// canvases always match the current pins.
			_inputPins.Clear();
			_outputPins.Clear();
			inputPinCanvas.Children.Clear();
			outputPinCanvas.Children.Clear();

			if (Subject == null)
			{
				return;
			}

			if (Subject.Inputs != null)
			{
				var inputCounter = 0;
				// Tags come from the running counter, not from Index, so gaps close up: Indexes 3,
				// 7, 9 become rows 0, 1, 2. Two pins with the same name would make Dictionary.Add
				// throw.
				foreach (var input in Subject.Inputs.OrderBy(x => x.Value.Index))
					AddInput(input.Value, inputCounter++);
			}

			if (Subject.Outputs != null)
			{
				var outputCounter = 0;
				foreach (var output in Subject.Outputs.OrderBy(x => x.Value.Index))
					AddOutput(output.Value, outputCounter++);
			}
		}

		/// <summary>
		/// Acts only on a double click or more, and only outside run time. The event is marked
		/// handled so the block's other click handling does not also run.
		/// </summary>
		private void SelectReference(object sender, MouseButtonEventArgs e)
		{
			if (e.ClickCount < 2)
			{
				return;
			}

			if (Host.RunTimeEnabled)
			{
				return;
			}

			e.Handled = true;
			// IsEditing stays true only while OpenEditor runs.
			SelectionManager.IsEditing = true;

			// A reference block opens the component it points to; any other block opens itself.
			var referencedBlock = Subject as ReferenceBlock;

			if (referencedBlock != null)
			{
				DocumentManager.OpenEditor(referencedBlock.ReferencedComponent, "");
			}
			else
			{
				DocumentManager.OpenEditor(Subject, "");
			}

			SelectionManager.IsEditing = false;
		}

		/// <summary>
		/// Marks the model pin as an input before wrapping it in a view; AddOutput leaves that flag
		/// unchanged.
		/// </summary>
		private void AddInput(Pin pin, int counter)
		{
			pin.IsInput = true;

			var pinView = new PinView
				{
					ViewModel = new PinViewModel(pin),
						Tag = counter,
				};
			AutomationProperties.SetAutomationId(pinView, "pinView" + pin.Name);

			pinView.MouseEnterPin += OnPinMouseEnter;
			pinView.MouseLeavePin += OnPinMouseLeave;
			pinView.MouseDownPin += OnPinMouseDown;
			pinView.MouseUpPin += OnPinMouseUp;

			inputPinCanvas.Children.Add(pinView);
			_inputPins.Add(pin.Name, pinView);
		}

		private void AddOutput(Pin pin, int counter)
		{
			var pinView = new PinView
				{
					ViewModel = new PinViewModel(pin),
						Tag = counter,
				};
			AutomationProperties.SetAutomationId(pinView, "pinView" + pin.Name);

			pinView.MouseEnterPin += OnPinMouseEnter;
			pinView.MouseLeavePin += OnPinMouseLeave;
			pinView.MouseDownPin += OnPinMouseDown;
			pinView.MouseUpPin += OnPinMouseUp;

			outputPinCanvas.Children.Add(pinView);
			_outputPins.Add(pin.Name, pinView);
		}

		/// <summary>
		/// Returns null when the type has no IconAttribute or when BitmapImage cannot be built from
		/// the URI, so the block then shows no icon.
		/// </summary>
		private ImageSource GetBlockFromReference(Type type)
		{
			var attributes = new AttributeLoader<IconAttribute>(type);
			if (!attributes.AttributesFound)
			{
				return null;
			}

			var uri = attributes.GetSingle().GetUri();
			BitmapImage image = null;
			try
			{
				image = new BitmapImage(uri);
			}
			catch
			{
			}

			return image;
		}

		/// <summary>
		/// Looks only at attributes declared directly on the type, not inherited ones, and falls
		/// back to the type's Name.
		/// </summary>
		private static string GetGroupName(Type type)
		{
			var attributes = type.GetCustomAttributes(typeof(DisplayNameAttribute), false);

			if (attributes.Length < 1)
			{
				return type.Name;
			}
			var displayName = attributes.First() as DisplayNameAttribute;
			return displayName.DisplayName;
		}

		/// <summary>
		/// The flag makes repeated calls attach the mouse-enter and double-click handlers only
		/// once.
		/// </summary>
		private void UpdateVisualizingToolTip()
		{
			if (_subscribedOnMouseEnter)
			{
				return;
			}

			_subscribedOnMouseEnter = true;
			MouseEnter += OnMouseEnter;
			blockRectangle.PreviewMouseLeftButtonDown += SelectReference;
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Every pin collection change, input or output, leads to the same full rebuild.
		/// </summary>
		private void OnInputPinAdded(object sender, EventArgs e)
		{
			UpdateBlockPinViews();
		}

		private void OnInputPinOrderChanged(object sender, EventArgs e)
		{
			UpdateBlockPinViews();
		}

		private void OnInputPinRemoved(object sender, EventArgs e)
		{
			UpdateBlockPinViews();
		}

		private void OnOutputPinAdded(object sender, EventArgs e)
		{
			UpdateBlockPinViews();
		}

		private void OnOutputPinOrderChanged(object sender, EventArgs e)
		{
			UpdateBlockPinViews();
		}

		private void OnOutputPinRemoved(object sender, EventArgs e)
		{
			UpdateBlockPinViews();
		}

		/// <summary>
		/// Keeps the displayed name and the automation id in step with a rename of the handle.
		/// </summary>
		private void HandleNameChanged(object sender, NameChangedEventArgs e)
		{
			txtName.Text = _visitedBlock.Handle.ShortName;
			AutomationProperties.SetAutomationId(this, _visitedBlock.Handle.ShortName);
		}

		private void OnPinMouseEnter(object sender, GenericEventArgs<Pin> e)
		{
			RaiseMouseEnterPin(e.Value);
		}

		private void OnPinMouseLeave(object sender, GenericEventArgs<Pin> e)
		{
			RaiseMouseLeavePin(e.Value);
		}

		/// <summary>
		/// Pin press and release are suppressed at run time; enter and leave are still forwarded.
		/// </summary>
		private void OnPinMouseDown(object sender, GenericEventArgs<Pin> e)
		{
			if (Host.RunTimeEnabled)
			{
				return;
			}

			RaiseMouseDownPin(e.Value);
		}

		private void OnPinMouseUp(object sender, GenericEventArgs<Pin> e)
		{
			if (Host.RunTimeEnabled)
			{
				return;
			}

			RaiseMouseUpPin(e.Value);
		}


		/// <summary>
		/// Reuses the existing visualizer when the runtime type of its current subject equals the
		/// result set's data type and only swaps in fresh data. Otherwise it creates a visualizer
		/// for that type and sizes the tooltip to the visualizer's default size.
		/// </summary>
		private void OnMouseEnter(object sender, MouseEventArgs e)
		{
			if (Subject.ResultSet == null)
			{
				return;
			}

			if (_visualizer != null && _visualizer.Subject.GetType() == Subject.ResultSet.DataType)
			{
				_visualizer.Subject = Subject.ResultSet.GetData();
				return;
			}

			_visualizer = (IVisualizer)VisualizerFactory.CreateVisualizer(Subject.ResultSet.DataType);
			_visualizer.Subject = Subject.ResultSet.GetData();

			_toolTip.Content = _visualizer;
			_toolTip.Width = _visualizer.DefaultSize.Width;
			_toolTip.Height = _visualizer.DefaultSize.Height;
		}

		#endregion
	}
}

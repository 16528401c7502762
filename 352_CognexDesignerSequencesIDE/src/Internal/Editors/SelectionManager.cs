/*
 * Handles mouse and drag-and-drop input on a sequence editor's block canvas. It covers block
 * selection by click, Ctrl-click and rubber-band rectangle, moving selected blocks, panning with
 * the right button, drawing links from output pins to input pins, and dropping new blocks. The
 * constructor hooks preview mouse and drag handlers on the editor's canvas, and the property
 * setters hook pin, Unloaded and bubbling mouse-up events; Dispose unhooks them. Button-down
 * handlers record a static operation and action that MouseMove reads to decide whether to move
 * blocks, stretch the selection rectangle or pan, and button-up handlers reset it. Drops are
 * dispatched on the format of the dragged data: an add-in type, simple-block objects, or template
 * nodes.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Editors
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Documents;
	using System.Windows.Input;
	using System.Windows.Media;
	using System.Windows.Shapes;

	using Cognex.Designer.Core;
	using Cognex.Designer.Core.Internal;
	using Cognex.Designer.Core.ObjectModel.Internal;
	using Cognex.Designer.IDE.Documents;
	using Cognex.Designer.IDE.Explorer;
	using Cognex.Designer.IDE.Internal.Commands;
	using Cognex.Designer.IDE.Internal.Templating;
	using Cognex.Designer.Scripting;
	using Cognex.Designer.Sequences;
	using Cognex.Designer.Sequences.IDE.Internal.Actions;
	using Cognex.Designer.Sequences.IDE.Internal.Editors.Adorners;
	using Cognex.Designer.Sequences.IDE.Internal.Editors.Controls;
	using Cognex.Designer.Sequences.IDE.Internal.Views;
	using Cognex.Designer.Sequences.Internal;
	using Cognex.Designer.Sequences.Internal.Blocks;
	using Cognex.Designer.Templates.IDE.Internal;
	using Cognex.Designer.UI.Utils;

	using NLog;

	using Color = System.Windows.Media.Color;
	using Point = System.Windows.Point;

	/// <summary>
	/// Owns no visuals except the temporary link line and the selection adorner; the canvas,
	/// transforms and block manager all come from the editor passed in.
	/// </summary>
	internal class SelectionManager : IDisposable
	{
		private static readonly Logger logger = SystemLog.GetCurrentClassLogger();
		/// <summary>
		/// Temporary line shown while dragging from an output pin; one instance is reused for every
		/// link gesture and is added to and removed from the canvas each time.
		/// </summary>
		private readonly Line linkLine;
		/// <summary>
		/// Zoom and pan transforms shared with the editor; mouse deltas in screen units are divided
		/// by the scale to get canvas units.
		/// </summary>
		private readonly ScaleTransform scaleTrans;
		private readonly TranslateTransform translateTrans;
		private BlockManager blockManager;
		private Canvas blockSurface;
		private SequenceEditor editor;
		private bool isDisposed;
		private Pin linkPinStart;
		/// <summary>
		/// Last mouse position, replaced after each move step so deltas are incremental; it is
		/// relative to the editor while moving blocks and to the editor's top-level host while
		/// panning.
		/// </summary>
		private Point lmbClickPos;
		private bool linking;
		private Point mouseStartPos = new Point(0, 0);
		private Sequence sequence;
		/// <summary>
		/// Static, so editing mode is shared by every instance; while true, MouseMove ignores all
		/// gestures.
		/// </summary>
		private static bool isEditing;
		/// <summary>
		/// Effect decided once in DragEnter and repeated on every DragOver.
		/// </summary>
		private DragDropEffects lastDragEffect = DragDropEffects.None;
		private bool testModeActive;
		/// <summary>
		/// Gesture state is static and therefore shared across all instances, not kept per editor.
		/// </summary>
		private static UserOperation lastUserOperation = UserOperation.None;
		private static UserAction lastUserAction = UserAction.None;
		/// <summary>
		/// Non-null only while a rubber-band selection rectangle is on screen.
		/// </summary>
		private SelectionAdorner currentSelectionAdorner;

		/// <summary>
		/// Assigning through the properties, not the fields, also subscribes the pin events, the
		/// editor's Unloaded event and the canvas's bubbling MouseUp. Preview handlers run on the
		/// tunneling pass, before the block controls under the mouse receive the events.
		/// </summary>
		public SelectionManager(SequenceEditor editor, BlockManager blockManager)
		{
			this.linkLine = new Line();
			this.BlockManager = blockManager;
			this.Editor = editor;
			this.BlockSurface = editor.blockSurface;
			this.scaleTrans = editor.scaleTrans;
			this.translateTrans = editor.translateTrans;

			this.BlockSurface.DragEnter += this.Canvas_DragEnter;
			this.BlockSurface.DragOver += this.Canvas_DragOver;
			this.BlockSurface.Drop += this.Canvas_Drop;
			this.BlockSurface.PreviewMouseLeftButtonDown += this.Canvas_MouseDown;
			this.BlockSurface.PreviewMouseRightButtonDown += this.Canvas_PreviewMouseRightButtonDown;
			this.BlockSurface.PreviewMouseLeftButtonUp += this.Canvas_MouseUp;
			this.BlockSurface.PreviewMouseRightButtonUp += this.Canvas_MouseRightButtonUp;
			this.BlockSurface.PreviewMouseMove += this.Canvas_MouseMove;
		}

		/// <summary>
		/// BlockPressed follows a left press on a block; the next MouseMove turns it into
		/// MovingBlocks.
		/// </summary>
		private enum UserOperation
		{
			None,
			BlockPressed,
			MovingBlocks,
			SelectingItems
		}

		/// <summary>
		/// Panning is set only by a right press on empty canvas.
		/// </summary>
		private enum UserAction
		{
			None,
			Dragging,
			Panning
		}

		public bool TestModeActive
		{
			get { return this.testModeActive; }
			set { this.testModeActive = value; }
		}

		public static bool IsEditing
		{
			get { return isEditing; }

			// Resetting both states means a gesture in progress does not resume once editing ends.
			set
			{
				isEditing = value;

				ChangeUserOperation(UserOperation.None);
				ChangeUserAction(UserAction.None);
			}
		}

		public Sequence Sequence
		{
			get { return this.sequence; }
			set { this.sequence = value; }
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// A repeat call returns at once. Setting Editor and BlockManager to null unhooks their
		/// events through the setters. The canvas handlers must be removed before BlockSurface is
		/// cleared, and clearing it also removes the bubbling MouseUp handler.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (this.isDisposed)
			{
				return;
			}

			this.Editor = null;
			this.BlockManager = null;

			this.sequence = null;

			this.BlockSurface.DragEnter -= this.Canvas_DragEnter;
			this.BlockSurface.DragOver -= this.Canvas_DragOver;
			this.BlockSurface.Drop -= this.Canvas_Drop;
			this.BlockSurface.PreviewMouseLeftButtonDown -= this.Canvas_MouseDown;
			this.BlockSurface.PreviewMouseRightButtonDown -= this.Canvas_PreviewMouseRightButtonDown;
			this.BlockSurface.PreviewMouseLeftButtonUp -= this.Canvas_MouseUp;
			this.BlockSurface.PreviewMouseRightButtonUp -= this.Canvas_MouseRightButtonUp;
			this.BlockSurface.PreviewMouseMove -= this.Canvas_MouseMove;
			this.BlockSurface = null;

			this.isDisposed = true;
		}

		private BlockManager BlockManager
		{
			get
			{
				return this.blockManager;
			}

			// Swaps subscriptions so only the current manager feeds pin events in; assigning the
			// same instance is a no-op, which avoids double subscription.
			set
			{
				if (ReferenceEquals(this.blockManager, value))
				{
					return;
				}

				if (this.blockManager != null)
				{
					this.blockManager.MouseEnterPin -= this.blockManager_MouseEnterPin;
					this.blockManager.MouseLeavePin -= this.blockManager_MouseLeavePin;
					this.blockManager.MouseDownPin -= this.blockManager_MouseDownPin;
					this.blockManager.MouseUpPin -= this.blockManager_MouseUpPin;
				}

				this.blockManager = value;

				if (this.blockManager != null)
				{
					this.blockManager.MouseEnterPin += this.blockManager_MouseEnterPin;
					this.blockManager.MouseLeavePin += this.blockManager_MouseLeavePin;
					this.blockManager.MouseDownPin += this.blockManager_MouseDownPin;
					this.blockManager.MouseUpPin += this.blockManager_MouseUpPin;
				}
			}
		}

		private Canvas BlockSurface
		{
			get
			{
				return this.blockSurface;
			}

			set
			{
				if (ReferenceEquals(this.blockSurface, value))
				{
					return;
				}

				if (this.blockSurface != null)
				{
					this.blockSurface.MouseUp -= this.BlockSurface_MouseUp;
				}

				this.blockSurface = value;

				if (this.blockSurface != null)
				{
					this.blockSurface.MouseUp += this.BlockSurface_MouseUp;
				}
			}
		}

		private SequenceEditor Editor
		{
			get
			{
				return this.editor;
			}

			set
			{
				if (ReferenceEquals(this.editor, value))
				{
					return;
				}

				if (this.editor != null)
				{
					this.editor.Unloaded -= this.EditorArea_Unloaded;
				}

				this.editor = value;

				if (this.editor != null)
				{
					this.editor.Unloaded += this.EditorArea_Unloaded;
				}
			}
		}

		private static UserOperation LastUserOperation
		{
			get { return lastUserOperation; }
			set { lastUserOperation = value; }
		}

		private static UserAction LastUserAction
		{
			get { return lastUserAction; }
			set { lastUserAction = value; }
		}

		/// <summary>
		/// Colours the link line only while linking: green when the hovered pin is an input and
		/// SequenceLink accepts the start-to-pin link, red for an output pin or an invalid target.
		/// </summary>
		private void blockManager_MouseEnterPin(object sender, GenericEventArgs<Pin> e)
		{
			if (!this.linking)
			{
				return;
			}

			if (e.Value.IsInput)
			{
				if (SequenceLink.IsValidLink(this.linkPinStart, e.Value))
				{
					this.linkLine.Stroke = new SolidColorBrush(Colors.Green);
				}
				else
				{
					this.linkLine.Stroke = new SolidColorBrush(Colors.Red);
				}
			}
			else
			{
				this.linkLine.Stroke = new SolidColorBrush(Colors.Red);
			}
		}

		private void blockManager_MouseLeavePin(object sender, GenericEventArgs<Pin> e)
		{
			// Leaving the start pin keeps the current colour; leaving any other pin resets the
			// line to the neutral blue.
			if (ReferenceEquals(e.Value, this.linkPinStart))
			{
				return;
			}

			this.linkLine.Stroke = new SolidColorBrush(Colors.Blue);
		}

		/// <summary>
		/// Only output pins start a link. The line begins with zero length at the pin position
		/// reported by its block item and grows in MouseMove. It ignores hit testing so pin enter
		/// and up events still reach the pins beneath it.
		/// </summary>
		private void blockManager_MouseDownPin(object sender, GenericEventArgs<Pin> e)
		{
			if (e.Value.IsInput)
			{
				return;
			}

			this.linking = true;

			this.linkPinStart = e.Value;

			var linkBlockItem = this.BlockManager.GetBlockItem(e.Value.Parent);

			BlockSelection.ClearSelection();

			this.mouseStartPos = linkBlockItem.GetOutputPinPosition(e.Value.Name);

			this.linkLine.X1 = this.mouseStartPos.X;
			this.linkLine.Y1 = this.mouseStartPos.Y;
			this.linkLine.X2 = this.mouseStartPos.X;
			this.linkLine.Y2 = this.mouseStartPos.Y;
			this.linkLine.IsHitTestVisible = false;

			this.linkLine.Stroke = new SolidColorBrush(Colors.Blue);
			this.linkLine.StrokeThickness = 2;

			// Removing before adding keeps a single copy of the line and puts it last among the
			// canvas children.
			this.BlockSurface.Children.Remove(this.linkLine);
			this.BlockSurface.Children.Add(this.linkLine);
		}

		private void blockManager_MouseUpPin(object sender, GenericEventArgs<Pin> e)
		{
			// Captured first because EndStartLink clears linkPinStart. The link is added only when
			// the release is on an input pin other than the start pin and the pair is valid.
			var startingPin = this.linkPinStart;

			this.EndStartLink();

			if (!e.Value.IsInput)
			{
				return;
			}

			if (ReferenceEquals(startingPin, e.Value))
			{
				return;
			}

			if (!SequenceLink.IsValidLink(startingPin, e.Value))
			{
				return;
			}

			this.AddLink(startingPin, e.Value);

			this.BlockManager.Update();
		}

		/// <summary>
		/// Bubbling mouse-up on the canvas ends a link gesture that was released away from any pin.
		/// </summary>
		private void BlockSurface_MouseUp(object sender, MouseButtonEventArgs e)
		{
			this.EndStartLink();
		}

		/// <summary>
		/// Can be called when no link is in progress: it clears the state and drops the line from
		/// the canvas.
		/// </summary>
		private void EndStartLink()
		{
			if (this.linking)
			{
				this.linking = false;
			}

			this.linkPinStart = null;

			try
			{
				this.BlockSurface.Children.Remove(this.linkLine);
			}
			catch (Exception)
			{
				// Ignore if somehow the line is not visible
			}
		}

		private void AddLink(Pin start, Pin end)
		{
			if (start == null)
			{
				return;
			}

			if (end == null)
			{
				return;
			}

			// The sequence records the link by parent block and pin name, from the output to the
			// input.
			this.Sequence.AddLink(
				start.Parent,
				start.Name,
				end.Parent,
				end.Name);
		}

		/// <summary>
		/// Only one rectangle at a time; a second call while one is shown is ignored. Start and end
		/// are the same point, so it begins with zero size.
		/// </summary>
		private void ShowAdorner(Canvas adornedElement, Point startPoint)
		{
			if (this.currentSelectionAdorner != null)
			{
				return;
			}

			this.currentSelectionAdorner = new SelectionAdorner(adornedElement)
			{
				StartPoint = startPoint
			};

			var selectionAdornerLayer = AdornerLayer.GetAdornerLayer(adornedElement);

			selectionAdornerLayer.Add(this.currentSelectionAdorner);

			this.currentSelectionAdorner.EndPoint = startPoint;
		}

		private void HideAdorner()
		{
			if (this.currentSelectionAdorner == null)
			{
				return;
			}

			var selectionAdornerLayer = AdornerLayer.GetAdornerLayer(this.currentSelectionAdorner.AdornedElement);

			selectionAdornerLayer.Remove(this.currentSelectionAdorner);

			this.currentSelectionAdorner = null;
		}

		/// <summary>
		/// A link in progress is stretched first, whatever the state. After that, exactly one of
		/// three branches runs: moving blocks, growing the selection rectangle, or panning.
		/// </summary>
		private void Canvas_MouseMove(object sender, MouseEventArgs e)
		{
			if (IsEditing)
			{
				return;
			}

			if (this.linking)
			{
				var linkEnd = e.GetPosition(this.BlockSurface);

				this.linkLine.X2 = linkEnd.X;
				this.linkLine.Y2 = linkEnd.Y;
			}

			if (LastUserOperation == UserOperation.BlockPressed ||
				LastUserOperation == UserOperation.MovingBlocks)
			{
				ChangeUserOperation(UserOperation.MovingBlocks);

				var currentPos = e.GetPosition(this.Editor);
				var moveDelta = this.lmbClickPos - currentPos;

				if (Math.Abs(moveDelta.X) > 0 || Math.Abs(moveDelta.Y) > 0)
				{
					// Example: with the last position (100,50), the current position (110,50) and
					// ScaleX 2, the delta is (-10,0) and the blocks move by (5,0) canvas units.
					Edit.Move(-moveDelta.X / this.scaleTrans.ScaleX, -moveDelta.Y / this.scaleTrans.ScaleY);
					this.lmbClickPos = currentPos;
				}

				return;
			}

			if (LastUserOperation == UserOperation.SelectingItems)
			{
				if (this.currentSelectionAdorner == null)
				{
					return;
				}

				var newPoint = e.GetPosition(this.currentSelectionAdorner.AdornedElement);

				this.currentSelectionAdorner.EndPoint = newPoint;
				this.currentSelectionAdorner.Update();

				return;
			}

			if (LastUserAction != UserAction.Panning)
			{
				return;
			}

			var hostPos = e.GetPosition(this.Editor.topLevelHost);
			var panDelta = this.lmbClickPos - hostPos;

			// Updated before the jump check, so after a skipped jump the next delta is measured
			// from the new point.
			this.lmbClickPos = hostPos;

			// A jump of more than 100 pixels on either axis is skipped. Example: a delta of
			// (-10,0) at ScaleX 2 adds 5 to the translation.
			if (Math.Abs(panDelta.X) > 100 || Math.Abs(panDelta.Y) > 100)
			{
				return;
			}

			this.translateTrans.X -= panDelta.X / this.scaleTrans.ScaleX;
			this.translateTrans.Y -= panDelta.Y / this.scaleTrans.ScaleY;
		}

		private void Canvas_MouseDown(object sender, MouseButtonEventArgs e)
		{
			// Focus is taken even in test mode, where all other handling is skipped.
			this.Editor.TakeFocus();

			if (this.TestModeActive)
			{
				return;
			}

			var element = (BlockItem)ElementTreeHelper.GetElement((FrameworkElement)e.OriginalSource, false);

			// No block under the mouse: a rubber-band selection starts when the event came from
			// the surface itself or Shift is held. Any existing selection is cleared first.
			if (element == null)
			{
				if (!ReferenceEquals(sender, this.BlockSurface) &&
					Keyboard.Modifiers != ModifierKeys.Shift)
				{
					return;
				}

				ChangeUserOperation(UserOperation.SelectingItems);

				BlockSelection.ClearSelection();

				this.ShowAdorner(this.BlockSurface, e.GetPosition(this.BlockSurface));

				return;
			}

			// Presses on a pin are left to the pin events so they can start a link.
			if (ElementTreeHelper.IsChildOfType<PinView>((UIElement)e.OriginalSource))
			{
				return;
			}

			// Capture keeps move and up events arriving when the mouse leaves the canvas during a
			// block drag.
			e.MouseDevice.Capture(this.BlockSurface);

			this.lmbClickPos = e.GetPosition(this.Editor);

			// Ctrl-click on a selected block deselects it and ends there. A plain click on an
			// unselected block replaces the selection, while Ctrl-click adds the block to it.
			if (BlockSelection.Multiple.Contains(element))
			{
				if (Keyboard.Modifiers == ModifierKeys.Control)
				{
					BlockSelection.RemoveSelection(element);

					return;
				}
			}
			else if (Keyboard.Modifiers != ModifierKeys.Control)
			{
				BlockSelection.ClearSelection();
			}

			ChangeUserOperation(UserOperation.BlockPressed);
			ChangeUserAction(UserAction.None);

			BlockSelection.SelectBlock(element);
		}

		private void Canvas_MouseUp(object sender, MouseButtonEventArgs e)
		{
			Rect selectionRect;

			e.MouseDevice.Capture(null);

			if (LastUserOperation == UserOperation.SelectingItems &&
				this.currentSelectionAdorner != null)
			{
				// Rect built from two corners is normalised, so dragging in any direction gives
				// positive sizes. Rectangles of 25 units or less on either side select nothing,
				// which leaves the earlier cleared selection empty.
				selectionRect = new Rect(
					this.currentSelectionAdorner.StartPoint,
					this.currentSelectionAdorner.EndPoint);

				if (selectionRect.Width > 25 &&
					selectionRect.Height > 25)
				{
					ElementTreeHelper.SelectControlsWithRegion(this.BlockSurface, selectionRect);
				}
			}

			if (LastUserOperation == UserOperation.MovingBlocks)
			{
				// Once a move ends, the sequence recomputes its block order from the new
				// positions.
				this.Sequence.UpdateOrder();
			}

			e.MouseDevice.Capture(null);

			this.HideAdorner();

			ChangeUserOperation(UserOperation.None);
			ChangeUserAction(UserAction.None);
		}

		/// <summary>
		/// Ends a pan or any other gesture on right release.
		/// </summary>
		private void Canvas_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
		{
			e.MouseDevice.Capture(null);

			ChangeUserOperation(UserOperation.None);
			ChangeUserAction(UserAction.None);
		}

		private void Canvas_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
		{
			var element = (BlockItem)ElementTreeHelper.GetElement((FrameworkElement)e.OriginalSource, false);

			// Right press on empty canvas starts panning. The position is taken relative to the
			// top-level host, the same reference MouseMove uses for panning.
			if (element == null)
			{
				e.MouseDevice.Capture(this.BlockSurface);

				this.lmbClickPos = e.GetPosition(this.Editor.topLevelHost);

				ChangeUserOperation(UserOperation.None);
				ChangeUserAction(UserAction.Panning);

				BlockSelection.ClearSelection();

				return;
			}

			// Right press on a block selects it unless it is already selected, so a
			// multi-selection survives a right-click on one of its members.
			if (!BlockSelection.Multiple.Contains(element))
			{
				BlockSelection.ClearSelection();

				BlockSelection.SelectBlock(element);
			}
		}

		private void Canvas_DragEnter(object sender, DragEventArgs e)
		{
			bool isInputBlock;
			bool isOutputBlock;

			// Inputs and outputs blocks are accepted only in a SubSequence and only if the
			// sequence has none of that kind yet. Other add-ins are accepted as copies.
			if (e.Data.GetDataPresent(typeof(Addin)))
			{
				var addin = (Addin)e.Data.GetData(typeof(Addin));

				isInputBlock = addin.Type == typeof(InputsBlock);
				isOutputBlock = addin.Type == typeof(OutputsBlock);

				if ((isInputBlock || isOutputBlock) && !(this.Sequence is SubSequence))
				{
					this.lastDragEffect = DragDropEffects.None;
				}
				else if (isInputBlock && this.Sequence.Blocks.Any(b => b is InputsBlock))
				{
					this.lastDragEffect = DragDropEffects.None;
				}
				else if (isOutputBlock && this.Sequence.Blocks.Any(b => b is OutputsBlock))
				{
					this.lastDragEffect = DragDropEffects.None;
				}
				else
				{
					this.lastDragEffect = DragDropEffects.Copy;
				}
			}
			else if (this.GetISimpleBlocks(e.Data).Any())
			{
				this.lastDragEffect = DragDropEffects.Copy;
			}
			else if (!e.Data.GetDataPresent(DropDataFormat.DropDataFormatName))
			{
				this.lastDragEffect = DragDropEffects.None;
			}
			else
			{
				var nodes = DropDataFormat.GetBaseNodeList(e.Data);

				this.lastDragEffect = TemplateUtils.GetDragEffect(nodes, this.Sequence);
			}

			e.Effects = this.lastDragEffect;

			BlockSelection.ClearSelection();
		}

		private void Canvas_DragOver(object sender, DragEventArgs e)
		{
			e.Effects = this.lastDragEffect;
			// Handled stops other handlers from replacing the effect chosen in DragEnter.
			e.Handled = true;
		}

		private void Canvas_Drop(object sender, DragEventArgs e)
		{
			// Checks the data formats in the same order as DragEnter. The drop point in canvas
			// coordinates becomes the new blocks' position.
			var startPoint = e.GetPosition(this.BlockSurface);

			if (e.Data.GetDataPresent(typeof(Addin)))
			{
				var sequenceItem = (Addin)e.Data.GetData(typeof(Addin));

				this.HandleSingleBlockDrop(sequenceItem, startPoint);
			}
			else if (this.GetISimpleBlocks(e.Data).Any())
			{
				this.HandleCopyPaste(e.Data, startPoint);
			}
			else if (e.Data.GetDataPresent(DropDataFormat.DropDataFormatName))
			{
				var nodes = DropDataFormat.GetBaseNodeList(e.Data);

				this.HandleSubSequenceDrop(nodes, startPoint);
			}

			this.Editor.TakeFocus();
		}

		private void HandleSingleBlockDrop(Addin addin, Point pos)
		{
			// Add-ins whose type is not an IBlock are ignored silently.
			if (!TypeHelper.IsTypeCompatible(addin.Type, typeof(IBlock)))
			{
				return;
			}

			try
			{
				var block = (IBlock)Host.Addins.CreateComponent<IBlock>(addin.Type, string.Empty, this.Sequence);

				block.OffsetX = pos.X;
				block.OffsetY = pos.Y;

				block.CompleteInitialization();

				((ProjectComponentContainer)this.Sequence).AddChild((IProjectComponent)block);

				BlockSelection.SelectBlock(block);
			}
			catch (Exception ex)
			{
				var msg = string.Format("Drag drop operation failed: {0}{1}{2}", addin.Name, Environment.NewLine, ex.Message);

				logger.TraceException(msg, ex);

				MessageBoxHelper.ShowError(msg, "Error");
			}
		}

		/// <summary>
		/// Each simple block becomes a ReferenceBlock pointing at its handle's name. It is named
		/// ShortName, or ShortName_ActionName when an action is set, and all of them are placed at
		/// the same drop point.
		/// </summary>
		private void HandleCopyPaste(IDataObject data, Point pos)
		{
			var all = this.GetISimpleBlocks(data);

			foreach (var simpleBlock in all)
			{
				var newRefBlock = new ReferenceBlock();

				newRefBlock.BlockReference = simpleBlock.Handle.Name;

				var newBlockName = simpleBlock.Handle.ShortName;

				if (simpleBlock.ActionName != null)
				{
					newBlockName = newBlockName + "_" + simpleBlock.ActionName;
				}

				Host.Register.RegisterComponent(newRefBlock, newBlockName, this.Sequence);

				newRefBlock.OffsetX = pos.X;
				newRefBlock.OffsetY = pos.Y;

				newRefBlock.CompleteInitialization();

				((ProjectComponentContainer)this.Sequence).AddChild(newRefBlock);

				BlockSelection.SelectBlock(newRefBlock);
			}
		}

		private void HandleSubSequenceDrop(IEnumerable<IBaseNode> nodes, Point pos)
		{
			List<ErrorItem> errorItems = new List<ErrorItem>();

			try
			{
				IProjectComponentContainer container = this.sequence;

				// Nodes whose subject is not a Template give null entries.
				var templates = nodes.Select(n => n.Subject as Template).ToArray();

				var importViewModel = ImportExportHelper.CreateImportWizardViewModel(container, templates);

				var projectContents = importViewModel.GetAllProjectContents().ToArray();

				var cmd = new BlockPasteCommand(container, projectContents, pos);
				// The paste runs as a command on the current document's queue rather than by
				// adding children directly.
				DocumentManager.Instance.CurrentDocument.Queue.AppendNewCommand(cmd);
			}
			catch (Exception ex)
			{
				errorItems.Add(new ErrorItem(ex.Message, ex, string.Empty));
			}

			if (errorItems.Any())
			{
				TemplateUtils.ShowImportErrorDialog(errorItems);
			}
		}

		/// <summary>
		/// Reads the data of every format and yields the values that are ISimpleBlock. The result
		/// is lazy, so each enumeration reads the data object again.
		/// </summary>
		private IEnumerable<ISimpleBlock> GetISimpleBlocks(IDataObject dataObject)
		{
			var formats = dataObject.GetFormats();
			return formats.Select(f => dataObject.GetData(f)).OfType<ISimpleBlock>();
		}

		/// <summary>
		/// Clears any half-finished selection, move, pan or link when the editor unloads, so it
		/// does not survive the next load.
		/// </summary>
		private void EditorArea_Unloaded(object sender, RoutedEventArgs e)
		{
			ChangeUserOperation(UserOperation.None);
			ChangeUserAction(UserAction.None);

			this.HideAdorner();

			this.EndStartLink();
		}

		private static void ChangeUserOperation(UserOperation operation)
		{
			LastUserOperation = operation;
		}

		private static void ChangeUserAction(UserAction action)
		{
			LastUserAction = action;
		}
	}
}

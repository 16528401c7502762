/*
 * A WPF view model wraps one sequence pin and exposes its name, index, direction, type, operation
 * and assigned tag for binding, plus state for drag previews and compatibility highlighting.
 * Setting Model subscribes to the pin's index and operation events and to the current operation's
 * PropertyChanged, and every one of these handlers ends in Update, which re-raises change
 * notifications for all derived properties. EnablePinPreview and DisablePinPreview drive preview
 * visibility and opacity, and preview margins are measured from the rendered width of the name and
 * type text. Dispose raises Disposing when called with true, then clears Model to drop the
 * subscriptions.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.IDE;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.PinOperations;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
	public class BlockPinViewModel : ViewModelBaseNode
	{
		private Pin pin;
		private bool pinPreviewEnabled = false;
		private double pinPreviewOpacity = 0.1;
		private object _result = null;
		private bool _showAsCompatible;
		private bool _showAsNonCompatible;
		/// <summary>
		/// Backing delegate for the Disposing event; the Dispose parameter shares this name, so
		/// Dispose must read it as this.disposing.
		/// </summary>
		private EventHandler disposing;
		/// <summary>
		/// Operation whose PropertyChanged is currently subscribed, kept so it can be unsubscribed
		/// even after the pin has switched to another operation.
		/// </summary>
		private INotifyPropertyChanged hookedOperation;
		private Thickness _inputOperationLabelMargin = new Thickness(0);
		private Thickness _outputOperationLabelMargin = new Thickness(0);

		public event EventHandler Disposing
		{
			// Lock-free add: if another thread replaced the delegate between the read and the
			// exchange, CompareExchange returns a different value and the combine is retried.
			add
			{
				EventHandler orig;
				EventHandler tmp;
				do
				{
					orig = disposing;
					tmp = (EventHandler)Delegate.Combine(orig, value);
				} while (Interlocked.CompareExchange(ref disposing, tmp, orig) != orig);
			}
			remove
			{
				EventHandler orig;
				EventHandler tmp;
				do
				{
					orig = disposing;
					tmp = (EventHandler)Delegate.Remove(orig, value);
				} while (Interlocked.CompareExchange(ref disposing, tmp, orig) != orig);
			}
		}
		
		public BlockPinViewModel(Pin pin)
		{
			Model = pin;
		}

		public Pin Model
		{
			get => pin;
			// Synchronized locks on this instance, the same lock OnPinOperationChanged takes, so
			// the two never interleave while swapping hookedOperation.
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				// Assigning the same pin returns early, so handlers are never subscribed twice.
				if (pin == value)
					return;

				INotifyPropertyChanged op;

				if (pin != null)
				{
					pin.IndexChanged -= OnPinChanged;
					pin.OperationChanged -= OnPinOperationChanged;
					// Unsubscribes via hookedOperation rather than pin.Operation, because the
					// pin's current operation may not be the one that was hooked.
					op = hookedOperation;

					if (op != null)
						op.PropertyChanged -= OnPinChanged;

					hookedOperation = null;
				}

				pin = value;

				if (pin != null)
				{
					pin.IndexChanged += OnPinChanged;
					pin.OperationChanged += OnPinOperationChanged;

					op = pin.Operation;
					hookedOperation = op;

					if (op != null)
						op.PropertyChanged += OnPinChanged;
				}

				// Runs for a null pin as well, so bindings fall back to null, -1 and false.
				Update();
			}
		}

		public string Name =>
			pin != null
				? pin.Name
				: null;

		public int Index =>
			pin != null
				? pin.Index
				: -1;

		public bool IsInput =>
			pin != null && pin.IsInput;

		public bool IsOutput =>
			pin != null && !pin.IsInput;

		public Type PinType =>
			pin?.Type;

		public override object Subject
		{
			get => Model;
			set => Model = (Pin)value;
		}

		public ITag AssignedTag
		{
			get
			{
				// Only a TagOperation carries a tag; no operation, or any other operation type,
				// yields null.
				TagOperation tagOp = pin?.Operation as TagOperation;

				if (tagOp == null)
					return null;

				return (ITag)tagOp.TagProxy.Source;
			}
		}

		public IPinOperation Operation =>
			pin?.Operation;

		public string OperationName =>
			pin?.Operation != null
				? pin.Operation.DisplayName
				: string.Empty;

		/// <summary>
		/// This setter raises no notification; the view sees a new value only after the next
		/// Update.
		/// </summary>
		public Thickness InputOperationLabelMargin
		{
			get => _inputOperationLabelMargin;
			set => _inputOperationLabelMargin = value;
		}

		public Thickness InputPinPreviewMargin =>
			GetInputPinPreviewMargin();

		/// <summary>
		/// Same as PinPreviewEnabled &amp;&amp; IsInput.
		/// </summary>
		public bool InputPinPreviewVisible =>
			PinPreviewEnabled
				? IsInput
				: false;

		public bool InputOperationLabelVisible =>
			IsInput &&
			!string.IsNullOrEmpty(
				value: OperationName
			);

		public bool OutputOperationLabelVisible =>
			IsOutput &&
			!string.IsNullOrEmpty(
				value: OperationName
			);

		public Thickness OutputOperationLabelMargin
		{
			get => _outputOperationLabelMargin;
			set => _outputOperationLabelMargin = value;
		}

		public Thickness OutputPinPreviewMargin =>
			GetOutputPinPreviewMargin();

		public bool OutputPinPreviewVisible =>
			PinPreviewEnabled && IsOutput;

		public bool PinPreviewEnabled
		{
			get => pinPreviewEnabled;
			// The visibility properties derive from this flag, so their notifications are raised
			// here too.
			private set
			{
				if (pinPreviewEnabled == value)
					return;

				pinPreviewEnabled = value;

				OnPropertyChanged(nameof(PinPreviewEnabled));

				OnPropertyChanged(nameof(InputPinPreviewVisible));
				OnPropertyChanged(nameof(OutputPinPreviewVisible));
			}
		}

		/// <summary>
		/// Get or sets the opacity of the visible pin preview.
		/// </summary>
		public double PinPreviewOpacity
		{
			get => pinPreviewOpacity;
			set
			{
				if (pinPreviewOpacity == value)
					return;

				pinPreviewOpacity = value;

				OnPropertyChanged(nameof(PinPreviewOpacity));
			}
		}

		public bool ShowAsCompatible
		{
			get => _showAsCompatible;
			set
			{
				if (_showAsCompatible == value)
					return;

				_showAsCompatible = value;

				OnPropertyChanged(nameof(ShowAsCompatible));
			}
		}

		public bool ShowAsNonCompatible
		{
			get => _showAsNonCompatible;
			set
			{
				if (_showAsNonCompatible == value)
					return;

				_showAsNonCompatible = value;

				OnPropertyChanged(nameof(ShowAsNonCompatible));
			}
		}

		public void DisablePinPreview()
		{
			PinPreviewEnabled = false;
		}
		
		/// <summary>
		/// Output pins are rejected first when excluded, then a given source type must be
		/// compatible; a null sourcePinType skips the type check.
		/// </summary>
		public void EnablePinPreview(Type sourcePinType = null, double distance = 0, bool excludeOutputPins = false)
		{
			if (excludeOutputPins && IsOutput)
			{
				DisablePinPreview();
				return;
			}

			if (sourcePinType != null && !CheckForCompatibleType(sourcePinType))
			{
				DisablePinPreview();
				return;
			}

			PinPreviewEnabled = true;

			PinPreviewOpacity = CalculatePinPreviewOpacity(distance);
		}

		/// <summary>
		/// Sets only one flag and leaves the other untouched; RemoveHighlightFromPin clears both.
		/// </summary>
		public void HighlightCompatibleInputPin(Type type)
		{
			if (!CheckForCompatibleType(type))
			{
				ShowAsNonCompatible = true;
				return;
			}

			ShowAsCompatible = true;
		}

		public void RemoveHighlightFromPin()
		{
			ShowAsNonCompatible = false;
			ShowAsCompatible = false;
		}

		private bool CheckForCompatibleType(Type type)
		{
			return TypeHelper.IsTypeCompatible(type, Model.Type, false);
		}

		public object Result
		{
			get => _result;
			// Unlike the other setters, this always notifies, even when the value is unchanged.
			set
			{
				_result = value;
				OnPropertyChanged(nameof(Result));
			}
		}

		/// <summary>
		/// Margins are recomputed by their getters when the bindings reread them after these
		/// notifications.
		/// </summary>
		public void Update()
		{
			OnPropertyChanged(nameof(Name));
			OnPropertyChanged(nameof(Index));
			OnPropertyChanged(nameof(IsInput));
			OnPropertyChanged(nameof(IsOutput));
			OnPropertyChanged(nameof(PinType));
			OnPropertyChanged(nameof(Operation));

			OnPropertyChanged(nameof(OperationName));
			OnPropertyChanged(nameof(AssignedTag));

			OnPropertyChanged(nameof(InputOperationLabelVisible));
			OnPropertyChanged(nameof(InputOperationLabelMargin));
			OnPropertyChanged(nameof(InputPinPreviewMargin));

			OnPropertyChanged(nameof(OutputOperationLabelVisible));
			OnPropertyChanged(nameof(OutputOperationLabelMargin));
			OnPropertyChanged(nameof(OutputPinPreviewMargin));

			OnPropertyChanged(nameof(PinPreviewOpacity));
			OnPropertyChanged(nameof(PinPreviewEnabled));

			OnPropertyChanged(nameof(InputPinPreviewVisible));
			OnPropertyChanged(nameof(OutputPinPreviewVisible));
		}

		private void OnPinChanged(object sender, EventArgs e)
		{
			Update();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		private void OnPinOperationChanged(object sender, EventArgs e)
		{
			if (hookedOperation != null)
				hookedOperation.PropertyChanged -= OnPinChanged;

			// Moves the PropertyChanged subscription from the previous operation to the pin's new
			// one.
			hookedOperation = pin?.Operation;

			if (hookedOperation != null)
				hookedOperation.PropertyChanged += OnPinChanged;

			Update();
		}

		public void DetachViews()
		{
			// Raises Disposing without disposing; copying to a local keeps a concurrent remove
			// from nulling the delegate between check and invoke.
			EventHandler handler = disposing;

			if (handler != null)
				handler.Invoke(this, EventArgs.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				EventHandler handler = this.disposing;

				if (handler != null)
					handler.Invoke(this, EventArgs.Empty);
			}

			// Runs regardless of the flag, unhooking all pin and operation events.
			Model = null;

			base.Dispose(disposing);
		}

		/// <summary>
		/// Below 50 opacity is full; from 50 to 500 it falls linearly, e.g. 50 gives 450/555.6 +
		/// 0.1 ≈ 0.91, 275 gives ≈ 0.505 and 500 gives 0.1.
		/// </summary>
		private double CalculatePinPreviewOpacity(double distance)
		{
			if (distance < 50)
				return 1;

			double factor = (500 - distance) / (500 / 0.9);
			return factor + 0.1;
		}

		/// <summary>
		/// Measures the bold name and the normal type name at size 10 with one pixel per DIP. For
		/// example, widths of 40 and 30 give addWidth 70, and with the label hidden leftMargin is
		/// 5, giving Thickness(-80, -2, 5, -2). A visible label with Left -20 makes leftMargin 25
		/// and left -100.
		/// </summary>
		private Thickness GetInputPinPreviewMargin()
		{
			FormattedText ftName = new FormattedText(
				Name,
				CultureInfo.InvariantCulture,
				FlowDirection.LeftToRight,
				new Typeface(SystemFonts.CaptionFontFamily, FontStyles.Normal, FontWeights.Bold, FontStretches.Normal),
				10,
				Brushes.Black,
				1
			);

			FormattedText ftType = new FormattedText(
				PinType.Name,
				CultureInfo.InvariantCulture,
				FlowDirection.LeftToRight,
				new Typeface(SystemFonts.CaptionFontFamily, FontStyles.Normal, FontWeights.Normal, FontStretches.Normal),
				10,
				Brushes.Black,
				1
			);

			double addWidth = ftName.Width + ftType.Width;
			// Negating the label's left margin widens the offset so the preview clears the
			// operation label.
			double leftMargin = (InputOperationLabelVisible ? -InputOperationLabelMargin.Left : 0) + 5;

			return new Thickness(
				left: -addWidth - leftMargin - 5,
				top: -2,
				right: leftMargin,
				bottom: -2
			);
		}

		/// <summary>
		/// Mirrors the input case on the right side: widths summing to 70 with the label hidden
		/// give Thickness(37, -2, 80, -2).
		/// </summary>
		private Thickness GetOutputPinPreviewMargin()
		{
			FormattedText ftName = new FormattedText(
				Name,
				CultureInfo.InvariantCulture,
				FlowDirection.LeftToRight,
				new Typeface(SystemFonts.CaptionFontFamily, FontStyles.Normal, FontWeights.Bold, FontStretches.Normal),
				10,
				Brushes.Black,
				1
			);

			FormattedText ftType = new FormattedText(
				PinType.Name,
				CultureInfo.InvariantCulture,
				FlowDirection.LeftToRight,
				new Typeface(SystemFonts.CaptionFontFamily, FontStyles.Normal, FontWeights.Normal, FontStretches.Normal),
				10,
				Brushes.Black,
				1
			);

			double addWidth = ftName.Width + ftType.Width;
			// A visible output label adds its right margin, pushing the preview past it on both
			// sides.
			double leftMargin = (OutputOperationLabelVisible ? OutputOperationLabelMargin.Right : 0) + 5;

			return new Thickness(
				left: 32 + leftMargin,
				top: -2,
				right: addWidth + leftMargin + 5,
				bottom: -2
			);
		}
	}
}

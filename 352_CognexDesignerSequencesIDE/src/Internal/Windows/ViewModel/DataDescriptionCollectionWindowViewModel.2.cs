/*
 * Backs a dialog that edits a list of byte-buffer value descriptions, called pins, together with
 * the buffer's array length and PLC format settings. The constructor copies the model's values and
 * wraps each description in a DataDescriptionViewModel. Assigning Pins subscribes to changes in
 * the list and to property changes on each pin. Pin edits, list changes and changes to the length,
 * protocol, endianness or swapping settings call Validate, which writes each pin's Errors and sets
 * IsValid. Accept and Cancel set the window's DialogResult, and the explicit conversion builds a
 * new model from the edited state.
 */
using Cognex.Designer.Communications.DataFormatProviders;
using Cognex.Designer.Communications.Internal;
using Cognex.Designer.Communications.Internal.Blocks.Helpers;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;

namespace Cognex.Designer.Sequences.IDE.Internal.Windows.ViewModel
{
	public class DataDescriptionCollectionWindowViewModel : NotifyObject
	{
		internal enum DataFormatErrors
		{
			NameEmpty,
			NonUniqueName,
			OverlappingValues,
			LengthTooSmall,
			ByteArrayTooSmall,
			NullValue,
			OddLengthNotAllowed
		}

		private ICommand acceptCommand;
		private ICommand addRowCommand;
		private int arrayLength;
		private Boolean autoArrayLength;
		private readonly Boolean byteArrayEditable;
		private ICommand cancelCommand;
		private ICommand deleteRowCommand;
		private Boolean isValid;
		private ObservableCollection<DataDescriptionViewModel> pinCollection;
		private String protocol;
		private IPlcProtocolType plcProtocolType;
		private Boolean usePlcProtocol;
		private Endianness customEndianness;
		private Boolean customByteSwapping;

		internal DataDescriptionCollectionWindowViewModel(FormatBufferDataDescriptionCollection model, FormatBufferDataDescriptionCollectionEditMode editMode)
		{
            // Only the ByteArrayOpen mode lets the user set the array length; in any other mode
            // the length follows the pins.
            byteArrayEditable = editMode == FormatBufferDataDescriptionCollectionEditMode.ByteArrayOpen;
			arrayLength = model.ArrayLength;
			protocol = model.PlcFormatSettings.Protocol;
			usePlcProtocol = model.PlcFormatSettings.UsePlcProtocol;
			customEndianness = model.PlcFormatSettings.CustomEndianness;
			customByteSwapping = model.PlcFormatSettings.CustomByteSwapping;
			// Assigning Pins hooks the events and then calls CalculateByteArrayLength and
			// Validate; autoArrayLength is still false and PlcProtocolType still null here, so the
			// length is recomputed only when it isn't editable, and protocol swapping is ignored
			// in this first pass.
			Pins = new ObservableCollection<DataDescriptionViewModel>(model.InnerList.Select(d=> new DataDescriptionViewModel(d)));
			// Automatic length stays on only if the stored length still equals the computed one;
			// for example, a stored 10 with pins ending at 12 turns it off.
			autoArrayLength = model.AutomaticArrayLength && calculatedArrayLength == arrayLength;
			UpdateCustomFormatContols();
		}

		public Boolean ByteArrayEditable
		{
			get { return byteArrayEditable; }
		}
		public Int32 ArrayLength
		{
			get
			{
				return arrayLength;
			}
			set
			{
				if (arrayLength == value)
				{
					return;
				}
				arrayLength = value;
				Validate();
				OnPropertyChanged(() => ArrayLength);
			}
		}
		public Boolean AutoArrayLength
		{
			get { return autoArrayLength; }
			set
			{
				if (autoArrayLength == value)
				{
					return;
				}
				autoArrayLength = value;
				CalculateByteArrayLength();
				OnPropertyChanged(() => AutoArrayLength);
			}
		}
		public ObservableCollection<DataDescriptionViewModel> Pins
		{
			get
			{
				return pinCollection;
			}
			set
			{
				if (pinCollection == value)
				{
					return;
				}

				var oldValue = pinCollection;
				pinCollection = value;
				SetNotifyCollectionPropertyChange(oldValue, pinCollection);
				OnPropertyChanged(() => Pins);
			}
		}
		public ICommand AcceptCommand
		{
			get
			{
				return acceptCommand ?? (acceptCommand = new RelayCommand<Window>(accept));
			}
		}
		public ICommand AddRowCommand
		{
			get
			{
				return addRowCommand ?? (addRowCommand = new RelayCommand(addRow));
			}
		}
		public ICommand DeleteRowCommand
		{
			get
			{
				return deleteRowCommand ?? (deleteRowCommand = new RelayCommand<DataDescriptionViewModel>(deleteRow));
			}
		}
		public ICommand CancelCommand
		{
			get
			{
				return cancelCommand ?? (cancelCommand = new RelayCommand<Window>(cancel));
			}
		}
		public Boolean IsValid
		{
			get
			{
				return isValid;
			}
			set
			{
				if (isValid == value)
					return;
				isValid = value;
				OnPropertyChanged(() => IsValid);
			}
		}
		public String Protocol
		{
			get { return protocol; }
			set
			{
				if (protocol == value)
					return;
				protocol = value;
				// The protocol id is resolved to its type first, because ApplyProtocolDefaults and
				// Validate read PlcProtocolType.
				plcProtocolType = Locator.Current.GetInstance<IDataFormatProvider>().GerProtocol(protocol);
				ApplyProtocolDefaults();
				OnPropertyChanged(() => Protocol);
				OnPropertyChanged(() => IsCustomFormat);
				Validate();
			}
		}
		public IPlcProtocolType PlcProtocolType
		{
			get { return plcProtocolType; }
			set
			{
				if (plcProtocolType == value)
					return;
				plcProtocolType = value;
				// Protocol's setter looks the type up again by id; if the id equals the current
				// protocol it returns early and nothing else runs.
				Protocol = plcProtocolType.Id;
				OnPropertyChanged(() => PlcProtocolType);
			}
		}
		public Boolean UsePlcProtocol
		{
			get { return usePlcProtocol; }
			set
			{
				if (usePlcProtocol == value)
					return;
				usePlcProtocol = value;
				OnPropertyChanged(() => UsePlcProtocol);
				OnPropertyChanged(() => IsCustomFormat);
				Validate();
			}
		}
		public Endianness CustomEndianness
		{
			get { return customEndianness; }
			set
			{
				if (customEndianness == value)
					return;
				customEndianness = value;
				OnPropertyChanged(() => CustomEndianness);
				Validate();
			}
		}
		public Boolean CustomByteSwapping
		{
			get { return customByteSwapping; }
			set
			{
				if (customByteSwapping == value)
					return;
				customByteSwapping = value;
				OnPropertyChanged(() => CustomByteSwapping);
				Validate();
			}
		}
		public Boolean IsCustomFormat
		{
			get { return UsePlcProtocol && PlcProtocolType.EndiannessEditable; }
		}
		public IEnumerable<IPlcProtocolType> SupportedPlcProtocolTypes
		{
			get
			{
				// Protocols with fixed endianness sort first (false before true), then each group
				// sorts by name.
				return Locator.Current.GetInstance<IDataFormatProvider>().SupportedPlcProtocoltTypes.OrderBy(p => p.EndiannessEditable).ThenBy(p => p.ProtocolName);
			}
		}

		private void UpdateCustomFormatContols()
		{
			// Setting PlcProtocolType also writes Protocol from its Id; defaults are applied after
			// validation, and each default that changes a value validates again through its
			// setter.
			PlcProtocolType = Locator.Current.GetInstance<IDataFormatProvider>().GerProtocol(Protocol);
			Validate();
			ApplyProtocolDefaults();
		}
		private void ApplyProtocolDefaults()
		{
			// Settings the protocol doesn't allow editing are forced to its defaults, so stored
			// custom values can't contradict a fixed protocol.
			if (!PlcProtocolType.EndiannessEditable)
			{
				CustomEndianness = PlcProtocolType.DefaultEndianness;
			}
			if (!PlcProtocolType.ByteSwappingEditable)
			{
				CustomByteSwapping = PlcProtocolType.DefaultByteSwapping;
			}
		}
		/// <summary>
		/// Length ends at the pin with the highest offset: its offset plus its length; for pins at
		/// 0 (length 4) and 4 (length 2) it is 6; an empty or null list gives 0.
		/// </summary>
		private int calculatedArrayLength
		{
			get
			{
				if (Pins == null || !Pins.Any())
				{
					return 0;
				}
				var lastPin = Pins.OrderByDescending(p => p.Offset).First();
				return lastPin.Offset + lastPin.Length;
				
			}
		}
		private void CalculateByteArrayLength()
		{
			// When the length isn't editable it always tracks the pins, whatever AutoArrayLength
			// says.
			if (AutoArrayLength || !ByteArrayEditable)
			{
				ArrayLength = calculatedArrayLength;
			}
		}
		private void SetNotifyCollectionPropertyChange(ObservableCollection<DataDescriptionViewModel> oldValue, ObservableCollection<DataDescriptionViewModel> newValue)
		{
			// The old collection and its items are unhooked so a replaced list no longer triggers
			// recalculation or validation here.
			if (oldValue != null)
			{
				oldValue.CollectionChanged -= OnCollectionChanged;
				foreach (var item in oldValue)
				{
					item.PropertyChanged -= OnPinPropertyChanged;
				}
			}
			if (newValue != null)
			{
				newValue.CollectionChanged += OnCollectionChanged;
				foreach (var item in newValue)
				{
					item.PropertyChanged += OnPinPropertyChanged;
				}
			}
			CalculateByteArrayLength();
			Validate();
		}
		private void OnPinPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			CalculateByteArrayLength();
			// Notifications for Error and Valid don't start another validation pass; any other pin
			// property change does.
			if (e.PropertyName != "Error" && e.PropertyName != "Valid")
			{
				Validate();
			}
		}
		private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Items leaving the list are unhooked and new ones hooked, so only current pins drive
			// recalculation.
			if (e.OldItems != null)
			{
				foreach (var item in e.OldItems)
				{
					((DataDescriptionViewModel)item).PropertyChanged -= OnPinPropertyChanged;
				}
			}
			if (e.NewItems != null)
			{
				foreach (var item in e.NewItems)
				{
					((DataDescriptionViewModel)item).PropertyChanged += OnPinPropertyChanged;
				}
			}
			CalculateByteArrayLength();
			Validate();
		}
		private void Validate()
		{
			var usesSwapping = false;
			if (Pins != null)
			{
				if (UsePlcProtocol && PlcProtocolType != null)
				{
					// With a PLC protocol, swapping comes from the user's setting when the
					// protocol allows editing it, else from the protocol default; without one,
					// swapping is off for validation.
					usesSwapping = PlcProtocolType.ByteSwappingEditable ? CustomByteSwapping : PlcProtocolType.DefaultByteSwapping;
				}
				foreach (var pin in Pins)
				{
					// Each pin starts from its own object-level errors, then gains errors found by
					// comparing it with every other pin, so both pins of a clashing pair are
					// flagged.
					var errors = pin.GetObjectLevelErrors(ByteArrayEditable);

					//Check for matching names and overlapping values
					foreach (var p in Pins)
					{
						if (pin == p)
							continue;

						if (pin.Name == p.Name)
						{
							// A name shared with several other pins adds this error once per
							// match.
							errors.Add(DataFormatErrors.NonUniqueName);
						}

						// Two bit-addressable pins overlap only when both offset and bit address
						// match; they skip the byte-range check below.
						if (pin.DataFormat.BitAddressEditable && p.DataFormat.BitAddressEditable)
						{
							if (pin.Offset == p.Offset && pin.BitAddress == p.BitAddress)
							{
								errors.Add(DataFormatErrors.OverlappingValues);
							}
							continue;
						}

						// Ranges overlap when the earlier pin's EndOffset passes the later pin's
						// offset; for pin at 0 with EndOffset 4 and another at 2, that is an
						// overlap, while EndOffset 2 against offset 2 is not; equal offsets always
						// overlap.
						if (pin.Offset < p.Offset)
						{
							if (pin.EndOffset > p.Offset)
							{
								errors.Add(DataFormatErrors.OverlappingValues);
								continue;
							}
						}
						else if (p.Offset < pin.Offset)
						{
							if(p.EndOffset > pin.Offset)
							{
								errors.Add(DataFormatErrors.OverlappingValues);
								continue;
							}
						}
						else
						{
							errors.Add(DataFormatErrors.OverlappingValues);
							continue;
						}
					}

					// The array-size check applies only when the user sets the length, since
					// otherwise the length is computed to fit the pins.
					if (ByteArrayEditable && ArrayLength < pin.EndOffset)
						errors.Add(DataFormatErrors.ByteArrayTooSmall);

					// With swapping active, a pin of variable length must have an even length;
					// length 3 is flagged, 4 passes.
					if (usesSwapping && !pin.LengthFixed && pin.Length % 2 != 0)
					{
						errors.Add(DataFormatErrors.OddLengthNotAllowed);
					}
					pin.Errors = errors;
				}
				// The dialog is valid only when no pin reports any validation error text.
				IsValid = Pins.All(p => String.IsNullOrEmpty(p.ValidationErrors));
			}
		}
		private void accept(Window window)
		{
			// Pins whose format can't be converted without loss are listed by name in a warning;
			// answering No leaves the dialog open with DialogResult unset.
			var outOfRangePins = Pins.Where(p => p.DataFormat.IsConversionLossless == false).ToList();

			if (outOfRangePins.Any())
			{
				if (MessageBoxHelper.ShowWarningQuestion(Resources.SomeOfTheSelectedTypesAreNotSupporedBySoftware + Resources.TheClosestSupportedTypesWillBeUsedWhichCanCause + Environment.NewLine + Environment.NewLine + Resources.AffectedItems + string.Join(Environment.NewLine, outOfRangePins.Select(p=>p.Name)) +Environment.NewLine + Environment.NewLine+ Resources.WouldYouLikeToContinue, Resources.WarningPossibleDataPrecisionLoss) == MessageBoxResult.Yes)
				{
					window.DialogResult = true;
				}
			}
			else
			{
				window.DialogResult = true;
			}
		}
		private void cancel(Window window)
		{
			window.DialogResult = false;
		}
		/// <summary>
		///   Add a row named after the highest numbered existing "Pin" row, placed after the last value in the table.
		/// </summary>
		private void addRow(object o)
		{
			int rowcount = 0;
			int nextOffset = 0;

			// Each name starting with "Pin" has every "Pin" removed and the rest parsed; the
			// highest number wins, so Pin1 and Pin3 give Pin4. Text that doesn't parse, such as
			// "PinA", counts as 0.
			foreach (var offset in this.Pins.Where((p) => p.Name.StartsWith("Pin")).Select((p) => string.Empty + p.Name.Replace("Pin", "")))
			{
				int.TryParse(offset, out nextOffset);
				if (rowcount <= nextOffset)
					rowcount = nextOffset;
			}

			// The new row starts where the pin with the highest offset ends, so it follows that
			// pin.
			this.Pins.Add(new DataDescriptionViewModel() { Name = "Pin" + (rowcount + 1).ToString(), Offset = calculatedArrayLength });
		}

		private void deleteRow(DataDescriptionViewModel pin)
		{
			// Removal raises CollectionChanged, which unhooks the pin, recomputes the length and
			// revalidates.
			Pins.Remove(pin);
		}

		public static explicit operator FormatBufferDataDescriptionCollection(DataDescriptionCollectionWindowViewModel viewModel)
		{
			// Each pin is converted to a FormatBufferDataDescription through its explicit
			// conversion, and the settings are copied into a new PlcFormatSettings.
			var result = new FormatBufferDataDescriptionCollection(viewModel.Pins.Select(p=> (FormatBufferDataDescription)p))
			{
				ArrayLength = viewModel.ArrayLength,
				PlcFormatSettings = new PlcFormatSettings()
				{
					CustomByteSwapping = viewModel.CustomByteSwapping,
					CustomEndianness = viewModel.CustomEndianness,
					Protocol = viewModel.Protocol,
					UsePlcProtocol = viewModel.UsePlcProtocol
				},
				AutomaticArrayLength = viewModel.AutoArrayLength
			};
			return result;
		}
	}
}

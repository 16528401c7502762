/*
 * Edits a collection of buffer data descriptions (pins) together with PLC format settings in a
 * dialog. The constructor copies the model's values, wraps each description in a
 * DataDescriptionViewModel and resolves the protocol through the service locator. Edits to pins,
 * the pin collection, array length, protocol or format flags lead to VerifyErrors, which rebuilds
 * each pin's Errors list and the overall IsValid flag. Pin edits and collection changes also
 * recompute the array length when it follows the pins. Accept and Cancel set DialogResult on the
 * window passed as the command parameter, and the explicit conversion builds a fresh model from
 * the current state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Communications.DataFormatProviders;
using Cognex.Designer.Communications.Internal;
using Cognex.Designer.Communications.Internal.Blocks.Helpers;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Sequences.IDE.Internal.Windows.ViewModel
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    public class DataDescriptionCollectionWindowViewModel : NotifyObject
    {
        private ICommand acceptCommand;
        private ICommand addRowCommand;
        private int arrayLength;
        private bool autoArrayLength;
        /// <summary>
        /// True only in InputBuffer mode; it enables the ByteArrayTooSmall check and lets a manual
        /// array length stand when AutoArrayLength is off.
        /// </summary>
        private readonly bool byteArrayEditable;
        private ICommand cancelCommand;
        private bool isValid;
        private Endianness customEndianness;
        private ICommand deleteRowCommand;
        private bool customByteSwapping;
        private ObservableCollection<DataDescriptionViewModel> pins;
        private string protocol;
        private IPlcProtocolType plcProtocolType;
        private bool usePlcProtocol;

        internal DataDescriptionCollectionWindowViewModel(FormatBufferDataDescriptionCollection model, FormatBufferDataDescriptionCollectionEditMode editMode)
        {
            byteArrayEditable = editMode == FormatBufferDataDescriptionCollectionEditMode.InputBuffer;
            arrayLength = model.ArrayLength;
            protocol = model.PlcFormatSettings.Protocol;
            usePlcProtocol = model.PlcFormatSettings.UsePlcProtocol;
            customEndianness = model.PlcFormatSettings.CustomEndianness;
            customByteSwapping = model.PlcFormatSettings.CustomByteSwapping;
            // Assigning Pins already subscribes handlers, recomputes the length and validates; at
            // this point autoArrayLength is still false and plcProtocolType is null, so byte
            // swapping is treated as off. Outside input-buffer mode the length is overwritten here
            // with the computed minimum.
            Pins = new ObservableCollection<DataDescriptionViewModel>(model.InnerList.Select(d => new DataDescriptionViewModel(d)));
            autoArrayLength = model.AutomaticArrayLength && CalculateMinArrayLength() == arrayLength;
            // Needed even though Pins already validated, because the protocol type is resolved
            // only here.
            InitializePlcProtocol();
        }

        public bool ByteArrayEditable
        {
            get { return byteArrayEditable; }
        }

        /// <summary>
        /// The setter revalidates so that ByteArrayTooSmall errors follow the new length.
        /// </summary>
        public int ArrayLength
        {
            get => arrayLength;
            set
            {
                if (arrayLength == value)
                    return;

                arrayLength = value;
                VerifyErrors();
                OnPropertyChanged(() => ArrayLength);
            }
        }

        /// <summary>
        /// Turning this on snaps the length to the pins' end; turning it off leaves the current
        /// length in place.
        /// </summary>
        public bool AutoArrayLength
        {
            get => autoArrayLength;
            set
            {
                if (autoArrayLength == value)
                    return;

                autoArrayLength = value;
                UpdateAutoArrayLength();
                OnPropertyChanged(() => AutoArrayLength);
            }
        }

        /// <summary>
        /// Replacing the collection moves the change handlers from the old collection and its items
        /// to the new ones.
        /// </summary>
        public ObservableCollection<DataDescriptionViewModel> Pins
        {
            get => pins;
            set
            {
                if (pins == value)
                    return;

                var oldValue = pins;
                pins = value;
                SubscribeToErrorNotifications(oldValue, pins);

                OnPropertyChanged(() => Pins);
            }
        }

        /// <summary>
        /// Each command is created on first read and cached in its field.
        /// </summary>
        public ICommand AcceptCommand => acceptCommand ?? (acceptCommand = new RelayCommand<Window>(OnAccept));

        public ICommand AddRowCommand => addRowCommand ?? (addRowCommand = new RelayCommand(param => OnAddRow()));

        public ICommand DeleteRowCommand => deleteRowCommand ?? (deleteRowCommand = new RelayCommand<DataDescriptionViewModel>(OnDeleteRow));

        public ICommand CancelCommand => cancelCommand ?? (cancelCommand = new RelayCommand<Window>(OnCancel));

        public bool IsValid
        {
            get => isValid;
            set
            {
                if (isValid == value)
                {
                    return;
                }

                isValid = value;
                OnPropertyChanged(() => IsValid);
            }
        }

        public string Protocol
        {
            get => protocol;
            set
            {
                if (protocol == value)
                    return;

                protocol = value;
                // The type is re-resolved from the id, and non-editable settings are reset to the
                // protocol's defaults before validation runs.
                plcProtocolType = Locator.Current.GetInstance<IDataFormatProvider>().GerProtocol(protocol);
                UpdateEndianness();
                OnPropertyChanged(() => Protocol);
                OnPropertyChanged(() => IsCustomFormat);
                VerifyErrors();
            }
        }

        /// <summary>
        /// The setter routes through Protocol, which resolves the type again from its Id and
        /// overwrites plcProtocolType with the provider's result.
        /// </summary>
        public IPlcProtocolType PlcProtocolType
        {
            get => plcProtocolType;
            set
            {
                if (plcProtocolType == value)
                    return;

                plcProtocolType = value;
                Protocol = plcProtocolType.Id;
                OnPropertyChanged(() => PlcProtocolType);
            }
        }

        public bool UsePlcProtocol
        {
            get => usePlcProtocol;
            set
            {
                if (usePlcProtocol == value)
                    return;

                usePlcProtocol = value;
                OnPropertyChanged(() => UsePlcProtocol);
                OnPropertyChanged(() => IsCustomFormat);
                VerifyErrors();
            }
        }

        public Endianness CustomEndianness
        {
            get => customEndianness;
            set
            {
                if (customEndianness == value)
                    return;

                customEndianness = value;
                OnPropertyChanged(() => CustomEndianness);
                VerifyErrors();
            }
        }

        public bool CustomByteSwapping
        {
            get => customByteSwapping;
            set
            {
                if (customByteSwapping == value)
                    return;

                customByteSwapping = value;
                OnPropertyChanged(() => CustomByteSwapping);
                VerifyErrors();
            }
        }

        /// <summary>
        /// True only when a PLC protocol is in use and that protocol allows its endianness to be
        /// edited.
        /// </summary>
        public bool IsCustomFormat
        {
            get
            {
                if (!UsePlcProtocol)
                {
                    return false;
                }

                return PlcProtocolType.EndiannessEditable;
            }
        }

        /// <summary>
        /// Protocols with fixed endianness come first (false sorts before true), then by name; the
        /// provider is queried on every read.
        /// </summary>
        public IEnumerable<IPlcProtocolType> SupportedPlcProtocolTypes => Locator.Current.GetInstance<IDataFormatProvider>().SupportedPlcProtocoltTypes.OrderBy(p => p.EndiannessEditable).ThenBy(p => p.ProtocolName);

        private void InitializePlcProtocol()
        {
            // If the resolved type's Id equals the stored protocol, the Protocol setter returns
            // early, so validation and endianness defaults are applied explicitly below.
            PlcProtocolType = Locator.Current.GetInstance<IDataFormatProvider>().GerProtocol(protocol);
            VerifyErrors();
            UpdateEndianness();
        }

        /// <summary>
        /// When the byte array is not editable the length always follows the pins, whatever
        /// AutoArrayLength says.
        /// </summary>
        private void UpdateAutoArrayLength()
        {
            if (!AutoArrayLength && ByteArrayEditable)
            {
                return;
            }

            // Recalculate array length if element sizes change
            ArrayLength = CalculateMinArrayLength();
        }

        /// <summary>
        /// The public setters are used so that forced defaults raise change notifications and
        /// revalidate.
        /// </summary>
        private void UpdateEndianness()
        {
            // Default if IPlcProtocolType doesn't support editing
            if (!PlcProtocolType.EndiannessEditable)
                CustomEndianness = PlcProtocolType.DefaultEndianness;

            if (!PlcProtocolType.ByteSwappingEditable)
                CustomByteSwapping = PlcProtocolType.DefaultByteSwapping;
        }

        /// <summary>
        /// Returns the end of the pin with the largest Offset, e.g. pins at offset 0 length 4 and
        /// offset 4 length 2 give 6; ties keep the earlier pin in list order, and an empty or null
        /// collection gives 0.
        /// </summary>
        private int CalculateMinArrayLength()
        {
            if (Pins == null)
                return 0;

            if (!Pins.Any())
                return 0;

            var element = Pins.OrderByDescending(e => e.Offset).First();

            return element.Offset + element.Length;
        }

        private void SubscribeToErrorNotifications(ObservableCollection<DataDescriptionViewModel> oldValue,
            ObservableCollection<DataDescriptionViewModel> newValue)
        {
            // Unsubscribe if already subscribed to old collection
            if (oldValue != null)
            {
                // Handlers are detached so that edits to a discarded collection no longer drive
                // validation of this dialog.
                oldValue.CollectionChanged -= OnPinsCollectionChanged;
                foreach (var pin in oldValue)
                {
                    pin.PropertyChanged -= OnItemPropertyChanged;
                }
            }

            if (newValue != null)
            {
                // Subscribe to collection changes
                newValue.CollectionChanged += OnPinsCollectionChanged;

                foreach (var pin in newValue)
                {
                    // Subscribe to item changes
                    pin.PropertyChanged += OnItemPropertyChanged;
                }
            }

            // The new collection may end at a different offset, so the length and errors are
            // recomputed.
            UpdateAutoArrayLength();
            VerifyErrors();
        }

        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // An item edit may change its Offset or Length, which moves the computed minimum array
            // length.
            UpdateAutoArrayLength();

            // Errors and ValidationErrors are skipped because VerifyErrors assigns Errors, which
            // raises both; handling them here would loop.
            if (e.PropertyName != nameof(DataDescriptionViewModel.Errors)
                && e.PropertyName != nameof(DataDescriptionViewModel.ValidationErrors))
            {
                VerifyErrors();
            }
        }

        private void OnPinsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Removed items are detached and added items attached, so only current pins drive
            // validation.
            if (e.OldItems != null)
            {
                foreach (DataDescriptionViewModel item in e.OldItems)
                {
                    item.PropertyChanged -= OnItemPropertyChanged;
                }
            }

            if (e.NewItems != null)
            {
                foreach (DataDescriptionViewModel item in e.NewItems)
                {
                    item.PropertyChanged += OnItemPropertyChanged;
                }
            }

            UpdateAutoArrayLength();
            VerifyErrors();
        }

        /// <summary>
        /// Each pin starts from its own object-level errors and is then compared against every
        /// other pin, so the cost grows with the square of the pin count.
        /// </summary>
        private void VerifyErrors()
        {
            if (Pins == null)
            {
                return;
            }

            // The effective byte-swapping flag is the custom value when the protocol allows
            // editing, otherwise the protocol default, and false when no PLC protocol is used.
            var byteSwapping = false;
            if (UsePlcProtocol && PlcProtocolType != null)
            {
                byteSwapping = PlcProtocolType.ByteSwappingEditable ? CustomByteSwapping : PlcProtocolType.DefaultByteSwapping;
            }

            // Item errors
            foreach (var currentItem in Pins)
            {
                var errors = currentItem.GetObjectLevelErrors(ByteArrayEditable);

                // Overlapping errors
                foreach (var itemToCompare in Pins)
                {
                    // Reference comparison skips the pin itself; two distinct pins with equal
                    // values are still compared.
                    if (currentItem == itemToCompare)
                        continue;

                    // Non-unique?
                    if (currentItem.Name == itemToCompare.Name)
                    {
                        // Both pins of a duplicate pair receive this error, since each is the
                        // current item once.
                        errors.Add(DataFormatErrors.NonUniqueName);
                    }

                    // When both formats are bit-addressable, pins may share a byte and collide
                    // only on the same bit, e.g. bits 0 and 1 at offset 2 are accepted.
                    if (currentItem.DataFormat.BitAddressEditable && itemToCompare.DataFormat.BitAddressEditable)
                    {
                        // If offset is same..
                        if (currentItem.Offset == itemToCompare.Offset)
                        {
                            // .. and it collides with any item on the same offset
                            if (currentItem.BitAddress == itemToCompare.BitAddress)
                            {
                                errors.Add(DataFormatErrors.OverlappingValues);
                            }
                        }
                    }
                    else
                    {
                        // Collide?
                        if (currentItem.Offset == itemToCompare.Offset)
                        {
                            errors.Add(DataFormatErrors.OverlappingValues);
                        }
                        else if (currentItem.Offset < itemToCompare.Offset &&
                            currentItem.EndOffset > itemToCompare.Offset)
                        {
                            errors.Add(DataFormatErrors.OverlappingValues);
                        }
                        else if (itemToCompare.Offset < currentItem.Offset &&
                            itemToCompare.EndOffset > currentItem.Offset)
                        {
                            errors.Add(DataFormatErrors.OverlappingValues);
                        }
                    }
                }

                // Out of bounds
                if (ByteArrayEditable && ArrayLength < currentItem.EndOffset)
                {
                    errors.Add(DataFormatErrors.ByteArrayTooSmall);
                }

                // Odd length
                if (byteSwapping && !currentItem.LengthFixed)
                {
                    if (currentItem.Length % 2 != 0)
                    {
                        errors.Add(DataFormatErrors.OddLengthNotAllowed);
                    }
                }

                // Assigning the rebuilt list replaces any errors from the previous pass.
                currentItem.Errors = errors;
            }

            // The dialog is valid only when every pin reports an empty ValidationErrors string;
            // with no pins it is valid.
            IsValid = Pins.All(p => string.IsNullOrEmpty(p.ValidationErrors));
        }

        /// <summary>
        /// The new name continues the numbering of names that start with the CustomType resource,
        /// e.g. suffixes 1 and 3 produce suffix 4; a suffix that fails to parse counts as 0 because
        /// TryParse yields 0.
        /// </summary>
        private void OnAddRow()
        {
            var highestIndex = 0;
            var indexes = Pins.Where(p => p.Name.StartsWith(Resources.CustomType))
                .Select(p => p.Name.Replace(Resources.CustomType, string.Empty));

            foreach (var indexText in indexes)
            {
                int.TryParse(indexText, out var index);
                highestIndex = highestIndex > index ? highestIndex : index;
            }

            // The row is placed at the current end of the pins, and adding it raises
            // CollectionChanged, which subscribes it and revalidates.
            Pins.Add(new DataDescriptionViewModel
            {
                Name = Resources.CustomType + (highestIndex + 1).ToString(),
                Offset = CalculateMinArrayLength()
            });
        }

        private void OnDeleteRow(DataDescriptionViewModel item)
        {
            // Removal raises CollectionChanged, which detaches the item and revalidates the
            // remaining pins.
            Pins.Remove(item);
        }

        private void OnAccept(Window window)
        {
            // We check if conversion is possible for every selected type
            var selectedPins = Pins.Where((p) => {
                // Pins whose format cannot be converted without loss are gathered so the user can
                // be warned about them by name.
                return !p.DataFormat.IsConversionLossless;
            }).ToList();


            if (selectedPins.Any())
            {
                // Ask if user wants to continue since some selected types are not supported and there is a risk of data loss
                if (MessageBoxHelper.ShowWarningQuestion($"{Resources.SomeOfTheSelectedTypesAreNotSupporedByDesigner}{Resources.TheClosestSupportedTypesWillBeUsedWhichCanCause}{System.Environment.NewLine}{System.Environment.NewLine}{Resources.AffectedItems}{string.Join(", ", selectedPins.Select(p => p.Name))}{System.Environment.NewLine}{System.Environment.NewLine}{Resources.WouldYouLikeToContinue}", Resources.WarningPossibleDataPrecisionLoss) == MessageBoxResult.Yes)
                {
                    // Only a Yes answer sets the result; any other answer leaves the dialog open
                    // for further edits.
                    window.DialogResult = true;
                }
            }
            else
            {
                // All types selected are supported
                window.DialogResult = true;
            }
        }

        private void OnCancel(Window window)
        {
            // Setting DialogResult to false closes a window shown with ShowDialog and reports
            // cancellation.
            window.DialogResult = false;
        }

        /// <summary>
        /// Each pin is converted through its own explicit conversion, and the PLC settings are
        /// copied as currently edited, including values forced by the protocol.
        /// </summary>
        public static explicit operator FormatBufferDataDescriptionCollection(DataDescriptionCollectionWindowViewModel viewModel)
        {
            var collection = new FormatBufferDataDescriptionCollection(viewModel.Pins.Select(p => (FormatBufferDataDescription)p))
            {
                ArrayLength = viewModel.ArrayLength,
            };

            var plcFormatSettings = new PlcFormatSettings
            {
                CustomByteSwapping = viewModel.CustomByteSwapping,
                CustomEndianness = viewModel.CustomEndianness,
                Protocol = viewModel.Protocol,
                UsePlcProtocol = viewModel.UsePlcProtocol,
            };
            collection.PlcFormatSettings = plcFormatSettings;
            collection.AutomaticArrayLength = viewModel.AutoArrayLength;
            return collection;
        }

        /// <summary>
        /// VerifyErrors itself adds NonUniqueName, OverlappingValues, ByteArrayTooSmall and
        /// OddLengthNotAllowed to each pin's list.
        /// </summary>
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
    }
}

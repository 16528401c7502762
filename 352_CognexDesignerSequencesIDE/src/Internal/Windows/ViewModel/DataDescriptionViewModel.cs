using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Communications.DataFormatProviders;
using Cognex.Designer.Communications.Internal.Blocks.Helpers;
using Cognex.Designer.Core.ObjectModel;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Sequences.IDE.Internal.Windows.ViewModel
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    using DataFormatErrors = DataDescriptionCollectionWindowViewModel.DataFormatErrors;

    /// <summary>
    /// One field of a format buffer as the data-description window edits it: name, data format, place in the
    /// buffer and value. The window sets <see cref="Errors"/>; <see cref="ValidationErrors"/> gives their text.
    /// </summary>
    public class DataDescriptionViewModel : NotifyObject
    {
        private string name;
        private string type;
        private int offset;
        private int length;
        private int bitAddress;
        private object value;
        private bool showAsPin;
        private List<DataFormatErrors> errors = new List<DataFormatErrors>();

        /// <summary>A new field of the provider's default data format, of that format's length in the PLC.</summary>
        public DataDescriptionViewModel()
        {
            var format = Provider.DefaultDataFormat;
            type = format?.Id;
            length = format?.DefaultByteLengthInPlc ?? 0;
        }

        /// <summary>A field that edits a copy of the given description.</summary>
        public DataDescriptionViewModel(FormatBufferDataDescription description)
        {
            name = description.Name;
            type = description.Type;
            offset = description.Offset;
            length = description.Length;
            bitAddress = description.BitAddress;
            value = description.Value;
            showAsPin = description.ShowAsPin;
        }

        private static IDataFormatProvider Provider => Locator.Current.GetInstance<IDataFormatProvider>((string)null);

        public string Name { get => name; set => SetBackingField(ref name, value); }

        /// <summary>The id of the field's data format.</summary>
        public string Type
        {
            get => type;
            set
            {
                if (SetBackingField(ref type, value))
                {
                    OnPropertyChanged(nameof(DataFormat));
                    OnPropertyChanged(nameof(LengthFixed));
                    if (LengthFixed)
                        Length = DataFormat.DefaultByteLengthInPlc;
                }
            }
        }

        public IPlcDataFormat DataFormat => Provider.GetFormat(type);

        public int Offset
        {
            get => offset;
            set
            {
                if (SetBackingField(ref offset, value))
                    OnPropertyChanged(nameof(EndOffset));
            }
        }

        public int Length
        {
            get => length;
            set
            {
                if (SetBackingField(ref length, value))
                    OnPropertyChanged(nameof(EndOffset));
            }
        }

        /// <summary>The first byte after the field.</summary>
        public int EndOffset => offset + length;

        public int BitAddress { get => bitAddress; set => SetBackingField(ref bitAddress, value); }

        public object Value { get => value; set => SetBackingField(ref this.value, value); }

        public bool ShowAsPin { get => showAsPin; set => SetBackingField(ref showAsPin, value); }

        /// <summary>A format whose length cannot be edited keeps its length in the PLC.</summary>
        public bool LengthFixed => !(DataFormat?.LengthEditable ?? true);

        internal List<DataFormatErrors> Errors
        {
            get => errors;
            set
            {
                errors = value ?? new List<DataFormatErrors>();
                OnPropertyChanged(nameof(Errors));
                OnPropertyChanged(nameof(ValidationErrors));
            }
        }

        /// <summary>The messages of the field's errors, one a line; empty when it has none.</summary>
        public string ValidationErrors => string.Join(Environment.NewLine, errors.Distinct().Select(ErrorText));

        /// <summary>
        /// The errors the field has on its own: an empty name; in a buffer of values (not edited as bytes), a value
        /// its format needs but that is missing, or one longer than the field.
        /// </summary>
        internal List<DataFormatErrors> GetObjectLevelErrors(bool byteArrayEditable)
        {
            var result = new List<DataFormatErrors>();
            if (string.IsNullOrWhiteSpace(name))
                result.Add(DataFormatErrors.NameEmpty);
            var format = DataFormat;
            if (!byteArrayEditable && format != null)
            {
                if (value == null)
                {
                    if (!format.IsNullAccepted)
                        result.Add(DataFormatErrors.NullValue);
                }
                else if (format.LengthEditable && format.ConvertToByteArray(value, bitAddress).Length > length)
                {
                    result.Add(DataFormatErrors.LengthTooSmall);
                }
            }
            return result;
        }

        private static string ErrorText(DataFormatErrors error)
        {
            switch (error)
            {
                case DataFormatErrors.NameEmpty: return Resources.NameCannotBeEmpty;
                case DataFormatErrors.NonUniqueName: return Resources.ValuesMustHaveUniqueName;
                case DataFormatErrors.OverlappingValues: return Resources.CannotSpecifyOverlappingValues;
                case DataFormatErrors.LengthTooSmall: return Resources.TheSpecifiedLengthTooSmallToStoreTheSpecifiedValue;
                case DataFormatErrors.ByteArrayTooSmall: return Resources.TheLengthOfTheSpecifiedByteArrayIsTooSmall;
                case DataFormatErrors.NullValue: return Resources.ValueCannotBeEmpty;
                case DataFormatErrors.OddLengthNotAllowed: return Resources.OddLengthIsNotAllowedWhileByteSwappingIsEnabled;
                default: return error.ToString();
            }
        }

        /// <summary>The description the field stands for now.</summary>
        public static explicit operator FormatBufferDataDescription(DataDescriptionViewModel viewModel)
        {
            return new FormatBufferDataDescription
            {
                Name = viewModel.name,
                Type = viewModel.type,
                Offset = viewModel.offset,
                Length = viewModel.length,
                BitAddress = viewModel.bitAddress,
                Value = viewModel.value,
                ShowAsPin = viewModel.showAsPin,
            };
        }
    }
}

using System.ComponentModel;
using System.Threading.Tasks;
using Cognex.InSight.Internal;
using System.Runtime.CompilerServices;

namespace Cognex.InSight.Controls.ViewModels
{
    /// <summary>
    /// One argument row of a property sheet: its name, index and current value, with change notification.
    /// </summary>
    public abstract class PropertySheetArgViewModel : INotifyPropertyChanged
    {
        private object value;

        protected PropertySheetArgViewModel(PropertySheetArgConfig configuration)
        {
            Configuration = configuration;
            value = configuration?.Value;
        }

        /// <summary>How an argument is embedded into a cell of the sheet.</summary>
        public enum EmbeddingType
        {
            /// <summary>The cell gets an edit control holding the argument's value.</summary>
            Value,

            /// <summary>The argument is dragged out as a reference to the cell.</summary>
            Reference,
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The function's argument this row edits; null when not known.</summary>
        public SolmetorFunctionArg FunctionArg => Configuration?.Argument;

        /// <summary>The standard property sheet this row belongs to.</summary>
        public StandardPropertySheetViewModel Owner => Configuration?.Owner;

        /// <summary>True when the argument may be dragged out of the sheet into a cell.</summary>
        public virtual bool MayDragReference => false;

        /// <summary>What embedding the argument into a cell does; the base argument has no edit to embed.</summary>
        public virtual PropertySheetEmbedArgument GetEmbeddingInfo(EmbeddingType type)
        {
            return new PropertySheetEmbedArgument { Argument = this };
        }

        /// <summary>Embeds the argument into the cell at <paramref name="location"/> through the sheet's service.</summary>
        protected virtual async Task EmbedAsyncUnsafe(SolmetorCellLocation location, PropertySheetEmbedArgument embedding)
        {
            if (embedding?.EmbedAction != null)
            {
                await Owner.PropertySheetService.EmbedArgumentAsync(location, embedding.EmbedAction);
            }
        }

        public PropertySheetArgConfig Configuration { get; }

        public string Name => Configuration?.Name;

        public int Index => Configuration?.Index ?? -1;

        public object Value
        {
            get => value;
            set
            {
                if (Equals(this.value, value)) return;
                this.value = value;
                OnPropertyChanged();
            }
        }

        /// <summary>The smallest value the argument accepts.</summary>
        public double MinValue { get; private set; }

        /// <summary>The largest value the argument accepts.</summary>
        public double MaxValue { get; private set; }

        /// <summary>
        /// Sets the range of values the argument accepts (for example when another argument changes it).
        /// </summary>
        public void SetMinMax(double minValue, double maxValue)
        {
            MinValue = minValue;
            MaxValue = maxValue;
            OnPropertyChanged(nameof(MinValue));
            OnPropertyChanged(nameof(MaxValue));
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

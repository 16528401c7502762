using System.ComponentModel;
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

        public event PropertyChangedEventHandler PropertyChanged;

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

using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Cognex.Launcher.Controls.ViewModels.Common.Mvvm
{
    /// <summary>
    /// The values (with their texts) that a list offers for an enum.
    /// </summary>
    public class LocalizedEnumValueCollection<TEnum> : ReadOnlyObservableCollection<LocalizedEnumValue<TEnum>> where TEnum : struct
    {
        public LocalizedEnumValueCollection(params LocalizedEnumValue<TEnum>[] values)
            : base(new ObservableCollection<LocalizedEnumValue<TEnum>>(values))
        {
        }

        /// <summary>Adds a value with its text (collection initializers use this).</summary>
        public void Add(TEnum value, string displayValue)
        {
            Items.Add(new LocalizedEnumValue<TEnum>(displayValue, value));
        }

        /// <summary>The entry of <paramref name="value"/>, or null when the list lacks it.</summary>
        public LocalizedEnumValue<TEnum> FindOrNull(TEnum value)
        {
            foreach (var item in Items)
            {
                if (EqualityComparer<TEnum>.Default.Equals(item.EnumValue, value))
                    return item;
            }
            return null;
        }
    }
}

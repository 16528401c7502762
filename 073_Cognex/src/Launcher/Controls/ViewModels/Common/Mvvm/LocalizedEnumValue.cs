namespace Cognex.Launcher.Controls.ViewModels.Common.Mvvm
{
    /// <summary>
    /// An enum value with the text that a list shows for it.
    /// </summary>
    public class LocalizedEnumValue<TEnum> where TEnum : struct
    {
        public LocalizedEnumValue(string displayValue, TEnum enumValue)
        {
            DisplayValue = displayValue;
            EnumValue = enumValue;
        }

        public string DisplayValue { get; }

        public TEnum EnumValue { get; }

        public override string ToString() => DisplayValue;
    }
}

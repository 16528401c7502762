namespace Cognex.Launcher.Controls.Wpf.Converters
{
    /// <summary>
    /// This class is used to convert a general value to a
    /// boolean value.
    /// </summary>
    public class GeneralValueBooleanConverter : BooleanConverter<object>
    {
        /// <summary>
        /// Both mapped values are null, so the outcome rests entirely on how the base class treats
        /// them.
        /// </summary>
        public GeneralValueBooleanConverter() : base(null, null) { }
    }
}

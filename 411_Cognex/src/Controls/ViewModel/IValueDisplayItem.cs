namespace Cognex.Controls.ViewModel
{
    /// <summary>
    /// Use IValueDisplayItem for a customized object that may be more simply
    /// used in a control (such as a combo box) that requires a value as well
    /// as a generated display.  This is useful when you want to combine, for
    /// example, multiple units that might be bound to a value before and after
    /// some named quantity, such as "(10 pixels wide)."  There is no useful
    /// IController as a return value from this interface.
    /// </summary>
    public interface IValueDisplayItem
    {
        /// <summary>
        /// Get the item's display expression.
        /// </summary>
        string Display { get; }

        /// <summary>
        /// Get the item's underlying value.
        /// </summary>
        object Value { get; }
    }
}

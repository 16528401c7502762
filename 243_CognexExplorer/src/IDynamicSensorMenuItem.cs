namespace Cognex.Explorer
{
    /// <summary>
    /// Marks a menu item that the explorer adds for the selected sensor; such items are removed again when the menu is
    /// rebuilt for another selection.
    /// </summary>
    interface IDynamicSensorMenuItem
    {
    }
}

namespace Cognex.Designer.IDE.Controls.Internal
{
    /// <summary>
    /// Public interface that a class must implement in order to be used in the PropertyGrid.
    /// The PropertyGrid works only with this base interface. This way we have the option to
    /// create derived classes, if we need some different behavior for different view models.
    /// </summary>
    public interface IPropertyGridItemViewModel
    {
        string DisplayName { get; }

        string Description { get; }

        string Category { get; }

        /// <summary>
        /// CategoryOrder sorts the categories, while Order sorts items inside one category.
        /// </summary>
        int CategoryOrder { get; }

        int Order { get; }
    }
}

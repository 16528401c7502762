namespace Cognex.Designer.Database
{
    /// <summary>
    /// Table content a web control shows (a data table's or a selection box's Content); written for
    /// parts 347 and 399, which only store it and compare it by type.
    /// </summary>
    public interface ITabularData
    {
    }
}

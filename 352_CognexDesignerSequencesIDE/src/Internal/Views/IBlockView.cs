namespace Cognex.Designer.Sequences.IDE.Internal.Views
{
    /// <summary>
    /// A view of a sequence element; the views are exported under this contract with
    /// ExportAsBlockViewAttribute and found by the model types they display.
    /// </summary>
    public interface IBlockView
    {
    }
}

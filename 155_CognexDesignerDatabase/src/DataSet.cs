namespace Cognex.Designer.Database
{
    /// <summary>
    /// The content type of a web chart (CjsChartProxy.Content, part 347) that script type providers
    /// register by type; its callers only store it.
    /// </summary>
    public class DataSet
    {
    }
}

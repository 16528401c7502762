namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
    /// <summary>
    /// The kinds of expression the recipes upgrader names its upgrade actions' category by (only its name is read).
    /// </summary>
    internal enum ExpressionType
    {
        CODE,
    }
}

namespace Cognex.InSight.EZBuilderView.Tools
{
    using Cognex.InSight.Graphic;
    using System.ComponentModel.Design;
    using System.Drawing.Design;
    using System.Windows.Forms;

    /// <summary>
    /// Pairs a composite subregion shape type with its display text.
    /// </summary>
    internal class CompositeRegionShapeItem
    {
        /// <summary>
        /// These are public fields with a parameterless constructor, so items can also be filled in
        /// after creation.
        /// </summary>
        public SolmetorCompositeShapeType Shape;
        public string Text;

        public CompositeRegionShapeItem()
        {
        }

        public CompositeRegionShapeItem(SolmetorCompositeShapeType shape, string text)
        {
            Shape = shape;
            Text = text;
        }
    }
}

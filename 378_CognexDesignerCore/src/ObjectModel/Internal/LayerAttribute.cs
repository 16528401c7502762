using System;

namespace Cognex.Designer.Core.ObjectModel.Internal
{
    /// <summary>
    /// Places an application service in a layer; services start layer by layer, and by load order
    /// within a layer.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class LayerAttribute : Attribute
    {
        public LayerAttribute(ApplicationLayer layer, double loadOrder = 0.0)
        {
            this.Layer = layer;
            this.LoadOrder = loadOrder;
        }

        public ApplicationLayer Layer { get; }

        public double LoadOrder { get; }
    }
}

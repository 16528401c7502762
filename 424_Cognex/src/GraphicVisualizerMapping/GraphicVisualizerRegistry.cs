/*
 * Keeps a table from each graphic type to the visualizer type that displays it, and builds
 * visualizer instances from that table by reflection. The constructor fills the table through
 * Register, so lookups work as soon as the registry exists. CreateVisualizer finds the graphic's
 * visualizer type and works out a position from the selected designers' annotation elements. It
 * then constructs the visualizer with the graphic and the shared axis value provider, and hands it
 * that position.
 */
namespace GraphicVisualizerMapping
{
    using Cognex.Designer.Profiler.Display.Graphics;
    using HistogramVisualization;
    using PlotAnnotations;
    using RangeGraphicAdapters;
    using uevLJIsGsMdu1pmCMy;
    using WCPxj6q8ZObZHYZtZtu;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    internal class GraphicVisualizerRegistry
    {
        /// <summary>
        /// Keyed by exact runtime graphic type; each key holds one visualizer type.
        /// </summary>
        private readonly Dictionary<Type, Type> visualizerTypes;

        private readonly IAxisValueProvider profilerViewModel;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public GraphicVisualizerRegistry(IAxisValueProvider profilerViewModel)
        {
            this.visualizerTypes = new Dictionary<Type, Type>();
            this.profilerViewModel = profilerViewModel;
            // Each graphic type appears once here, because Register uses Dictionary.Add and a
            // second entry for the same graphic type would throw ArgumentException in the
            // constructor.
            this.Register<RangeGraphic, RangeGraphicSynchronizer>();
            this.Register<LineGraphic, VM34CtqEk49nxWFsrsb.v2gMqlqf8Q7VqtETgR6>();
            this.Register<LineSegmentGraphic, uWB364qsqZS6IsnJW5g.ABjVQBq1HPfbAHY9ad8>();
            this.Register<LabelGraphic, Us9r91qIKUed5V5wn6e.y8XoCmqSxBRrPUEYJS6>();
            this.Register<PointGraphic, JwaZkTqiHYTf5tb2P21.Qm9MULqaELaTmtYG6u7>();
            this.Register<ArcGraphic, ciHqNUqbhPOEPURPsuB.yBgJIMq4MTo1cHRVwbt>();
            this.Register<CircleGraphic, STUTwjq7T5dS3V3DTQt.PkQfYcq98FFWFMAdr7Q>();
            this.Register<EllipseGraphic, tmVGcxqCtGQ2tNdDYrR.LYUbXyqJwCDu4y7BO4l>();
            this.Register<RectangleAffineGraphic, WYCxT9qHdQF6CnqDhAl.xiRh5GqvLCdFVDca62o>();
            this.Register<PolylineGraphic, RfTpCZqDKj9I5ZsMFLx.IVBu1DqQlvs4a7BxXXg>();
            this.Register<HistogramGraphic, HistogramGraphicVisualizer>();
            this.Register<PolygonGraphic, EGqS4WqL1LqVrr55FQY.Nc6D90qhCGaf9wcrIxg>();
            this.Register<CircularAnnulusSectionGraphic, w1uoD3qdBnJ0aq9A7QB.QFx5RDqVZfDGDN7aDLW>();
            this.Register<HandleGraphic, Sgia17qYR7KUujsk8VJ.zl8fE1qrWwFe9m06U16>();
            this.Register<RibbonGraphic, y9FtECqKQVNOPqBKM25.MuH9TfqF3jKM4VkYcq1>();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Register<TGraphic, TVisualizer>() where TGraphic : GraphicBase where TVisualizer : tyw3HQqBW6VD83BkN8o
        {
            this.visualizerTypes.Add(typeof(TGraphic), typeof(TVisualizer));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public tyw3HQqBW6VD83BkN8o CreateVisualizer(GraphicBase graphic, IEnumerable<tyw3HQqBW6VD83BkN8o> selectedDesigners)
        {
            // The lookup uses the exact runtime type, so a subclass of a registered graphic gets
            // null rather than its base's visualizer; a null graphic throws on GetType.
            if (!this.visualizerTypes.ContainsKey(graphic.GetType()))
            {
                return null;
            }
            // int.MaxValue is a sentinel for "no element found", so any real index found by
            // Math.Min replaces it.
            int num = int.MaxValue;
            // A null or empty selection skips the search and leaves the sentinel.
            List<tyw3HQqBW6VD83BkN8o> list = selectedDesigners?.ToList();
            if (list != null && list.Count != 0)
            {
                foreach (tyw3HQqBW6VD83BkN8o designer in list)
                {
                    foreach (AnnotationElement element in designer.NI2u9XtgR0)
                    {
                        // IndexOf returns -1 for elements not in the provider's list, and those
                        // are ignored. If the elements sit at indices 5 and 2, num ends as 2.
                        int num2 = profilerViewModel.iihUL6Pi5B().XwBfJa2C9J().IndexOf(element);
                        if (num2 > -1)
                        {
                            num = Math.Min(num, num2);
                        }
                    }
                }
            }
            if (num == int.MaxValue)
            {
                // With no selection or no matching element, the visualizer receives -1.
                num = -1;
            }
            // The visualizer type needs a constructor, public or not, taking the graphic and then
            // the provider in that order; otherwise Activator throws MissingMethodException.
            tyw3HQqBW6VD83BkN8o visualizer = (tyw3HQqBW6VD83BkN8o)Activator.CreateInstance(this.visualizerTypes[graphic.GetType()], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[]
            {
                graphic,
                profilerViewModel
            }, null);
            visualizer.TFpCku9VRc(num);
            return visualizer;
        }
    }
}

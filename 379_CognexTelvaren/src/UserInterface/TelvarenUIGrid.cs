/*
 * Defines a grid container whose rows and columns are described by separate definition
 * collections. Its children are placed with the Grid.Row, Grid.Column, Grid.RowSpan and
 * Grid.ColumnSpan extender properties. Each new grid starts with one row and one column
 * definition, and Clone gives the copy cloned definitions of its own. The Annotate, AllowPick and
 * SyncPick flags are read when the view is built, with AllowPick choosing a pick view. The
 * property and extender descriptor collections are built lazily and cached in static fields shared
 * by all grids.
 */
using System;
using System.ComponentModel;

namespace Cognex.Telvaren.UserInterface
{
    using Cognex.Telvaren.Data;
    using Cognex.Telvaren.Data.Implementation;
    using Cognex.Telvaren.Drawing;
    using Cognex.Telvaren.View;
    using Cognex.Telvaren.View.Implementation;

    public class TelvarenUIGrid : TelvarenUIContainer
    {
        #region Serialized XML Tags or Properties

        /// <summary>
        /// Holder for the grid's row definitions; it creates no view of its own.
        /// </summary>
        public class TelvarenUIRowDefinitions : TelvarenUIContainer
        {
            internal override string ElementName
            {
                get { return "RowDefinitions"; }
            }

            internal override ITelvarenView InternalCreateView()
            {
                return null;
            }
        }
        /// <summary>
        /// Column counterpart of TelvarenUIRowDefinitions, also without a view.
        /// </summary>
        public class TelvarenUIColumnDefinitions : TelvarenUIContainer
        {
            internal override string ElementName
            {
                get { return "ColumnDefinitions"; }
            }

            internal override ITelvarenView InternalCreateView()
            {
                return null;
            }
        }

        /// <summary>
        /// One row of the grid; its vertical alignment starts centred, and no view is created for
        /// it.
        /// </summary>
        public class TelvarenUIRowDefinition : TelvarenUIElement
        {
            public TelvarenUIRowDefinition()
            {
                this.VerticalAlignment = TelvarenVerticalAlignment.Center;
            }

            internal override string ElementName
            {
                get { return "RowDefinition"; }
            }

            internal override ITelvarenView InternalCreateView()
            {
                return null;
            }
        }

        /// <summary>
        /// One column of the grid; its horizontal alignment starts centred, and no view is created
        /// for it.
        /// </summary>
        public class TelvarenUIColumnDefinition : TelvarenUIElement
        {
            public TelvarenUIColumnDefinition()
            {
                this.HorizontalAlignment = TelvarenHorizontalAlignment.Center;
            }

            internal override string ElementName
            {
                get { return "ColumnDefinition"; }
            }

            internal override Cognex.Telvaren.View.ITelvarenView InternalCreateView()
            {
                return null;
            }
        }

        #endregion

        #region Member Variables

        /// <summary>
        /// These fields are readonly, so a grid keeps the same collection objects for life; callers
        /// change rows and columns by editing their Components.
        /// </summary>
        private readonly TelvarenUIRowDefinitions _rowDefinitions = new TelvarenUIRowDefinitions();
        private readonly TelvarenUIColumnDefinitions _columnDefinitions = new TelvarenUIColumnDefinitions();

        /// <summary>
        /// Cache for GetProperties, shared by every grid.
        /// </summary>
        private static TelvarenPropertyDescriptorCollection __properties;

        private static readonly TelvarenPropertyDescriptor[] __propertyDescriptors = new TelvarenPropertyDescriptor[] {
        new TelvarenPropertyDescriptor<TelvarenUIGrid, TelvarenUIRowDefinitions>("RowDefinitions", new TelvarenPropertyDescriptor<TelvarenUIGrid, TelvarenUIRowDefinitions>.Getter(obj => obj.RowDefinitions), null, null, null, null),
        new TelvarenPropertyDescriptor<TelvarenUIGrid, TelvarenUIColumnDefinitions>("ColumnDefinitions", new TelvarenPropertyDescriptor<TelvarenUIGrid, TelvarenUIColumnDefinitions>.Getter(obj => obj.ColumnDefinitions), null, null, null, null),
        new TelvarenPropertyDescriptor<TelvarenUIGrid, bool>("Annotate", new TelvarenPropertyDescriptor<TelvarenUIGrid, bool>.DynamicValueGetter(obj => obj.AnnotateProperty), false),
        new TelvarenPropertyDescriptor<TelvarenUIGrid, bool>("AllowPick", new TelvarenPropertyDescriptor<TelvarenUIGrid, bool>.DynamicValueGetter(obj => obj.AllowPickProperty), false),
        new TelvarenPropertyDescriptor<TelvarenUIGrid, bool>("SyncPick", new TelvarenPropertyDescriptor<TelvarenUIGrid, bool>.DynamicValueGetter(obj => obj.SyncPickProperty), false)
    };
        /// <summary>
        /// Cache for GetExtenderProperties, filled on the first call and then returned for any
        /// child.
        /// </summary>
        private static TelvarenPropertyDescriptorCollection __extenderProperties;
        #endregion

        #region Constructors

        public TelvarenUIGrid()
        {
            // With one default row and column, an unconfigured grid has a single cell. Builders
            // that want their own layout, such as CreateEasyView and CreateImageGrid, clear these
            // definitions first.
            _rowDefinitions.Components.Add(new TelvarenUIRowDefinition());
            _columnDefinitions.Components.Add(new TelvarenUIColumnDefinition());
        }

        #endregion

        #region TelvarenContentElement Overrides

        public override object Clone()
        {
            var clone = (TelvarenUIGrid)base.Clone();

            // Replaces the clone's rows with clones of this grid's rows; the casts require every
            // component in the collection to be a row definition.
            clone.RowDefinitions.Components.Clear();
            foreach (var rowDefinition in this.RowDefinitions.Components)
            {
                clone.RowDefinitions.Components.Add((TelvarenUIGrid.TelvarenUIRowDefinition)((TelvarenUIRowDefinition)rowDefinition).Clone());
            }

            // Does the same for columns, so the copy holds the cloned column definitions rather
            // than this grid's own objects.
            clone.ColumnDefinitions.Components.Clear();
            foreach (var columnDefinition in this.ColumnDefinitions.Components)
            {
                clone.ColumnDefinitions.Components.Add((TelvarenUIGrid.TelvarenUIColumnDefinition)((TelvarenUIColumnDefinition)columnDefinition).Clone());
            }

            return clone;
        }

        [Browsable(false)]
        public TelvarenUIRowDefinitions RowDefinitions
        {
            get { return _rowDefinitions; }
        }

        [Browsable(false)]
        public TelvarenUIColumnDefinitions ColumnDefinitions
        {
            get { return _columnDefinitions; }
        }

        #endregion

        #region TelvarenContentElement Overrides

        internal override string ElementName
        {
            get { return "Grid"; }
        }

        #endregion

        #region TelvarenUIGrid Additional Properties

        /// <summary>
        /// Hidden from property browsing; copied into the view's Annotate setting when the view is
        /// created.
        /// </summary>
        [Browsable(false)]
        public bool Annotate
        {
            get { return AnnotateProperty.Value; }
            set { AnnotateProperty.Value = value; }
        }

        /// <summary>
        /// Selects TelvarenGridPickView over TelvarenGridView at view creation; CreateImageGrid
        /// sets it on multi-camera grids.
        /// </summary>
        [Browsable(false)]
        public bool AllowPick
        {
            get { return AllowPickProperty.Value; }
            set { AllowPickProperty.Value = value; }
        }

        /// <summary>
        /// Passed to the view only when AllowPick is true.
        /// </summary>
        [Browsable(false)]
        public bool SyncPick
        {
            get { return SyncPickProperty.Value; }
            set { SyncPickProperty.Value = value; }
        }

        // Row/Column Extender Properties
        private const string Grid_Row = "Grid.Row";
        private const string Grid_Column = "Grid.Column";
        private const string Grid_RowSpan = "Grid.RowSpan";
        private const string Grid_ColumnSpan = "Grid.ColumnSpan";

        /// <summary>
        /// Reads a child's Grid.Row value, which is 0 when never set; the value is stored on the
        /// child through GetExtendedProperty, not on the grid.
        /// </summary>
        public static ITelvarenDynamicValue<int> GetRowProperty(TelvarenUIElement element)
        {
            return element.GetExtendedProperty(Grid_Row, 0);
        }

        public static ITelvarenDynamicValue<int> GetColumnProperty(TelvarenUIElement element)
        {
            return element.GetExtendedProperty(Grid_Column, 0);
        }

        /// <summary>
        /// Span properties default to 1, so a child with no span set covers exactly one row or
        /// column.
        /// </summary>
        public static ITelvarenDynamicValue<int> GetRowSpanProperty(TelvarenUIElement element)
        {
            return element.GetExtendedProperty(Grid_RowSpan, 1);
        }

        public static ITelvarenDynamicValue<int> GetColumnSpanProperty(TelvarenUIElement element)
        {
            return element.GetExtendedProperty(Grid_ColumnSpan, 1);
        }

        #endregion

        #region TelvarenElement Overrides

        internal override ITelvarenView InternalCreateView()
        {
            // AllowPick is read only at creation, so changing it later affects only views created
            // afterwards.
            TelvarenGridView v = (this.AllowPick ? new TelvarenGridPickView(this) : new TelvarenGridView(this));
            // The background brush is dim gray for both view types.
            v.BackBrush = TelvarenBrushes.DimGray;
            v.Annotate = this.Annotate;

            // SyncPick is passed only to a pick view; the cast relies on AllowPick having chosen
            // TelvarenGridPickView above.
            if (this.AllowPick)
            {
                ((v as TelvarenGridPickView).SyncPick) = this.SyncPick;
            }
            return v;
        }

        public override PropertyDescriptorCollection GetProperties()
        {
            if (__properties == null)
            {
                __properties = new TelvarenPropertyDescriptorCollection(base.GetProperties(), __propertyDescriptors);
            }

            return __properties;
        }

        /// <summary>
        /// The child argument is used only on the first call, when the cache is built; later calls
        /// return the cached collection for any child.
        /// </summary>
        public override PropertyDescriptorCollection GetExtenderProperties(object child)
        {
            if (__extenderProperties == null)
            {
                __extenderProperties = new TelvarenPropertyDescriptorCollection(base.GetExtenderProperties(child), __extenderPropertyDescriptors);
            }

            return __extenderProperties;
        }

        /// <summary>
        /// These descriptors are typed on TelvarenUIElement and read each child's value through the
        /// static getters above, with matching defaults: 0 for row and column, 1 for the spans.
        /// </summary>
        private static readonly TelvarenPropertyDescriptor[] __extenderPropertyDescriptors = new TelvarenPropertyDescriptor[] {
        new TelvarenPropertyDescriptor<TelvarenUIElement, int>(Grid_Row, new TelvarenPropertyDescriptor<TelvarenUIElement, int>.DynamicValueGetter(obj => GetRowProperty(obj)), 0),
        new TelvarenPropertyDescriptor<TelvarenUIElement, int>(Grid_Column, new TelvarenPropertyDescriptor<TelvarenUIElement, int>.DynamicValueGetter(obj => GetColumnProperty(obj)), 0),
        new TelvarenPropertyDescriptor<TelvarenUIElement, int>(Grid_RowSpan, new TelvarenPropertyDescriptor<TelvarenUIElement, int>.DynamicValueGetter(obj => GetRowSpanProperty(obj)), 1),
        new TelvarenPropertyDescriptor<TelvarenUIElement, int>(Grid_ColumnSpan, new TelvarenPropertyDescriptor<TelvarenUIElement, int>.DynamicValueGetter(obj => GetColumnSpanProperty(obj)), 1)
    };

        /// <summary>
        /// All three flags default to false and convert incoming values to bool with the invariant
        /// culture.
        /// </summary>
        private readonly TelvarenEditableValue<bool> AnnotateProperty = new TelvarenEditableValue<bool>("Annotate", false, new Converter<object, bool>(val => TelvarenConvert.ToBoolean(val, System.Globalization.CultureInfo.InvariantCulture)), null);
        private readonly TelvarenEditableValue<bool> AllowPickProperty = new TelvarenEditableValue<bool>("AllowPick", false, new Converter<object, bool>(val => TelvarenConvert.ToBoolean(val, System.Globalization.CultureInfo.InvariantCulture)), null);
        private readonly TelvarenEditableValue<bool> SyncPickProperty = new TelvarenEditableValue<bool>("SyncPick", false, new Converter<object, bool>(val => TelvarenConvert.ToBoolean(val, System.Globalization.CultureInfo.InvariantCulture)), null);
        #endregion

    }
}

/*
 * Defines a grid layout element that holds child elements plus separate collections of row and
 * column definitions. Each grid starts with one row definition and one column definition. Children
 * place themselves through attached Grid.Row, Grid.Column, Grid.RowSpan and Grid.ColumnSpan
 * values, which are stored on the child rather than on the grid. The grid's own properties and the
 * attached ones are exposed through static descriptor lists that are built on first use and shared
 * by all grids. Cloning refills the copy's definition lists with clones of this grid's
 * definitions, and the grid's view is a grid view with a dim gray background.
 */
using System;
using System.ComponentModel;

using Cognex.Telvaren;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Framework;
using Cognex.Telvaren.Framework.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Threading;
using Cognex.Telvaren.Test;
using Cognex.Telvaren.Timing;
using Cognex.Telvaren.UserInterface.Implementation;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.UserInterface
{
    [TelvarenUIComponent("Grid", IsTransparent = true)]
    [TelvarenUIChild( "RowDefinitions", Type=typeof( TelvarenUIRowDefinitions ) )]
    [TelvarenUIChild( "ColumnDefinitions", Type = typeof( TelvarenUIColumnDefinitions ) )]
    public class TelvarenUIGrid : TelvarenUIContainer
    {
        #region IAdvPropertyContainer Members

        /// <summary>
        /// Both collections are readonly and created with the grid, so RowDefinitions and
        /// ColumnDefinitions never return null; their contents change only through Components.
        /// </summary>
        private readonly TelvarenUIRowDefinitions _rowDefinitions = new TelvarenUIRowDefinitions();
        private readonly TelvarenUIColumnDefinitions _columnDefinitions = new TelvarenUIColumnDefinitions();

        private static readonly TelvarenPropertyDescriptor[] __propertyDescriptors = new TelvarenPropertyDescriptor[]{
            new TelvarenPropertyDescriptor<TelvarenUIGrid, TelvarenUIRowDefinitions>( "RowDefinitions", obj => obj.RowDefinitions, null, null, null, null ),
            new TelvarenPropertyDescriptor<TelvarenUIGrid, TelvarenUIColumnDefinitions>( "ColumnDefinitions", obj => obj.ColumnDefinitions, null, null, null, null ),
        };

        private static TelvarenPropertyDescriptorCollection __properties = null;
        public override PropertyDescriptorCollection GetProperties()
        {
            if ( __properties == null )
                __properties = new TelvarenPropertyDescriptorCollection( base.GetProperties(), __propertyDescriptors );
            return __properties;
        }

        #endregion

        #region IAdvExtenderPropertyContainer Members
        
        /// <summary>
        /// These descriptors describe values that a child keeps for its parent grid, each read
        /// through the matching static Get...Property method. Position defaults to 0 and span to 1,
        /// so a child with no Grid values set reads row 0, column 0, row span 1 and column span 1.
        /// </summary>
        private static readonly TelvarenPropertyDescriptor[] __extenderPropertyDescriptors = new TelvarenPropertyDescriptor[]
            {
                new TelvarenPropertyDescriptor<TelvarenUIElement, int>( Grid_Row, obj=>GetRowProperty(obj), 0 ),
                new TelvarenPropertyDescriptor<TelvarenUIElement, int>( Grid_Column, obj=>GetColumnProperty(obj), 0 ),
                new TelvarenPropertyDescriptor<TelvarenUIElement, int>( Grid_RowSpan, obj=>GetRowSpanProperty(obj), 1 ),
                new TelvarenPropertyDescriptor<TelvarenUIElement, int>( Grid_ColumnSpan, obj=>GetColumnSpanProperty(obj), 1 ),
            };

        private static TelvarenPropertyDescriptorCollection __extenderProperties = null;
        /// <summary>
        /// Built on the first call from the base extender properties of that child plus the four
        /// Grid entries; later calls return the same collection whatever child is passed.
        /// </summary>
        public override PropertyDescriptorCollection GetExtenderProperties( object child )
        {
            if ( __extenderProperties == null )
                __extenderProperties = new TelvarenPropertyDescriptorCollection( base.GetExtenderProperties( child ), __extenderPropertyDescriptors );
            return __extenderProperties;
        }

        #endregion

        internal override string ElementName
        {
            get
            {
                return "Grid";
            }
        }

        /// <summary>
        /// These names are the keys of the extended values on each child, so the descriptors and
        /// the Get...Property methods must use the same strings.
        /// </summary>
        private const string Grid_Row = "Grid.Row";
        private const string Grid_Column = "Grid.Column";
        private const string Grid_RowSpan = "Grid.RowSpan";
        private const string Grid_ColumnSpan = "Grid.ColumnSpan";

        /// <summary>
        /// Seeding one definition of each kind means a new grid has a row and a column definition
        /// before any are read or added.
        /// </summary>
        public TelvarenUIGrid()
        {
            this._rowDefinitions.Components.Add( new TelvarenUIRowDefinition() );
            this._columnDefinitions.Components.Add( new TelvarenUIColumnDefinition() );
        }

        /// <remarks>
        /// This is used purely to make a copy of a component at design time and should not contain 
        /// any bound dynamic values.
        /// </remarks>
        public override object Clone()
        {
            // After the base clone, each definition list in the copy is cleared, so no entries
            // already there remain beside the clones. Each list is then refilled in order with a
            // clone of each of this grid's definitions.
            TelvarenUIGrid copy = (TelvarenUIGrid) base.Clone();

            // Make copies of the definitions.
            copy.RowDefinitions.Components.Clear();
            foreach ( TelvarenUIRowDefinition rowDef in this.RowDefinitions.Components )
                copy.RowDefinitions.Components.Add( (TelvarenUIRowDefinition) rowDef.Clone() );

            copy.ColumnDefinitions.Components.Clear();
            foreach ( TelvarenUIColumnDefinition colDef in this.ColumnDefinitions.Components )
                copy.ColumnDefinitions.Components.Add( (TelvarenUIColumnDefinition) colDef.Clone() );

            return copy;
        }

        [Browsable( false )]
        public TelvarenUIRowDefinitions RowDefinitions
        {
            get { return this._rowDefinitions; }
        }
        [Browsable( false )]
        public TelvarenUIColumnDefinitions ColumnDefinitions
        {
            get { return this._columnDefinitions; }
        }

        /// <summary>
        /// Returns the child's dynamic value stored under Grid.Row rather than a plain int. Its
        /// default of 0 matches the descriptor default, and the three getters below likewise match
        /// theirs.
        /// </summary>
        public static ITelvarenDynamicValue<int> GetRowProperty( TelvarenUIElement element )
        {
            return element.GetExtendedProperty<int>( Grid_Row, 0 );
        }
        public static ITelvarenDynamicValue<int> GetColumnProperty( TelvarenUIElement element )
        {
            return element.GetExtendedProperty<int>( Grid_Column, 0 );
        }
        public static ITelvarenDynamicValue<int> GetRowSpanProperty( TelvarenUIElement element )
        {
            return element.GetExtendedProperty<int>( Grid_RowSpan, 1 );
        }
        public static ITelvarenDynamicValue<int> GetColumnSpanProperty( TelvarenUIElement element )
        {
            return element.GetExtendedProperty<int>( Grid_ColumnSpan, 1 );
        }

        internal override ITelvarenView InternalCreateView()
        {
            TelvarenGridView view = new TelvarenGridView( this );
            // Every grid view gets the same dim gray background; no other view setting is made
            // here.
            view.BackBrush = TelvarenBrushes.DimGray;
            return view;
        }

        /// <summary>
        /// Holds row definitions as components; returning null from InternalCreateView means the
        /// collection creates no view of its own.
        /// </summary>
        public class TelvarenUIRowDefinitions : TelvarenUIContainer
        {
            /// <summary>
            /// Same name as in the grid's TelvarenUIChild attribute for this type.
            /// </summary>
            internal override string ElementName
            {
                get
                {
                    return "RowDefinitions";
                }
            }

            internal override ITelvarenView InternalCreateView()
            {
                return null;
            }
        }

        /// <summary>
        /// Column counterpart of TelvarenUIRowDefinitions, likewise creating no view.
        /// </summary>
        public class TelvarenUIColumnDefinitions : TelvarenUIContainer
        {
            internal override string ElementName
            {
                get
                {
                    return "ColumnDefinitions";
                }
            }

            internal override ITelvarenView InternalCreateView()
            {
                return null;
            }
        }

        /// <summary>
        /// A row definition starts with vertical alignment Stretch and, like the collections,
        /// creates no view.
        /// </summary>
        [TelvarenUIChild("telvaren:*", Type=typeof( TelvarenUIElement ))]
        public class TelvarenUIRowDefinition : TelvarenUIElement
        {
            public TelvarenUIRowDefinition()
            {
                this.VerticalAlignment = TelvarenVerticalAlignment.Stretch;
            }

            internal override string ElementName
            {
                get
                {
                    return "RowDefinition";
                }
            }

            internal override ITelvarenView InternalCreateView()
            {
                return null;
            }
        }

        /// <summary>
        /// Column counterpart of TelvarenUIRowDefinition, starting with horizontal alignment
        /// Stretch.
        /// </summary>
        [TelvarenUIChild( "telvaren:*", Type = typeof( TelvarenUIElement ) )]
        public class TelvarenUIColumnDefinition : TelvarenUIElement
        {
            public TelvarenUIColumnDefinition()
            {
                this.HorizontalAlignment = TelvarenHorizontalAlignment.Stretch;
            }
            
            internal override string ElementName
            {
                get
                {
                    return "ColumnDefinition";
                }
            }

            internal override ITelvarenView InternalCreateView()
            {
                return null;
            }
        }
    }
}

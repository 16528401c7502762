/*
 * Defines three fixed sets of named choices, each built from EnumerationItem objects that hold a
 * number, a display text and a type value shared by every item of the same class. In each class,
 * the type value is read first, then the items are created with it, and last the Items collection
 * is built from the class itself. The classes cannot be instantiated, so their items are reached
 * only through their static fields and the Items property. DefaultValue in each class refers to
 * one of that class's items.
 */
using Cognex.Telvaren.WaferID;
using Cognex.InSight.WaferID.WaferIDControl.Utility;

namespace Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues {
    public sealed class CompatibilityMode {
        public static ROEnumerationItemCollection Items {
            get { return items; }
        }

        /// <summary>
        /// The private constructor keeps callers from creating instances, so the static items are
        /// the only values of this kind.
        /// </summary>
        private CompatibilityMode() { }

        /// <summary>
        /// This must stay above the items: static initializers run in textual order, so if it came
        /// after them the items would be built while it was still 0.
        /// </summary>
        private static readonly int type = EnumerationItem.NextType;

        /// <summary>
        /// This display text comes from LocalStrings, while the other two classes use fixed English
        /// strings.
        /// </summary>
        public static readonly EnumerationItem None = new EnumerationItem( 0, LocalStrings.None, CompatibilityMode.type );
        public static readonly EnumerationItem One = new EnumerationItem( 1, LocalStrings.Mode1, CompatibilityMode.type );

        /// <summary>
        /// DefaultValue is the same object as None, not a new item; the exclude attribute marks
        /// that alias.
        /// </summary>
        [EnumerationItemExclude]
        public static readonly EnumerationItem DefaultValue = None;

        /// <summary>
        /// This must stay the last field: GetItems is given the class type and runs only after
        /// every item field above has been assigned, so moving it up would give it fields that are
        /// still null.
        /// </summary>
        private static ROEnumerationItemCollection items = EnumerationItem.GetItems( typeof( CompatibilityMode ) );
    }

    public sealed class FilterTuneMethod {
        public static ROEnumerationItemCollection Items {
            get { return items; }
        }

        private FilterTuneMethod() {}

        private static readonly int type = EnumerationItem.NextType;

        /// <summary>
        /// The numbers here start at 1, and no item has the value 0.
        /// </summary>
        public static readonly EnumerationItem Optimize = new EnumerationItem( 1, "Optimize", FilterTuneMethod.type );
        public static readonly EnumerationItem Replace = new EnumerationItem( 2, "Replace", FilterTuneMethod.type );

        [EnumerationItemExclude]
        public static readonly EnumerationItem DefaultValue = Optimize;

        private static ROEnumerationItemCollection items = EnumerationItem.GetItems( typeof( FilterTuneMethod ) );
    }

    public sealed class FilterOp {
        public static ROEnumerationItemCollection Items {
            get { return items; }
        }

        private FilterOp() {}

        private static readonly int type = EnumerationItem.NextType;

        /// <summary>
        /// The numbers run from 0 to 24 with no gaps or repeats; a new operation takes the next
        /// free number.
        /// </summary>
        public static readonly EnumerationItem None = new EnumerationItem( 0, "None", FilterOp.type );
        public static readonly EnumerationItem LowPass = new EnumerationItem( 1, "Low Pass", FilterOp.type );
        public static readonly EnumerationItem HighPass = new EnumerationItem( 2, "High Pass", FilterOp.type );
        public static readonly EnumerationItem Clip = new EnumerationItem( 3, "Clipping", FilterOp.type );
        public static readonly EnumerationItem TopHat = new EnumerationItem( 4, "Top Hat", FilterOp.type );
        public static readonly EnumerationItem Add = new EnumerationItem( 5, "Add", FilterOp.type );
        public static readonly EnumerationItem And = new EnumerationItem( 6, "And", FilterOp.type );
        public static readonly EnumerationItem Or = new EnumerationItem( 7, "Or", FilterOp.type );
        public static readonly EnumerationItem Xor = new EnumerationItem( 8, "Xor", FilterOp.type );
        public static readonly EnumerationItem Equalize = new EnumerationItem( 9, "Equalize", FilterOp.type );
        public static readonly EnumerationItem Multiply = new EnumerationItem( 10, "Multiply", FilterOp.type );
        public static readonly EnumerationItem Quantize = new EnumerationItem( 11, "Quantize", FilterOp.type );
        public static readonly EnumerationItem Erode = new EnumerationItem( 12, "Erode", FilterOp.type );
        public static readonly EnumerationItem Dilate = new EnumerationItem( 13, "Dilate", FilterOp.type );
        public static readonly EnumerationItem BotHat = new EnumerationItem( 14, "Bottom Hat", FilterOp.type );
        public static readonly EnumerationItem Open = new EnumerationItem( 15, "Open", FilterOp.type );
        public static readonly EnumerationItem Close = new EnumerationItem( 16, "Close", FilterOp.type );
        public static readonly EnumerationItem FillDark = new EnumerationItem( 17, "Fill Dark Holes", FilterOp.type );
        public static readonly EnumerationItem FillLight = new EnumerationItem( 18, "Fill Light Holes", FilterOp.type );
        public static readonly EnumerationItem ScaleOffset = new EnumerationItem( 19, "Scale Offset", FilterOp.type );
        public static readonly EnumerationItem Enhance = new EnumerationItem( 20, "Enhance", FilterOp.type );
        public static readonly EnumerationItem OpticalDensity = new EnumerationItem( 21, "OpticalDensity", FilterOp.type );
        public static readonly EnumerationItem GreyDistance = new EnumerationItem( 22, "Grey Distance", FilterOp.type );
        public static readonly EnumerationItem EraseDark = new EnumerationItem( 23, "Erase Dark", FilterOp.type );
        public static readonly EnumerationItem EraseLight = new EnumerationItem( 24, "Erase Light", FilterOp.type );

        /// <summary>
        /// The default is LowPass, not None, so a new filter starts with an operation already
        /// chosen.
        /// </summary>
        [EnumerationItemExclude]
        public static readonly EnumerationItem DefaultValue = LowPass;

        /// <summary>
        /// Like the other collections, this runs after every item above has been assigned.
        /// </summary>
        private static ROEnumerationItemCollection items = EnumerationItem.GetItems( typeof( FilterOp ) );
    }
}

using System;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro
{
    /// <summary>
    /// A shape made of other shapes, as the tools put their result graphics (the points of a fit, a blob's
    /// boundary) into a graphic collection, held in managed memory. It stands in for the engine's wrapper of the
    /// same name (CogCompositeShape.cs), which points into the native engine that is not rebuilt; it holds what its
    /// callers use: the ID that ties a graphic to its result row and whether it is selected. The state flags are
    /// the wrapper's.
    /// </summary>
    [Serializable]
    public class CogCompositeShape : CogSerializableChangedEventBase, ICloneable
    {
        public const long SfSelected = 128L;
        public const long SfID = 34359738368L;
        public const long SfParentFromChildTransform = 17179869184L;

        private int mID;
        private bool mSelected;
        private CogTransform2DLinear mParentFromChild = new CogTransform2DLinear();

        public CogCompositeShape() { }

        /// <summary>A copy of other.</summary>
        public CogCompositeShape(CogCompositeShape other)
        {
            if (other == null) throw new ArgumentNullException(nameof(other));
            mID = other.mID;
            mSelected = other.mSelected;
            mParentFromChild = new CogTransform2DLinear(other.mParentFromChild);
        }

        public int ID
        {
            get { return mID; }
            set { if (value == mID) return; mID = value; OnChanged(SfID); }
        }

        public bool Selected
        {
            get { return mSelected; }
            set { if (value == mSelected) return; mSelected = value; OnChanged(SfSelected); }
        }

        /// <summary>Maps the child shapes' space into the composite's parent space (identity at first).</summary>
        public CogTransform2DLinear ParentFromChildTransform
        {
            get { return mParentFromChild; }
            set { if (value == null) throw new ArgumentNullException(nameof(value)); mParentFromChild = value; OnChanged(SfParentFromChildTransform); }
        }

        public object Clone() { return new CogCompositeShape(this); }
    }
}

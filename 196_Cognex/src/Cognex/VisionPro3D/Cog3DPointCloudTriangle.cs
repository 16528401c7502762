/*
 * Holds one triangle as an immutable value: its own index, a root index, and for each of three
 * corners a point index with an X, Y, Z position. The constructor rejects negative indices but
 * accepts any float position, including NaN or infinity. Each property returns its field
 * unchanged, so a constructed value always reports non-negative indices.
 */
namespace Cognex.VisionPro3D
{
    using System;

    [Serializable]
    public struct Cog3DPointCloudTriangle
    {
        /// <summary>
        /// This and the other four int fields are all zero or more in any value built through the
        /// constructor. A default-initialized struct also holds zeros.
        /// </summary>
        private int mTriangleIndex;
        private int mRootIndex;
        private int mPointIndex1;
        private float mPositionX1;
        private float mPositionY1;
        private float mPositionZ1;
        private int mPointIndex2;
        private float mPositionX2;
        private float mPositionY2;
        private float mPositionZ2;
        private int mPointIndex3;
        private float mPositionX3;
        private float mPositionY3;
        private float mPositionZ3;
        /// <summary>
        /// Arguments come in groups per corner: the point index, then X, Y and Z for corner 1, then
        /// the same for corner 2, then corner 3.
        /// </summary>
        public Cog3DPointCloudTriangle(int triangleIndex, int rootIndex, int pointIndex1, float positionX1, float positionY1, float positionZ1, int pointIndex2, float positionX2, float positionY2, float positionZ2, int pointIndex3, float positionX3, float positionY3, float positionZ3)
        {
            this.mTriangleIndex = triangleIndex;
            this.mRootIndex = rootIndex;
            this.mPointIndex1 = pointIndex1;
            this.mPositionX1 = positionX1;
            this.mPositionY1 = positionY1;
            this.mPositionZ1 = positionZ1;
            this.mPointIndex2 = pointIndex2;
            this.mPositionX2 = positionX2;
            this.mPositionY2 = positionY2;
            this.mPositionZ2 = positionZ2;
            this.mPointIndex3 = pointIndex3;
            this.mPositionX3 = positionX3;
            this.mPositionY3 = positionY3;
            this.mPositionZ3 = positionZ3;
            // Only the five indices are tested, and zero counts as valid. For example, pointIndex2
            // = -1 with every other index at 0 throws ArgumentException, whose message is the type
            // name. triangleIndex = 0 with all other indices at 5 passes.
            if (((((pointIndex1 < 0) || (pointIndex2 < 0)) || (pointIndex3 < 0)) || (triangleIndex < 0)) || (rootIndex < 0))
            {
                throw new ArgumentException("Cog3DPointCloudTriangle");
            }
        }

        public int TriangleIndex
        {
            get
            {
                return this.mTriangleIndex;
            }
        }

        public int RootIndex
        {
            get
            {
                return this.mRootIndex;
            }
        }

        /// <summary>
        /// The corner number matches the constructor groups: PositionX1, PositionY1 and PositionZ1
        /// belong to the point given by PointIndex1.
        /// </summary>
        public int PointIndex1
        {
            get
            {
                return this.mPointIndex1;
            }
        }

        public int PointIndex2
        {
            get
            {
                return this.mPointIndex2;
            }
        }

        public int PointIndex3
        {
            get
            {
                return this.mPointIndex3;
            }
        }

        public float PositionX1
        {
            get
            {
                return this.mPositionX1;
            }
        }

        public float PositionY1
        {
            get
            {
                return this.mPositionY1;
            }
        }

        public float PositionZ1
        {
            get
            {
                return this.mPositionZ1;
            }
        }

        public float PositionX2
        {
            get
            {
                return this.mPositionX2;
            }
        }

        public float PositionY2
        {
            get
            {
                return this.mPositionY2;
            }
        }

        public float PositionZ2
        {
            get
            {
                return this.mPositionZ2;
            }
        }

        public float PositionX3
        {
            get
            {
                return this.mPositionX3;
            }
        }

        public float PositionY3
        {
             get
            {
                return this.mPositionY3;
            }
        }

        public float PositionZ3
        {
            get
            {
                return this.mPositionZ3;
            }
        }
    }
}

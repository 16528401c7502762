/*
 * Holds one node of the tree CogHSegmentRenderer draws. It has shells to insert, a rigid placement
 * from Rotation and Position, and child nodes. Its optional attributes are applied only when set;
 * null leaves them unset.
 */
using Cognex.VisionPro;
using Cognex.VisionPro3D;
using System.Collections.Generic;

namespace Cognex.VisionPro3D.DisplayImpl.HOOPS
{
    class HSegment
    {
        internal Cog3DTransformRotation Rotation = null;

        private float? mOpacity = null;
        internal float? Opacity
        {
            get
            {
                return mOpacity;
            }
            set
            {
                // Opacity is clamped to 0 through 1, so 1.5 is stored as 1 and -0.2 as 0, while
                // null stays null and means unset.
                if (value != null)
                {
                    if (value > 1)
                    {
                        mOpacity = 1f;
                        return;
                    }

                    if (value < 0)
                    {
                        mOpacity = 0;
                        return;
                    }
                }
                mOpacity = value;

            }
        }

        internal Cognex.VisionPro.CogColorConstants? Color = null;
        internal List<CogColorConstants> ColorMap = new List<CogColorConstants>();

        internal Cog3DVect3 Position = new Cog3DVect3();

        internal List<HShell> Shells = new List<HShell>();

        internal Cog3DGraphicDisplayStateConstants? DisplayState = null;

        internal double? LineWidth = null;

        internal double? MarkerSize = null;

        internal List<HSegment> Segments = new List<HSegment>();

        /// <summary>
        /// initSize only presets the capacity of Shells, replacing the list made by the field
        /// initializer.
        /// </summary>
        internal HSegment(int initSize)
        {
            Shells = new List<HShell>(initSize);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Graphic {

    /// <summary>
    /// Represents a collection of <see cref="Arrow"/>s.
    /// </summary>
    [Serializable]
    [Guid("1F438B80-16DD-4155-9761-83AEC8FDD7B9")]
    public sealed class SolmetorGraphicArrows : SolmetorGraphic {
        /// <summary>
        /// The list is read-only as a field but mutable, and it is exposed directly through Arrows.
        /// </summary>
        readonly List<Arrow> mArrows = new List<Arrow>();

        internal SolmetorGraphicArrows(IspReader br) {
            ReadBinary(br);
        }

        public SolmetorGraphicArrows(SolmetorGraphicArrows graphic)
            : base(graphic) {
            // Arrow is a value type, so copying each element is enough for a deep copy.
            CloneArrows(graphic.mArrows);
        }

        public SolmetorGraphicArrows(SolmetorCellLocation cellLocation, SolmetorImageLocation start, float angle)
            : base(cellLocation, null) {
            mArrows.Add(Arrow.Create(start, angle));
        }

        public SolmetorGraphicArrows() {
        }

        void CloneArrows(List<Arrow> inArrows) {
            foreach (var arrow in inArrows) {
                mArrows.Add(Arrow.Clone(arrow));
            }
        }

        public void Initialize(int cellRow, int cellCol, SolmetorImageLocation start, float angle) {
            CheckLock();
            // The cell location is replaced, while the new arrow is appended to any arrows already
            // there.
            mCellLocation = new SolmetorCellLocation(cellRow, cellCol);
            mArrows.Add(Arrow.Create(start, angle));
            OnPropertyChanged(null);
        }

        internal override object InternalClone() {
            return new SolmetorGraphicArrows(this);
        }

        /// <summary>
        /// Contains information about an arrow displayed on the image.
        /// </summary>
        /// <seealso cref="Arrows"/>
        [Guid("2A7732B7-CFD1-446C-AA41-CB63B110E471")]
        public struct Arrow {

            /// <summary>
            /// Gets the image that coordinate for this <see cref="Arrow"/>
            /// </summary>
            public SolmetorImageLocation Location;

            /// <summary>
            /// Gets the angle of the arrow. Zero indicates that the arrow is horizontal, pointing to the right.  
            /// A positive angle is counter-clockwise.
            /// </summary>
            /// <seealso cref="SolmetorGraphicArrows.Arrows"/>
            public Single Angle;

            public static Arrow Create(SolmetorImageLocation loc, Single angle) {
                 return new Arrow {
                    Location = loc,
                    Angle = angle,
                 };
            }

            public static Arrow Clone(Arrow org) {
                return new Arrow {
                    Location = org.Location,
                    Angle = org.Angle
                }; 
            }
        }
        
        /// <summary>
        /// Gives the <see cref="Arrow"/> coordinates on the image(s).
        /// </summary>
        public List<Arrow> Arrows {
            get { return mArrows; }
        }

        internal override void ReadBinary(IspReader br) {
            base.ReadBinary(br);
            // The layout is a count followed by that many groups of three floats: two for the
            // location, then the angle.
            var count = br.ReadInt32();
            for(int i =0; i<count; ++i) {
                mArrows.Add(Arrow.Create(
                    new SolmetorImageLocation(
                        br.ReadSingle(),
                        br.ReadSingle()),
                    br.ReadSingle()));
            }
        }
    }
}

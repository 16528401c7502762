/*
 * Compares affine rectangles by their center point only, treating centers within 0.00001 on each
 * axis as equal; Comparer is a shared instance.
 */
using System;
using System.Collections.Generic;
using MivaNix;

namespace Cognex.VisionProUI.MiroDor.OCR.Controls.Controls.ViewModel
{
    public class CenterPointEqualityComparerImp : IEqualityComparer<RectangleAffine>
    {
        public static readonly CenterPointEqualityComparerImp Comparer = new CenterPointEqualityComparerImp();

        public bool Equals(RectangleAffine a, RectangleAffine b)
        {
            return a == null && b == null || (a != null && b != null
                   && Math.Abs(a.CenterX - b.CenterX) < 0.00001
                   && Math.Abs(a.CenterY - b.CenterY) < 0.00001);
        }

        /// <summary>
        /// Combines both center coordinates using the multipliers 17 and 31; unchecked lets the
        /// arithmetic wrap on overflow.
        /// </summary>
        public int GetHashCode(RectangleAffine obj)
        {
            unchecked
            {
                var hash = 17;
                hash = hash * 31 + obj.CenterX.GetHashCode();
                hash = hash * 31 + obj.CenterY.GetHashCode();
                return hash;
            }
        }
    }
}

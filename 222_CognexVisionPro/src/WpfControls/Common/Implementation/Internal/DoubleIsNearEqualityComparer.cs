namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    using System.Collections.Generic;

    /// <summary>
    /// Double 타입 근사 비교자.
    /// </summary>
    internal class DoubleIsNearEqualityComparer : IEqualityComparer<double>
    {
        #region Fields

        /// <summary>
        /// 비교자
        /// </summary>
        public static readonly DoubleIsNearEqualityComparer Comparer = new DoubleIsNearEqualityComparer();

        #endregion Fields

        #region Public Methods

        /// <summary>
        /// 값이 같은지 여부를 반환한다.
        /// </summary>
        /// <param name="x">첫번째 값.</param>
        /// <param name="y">두번째 값.</param>
        /// <returns>값이 같은지 여부.</returns>
        public bool Equals(double x, double y)
        {
            // Nearness is not transitive, so sets or dictionaries using this comparer can group
            // values inconsistently.
            return x.IsNear(y);
        }

        /// <summary>
        /// 해쉬 코드를 반환한다.
        /// </summary>
        /// <param name="d">값.</param>
        /// <returns>해쉬코드.</returns>
        public int GetHashCode(double d)
        {
            // All values share one hash code so that near values are always compared by Equals;
            // hash-based lookups therefore scan linearly.
            return 0;
        }

        #endregion Public Methods
    }
}

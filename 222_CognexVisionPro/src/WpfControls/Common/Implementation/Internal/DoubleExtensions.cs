namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    using System;

    /// <summary>
    /// Double 타입 확장 메소드 클래스.
    /// </summary>
    public static class DoubleExtensions
    {
        #region Public Methods

        /// <summary>
        /// 현재 값이 전달된 값과 근사한지 여부를 회신함.
        /// </summary>
        /// <param name="value">현재 값.</param>
        /// <param name="other">전달된 값.</param>
        /// <returns>근사 여부.</returns>
        public static bool IsNear(this double value, double other)
        {
            // http://stackoverflow.com/a/19558364;
            var maxRelativeError = Math.Max(Math.Abs(value), Math.Abs(other)) * 1e-12;
            // The tolerance scales with magnitude. For 1000 vs 1000.0000000001 the tolerance is
            // 1e-9, so the two count as equal. Against 0, only exactly 0 is near.
            return Math.Abs(other - value) <= maxRelativeError;
        }

        #endregion Public Methods
    }
}

namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// 값을 반전하는 역할을 한다.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(bool))]
    public class InverseBooleanConverter : StrongTypedConverterBase<bool, bool>
    {
        #region Protected Methods

        /// <summary>
        /// 값을 변환한다.
        /// </summary>
        /// <param name="value">원본 값.</param>
        /// <param name="targetType">타겟 타입.</param>
        /// <param name="parameter">메소드에 전달되는 파라미터 객체.</param>
        /// <param name="culture">현지화 정보.</param>
        /// <returns>변환된 결과.</returns>
        protected override bool ConvertValue(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            // Negation is its own inverse, so Convert and ConvertBack share the same body and a
            // round trip returns the original value.
            return !value;
        }

        /// <summary>
        /// 값을 역변환한다.
        /// </summary>
        /// <param name="value">원본 값.</param>
        /// <param name="targetType">타겟 타입.</param>
        /// <param name="parameter">메소드에 전달되는 파라미터 객체.</param>
        /// <param name="culture">현지화 정보.</param>
        /// <returns>변환된 결과.</returns>
        protected override bool ConvertValueBack(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            // The base class has already checked that value is a bool, so this never sees null.
            return !value;
        }

        #endregion Protected Methods
    }
}

namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// 값을 강 타입으로 변환하는 역할을 한다.
    /// </summary>
    /// <typeparam name="TSource">원본 타입.</typeparam>
    /// <typeparam name="TTarget">타겟 타입.</typeparam>
    public abstract class StrongTypedConverterBase<TSource, TTarget> : IValueConverter
    {
        #region Public Methods

        /// <summary>
        /// 값을 변환한다.
        /// </summary>
        /// <param name="value">원본 값.</param>
        /// <param name="targetType">타겟 타입.</param>
        /// <param name="parameter">메소드에 전달되는 파라미터 객체.</param>
        /// <param name="culture">현지화 정보.</param>
        /// <returns>변환된 결과.</returns>
        /// <exception cref="InvalidOperationException"></exception>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value fails this check, so a binding whose source is null throws here instead
            // of reaching ConvertValue.
            if (!(value is TSource))
            {
                throw new InvalidOperationException($"Value must be {typeof(TSource)}.");
            }

            // The target type only has to accept TTarget, so binding to object or a base type is
            // allowed.
            if (!targetType.IsAssignableFrom(typeof(TTarget)))
            {
                throw new InvalidOperationException($"Target type must be assignable from {typeof(TTarget)}.");
            }

            return this.ConvertValue((TSource)value, targetType, parameter, culture);
        }

        /// <summary>
        /// 값을 역변환한다.
        /// </summary>
        /// <param name="value">원본 값.</param>
        /// <param name="targetType">타겟 타입.</param>
        /// <param name="parameter">메소드에 전달되는 파라미터 객체.</param>
        /// <param name="culture">현지화 정보.</param>
        /// <returns>변환된 결과.</returns>
        /// <exception cref="InvalidOperationException"></exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is TTarget))
            {
                throw new InvalidOperationException($"Value must be {typeof(TTarget)}.");
            }

            // When TSource is Enum, any enum target type passes, because a concrete enum type is
            // not assignable from System.Enum itself.
            if (!(targetType.IsEnum && typeof(TSource) == typeof(Enum)) && !targetType.IsAssignableFrom(typeof(TSource)))
            {
                throw new InvalidOperationException($"Target type must be assignable from {typeof(TSource)}.");
            }

            // The subclass may return any value of TSource, so an Enum-based converter has to
            // produce the concrete enum that targetType asks for.
            return this.ConvertValueBack((TTarget)value, targetType, parameter, culture);
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// 값을 변환한다.
        /// </summary>
        /// <param name="value">원본 값.</param>
        /// <param name="targetType">타겟 타입.</param>
        /// <param name="parameter">메소드에 전달되는 파라미터 객체.</param>
        /// <param name="culture">현지화 정보.</param>
        /// <returns>변환된 결과.</returns>
        protected abstract TTarget ConvertValue(TSource value, Type targetType, object parameter, CultureInfo culture);

        /// <summary>
        /// 값을 역변환한다.
        /// </summary>
        /// <param name="value">원본 값.</param>
        /// <param name="targetType">타겟 타입.</param>
        /// <param name="parameter">메소드에 전달되는 파라미터 객체.</param>
        /// <param name="culture">현지화 정보.</param>
        /// <returns>변환된 결과.</returns>
        protected abstract TSource ConvertValueBack(TTarget value, Type targetType, object parameter, CultureInfo culture);

        #endregion Protected Methods
    }
}

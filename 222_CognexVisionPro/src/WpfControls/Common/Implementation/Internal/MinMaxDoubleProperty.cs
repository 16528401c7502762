namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// MinMax Double타입 프로퍼티.
    /// </summary>
    [TypeConverter(typeof(MinMaxDoublePropertyConverter))]
    public class MinMaxDoubleProperty : MinMaxProperty<double>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MinMaxDoubleProperty"/> class.
        /// </summary>
        public MinMaxDoubleProperty()
            : base(0, 0, 0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MinMaxDoubleProperty"/> class.
        /// </summary>
        /// <param name="value">전달 된 기본 값.</param>
        /// <param name="min">전달 된 최솟값.</param>
        /// <param name="max">전달 된 최댓값.</param>
        public MinMaxDoubleProperty(double value, double min, double max)
            : base(value, min, max)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MinMaxDoubleProperty"/> class.
        /// </summary>
        /// <param name="value">전달 된 기본 값.</param>
        /// <param name="min">전달 된 최솟값.</param>
        /// <param name="max">전달 된 최댓값.</param>
        /// <param name="affectsOtherProperties">다른 프로퍼티 변경 시 영향을 받을 지 여부.</param>
        /// <param name="isAffectedByOtherProperties">다른 프로퍼티 변경 시 영향을 줄 지 여부.</param>
        public MinMaxDoubleProperty(double value, double min, double max, bool affectsOtherProperties, bool isAffectedByOtherProperties)
            : base(value, min, max, affectsOtherProperties, isAffectedByOtherProperties)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MinMaxDoubleProperty"/> class.
        /// </summary>
        /// <param name="value">전달 된 기본 값.</param>
        /// <param name="min">전달 된 최솟값.</param>
        /// <param name="max">전달 된 최댓값.</param>
        /// <param name="affectsOtherProperties">다른 프로퍼티 변경 시 영향을 받을 지 여부.</param>
        /// <param name="isAffectedByOtherProperties">다른 프로퍼티 변경 시 영향을 줄 지 여부.</param>
        /// <param name="valueUpdatePropertyChangedProxy">값을 가지고 있는 Delegate 프로퍼티.</param>
        public MinMaxDoubleProperty(double value, double min, double max, bool affectsOtherProperties, bool isAffectedByOtherProperties, Delegate valueUpdatePropertyChangedProxy)
            : base(value, min, max, affectsOtherProperties, isAffectedByOtherProperties, valueUpdatePropertyChangedProxy)
        {
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// 암시적 형변환 연산자 (MinMaxDoubleProperty -&gt; double).
        /// </summary>
        /// <param name="property">변환 타입.</param>
        /// <returns>명시적으로 변환 된 값.</returns>
        public static implicit operator double(MinMaxDoubleProperty property)
        {
            // A null property throws NullReferenceException here.
            return property.Value;
        }

        /// <summary>
        /// 암시적 형변환 연산자 (double -&gt; MinMaxDoubleProperty).
        /// </summary>
        /// <param name="value">변환 타입.</param>
        /// <returns>명시적으로 변환 된 값.</returns>
        public static implicit operator MinMaxDoubleProperty(double value)
        {
            // The result has min, max and value all equal to the input, so any later assignment to
            // Value is clamped back to that number.
            return new MinMaxDoubleProperty(value, value, value, false, false);
        }

        /// <summary>
        /// 값들을 비교해서 값을 반환.
        /// </summary>
        /// <param name="valueOne">비교할 첫번째 값.</param>
        /// <param name="valueTwo">비교할 두번째 값.</param>
        /// <returns>비교된 결과.</returns>
        protected override int compareValues(double valueOne, double valueTwo)
        {
            // Nearness is checked first, so values within the relative tolerance compare as equal.
            // This prevents clamping and change notification for tiny drifts.
            if (valueOne.IsNear(valueTwo))
            {
                return 0;
            }

            // Any comparison with NaN is false, so a NaN reaching this point compares as greater
            // and clamps to max.
            if (valueOne < valueTwo)
            {
                return -1;
            }

            return 1;
        }

        #endregion Public Methods
    }
}

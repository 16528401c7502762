namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    using System;

    /// <summary>
    /// 기본 MinMax 프로퍼티 베이스 클래스.
    /// </summary>
    public abstract class MinMaxRoot
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MinMaxRoot"/> class.
        /// </summary>
        protected MinMaxRoot()
        {
        }
    }

    /// <summary>
    /// MinMax 프로퍼티.
    /// </summary>
    public abstract class MinMaxProperty<T> : MinMaxRoot
    {
        #region Fields

        /// <summary>
        /// 다른 프로퍼티 변경 시 영향을 받을 지 여부.
        /// </summary>
        private bool mAffectsOtherProperties;

        /// <summary>
        /// 최솟값.
        /// </summary>
        private T mMin;

        /// <summary>
        /// 최댓값.
        /// </summary>
        private T mMax;

        /// <summary>
        /// 다른 프로퍼티 변경 시 영향을 줄 지 여부.
        /// </summary>
        private bool mIsAffectedByOtherProperties;

        /// <summary>
        /// 값을 가지고 있는 Delegate 프로퍼티.
        /// </summary>
        private Delegate mValueUpdatePropertyChangedProxy;

        /// <summary>
        /// 값을 가지고 있는 프로퍼티.
        /// </summary>
        private T mValue;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MinMaxProperty"/> class.
        /// </summary>
        public MinMaxProperty()
        {
            this.mAffectsOtherProperties = false;
            this.mIsAffectedByOtherProperties = false;
            this.mValueUpdatePropertyChangedProxy = null;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MinMaxProperty"/> class.
        /// </summary>
        /// <param name="value">전달 된 기본 값.</param>
        /// <param name="min">전달 된 최솟값.</param>
        /// <param name="max">전달 된 최댓값.</param>
        public MinMaxProperty(T value, T min, T max)
            : this(value, min, max, false, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MinMaxProperty"/> class.
        /// </summary>
        /// <param name="value">전달 된 기본 값.</param>
        /// <param name="min">전달 된 최솟값.</param>
        /// <param name="max">전달 된 최댓값.</param>
        /// <param name="affectsOtherProperties">다른 프로퍼티 변경 시 영향을 받을 지 여부.</param>
        /// <param name="isAffectedByOtherProperties">다른 프로퍼티 변경 시 영향을 줄 지 여부.</param>
        public MinMaxProperty(T value, T min, T max, bool affectsOtherProperties, bool isAffectedByOtherProperties)
            : this(value, min, max, affectsOtherProperties, isAffectedByOtherProperties, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MinMaxProperty"/> class.
        /// </summary>
        /// <param name="value">전달 된 기본 값.</param>
        /// <param name="min">전달 된 최솟값.</param>
        /// <param name="max">전달 된 최댓값.</param>
        /// <param name="affectsOtherProperties">다른 프로퍼티 변경 시 영향을 받을 지 여부.</param>
        /// <param name="isAffectedByOtherProperties">다른 프로퍼티 변경 시 영향을 줄 지 여부.</param>
        /// <param name="valueUpdatePropertyChangedProxy">값을 가지고 있는 Delegate 프로퍼티.</param>
        public MinMaxProperty(T value, T min, T max, bool affectsOtherProperties, bool isAffectedByOtherProperties, Delegate valueUpdatePropertyChangedProxy)
        {
            // The flags and the proxy are assigned first. The initial value is stored raw and is
            // clamped against both bounds once they are stored.
            this.mAffectsOtherProperties = affectsOtherProperties;
            this.mIsAffectedByOtherProperties = isAffectedByOtherProperties;
            this.mValueUpdatePropertyChangedProxy = valueUpdatePropertyChangedProxy;
            this.mValue = value;
            this.mMin = min;
            this.mMax = max;
            // Clamping to min happens first, and a later max clamp can still pull the value down.
            // With value 5, min 10 and max 3, Value ends at 3.
            if (this.compareValues(this.mValue, this.mMin) < 0)
            {
                this.mValue = this.mMin;
            }

            if (this.compareValues(this.mValue, this.mMax) > 0)
            {
                this.mValue = this.mMax;
            }
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// 다른 프로퍼티 변경 시 영향을 받을 지 여부를 반환한다.
        /// </summary>
        public bool AffectsOtherProperties
        {
            get { return this.mAffectsOtherProperties; }
        }

        /// <summary>
        /// 다른 프로퍼티 변경 시 영향을 줄 지 여부를 반환한다.
        /// </summary>
        public bool IsAffectedByOtherProperties
        {
            get { return this.mIsAffectedByOtherProperties; }
        }

        /// <summary>
        /// 최대값 반환.
        /// </summary>
        public T Max
        {
            get
            {
                return this.mMax;
            }

            set
            {
                // Setting the same limit again does nothing and raises no notification.
                if (this.compareValues(value, this.mMax) == 0)
                {
                    return;
                }

                this.mMax = value;
                // Lowering Max below the current value pulls Value down through the setter, so the
                // change proxy fires.
                if (this.compareValues(this.mValue, this.mMax) > 0)
                {
                    this.Value = this.mMax;
                }
            }
        }

        /// <summary>
        /// 최소값 반환.
        /// </summary>
        public T Min
        {
            get
            {
                return this.mMin;
            }

            set
            {
                // Setting the same limit again does nothing and raises no notification.
                if (this.compareValues(value, this.mMin) == 0)
                {
                    return;
                }

                this.mMin = value;
                // Raising Min above the current value pushes Value up through the setter.
                if (this.compareValues(this.mValue, this.mMin) < 0)
                {
                    this.Value = this.mMin;
                }
            }
        }

        /// <summary>
        /// 값을 알려주는 프로퍼티.
        /// </summary>
        public T Value
        {
            get
            {
                return this.mValue;
            }

            set
            {
                // A new value that would clamp to the current bound is treated as no change, so
                // the proxy does not fire.
                if (!this.ValueWillChange(value))
                {
                    return;
                }

                // Min is checked first, so when Min is greater than Max an out-of-range value ends
                // at Min. With min 10, max 3 and value 1, Value becomes 10.
                if (this.compareValues(value, this.mMin) < 0)
                {
                    this.mValue = this.mMin;
                }
                else if (this.compareValues(value, this.mMax) > 0)
                {
                    this.mValue = this.mMax;
                }
                else
                {
                    this.mValue = value;
                }

                if (this.mValueUpdatePropertyChangedProxy != null)
                {
                    // DynamicInvoke passes no arguments, so the proxy delegate must take no
                    // parameters. Anything it throws is wrapped in TargetInvocationException.
                    this.mValueUpdatePropertyChangedProxy.DynamicInvoke();
                }
            }
        }
        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// 새로운 값에 따라 값이 바뀔 것이 어느지 여부를 반환.
        /// </summary>
        /// <param name="newValue">새로운 값.</param>
        /// <returns>새로운 값에 따라 값이 바뀔 것이 어느지 여부를 반환.</returns>
        public bool ValueWillChange(T newValue)
        {
            // The result is false if the value is equal, or if it is beyond a bound that Value
            // already sits on. With range 0..10, Value 10 and input 15, the result is false.
            if (this.compareValues(newValue, this.mValue) == 0
                || (this.compareValues(newValue, this.mMax) > 0 && this.compareValues(this.mValue, this.mMax) == 0)
                || (this.compareValues(newValue, this.mMin) < 0 && this.compareValues(this.mValue, this.mMin) == 0))
            {
                return false;
            }

            // A value that would be clamped to a different number still counts as a change.
            return true;
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// 값들을 비교해서 값을 반환.
        /// </summary>
        /// <param name="valueOne">비교할 첫번째 값.</param>
        /// <param name="valueTwo">비교할 두번째 값.</param>
        /// <returns>비교된 결과.</returns>
        protected abstract int compareValues(T valueOne, T valueTwo);

        #endregion Protected Methods
    }
}

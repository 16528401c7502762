namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// 상태 알림 객체.
    /// </summary>
    public class NotificationObject : INotifyPropertyChanged
    {
        #region Public Events

        /// <summary>
        /// 속성 변경 시 발생 됨.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Public Events

        #region Public Methods

        /// <summary>
        /// 속성 변경 알림 전달.
        /// </summary>
        /// <typeparam name="T">전달 할 속성 타입.</typeparam>
        /// <param name="expression">속성 표현식.</param>
        protected virtual void RaisePropertyChanged<T>(Expression<Func<T>> expression)
        {
            var propertyName = CogPropertyHelper.GetPropertyName(expression);
            // Passing the name explicitly matters here, because CallerMemberName would otherwise
            // supply this method's own name.
            RaisePropertyChanged(propertyName);
        }

        /// <summary>
        /// 속성 변경 알림 전달.
        /// </summary>
        /// <param name="propertyName">속성 이름.</param>
        public void RaisePropertyChanged([CallerMemberName]string propertyName = null)
        {
            // A null or empty name tells WPF bindings that all properties have changed.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// 기본 필드를 변경.
        /// </summary>
        /// <typeparam name="T">전달 할 속성 타입.</typeparam>
        /// <param name="field">필드.</param>
        /// <param name="value">값.</param>
        /// <param name="propertyName">필드 명</param>
        /// <returns>지원 필드 변경여부.</returns>
        protected bool SetBackingField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // The default comparer compares doubles exactly, so near-equal values still raise a
            // notification.
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            // The field is assigned before the event is raised, so handlers already read the new
            // value.
            field = value;
            this.RaisePropertyChanged(propertyName);
            return true;
        }

        #endregion Public Methods
    }
}

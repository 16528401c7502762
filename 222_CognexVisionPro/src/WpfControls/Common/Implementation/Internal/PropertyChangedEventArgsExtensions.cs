namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    using System;
    using System.ComponentModel;
    using System.Linq.Expressions;

    /// <summary>
    /// 변경 알림 이벤트 인자 확장 메소드.
    /// </summary>
    internal static class PropertyChangedEventArgsExtensions
    {
        /// <summary>
        /// 프로퍼티 이름과 동일한지 여부를 확인하는 메소드.
        /// </summary>
        /// <typeparam name="T">프로퍼티 타입.</typeparam>
        /// <param name="eventArgs">비교할 이벤트 인자.</param>
        /// <param name="action">동일한지 여부를 확인하기 위한 프로퍼티 표현식.</param>
        /// <returns>프로퍼티 이름과 동일한지 여부.</returns>
        internal static bool NameEquals<T>(this PropertyChangedEventArgs eventArgs, Expression<Func<T>> action)
        {
            // The expression must be a plain member access; other expression shapes throw inside
            // GetPropertyName.
            return CogPropertyHelper.GetPropertyName(action) == eventArgs.PropertyName;
        }
    }
}

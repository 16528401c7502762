namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    using System;
    using System.Linq.Expressions;

    /// <summary>
    /// 프로퍼티에 관련된 헬퍼 클래스.
    /// </summary>
    public static class CogPropertyHelper
    {
        /// <summary>
        /// 전달 된 표현식의 프로퍼티명을 반환합니다.
        /// </summary>
        /// <typeparam name="T">프로퍼티 타입.</typeparam>
        /// <param name="expression">프로퍼티 표현식.</param>
        /// <returns>전달 된 표현식의 프로퍼티명.</returns>
        public static string GetPropertyName<T>(Expression<Func<T>> expression)
        {
            // The cast throws InvalidCastException unless the lambda body is a plain member access
            // such as () => this.Foo.
            MemberExpression memberExpression = (MemberExpression)expression.Body;
            string propertyName = memberExpression.Member.Name;
            return propertyName;
        }
    }
}

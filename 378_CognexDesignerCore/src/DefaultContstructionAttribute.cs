/*
 * Class-only attribute that records constructor arguments and returns that array through a
 * read-only property.
 */
using System;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Core
{
    [AttributeUsage(AttributeTargets.Class)]
    public class DefaultContstructionAttribute : Attribute
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DefaultContstructionAttribute(params object[] constructorParameters)
        {
            // An explicit null argument becomes an empty array, so the property never returns
            // null.
            this.constructorParameters = constructorParameters ?? new object[0];
        }

        private readonly object[] constructorParameters;
        public object[] ConstructorParameters { [MethodImpl(MethodImplOptions.NoInlining)] get => constructorParameters; }
    }
}

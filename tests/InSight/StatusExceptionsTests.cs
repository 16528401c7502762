using System;
using System.Reflection;
using Xunit;

namespace Tests.InSight
{
    // Part 120: Exceptions.ThrowOnError (internal) turns the status of a native call into the exception it stands for.
    public class StatusExceptionsTests
    {
        /// <summary>
        /// The native bad-argument status is positive (0x10000009), yet a failure: it throws ArgumentOutOfRangeException.
        /// </summary>
        [Fact]
        public void BadArgumentStatusThrows()
        {
            var throwOnError = typeof(Cognex.Rbbt.Interop.EventManager).Assembly
                .GetType("Cognex.InSight.Internal.Util.Exceptions", true)
                .GetMethod("ThrowOnError", new[] { typeof(int) });

            throwOnError.Invoke(null, new object[] { 0 });
            var e = Assert.Throws<TargetInvocationException>(() => throwOnError.Invoke(null, new object[] { 0x10000009 }));
            Assert.IsType<ArgumentOutOfRangeException>(e.InnerException);
        }
    }
}

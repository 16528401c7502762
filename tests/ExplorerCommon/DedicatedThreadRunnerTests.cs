using System;
using Cognex.Explorer.Common;
using Xunit;

namespace Tests.ExplorerCommon
{
    // Part 063's runners call a function on a thread of their own (the explorer's image conversions go through the
    // static one) and hand its result back to the caller.
    public class DedicatedThreadRunnerTests
    {
        // A function that throws: its exception reaches the caller, and the runner goes on with the next call.
        [Fact]
        public void AFunctionsExceptionReachesTheCaller()
        {
            Assert.Throws<InvalidOperationException>(() => DedicatedThreadRunner.Run<int>(() => throw new InvalidOperationException()));
            Assert.Equal(2, DedicatedThreadRunner.Run(() => 2));
        }

        // The same for a runner of a function with a parameter.
        [Fact]
        public void AFunctionsExceptionReachesTheCallerOfARunnerWithAParameter()
        {
            var runner = new DedicatedThreadRunner<int, int>();
            Assert.Throws<InvalidOperationException>(() => runner.RunFunction(x => throw new InvalidOperationException(), 1));
            Assert.Equal(3, runner.RunFunction(x => x + 1, 2));
        }
    }
}

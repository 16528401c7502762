using System;
using System.Threading.Tasks;
using Cognex.Designer.IDE.Internal.Commands;
using Xunit;

namespace Tests.DesignerIDE
{
    // Part 117: the designer's undo queue moves to an index one command at a time.
    public class CommandQueueTests
    {
        private sealed class Command : ICommand
        {
            public long Id => 0;

            public string CommandType => "Test";

            public bool Execute() => true;

            public void Undo()
            {
            }
        }

        [Fact]
        public void MovingPastTheLastCommandStopsThere()
        {
            var queue = new CommandQueue();
            queue.AppendNewCommand(new Command());
            queue.AppendNewCommand(new Command());
            queue.Undo();

            var move = Task.Run(() => queue.MoveToIndex(5));

            Assert.True(move.Wait(TimeSpan.FromSeconds(10)), "MoveToIndex did not return");
            Assert.Equal(2, queue.CommandIndex);
        }
    }
}

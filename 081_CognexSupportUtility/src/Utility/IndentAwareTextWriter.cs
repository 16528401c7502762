using System;
using System.Linq;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace Cognex.SupportUtility.Utility
{
    /// <summary>
    /// TextWriter wrapper that puts IndentString in front of each line, repeated IndentLevel times.
    /// </summary>
    public class IndentAwareTextWriter
    : TextWriter
    {
        private readonly IDisposable _deindentAction;
        private readonly TextWriter _wrappedStream;
        /// <summary>
        /// Starts true, so the very first line is indented like every other line.
        /// </summary>
        private bool _doesNeedIndent = true;

        public IndentAwareTextWriter(TextWriter textWriter)
        {
            _wrappedStream = textWriter;
            // One shared disposer is reused by every Indent call, so disposing the same handle
            // twice unindents twice.
            _deindentAction = new DedentOperation(this);
            IndentString = "  ";
        }

        public int IndentLevel { get; private set; }

        /// <summary>
        /// This is the text that is added to the beginning of each line as it is written
        /// </summary>
        /// <remarks>For example, setting this to a tab ('\t') will cause indentation to be displayed as such</remarks>
        public string IndentString { get; set; }

        /// <summary>
        /// Increases the amount the text is indented by 1
        /// </summary>
        /// <returns>
        /// Disposing of this will decrease the amount the text is indented by one
        /// </returns>
        /// <remarks>
        /// You can use the following code to ensure that the indentation level is decreased again when done
        /// <code>
        /// using(Indent())
        /// {
        ///     SomethingToDo();     
        /// }
        /// </code>
        /// There will be an automatic indentation increase from 'using', the call to 'SomethingToDo()' will be indented once,
        /// then the indentation decrease occurs at the end of the using operation.
        /// </remarks>
        public IDisposable Indent()
        {
            IndentLevel++;
            return _deindentAction;
        }

        public void UnIndent()
        {
            // Guarded so extra unindents stop at zero rather than going negative.
            if (IndentLevel > 0)
                IndentLevel--;
        }

        /// <summary>
        /// Every other Write overload of TextWriter ends up here, so all output goes through this
        /// indent logic.
        /// </summary>
        public override void Write(char ch)
        {
            // Indent is written lazily with the next character, so a trailing newline leaves no
            // dangling indent; e.g. level 2 with "  " gives four spaces.
            if (_doesNeedIndent)
            {
                _doesNeedIndent = false;
                for (int i = 0; i < IndentLevel; ++i)
                    _wrappedStream.Write(IndentString);
            }

            _wrappedStream.Write(ch);
            // Only '\n' starts a new line; a lone '\r' does not trigger indentation.
            if (ch == '\n')
                _doesNeedIndent = true;
        }

        public override void Flush()
        {
            _wrappedStream.Flush();
        }

        public override Task FlushAsync()
        {
            return _wrappedStream.FlushAsync();
        }

        public override Encoding Encoding { get { return _wrappedStream.Encoding; } }

  
        private class DedentOperation
        : IDisposable
        {
            private readonly IndentAwareTextWriter _owner;

            public DedentOperation(IndentAwareTextWriter owner)
            {
                _owner = owner;
            }

            public void Dispose()
            {
                _owner.UnIndent();
            }
        }
    }
}

/*
 * Collects indented, word-wrapped error text while code walks a nested tree of objects. Callers
 * push an object with ReportFor and pop it by disposing the returned handle, which runs
 * EndReportFor. mPaths and mLevels are pushed and popped together, so each entered object has a
 * flag saying whether its header has been written. The first line written at a level emits that
 * header with the cached breadcrumb path and raises the indent, so levels with no output leave
 * nothing in the text. Assert and ReportError count errors, WriteLine adds notes without counting
 * them, and ToString returns the whole buffer.
 */
using System;
using System.Annotations;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.UI
{
    public class ErrorReporter
    {
        private readonly StringBuilder mErrorText;
        private readonly Stack<object> mPaths;
        /// <summary>
        /// One flag per entry in mPaths: pushed as false, and set to true once that level's header
        /// line has been written.
        /// </summary>
        private readonly Stack<bool> mLevels;
        /// <summary>
        /// The same handle is returned by every ReportFor call, and disposing it always ends the
        /// innermost level. Nesting must therefore be strictly last-in, first-out.
        /// </summary>
        private readonly UsingStatement mEndReportFor;
        /// <summary>
        /// Breadcrumb text for the current stack. It is rebuilt on every push and pop, so writing a
        /// header does not recompute it.
        /// </summary>
        private string mCachedCurrentPath;
        private int mErrorCount;
        private int mCurrentIndent;
        private string mCurrentIndextText;

        public ErrorReporter()
        {
            mErrorText = new StringBuilder();
            mCurrentIndextText = "";
            mPaths = new Stack<object>();
            mLevels = new Stack<bool>();
            mEndReportFor = new UsingStatement(EndReportFor);
        }

        public bool HasErrors  => mErrorCount != 0;
        public int ErrorCount => mErrorCount;
        public int Levels => mLevels.Count;

        private int CurrentIndent
        {
            get { return mCurrentIndent; }
            // Rebuilds the indent string at four spaces per level, so a value of 2 gives 8 spaces.
            set
            {
                mCurrentIndent = value;

                mCurrentIndextText = "";
                for (var i = 0; i < value; i++)
                {
                    mCurrentIndextText += "    ";
                }
            }
        }

        private string CurrentIndextText => mCurrentIndextText;

        /// <summary>
        /// Starts reporting on the given object; calling Dispose on the return ends
        /// reporting for it.
        ///
        /// using(errorReporter.ReportFor(control)) {
        ///     errorReporter.Assert(control.Controls.Count != 0, "Must not be empty");
        /// }
        /// </summary>
        public IDisposable ReportFor(object obj)
        {
            mPaths.Push(obj);
            mLevels.Push(false);

            CacheCurrentPath();

            return mEndReportFor;
        }

        public string FormatNameFor(object obj)
        {
            var control = obj as string;
            if (control != null)
            {
                return control;
            }

            var c = obj as Control;
            var uc = obj as UserControl;

            // UserControl is tested before Control because every UserControl is also a Control. A
            // UserControl named "header" of type HeaderView gives "header (HeaderView)", while a
            // plain Control gives only its name.
            if (c is Form)
            {
                return obj.GetType().Name;
            }

            if (uc != null && !string.IsNullOrWhiteSpace(uc.Name))
            {
                return $"{uc.Name} ({uc.GetType().Name})";
            }

            if (c != null && !string.IsNullOrWhiteSpace(c.Name))
            {
                return c.Name;
            }

            return obj.GetType().Name;
        }

        public void EndReportFor()
        {
            // The indent was raised only if this level wrote a header, so only then is it lowered.
            // Calling this with nothing pushed makes Stack.Pop throw InvalidOperationException.
            var lastLevelReported = mLevels.Pop();
            if (lastLevelReported)
            {
                CurrentIndent--;
            }
            mPaths.Pop();

            CacheCurrentPath();
        }

        public void Assert(bool condition, string message)
        {
            if (!condition)
            {
                ReportError(message);
            }
        }

        /// <example>
        /// Assert(() => list.Count() == 0, "List must be empty");
        /// </example>
        public void Assert(Expression<Func<bool>> conditionExpression, string message)
        {
            // The expression is compiled and run on every call, and its text is formatted even
            // when the condition holds.
            var condition = conditionExpression.Compile().Invoke();
            var expression = FormatExpression(conditionExpression.ToString());

            Assert(condition, $"Condition failed `{expression}`: {message}");
        }

        /// <summary>
        /// Turns expression-tree text into readable code. For example, "() =&gt; (value(X).count ==
        /// 0)" loses the lambda prefix, then the outer parentheses, then "value(X).", which leaves
        /// "count == 0".
        /// </summary>
        private string FormatExpression(string expression)
        {
            if (expression.StartsWith("() => "))
            {
                expression = expression.Substring(6);
            }
            if (expression.StartsWith("(") && expression.EndsWith(")"))
            {
                expression = expression.Substring(1, expression.Length - 2);
            }

            // This is not exhaustive, Lamda and Func objects and other generated code can contain
            // closure references such as value(...).
            // We just strip out what we can here.

            if (expression.StartsWith("Not("))
            {
                // Substring(3) keeps the opening parenthesis, so "Not(x)" becomes "!(x)".
                expression = "!" + expression.Substring(3);
            }

            // Each pass cuts from the first "value(" through the next ")." and removes every
            // identical occurrence through Replace.
            while (expression.Contains("value("))
            {
                var index = expression.IndexOf("value(");
                var endIndex = expression.IndexOf(").", index);
                var bad = expression.Substring(index, endIndex - index + 2);
                expression = expression.Replace(bad, "");
            }
            return expression;
        }

        // Reports an error and sets the overall output state to error
        public void ReportError(string error)
        {
            // Errors get two extra spaces of indent beyond the level and are the only output that
            // raises ErrorCount.
            WriteLineWithIndent(error, true);
            mErrorCount++;
        }

        [StringFormatMethod("errorFormatString")]
        public void ReportError(string errorFormatString, params object[] args)
        {
            ReportError(string.Format(errorFormatString, args));
        }

        public void WriteLine(string text)
        {
            // Notes are prefixed with " - " and do not count as errors.
            WriteLineWithIndent(" - " + text, true);
        }

        [StringFormatMethod("formatString")]
        public void WriteLine(string formatString, params object[] args)
        {
            WriteLine(string.Format(formatString, args));
        }

        public override string ToString()
        {
            return mErrorText.ToString();
        }

        private void WriteLineWithIndent(string text, bool indentExtra)
        {
            // The header is written lazily, on the first output at this level. Its leading newline
            // produces a blank line, and the path sits at the old indent while later lines go one
            // level deeper.
            if (mLevels.Count > 0 && !mLevels.Peek())
            {
                mLevels.Pop();
                mLevels.Push(true);

                AppendLine(String.Format("\n{0}:", mCachedCurrentPath), false);
                CurrentIndent++;
            }

            AppendLine(text, indentExtra);
        }

        private void CacheCurrentPath()
        {
            // A stack enumerates from the top down, so Reverse puts the root first.
            var paths = mPaths.Reverse().ToArray();
            if (paths.Length == 0)
            {
                mCachedCurrentPath = "";
                return;
            }

            var text = new StringBuilder();
            // When a UserControl exists below the root, other objects before the last such control
            // collapse into a single " > ...". For example, Form, Panel, UserControl "a" and
            // Button give "MainForm > ... > a (T) > Button", since everything after the last
            // UserControl is named in full.
            var userControlCount = paths.Skip(1).Count(o => o is UserControl);
            text.Append(FormatNameFor(paths[0]));
            var skippedPath = false;

            for (var i = 1; i < paths.Length; i++)
            {
                var obj = paths[i];
                var uc = obj as UserControl;

                if (userControlCount > 0)
                {
                    if (uc != null)
                    {
                        skippedPath = false;
                        text.Append(" > ");
                        text.Append(FormatNameFor(paths[i]));
                        userControlCount--;
                    }
                    else if (!skippedPath)
                    {
                        text.Append(" > ...");
                        skippedPath = true;
                    }
                }
                else
                {
                    text.Append(" > ");
                    text.Append(FormatNameFor(paths[i]));
                }
            }

            mCachedCurrentPath = text.ToString();
        }

        private void AppendLine(string text, bool indentExtra = false)
        {
            var indenttext = indentExtra ? CurrentIndextText + "  " : CurrentIndextText;

            // Putting the indent after each newline, together with the Append just below, makes
            // every line of a multi-line message start at the same indent.
            text = text.Replace("\r\n", "\n").Replace("\n", "\n" + indenttext);
            mErrorText.Append(indenttext);

            var lines = text.Split('\n');
            foreach (var line in lines)
            {
                // Only word lengths are counted, not the spaces between them. Once the count
                // passes 80, the next word starts a continuation line marked "↳", and the count
                // restarts at the indent width plus 4.
                var count = 0;
                foreach (var word in line.Split(' '))
                {
                    if (count > 80)
                    {
                        mErrorText.AppendLine();
                        mErrorText.Append(indenttext);
                        mErrorText.Append("↳   ");
                        count = indenttext.Length + "↳   ".Length;
                    }
                    count += word.Length;
                    mErrorText.Append(word);
                    mErrorText.Append(" ");
                }

                mErrorText.AppendLine();
            }

        }

        // Makes it possible to call errorReporter.Assert(...) inside a "using" statement (that
        // has been simplified to a single line for elegance).
        class UsingStatement : IDisposable
        {
            private readonly Action mDisposeAction;

            /// <summary>
            /// A null action is rejected here, so Dispose can always invoke it.
            /// </summary>
            public UsingStatement(Action disposeAction)
            {
                if (disposeAction == null)
                {
                    throw new ArgumentNullException("disposeAction");
                }
                mDisposeAction = disposeAction;
            }

            void IDisposable.Dispose()
            {
                mDisposeAction();
            }
        }
    }
}

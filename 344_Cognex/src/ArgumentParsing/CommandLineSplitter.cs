/*
 * Splits a command line on spaces outside double quotes, strips one matching quote pair from each
 * trimmed piece and drops empty pieces, then returns either the first argument or the rest
 * rejoined.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ArgumentParsing {
    internal class CommandLineSplitter {
        public static string JoinArguments(string commandLine) {
            // Drops the first argument; any remaining argument containing a space goes through a
            // format string fetched at runtime before all are joined with single spaces.
            return string.Join(" ", SplitCommandLine(commandLine).Skip(1).Select((string s) => s.Contains(' ') ? string.Format((string)uu7nTZ4CUyR1j3Flqb.j9bRIDckKGHs396koI.NOkowkCOo(412), s) : s).ToArray());
        }

        public static string GetFirstArgument(string commandLine) {
            string[] array = SplitCommandLine(commandLine);
            if (array.Length == 0) {
                // Empty or all-space input yields no arguments.
                return null;
            }
            return array[0];
        }

        private static IEnumerable<string> Split(string str, Func<char, bool> controller) {
            int nextPiece = 0;
            for (int i = 0; i < str.Length; i++) {
                if (controller(str[i])) {
                    yield return str.Substring(nextPiece, i - nextPiece);
                    nextPiece = i + 1;
                }
            }
            yield return str.Substring(nextPiece);
        }

        private static string[] SplitCommandLine(string commandLine) {
            bool inQuotes = false;
            // inQuotes is toggled as Split visits characters in order, so spaces between quotes
            // don't split.
            return Split(commandLine, delegate(char ch) {
                if (ch == '"') {
                    inQuotes = !inQuotes;
                }
                return !inQuotes && ch == ' ';
            }).Select((string arg) => TrimMatchingQuotes(arg.Trim(), '"')).Where((string arg) => !string.IsNullOrEmpty(arg)).ToArray();
        }

        private static string TrimMatchingQuotes(string input, char quote) {
            // A lone quote character has length 1 and is kept as is.
            if (input.Length >= 2 && input[0] == quote && input[input.Length - 1] == quote) {
                return input.Substring(1, input.Length - 2);
            }
            return input;
        }
    }
}

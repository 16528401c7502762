/*
 * Splits a call such as f(a, g(b,c), "x,y") into its name and the raw text between the outer
 * parentheses. The argument text is then cut at top-level commas into ["a", "g(b,c)", "\"x,y\""].
 * Quotes are kept in the arguments.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Cognex.InSight.Job.Common {
  public static class BasicExpressionParser {

    public static bool TryParseFunction(string expr, out string name, out List<string> argList) {
      if (TryParseFunction(expr, out name, out string argListStr)) {
        argList = SplitArgList(argListStr);
        return true;
      } else {
        argList = null;
        return false;
      }
    }

    public static bool TryParseFunction(string expr, out string name, out string argListStr) {
      // The greedy args group runs to the last ')', so "f(a)(b)" gives args "a)(b". Whitespace is
      // allowed around the name and the parentheses.
      Match m = Regex.Match(expr, @"^\s*(?<fn>\w+)\s*\((?<args>.*)\)\s*$");
      if (m.Success) {
        name = m.Groups["fn"].Value;
        argListStr = m.Groups["args"].Value;
        return true;
      } else {
        name = null;
        argListStr = null;
        return false;
      }
    }

    public static List<string> SplitArgList(string argListStr) {
      var list = new List<string>();
      StringBuilder sb = new StringBuilder();
      bool txt = false;
      int nsb = 0;
      for (int i = 0; i < argListStr.Length; ++i) {
        char c = argListStr[i];
        // A comma splits only outside quotes at nesting depth zero. Spaces outside quotes are
        // dropped, and a stray ')' never drives the depth below zero.
        if (c == ',' && !txt && nsb == 0) { 
          list.Add(sb.ToString());
          sb.Clear();
        } else if (c == ' ' && !txt) {
          continue;
        } else {
          if (c == '\"') {
            txt = !txt;
          } else if (!txt) {
            switch (c) {
              case '(':
                ++nsb;
                break;
              case ')':
                if (nsb > 0) {
                  --nsb;
                }
                break;
            }
          }
          sb.Append(c);
        }
      }
      string final = sb.ToString();
      // An empty argument string yields an empty list, while "a," yields ["a", ""].
      if (list.Count > 0 || !string.IsNullOrWhiteSpace(final)) {
        list.Add(sb.ToString());
      }
      return list;
    }
  }
}

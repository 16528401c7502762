/*
 * Evaluates an arithmetic string as an XPath number() expression against a throwaway "<r/>"
 * document.
 */
namespace Cognex.Extensions.Specialized
{
    using System;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Xml.XPath;

    public static class StringExtensions
    {
        public static double Evaluate(this string expression)
        {
            var regex = new Regex("([\\+\\-\\*])");
            // Operators get spaces around them because XPath can read a bare "-" as part of a
            // name. Tracing "6/2+1": it becomes "6 div 2 + 1", which evaluates to 4.
            var s = regex.Replace(expression, " ${1} ");
            s = s.Replace("/", " div ");
            s = s.Replace("%", " mod ");

            using (var xtr = new StringReader("<r/>"))
            {
                var nav = new XPathDocument(xtr).CreateNavigator();
                return (double)nav.Evaluate(string.Format("number({0})", s));
            }
        }
    }
}

using System;
using System.Collections.Generic;

namespace Cognex.Designer.Database.Internal
{
    /// <summary>
    /// Holds only static helpers, so the class is abstract and is never instantiated.
    /// </summary>
    public abstract class QueryUtilities
    {
        private static readonly char[] mParameterSeperators;

        static QueryUtilities()
        {
            // Change values as necessary as Paramter seperator

            mParameterSeperators = new[] {
                '(', ')', '<', '>', ' ', '+', '-', '&', '*', '%', '^', '=', '/', ',', Convert.ToChar("\n"), Convert.ToChar("\r"), Convert.ToChar("@")
            };
        }

        public static bool CheckTableAccess(TableAccessMode currentAccessMode, TableAccessMode requiredAccess)
        {
            // Succeeds only when every required flag is also present in the current mode.
            return (requiredAccess & currentAccessMode) == requiredAccess;
        }

        /// <summary>
        ///     Find the parameters in the query
        /// </summary>
        /// <returns>parameter list</returns>
        public static string[] FindParameters(string queryText)
        {
            var myParameters = new List<string>();

            while (true)
            {
                // Scanning resumes from the separator that ended the last name, so each pass finds
                // the next '@'.
                var currentIndex = queryText.IndexOf('@');

                if (currentIndex == -1)
                {
                    break;
                }

                // Searches from the character after '@' so the '@' itself is not taken as the
                // separator.
                var nextIndex = queryText.IndexOfAny(mParameterSeperators, currentIndex + 1);
                if (nextIndex == -1)
                {
                    // when there is paramter at the last of the query
                    // ex) select * from test where id = @id
                    myParameters.Add(queryText.Substring(currentIndex, queryText.Length - currentIndex));
                    break;
                }

                // The name keeps its leading '@', e.g. "id = @id)" gives "@id".
                myParameters.Add(queryText.Substring(currentIndex, nextIndex - currentIndex));
                queryText = queryText.Substring(nextIndex, queryText.Length - nextIndex);
            }

            return myParameters.ToArray();
        }
    }
}

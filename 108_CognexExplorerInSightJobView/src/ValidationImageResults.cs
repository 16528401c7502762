/*
 * Pairs one file name with the assertion results expected for it, and finds one of those results
 * by name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cognex.Explorer.InSight.JobView
{
    public class ValidationImageResults
    {
        private string mFileName;
        /// <summary>
        /// Starts as an empty list so lookups work after either constructor, but the setter can
        /// replace it, and a null list makes FindAssertionResult throw.
        /// </summary>
        private List<ValidationAssertionResult> mExpectedResults = new List<ValidationAssertionResult>();


        public ValidationImageResults()
        {
        }
        /// <param name="fileName"></param>
        public ValidationImageResults(string fileName)
        {
            mFileName = fileName;
        }

        public string FileName
        {
            get { return mFileName; }
            set { mFileName = value; }
        }

        public List<ValidationAssertionResult> ExpectedResults
        {
            get { return mExpectedResults; }
            set { mExpectedResults = value; }
        }

        /// <summary>
        /// Finds the named assertion result
        /// </summary>
        /// <param name="name">The name.</param>
        public ValidationAssertionResult FindAssertionResult(string name)
        {
            ValidationAssertionResult assertionResult = null;
            foreach (ValidationAssertionResult candidate in mExpectedResults)
            {
                // Case-sensitive exact match; with duplicate names the first in list order wins,
                // and a candidate with a null Name throws here.
                if (candidate.Name.Equals(name))
                {
                    assertionResult = candidate;
                    break;
                }
            }

            // Null when no result has the name.
            return assertionResult;
        }


    }
}

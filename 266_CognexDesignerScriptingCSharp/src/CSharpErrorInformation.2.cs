/*
 * Holds one error or warning entry as five settable values: category, description, source, an
 * IsError flag that separates errors from warnings, and the line number it refers to.
 */
using System;

namespace Cognex.Designer.Scripting.CSharp
{
    public class CSharpErrorInformation
    {
        public CSharpErrorInformation(String category, String description, String source, Boolean isError, Int32 lineNumber)
        {
            Category = category;
            Description = description;
            Source = source;
            IsError = isError;
            LineNumber = lineNumber;
        }

        public String Category { get; set; }

        public String Description { get; set; }

        public Boolean IsError { get; set; }

        public Int32 LineNumber { get; set; }

        public String Source { get; set; }
    }
}

/*
 * Declares the members of an assertion that compares one tag's cell with an expected string, float
 * or integer. It holds that tag's data type and a GetCell method that finds the cell on an
 * InSight.
 */
using System;
using System.Xml.Serialization;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;

namespace Cognex.InSight.Validation.Assertions
{
    interface ITagEqualsValue
    {

        string Tag { get; set; }

        String ExpectedString { get; set; }

        Single ExpectedFloat { get; set; }

        Int32 ExpectedInteger { get; set; }
        SolmetorCellDataType DataType { get; set; }

        SolmetorCell GetCell(SolmetorInSight insight);
    }
}

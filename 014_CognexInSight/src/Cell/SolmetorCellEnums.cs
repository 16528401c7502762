using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Cell
{
    /// <summary>
    /// Specifies the type of a cell's value.
    /// </summary>
    /// <remarks>
    /// This enumeration is used by the <see cref="SolmetorCellData.Type"/> property.
    /// </remarks>
    [Guid("A0370C7F-AFF0-4B7E-825A-157907F414C0")]
    [Serializable]
    public enum SolmetorCellDataType
    {
        /// <summary>
        /// Integer.
        /// </summary>
        Integer,
        /// <summary>
        /// Floating point.
        /// </summary>
        FloatingPoint,
        /// <summary>
        /// String.
        /// </summary>
        String,
        /// <summary>
        /// A tool.
        /// </summary>
        Action,
        /// <summary>
        /// A chart.
        /// </summary>
        Chart
    }

    /// <summary>
    /// Specifies the type of intellectual property cell protection.
    /// </summary>
    [Guid("291A9795-5D6A-4700-8A1E-BF684D8E1010")]
    [Serializable]
    public enum SolmetorCellIPProtection
    {
        /// <summary>
        /// The cell is not protected.
        /// </summary>
        None,
        /// <summary>
        /// The cell has been protected by providing a valid license key.
        /// </summary>
        Licensed,
        /// <summary>
        /// The cell is not protected and is an IP Protect cell in an ASF application in Runtime edit or Developer mode.
        /// </summary>
        TemporaryEdit,
        /// <summary>
        /// The cell is protected by an Unlicensed IP Protect Cell.
        /// </summary>
        Unlicensed
    }

    /// <summary>
    /// Specifies the visual properties of a cell.
    /// </summary>
    /// <remarks>
    /// This enumeration is used by the <see cref="SolmetorRectCellDisplay.Properties"/> property.
    /// </remarks>
    [Guid("83567D5C-5E8D-4D67-8C91-75FD0D50BEDA")]
    [Flags]
    [Serializable]
    public enum SolmetorCellProperty
    {
        /// <summary>
        /// Do not show any of the cell properties.
        /// </summary>
        None = 0x0000,
        /// <summary>
        /// Show the "cell is protected by an edit password" property.
        /// </summary>
        EditPassword = 0x0001,
        /// <summary>
        /// Show all of the cell properties.
        /// </summary>
        AllPropertiesMask = 0x0001
    }
}

namespace Cognex.InSight
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Handles the completion of a connection attempt.
    /// </summary>
    [ComVisible(false)]
    public delegate void SolmetorConnectCompletedEventHandler(object sender,
        SolmetorConnectCompletedEventArgs e);

    /// <summary>
    /// Defines the kind of an item in an easy view.
    /// </summary>
    [Serializable]
    [Guid("210144E0-53D5-492C-9802-BD2368CADA26")]
    public enum SolmetorEasyViewItemType
    {
        /// <summary>
        /// Zero is the default for the enum, so an unset item reads as Standard.
        /// </summary>
        Standard = 0,
        Label = 1
    }

    /// <summary>
    /// Defines the rotation applied to an image, in degrees.
    /// </summary>
    [ComVisible(true)]
    [Guid("6D49ED57-5D3E-4741-BC16-27116AEC3C80")]
    public enum SolmetorImageOrientation
    {
        /// <summary>
        /// Each value is the rotation in degrees, so the numbers are meaningful and must not be
        /// renumbered; 270 clockwise-wise is written as RotateClockwise90.
        /// </summary>
        Normal = 0,
        RotateCounterclockwise90 = 90,
        Rotate180 = 180,
        RotateClockwise90 = 270
    }
}

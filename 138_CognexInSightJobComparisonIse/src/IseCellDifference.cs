using System;
using Cognex.InSight.Job.Comparison.Common;
using Cognex.InSight.Job.Common;

namespace Cognex.InSight.Job.Comparison.Ise
{
    /// <summary>
    /// Contains information about the differences between two InSight Job cells.
    /// </summary>
    public class IseCellDifference:CellDifference
    {
        /// <summary>
        /// Gets the value difference between the two cells, or <c>null</c> if there were no value differences.
        /// </summary>
        /// <value>The value difference between the two cells, or <c>null</c> if the values are equal.</value>
        public BasicDifference<Object> Value { get; internal set; }

        /// <summary>
        /// Gets the saved value difference between the two cells, or <c>null</c> if there were no saved value differences.
        /// </summary>
        ///  <value>The saved value difference between the two cells, or <c>null</c> if th saved values are equal.</value>
        public BasicDifference<Object> Saved { get; internal set; }

        /// <summary>
        /// Gets the <see cref="IseCellDifference"/> difference between the easy builder tag difference of the two cells, or <c>null</c> if there were no easy builder tag differences.
        /// </summary>
        public BasicDifference<String> EasyBuilderTag { get; internal set; }

        /// <summary>
        /// Gets the OPC tag enabled difference between the two cells, or <c>null</c> if there were no OPC tag enabled differences.
        /// </summary>
        public BasicDifference<Boolean> OpcTagEnabled { get; internal set; }

        /// <summary>
        /// Gets the audit tag enabled difference between the two cells, or <c>null</c> if there were no audit tag enabled differences.
        /// </summary>
        public BasicDifference<Boolean> AuditTagEnabled { get; internal set; }

        /// <summary>
        /// Gets the easy view tag enabled difference between the two cells, or <c>null</c> if there were no easy view tag enabled differences.
        /// </summary>
        public BasicDifference<Boolean> EasyViewTagEnabled { get; internal set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="IseCellDifference"/> class.
        /// </summary>
        /// <param name="locationA">The location for the base cell of the comparison.</param>
        /// <param name="locationB">The location for the compare-to cell of the comparison.</param>

        public IseCellDifference(CellLocation locationA, CellLocation locationB) : base(locationA, locationB)
        {
        }
    }
}

using Cognex.InSight.Job.Common;

namespace Cognex.InSight.Job.Ise
{
    /// <summary>
    /// Cell parsed from an In-Sight job file, adding the EasyBuilder, OPC, audit and EasyView flags
    /// that the reader fills in while loading. Setters are internal so only the reader assigns
    /// them.
    /// </summary>
    public class IseCell : Common.Cell
    {
        /// <summary>
        /// The cell dependencies as per the EasyBuilder tag(s) on this cell.
        /// 
        /// In the format produced by InSight Explorer (which is different than the internal representation): a comma separated list of cell expressions.
        /// </summary>
        public string EasyBuilderTag { get; internal set; }

        /// <summary>
        /// Whether or not this cell is tagged as being available via OPC.
        /// </summary>
        public bool OpcTagOn { get; internal set; }

        /// <summary>
        /// Whether or not this cell is tagged as being auditable.
        /// </summary>
        public bool AuditTagOn { get; internal set; }

        /// <summary>
        /// Whether or not this cell is visible in EasyView.
        /// </summary>
        public bool EasyViewTagOn { get; internal set; }

        /// <summary>
        /// Location is fixed at construction; expression, state and value are assigned afterwards
        /// by the reader.
        /// </summary>
        public IseCell(CellLocation location) : base(location)
        {

        }
    }
}

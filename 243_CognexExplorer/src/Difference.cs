/*
 * Holds one difference found when two jobs are compared. It stores its kind, a location shared by
 * both sides, a location in each side, and the value on each side, all fixed at construction. The
 * kind becomes a localized display label only when TypeString is read.
 */
namespace Cognex.Explorer
{
    public class Difference
    {
        /// <summary>
        /// The kind of difference; it is exposed only through the label that TypeString builds from
        /// it.
        /// </summary>
        readonly DifferenceType mType;
        /// <summary>
        /// Maps each difference kind to its localized label, with one switch case per kind. The
        /// audit, OPC and EasyView tag-enabled kinds map to the matching tag-status labels. Any
        /// value without a case yields the unexpected-error text rather than throwing.
        /// </summary>
        public string TypeString
        {
            get
            {
                switch (mType)
                {
                    case(DifferenceType.JobFormatVersion):
                        return Resources.Explorer.JobCompare_JobFormatVersion;
                    case (DifferenceType.CameraFirmwareVersion):
                        return Resources.Explorer.JobCompare_CameraFirmwareVersion;
                    case (DifferenceType.CameraModel):
                        return Resources.Explorer.JobCompare_CameraModel;
                    case (DifferenceType.Expression):
                        return Resources.Explorer.JobCompare_Expression;
                    case (DifferenceType.CellState):
                        return Resources.Explorer.JobCompare_CellState;
                    case (DifferenceType.Comment):
                        return Resources.Explorer.JobCompare_Comment;
                    case (DifferenceType.Name):
                        return Resources.Explorer.JobCompare_Name;
                    case (DifferenceType.Saved):
                        return Resources.Explorer.JobCompare_Saved;
                    case (DifferenceType.Value):
                        return Resources.Explorer.JobCompare_Value;
                    case (DifferenceType.EasyBuilderTag):
                        return Resources.Explorer.JobCompare_EasyBuilderTag;
                    case (DifferenceType.AuditTagEnabled):
                        return Resources.Explorer.JobCompare_AuditTagStatus;
                    case (DifferenceType.OpcTagEnabled):
                        return Resources.Explorer.JobCompare_OpcTagStatus;
                    case (DifferenceType.EasyViewTagEnabled):
                        return Resources.Explorer.JobCompare_EasyViewTagStatus;
                    case (DifferenceType.CellAdded):
                        return Resources.Explorer.JobCompare_CellAdded;
                    case (DifferenceType.CellRemoved):
                        return Resources.Explorer.JobCompare_CellRemoved;
                    case (DifferenceType.PassFailCellLocation):
                        return Resources.Explorer.JobCompare_PassFailCellLocation;
                    case (DifferenceType.PassFailOnNegative):
                        return Resources.Explorer.JobCompare_PassFailOnNegative;
                    case (DifferenceType.PassFailOnZero):
                        return Resources.Explorer.JobCompare_PassFailOnZero;
                    case (DifferenceType.PassFailOnPositive):
                        return Resources.Explorer.JobCompare_PassFailOnPositive;
                    case (DifferenceType.PassFailOnPosition):
                        return Resources.Explorer.JobCompare_PassFailOnPosition;
                    case (DifferenceType.PassFailOnError):
                        return Resources.Explorer.JobCompare_PassFailOnError;
                    case (DifferenceType.PassFailOnStruct):
                        return Resources.Explorer.JobCompare_PassFailOnStruct;
                    default:
                        return Resources.Explorer.AnUnexpectedError;
                }
            }
        }
        /// <summary>
        /// Location naming the item without reference to either side; the shorter constructors fill
        /// it from another location.
        /// </summary>
        public string GenericLocation { get; }
        public string LocationA { get; }
        public string LocationB { get; }
        /// <summary>
        /// Values from the first and second side of the comparison, stored unchanged.
        /// </summary>
        public string ValueA { get; }
        public string ValueB { get; }

        public Difference(DifferenceType type, string genericLocation, string locationA, string locationB, string valueA, string valueB)
        {
            mType = type;
            GenericLocation = genericLocation;
            LocationA = locationA;
            LocationB = locationB;
            ValueA = valueA;
            ValueB = valueB;
        }

        /// <summary>
        /// For differences where each side has its own location: locationA doubles as the generic
        /// location, so Difference(t, "x1", "x2", v1, v2) gets GenericLocation "x1".
        /// </summary>
        public Difference(DifferenceType type, string locationA, string locationB, string valueA, string valueB) : this(type, locationA, locationA, locationB, valueA, valueB ) {}

        /// <summary>
        /// For differences at the same place on both sides: genericLocation is also copied into
        /// LocationA and LocationB.
        /// </summary>
        public Difference(DifferenceType type, string genericLocation, string valueA, string valueB) : this(type, genericLocation, genericLocation, genericLocation, valueA, valueB) { }
    }
}

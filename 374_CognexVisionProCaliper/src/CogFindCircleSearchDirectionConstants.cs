/*
 * Defines the two search directions a circle-finding caliper can take relative to the circle's
 * center. The members are exclusive choices, and each one carries summary and remarks attributes
 * for generated documentation.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using System.Xml.Serialization;

namespace Cognex.VisionPro.Caliper
{
    /// <summary>
    /// This enum is not marked with Flags, so its values are alternatives and cannot be combined as
    /// bits. Any integer other than 0 or 1 cast to this type names no member.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(
    "<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleSearchDirectionConstants\"]/CONTENT' />"
    )]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
        "Indicates whether each caliper should search inward towards the center of the Circle, or outward away from the center of the Circle."
        )]
    public enum CogFindCircleSearchDirectionConstants 
    {
        /// <summary>
        /// Inward has value 0, so an unassigned field or
        /// default(CogFindCircleSearchDirectionConstants) reads as Inward.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
    "Caliper will search inward towards the center of the Circle.")
        ]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(
            "<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleSearchDirectionConstants\"]/constant[@name=\"cogFindCircleSearchDirectionInward\"]/CONTENT' />"
            )]
        Inward = 0,
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
        "Caliper will search outward away from the center of the Circle.")
        ]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(
        "<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleSearchDirectionConstants\"]/constant[@name=\"cogFindCircleSearchDirectionOutward\"]/CONTENT' />"
        )]
        Outward = 1,
    }

}

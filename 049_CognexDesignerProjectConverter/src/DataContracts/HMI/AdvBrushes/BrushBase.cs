#pragma warning disable SA1402 // FileMayOnlyContainASingleType

#pragma warning disable SA1649 // FileNameMustMatchTypeName

namespace Cognex.Designer.ProjectConverter.DataContracts.HMI.AdvBrushes
{
    using System.Runtime.Serialization;

    using ProtoBuf;

    /// <summary>Record the brush base.</summary>
    [ProtoInclude(12, typeof(Cognex.Designer.ProjectConverter.DataContracts.HMI.AdvBrushes.Internal.AdvImageBrush))]
    [ProtoInclude(13, typeof(Cognex.Designer.ProjectConverter.DataContracts.HMI.AdvBrushes.Internal.AdvLinearGradientBrush))]
    [ProtoInclude(14, typeof(Cognex.Designer.ProjectConverter.DataContracts.HMI.AdvBrushes.Internal.AdvRadialGradientBrush))]
    [ProtoInclude(15, typeof(Cognex.Designer.ProjectConverter.DataContracts.HMI.AdvBrushes.Internal.AdvSolidColorBrush))]
    [DataContract]
    public abstract class BrushBase
    {
    }
}

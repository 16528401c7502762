namespace Cognex.Designer.ProjectConverter.DataContracts.AlignPlus.Alignment.HMI
{
    /// <summary>
    ///     Defines the types of tree nodes
    /// </summary>
    public enum FinderTreeNodeType
    {
        // Unknown node
        Other,

        // Represents a PMAlign Image tool .
        PMAlignImage,

        // Represents a PMAlign Synthetic tool .
        PMAlignSynthetic,

        // Represents a custom tool block.
        CustomToolBlock,

        // Represents a Find Corner Node.
        FindCorner,

        // Represents a Multi Cam custom tool.
        MultiCamCustomToolBlock
    }
}

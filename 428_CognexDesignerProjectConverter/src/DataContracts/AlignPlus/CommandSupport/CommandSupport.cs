namespace Cognex.Designer.ProjectConverter.DataContracts.AlignPlus.CommandSupport
{
    /// <summary>
    /// Prototpye for the PERI commands
    /// </summary>
    public enum DmccCommandType
    {
        /// <summary>
        /// Values follow declaration order from 0, so only add new members at the end.
        /// </summary>
        Action,
        Get,
        Set
    }

    public enum DmccResponseMode
    {
        Silent,
        Extended
    }
}

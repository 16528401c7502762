using Cognex.Designer.ProjectConverter.DataContracts.Core.Resources;

namespace Cognex.Designer.ProjectConverter.DataContracts.VisionPro
{
    /// <summary>
    /// EnabledWithCopy is 0, so it is the default value.
    /// </summary>
    public enum RecordGraphicsCreationType 
    {
        EnabledWithCopy,
        
        Enabled,
        
        Disabled
    }
}

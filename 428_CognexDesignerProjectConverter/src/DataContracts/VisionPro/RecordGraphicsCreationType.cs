// (a using of Cognex.Designer.ProjectConverter.DataContracts.Core.Resources dropped: no part holds it, nothing here uses it)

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

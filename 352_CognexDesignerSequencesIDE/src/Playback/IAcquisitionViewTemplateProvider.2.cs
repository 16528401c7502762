using System;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    /// <summary>
    /// Implement this interface along with IAcquisitionCustomDataFactory if you want to define a custom template with which to
    /// display your custom data in the filmstrip properties.
    /// </summary>
    public interface IAcquisitionViewTemplateProvider
    {
        /// <summary>
        /// Return the WPF control type used as the view template.
        /// </summary>
        Type ViewTemplateType { get; }
    }
}

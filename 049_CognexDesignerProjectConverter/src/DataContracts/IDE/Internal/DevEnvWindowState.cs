#pragma warning disable SA1402 // FileMayOnlyContainASingleType
#pragma warning disable SA1649 // FileNameMustMatchTypeName

namespace Cognex.Designer.ProjectConverter.DataContracts.IDE.Internal
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Contains the state of the development environment main window (size, location relative to the screen, fullscreen).
    /// </summary>
    [DataContract]
    public class DevEnvWindowState
    {
        /// <summary>Gets or sets the window height.</summary>
        [DataMember(Order = 4)]
        public double Height { get; set; }

        /// <summary>Gets or sets the window width.</summary>
        [DataMember(Order = 3)]
        public double Width { get; set; }

        /// <summary>Gets or sets the window left location.</summary>
        [DataMember(Order = 1)]
        public double X { get; set; }

        /// <summary>Gets or sets the window top location.</summary>
        [DataMember(Order = 2)]
        public double Y { get; set; }

        /// <summary>Gets or sets a value indicating whether the window is maximized.</summary>
        [DataMember(Order = 5)]
        public bool IsFullScreen { get; set; }
    }
}

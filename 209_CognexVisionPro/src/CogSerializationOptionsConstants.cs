using System;
using System.Runtime.InteropServices;

#pragma warning disable CS1591 // disable "missing XML comment" warning for public members

namespace Cognex.VisionPro
{
    /// <summary>
    /// A set of flags for serialization options.
    /// </summary>
    [FlagsAttribute]
    [GuidAttribute("5CFFE8A0-9C3C-4a17-9EA7-C09579D80B8E")]
    [ComVisible(true)]
    public enum CogSerializationOptionsConstants
    {
        /// <summary>
        /// Serializes parameters only.
        /// </summary>
        Minimum = 0,
        /// <summary>
        /// Serializes Results.
        /// </summary>
        Results = 1,
        /// <summary>
        /// Serializes Run-time Input Images.
        /// </summary>
        InputImages = 256,
        /// <summary>
        /// Serializes Run-time Output Images.
        /// </summary>
        OutputImages = 512,
        /// <summary>
        /// Serializes Run-time Images from any enabled internal tool blocks.
        /// </summary>
        ToolBlockTerminalImages = 1024,
        /// <summary>
        /// Excludes serializing data bindings.
        /// </summary>
        ExcludeDataBindings = 2048,
        /// <summary>
        /// Serializes Results, Run-time Input Images, Output Images and ToolBlockTerminalImages.
        /// </summary>
        All = 1793,
        // Flags that callers of parts 115 and 235 name (a tool block's deep copy, the job's image field); own bits,
        // outside All.
        EnableBackwardCompatibilitySupport = 4096,
        MinimizeSerializationSize = 8192,
        DoNotTestForSharedReferences = 16384,
        Memberwise = 32768,
        ReferenceAlways = 65536,
        // Names the tool group edit (339) saves with: "minimum saves use the None option, which leaves out the data
        // that Full saves include", i.e. the parameters only and everything.
        None = Minimum,
        Full = All,
        // Names the 3D height calculator tool (267) marks its fields with: its input image is saved as the tool
        // input images are; Never is an own bit outside All, which no save sets.
        InputImageTerminal = InputImages,
        Never = 131072,
    }
}

using Cognex.Designer.ProjectConverter.DataContracts.Core;

namespace Cognex.Designer.ProjectConverter.DataContracts.AlignPlus.Utils
{
    /// <summary>
    /// Values count up from 0 in declaration order. Inserting a member shifts every later value, so
    /// any numerically saved mode would then read differently.
    /// </summary>
    public enum ImageAndDataPlayerMode
    {
        /// <summary>
        /// Play a single set of images
        /// </summary>
        PlaySingleImageSet,

        /// <summary>
        /// Play a single part consisting of 1 or more image sets.
        /// </summary>
        PlaySinglePart,

        /// <summary>
        /// Play an entire file consisting of 1 or more parts.
        /// </summary>
        PlayEntireFile
    }
}

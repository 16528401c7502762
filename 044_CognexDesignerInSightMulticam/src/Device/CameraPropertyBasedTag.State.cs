using System;
using Cognex.Designer.IDE;
using Cognex.Designer.Recipes.Internal.Converter;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.InSight.Multicam.Device
{
    /// <summary>
    /// What a camera property tag is made of: the property's path on the camera system, its value
    /// type and whether it may be written, the provider that reads and writes the camera's values and
    /// the converter provider that turns values into the camera's representation.
    /// </summary>
    public partial class CameraPropertyBasedTag
    {
        private static readonly ILogger Logger;

        private readonly string _fullPath;
        private readonly bool _isReadOnly;
        private readonly ITagValueProvider _deviceTagValueProvider;
        private readonly IRecipeConverterProvider _converterProvider;

        public CameraPropertyBasedTag(string fullPath, Type valueType, bool isReadOnly, ITagValueProvider deviceTagValueProvider, IRecipeConverterProvider converterProvider)
        {
            _fullPath = fullPath;
            ValueType = valueType;
            _isReadOnly = isReadOnly;
            _deviceTagValueProvider = deviceTagValueProvider;
            _converterProvider = converterProvider;
        }

        /// <summary>
        /// The type of the camera property's value.
        /// </summary>
        public Type ValueType { get; }
    }
}

using System;
using System.ComponentModel;
using System.Security.Permissions;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// Enumeration of custom property types.  Provides guidance as to what is a valid setting.
    /// </summary>
    [Flags]
    [CogDocSummary("Enumeration of custom property types.  Provides guidance as to what is a valid setting.")]
    public enum CogCustomPropertyTypeConstants
    {
        /// <summary>
        /// Enumerated feature, use GetValidEnumValues() to determine valid settings.
        /// </summary>
        [CogDocSummary("Enumerated feature, use GetValidEnumValues() to determine valid settings.")]
        TypeEnum			= 0x00,
        /// <summary>
        /// Integer feature.  Feature should be set to a numeric integer value.
        /// </summary>
        [CogDocSummary("Integer feature.  Feature should be set to a numeric integer value.")]
        TypeInteger			= 0x01,
        /// <summary>
        /// Float feature.  Feature should be set to a numeric value.
        /// </summary>
        [CogDocSummary("Float feature.  Feature should be set to a numeric value.")]
        TypeFloat			= 0x02,
        /// <summary>
        /// Command feature.  Feature cannot be set, only executed.
        /// </summary>
        [CogDocSummary("Command feature.  Feature cannot be set, only executed.")]
        TypeCommand			= 0x03,
        /// <summary>
        /// Boolean feature.  Valid values are '1' (True) and '0' (False).
        /// </summary>
        [CogDocSummary("Boolean feature.  Valid values are '1' (True) and '0' (False).")]
        TypeBoolean			= 0x04,
        /// <summary>
        /// String feature.  Usually read-only things like version info.
        /// </summary>
        [CogDocSummary("String feature.  Usually read-only things like version info.")]
        TypeString			= 0x05,
        /// <summary>
        /// Category feature.  This feature simply contains other features.
        /// </summary>
        [CogDocSummary("Category feature.  This feature simply contains other features.")]
        TypeCategory		= 0x06,
        /// <summary>
        /// Unknown type.  Can be set, but no guidance for validity can be given.
        /// </summary>
        [CogDocSummary("Unknown type.  Can be set, but no guidance for validity can be given.")]
        TypeUnknown			= -1,
        // The names that the custom property list and its access (part 222) give these types.
        Enumeration = TypeEnum,
        Command = TypeCommand,
        Category = TypeCategory,
        Boolean = TypeBoolean,
        Unknown = TypeUnknown,
        None = TypeUnknown,
        // The names the Trevista acquisition set-up (part 222) gives them.
        String = TypeString,
        Double = TypeFloat,
        Long = TypeInteger,
        // The names the acquisition FIFO control's custom property grid (part 222) gives them.
        INTEGER = TypeInteger,
        FLOAT = TypeFloat,
        ENUMERATION = TypeEnum,
        STRING = TypeString,
        BOOLEAN = TypeBoolean,
        // Kinds of an imaging device's register map that the same grid shows (part 222).
        BASIC_VALUE_TYPE = 0x07,
        BOOLEAN_VALUE_TYPE = 0x08,
        REGISTER_TYPE = 0x09
    }
}

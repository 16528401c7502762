/*
 * Describes an action through display text, enable and default flags, an access mode, an icon, a
 * multi-target mode, an argument dictionary and two format strings, and persists it with custom
 * ISerializable handling. GetObjectData writes each property under a string key and the protected
 * constructor reads the same keys back, so the two key lists must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Imaging;
using System.Runtime.Serialization;

namespace Cognex.Explorer.Common.Actions
{
    /// <summary>
    /// ISerializable needs [Serializable] as well, or formatters reject the type instead of calling
    /// the protected constructor on load.
    /// </summary>
    [Serializable]
    public class ExecutableTargetAction : ISerializable, IExecutableTargetAction, ITargetAction
    {
        # region Constructors
        /// <summary>
        /// Starts with an empty Arguments dictionary; the property has no setter, so callers add
        /// entries rather than replacing it.
        /// </summary>
        public ExecutableTargetAction()
        {
            Arguments = new Dictionary<string, object>();
        }

        /// <summary>
        /// Protected so derived classes can chain to it; values are fetched by key, so their order
        /// here need not match GetObjectData.
        /// </summary>
        protected ExecutableTargetAction(SerializationInfo info, StreamingContext context)
        {
            UniqueId = info.GetString("UniqueId");
            Name = info.GetString("Name");
            DisplayName = info.GetString("DisplayName");
            Description = info.GetString("Description");
            IsEnabled = info.GetBoolean("IsEnabled");
            IsDefault = info.GetBoolean("IsDefault");
            // The key is "TargetAccessMode", not the property name; renaming it on one side only
            // breaks loading of saved data.
            AccessMode = (TargetAccessMode)info.GetValue("TargetAccessMode", typeof(TargetAccessMode));
            Icon = Utils.ArrayToImageSource((byte[])info.GetValue("Icon", typeof(byte[])));
            MultiTargetMode = (MultiTargetMode)info.GetValue("MultiTargetMode", typeof(MultiTargetMode));
            // Freezing makes the restored bitmap read-only and usable from threads other than the
            // one that decoded it; the null check covers an action serialized without an icon.
            Icon?.Freeze();
            // Assigns the deserialized dictionary directly, which the get-only property allows
            // only inside a constructor.
            Arguments = (Dictionary<string, object>)info.GetValue("Arguments", typeof(Dictionary<string, object>));
            ArgumentFormat = info.GetString("ArgumentFormat");
            ExecutablePathFormat = info.GetString("ExecutablePathFormat");
        }
        # endregion


        #region IExecutableTargetAction Members
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public string UniqueId { get; set; }
        public bool IsEnabled { get; set; }
        public bool IsDefault { get; set; }
        public TargetAccessMode AccessMode { get; set; }
        public BitmapSource Icon { get; set; }
        public MultiTargetMode MultiTargetMode { get; set; }
        public Dictionary<string, object> Arguments { get; }
        public string ArgumentFormat { get; set; }
        public string ExecutablePathFormat { get; set; }
        #endregion

        #region ISerializable Members
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("UniqueId", UniqueId);
            info.AddValue("Name", Name);
            info.AddValue("DisplayName", DisplayName);
            info.AddValue("Description", Description);
            info.AddValue("IsEnabled", IsEnabled);
            info.AddValue("IsDefault", IsDefault);
            info.AddValue("TargetAccessMode", AccessMode);
            // The icon is stored as bytes and rebuilt by Utils.ArrayToImageSource on load.
            info.AddValue("Icon", Utils.ImageSourceToArray(Icon));
            info.AddValue("MultiTargetMode", MultiTargetMode);
            // The dictionary is serialized with its object values, so each value stored in
            // Arguments must itself be serializable.
            info.AddValue("Arguments", Arguments);
            info.AddValue("ArgumentFormat", ArgumentFormat);
            info.AddValue("ExecutablePathFormat", ExecutablePathFormat);
        }
        #endregion

    }
}

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Media.Imaging;

namespace Cognex.Explorer.Common.Actions
{
    /// <summary>
    /// An action that opens a document in another process: <see cref="EntryPoint"/> names the assembly (or function)
    /// the hosting process loads (no part held this class; parts 034 and 058 make these actions). Saved and restored
    /// like <see cref="ExecutableTargetAction"/>, the icon as its bytes.
    /// </summary>
    [Serializable]
    public class XProcDocumentAction : ISerializable, IXProcDocumentAction, ITargetAction
    {
        public XProcDocumentAction()
        {
            Arguments = new Dictionary<string, object>();
        }

        protected XProcDocumentAction(SerializationInfo info, StreamingContext context)
        {
            UniqueId = info.GetString("UniqueId");
            Name = info.GetString("Name");
            DisplayName = info.GetString("DisplayName");
            Description = info.GetString("Description");
            IsEnabled = info.GetBoolean("IsEnabled");
            IsDefault = info.GetBoolean("IsDefault");
            AccessMode = (TargetAccessMode)info.GetValue("TargetAccessMode", typeof(TargetAccessMode));
            MultiTargetMode = (MultiTargetMode)info.GetValue("MultiTargetMode", typeof(MultiTargetMode));
            var icon = (byte[])info.GetValue("Icon", typeof(byte[]));
            Icon = icon == null ? null : Utils.ArrayToImageSource(icon);
            Icon?.Freeze();
            Arguments = (Dictionary<string, object>)info.GetValue("Arguments", typeof(Dictionary<string, object>));
            EntryPoint = info.GetString("EntryPoint");
            Is32Bit = info.GetBoolean("Is32Bit");
        }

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
        public string EntryPoint { get; set; }
        public bool Is32Bit { get; set; }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("UniqueId", UniqueId);
            info.AddValue("Name", Name);
            info.AddValue("DisplayName", DisplayName);
            info.AddValue("Description", Description);
            info.AddValue("IsEnabled", IsEnabled);
            info.AddValue("IsDefault", IsDefault);
            info.AddValue("TargetAccessMode", AccessMode);
            info.AddValue("MultiTargetMode", MultiTargetMode);
            info.AddValue("Icon", Icon == null ? null : Utils.ImageSourceToArray(Icon));
            info.AddValue("Arguments", Arguments);
            info.AddValue("EntryPoint", EntryPoint);
            info.AddValue("Is32Bit", Is32Bit);
        }
    }
}

using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.Plugin.Profile
{
    [DataContract(Name = "ProjectProfileSettings")]
    public class ProjectProfileSettings : IProjectSetting
    {
        public const string Key = "Profile";
        private string _version;
        string IProjectSetting.Name => Key;
        string IProjectSetting.RequiredFeature => null;

        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Only Name is a DataMember, so _version is never serialized and deserialized instances
        /// skip the constructor, leaving _version null, so Version falls back to 0.0.
        /// </summary>
        public Version Version => Version.Parse(_version ?? new Version().ToString());

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProjectProfileSettings()
        {
            // new Version() formats as "0.0", so Version parses back to 0.0.
            _version = new Version().ToString();
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Scripting.Internal.Compile;
using Cognex.Designer.Scripting.CSharp.Properties;
using System.Runtime.Serialization;
using RegisteredNameAttribute = Cognex.Designer.Core.TypeNameAttribute;

namespace Cognex.Designer.Scripting.CSharp.Internal
{
    /// <summary>
    /// Settings for the CSharp script service.
    /// </summary>
    [DataContract(Name = nameof(CSharpScriptSettings))]
    public class CSharpScriptSettings : IProjectSetting
    {
        public static readonly string SettingsKey = Resources.Scripts;

        private string[] _defaultReferences;
        private List<string> _defaultUsings;

        /// <summary>
        /// Default references are left null here; the getter treats that as empty.
        /// </summary>
        public CSharpScriptSettings()
        {
            _defaultUsings = new List<string>();
        }

        /// <summary>
        /// Settings that specifies what references are loaded in IDE and also will be included by default
        /// when a referenced assembly is not explicitly specified by a user.
        /// Setting this overides any passed into the constructor.
        /// </summary>
        /// <param name="references">References to be used by the default project.</param>
        public CSharpScriptSettings(IEnumerable<string> references)
        {
            _defaultUsings = new List<string>();
            // With null references the backing array stays null and the getter returns an empty
            // array.
            if (references != null)
                _defaultReferences = references.Distinct().ToArray();
        }

        /// <summary>
        /// Settings that specifies what references are loaded in IDE and also will be included by default
        /// when a referenced assembly is not explicitly specified by a user.
        /// </summary>
        [DataMember]
        public string[] DefaultReferences
        {
            get
            {
                // Returns a copy, so changing the returned array leaves the settings untouched;
                // callers must assign the property to change it.
                if (_defaultReferences == null) return new string[0];
                return (string[]) _defaultReferences.Clone();
            }
            set
            {
                // Duplicates are removed, keeping the first occurrence of each; a null value
                // throws ArgumentNullException from Distinct.
                _defaultReferences = value.Distinct().ToArray();
            }

        }

        /// <summary>
        /// Settings that specifies what usings statements will be added to the preamble of scripts that will help
        /// participate compilation.  They will be interepreted before the script
        /// and will be interpreted by the languageservice directly, meaning that
        /// the statements will also be used for intellisense.
        /// </summary>
        [DataMember]
        public List<string> DefaultUsings
        {
            // A null list, for example after data contract deserialization skips the constructor,
            // reads as a new empty list that is not stored, so Add on it is lost.
            get { return _defaultUsings ?? new List<string>(); }
            set { _defaultUsings = value; }
        }

        /// <inheritdoc />
        public string Name 
        {
            get { return SettingsKey; }
        }

        /// <inheritdoc />
        public string RequiredFeature
        {
            get { return null; }
        }
    }
}

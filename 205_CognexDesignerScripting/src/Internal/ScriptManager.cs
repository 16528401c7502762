/*
 * Keeps a static registry of script languages keyed by ID and builds script definitions through
 * them. Languages must be registered first; each CreateDefinition overload picks a language by ID,
 * or the dictionary's first entry when the ID is null or empty, and hands the prototype, the point
 * or nothing to that language's own CreateDefinition.
 */
using System.Collections.Generic;
using System.Linq;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;

namespace Cognex.Designer.Scripting.Internal
{
    public class ScriptManager
    {
        static readonly Dictionary<string, IScriptLanguage> languages = new Dictionary<string,IScriptLanguage>();

        public static string[] SupportedLanguages
        {
            get { return languages.Keys.ToArray(); }
        }

        public static void RegisterLanguage(IScriptLanguage scriptLanguage)
        {
            // Add throws ArgumentException if a language with the same ID is already registered.
            languages.Add(scriptLanguage.ID, scriptLanguage);
        }

        public static IScriptDefinition CreateDefinition(string languageId, IScriptDefinition protoType)
        {
            IScriptLanguage scriptLanguage;

            if (!string.IsNullOrEmpty(languageId))
            {
                // An unknown ID throws KeyNotFoundException; with no languages registered, First()
                // below throws InvalidOperationException.
                scriptLanguage = languages[languageId];
            }
            else
            {
                scriptLanguage = languages.First().Value;
            }

            return scriptLanguage.CreateDefinition(protoType);
        }

		public static IScriptDefinition CreateDefinition(string languageId, ScriptablePoint scriptPoint)
        {
            IScriptLanguage scriptLanguage;

            if (!string.IsNullOrEmpty(languageId))
            {
                scriptLanguage = languages[languageId];
            }
            else
            {
                scriptLanguage = languages.First().Value;
            }

			return scriptLanguage.CreateDefinition(scriptPoint);
        }

        public static IScriptDefinition CreateDefinition(string languageId)
        {
            IScriptLanguage scriptLanguage;

            if (!string.IsNullOrEmpty(languageId))
            {
                scriptLanguage = languages[languageId];
            }
            else
            {
                scriptLanguage = languages.First().Value;
            }

            return scriptLanguage.CreateDefinition();
        }
    }
}

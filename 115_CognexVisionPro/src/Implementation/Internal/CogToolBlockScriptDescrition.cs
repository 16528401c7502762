/*
 * Holds the plain public fields that describe a tool block script: name, version, language,
 * generation options and main class names.
 */
namespace Cognex.VisionPro.Implementation.Internal
{
    public class CogToolBlockScriptDescrition
    {
        public string name;
        public string version;
        public CogScriptLanguageConstants language;
        public CogScriptGenOptionConstants options;
        public string mainClassName;
        public string mainClassBaseName;
    }
}

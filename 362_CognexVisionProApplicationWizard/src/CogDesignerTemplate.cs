/*
 * Loads an Application Wizard template from its folder. The constructor reads the name, version,
 * description and plugin type from template-description.txt, works out which source languages the
 * folder offers from its C# and VB.NET subfolders, indexes the strings-*.txt localization files
 * and picks one for the current UI culture, then creates the plugin instance. All of this happens
 * once, in the constructor. Everything else reads those results or maps a CogSourceLanguage to a
 * subfolder name or path, resolving CogSourceLanguage.Default through the language saved for the
 * no-source case. The static constructor builds the default template root from the VPRO_ROOT
 * environment variable.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
    public class CogDesignerTemplate
    {
        /// <summary>
        /// Template root folder, normalized once; every other path in the class is built from it.
        /// </summary>
        private string _dir;
        private string _name;
        private string _version;
        private string _description;
        private string _templateAssembly;
        /// <summary>
        /// Supported CogSourceLanguage values in the fixed order CSharp, NewCSharp, VB, NewVB,
        /// NoSource, each present only when the constructor finds it; SupportsLanguage scans this
        /// list linearly.
        /// </summary>
        private ArrayList _languages;
        /// <summary>
        /// Full path of the strings file chosen for the current UI culture, else the suffix-less
        /// fallback file, else empty when neither exists.
        /// </summary>
        private string _defaultStringsFilename;
        /// <summary>
        /// Maps each strings file path to a label: "Default", a culture display name, or the raw
        /// suffix when that suffix is not a valid culture name.
        /// </summary>
        private StringDictionary _availableStringsFiles;
        private static string _defaultTemplateDirectory;

        // If the template only contains a project for a "NewSourceLanguage" (e.g. a NewCSharp project or NewVB project),
        // we should use source code in that language, even though the template will support "NoSource" (if there are no source file to copy).
        // So save which of our supported languages might be a "NewSourceLanguage" for the case where there is no source file to copy:
        private CogSourceLanguage _noSourceLanguage;

        /// <summary>
        /// Created at the end of the constructor; it is null when the type found does not implement
        /// ICogTemplatePlugin, because of the as cast.
        /// </summary>
        private ICogTemplatePlugin _plugin;

        public CogDesignerTemplate(string templateDir)
        {
            _dir = CogPathConverter.NormalizeFilename(templateDir);

            _languages = new ArrayList();

            // Only the four known keys are used and other names are ignored; a repeated key keeps
            // its last value, and a key absent from the file leaves its field null.
            NameValueFileParser nvfp = new NameValueFileParser(_dir + Path.DirectorySeparatorChar + "template-description.txt");
            ArrayList nvPairs = nvfp.NameValuePairs;
            foreach (StringNameValuePair p in nvPairs)
            {
                switch (p.Name)
                {
                    case "TemplateName":
                        _name = p.Value;
                        break;
                    case "TemplateVersion":
                        _version = p.Value;
                        break;
                    case "TemplateDescription":
                        _description = p.Value;
                        break;
                    case "TemplateAssembly":
                        _templateAssembly = p.Value;
                        break;
                }
            }

            // A language counts only when its folder holds at least one file directly inside it,
            // since GetFiles does not look into subfolders; the New variant is added only
            // alongside the plain one and only when VisionApplicationNew.sln is present.
            if (Directory.Exists(_dir + Path.DirectorySeparatorChar + "C#"))
            {
                if (Directory.GetFiles(_dir + Path.DirectorySeparatorChar + "C#").Length > 0) // if there's no source, then no C# project, regardless of what's in the directory name
                {
                    _languages.Add(CogSourceLanguage.CSharp);
                    if(File.Exists(_dir + Path.DirectorySeparatorChar + "C#" + Path.DirectorySeparatorChar + "VisionApplicationNew.sln"))
                    {
                        _languages.Add(CogSourceLanguage.NewCSharp);
                    }
                }
            }
            if (Directory.Exists(_dir + Path.DirectorySeparatorChar + "VB.NET"))
            {
                if (Directory.GetFiles(_dir + Path.DirectorySeparatorChar + "VB.NET").Length > 0) // if there's no source, then no VB project, regardless of what's in the directory name
                {
                    _languages.Add(CogSourceLanguage.VB);
                    if(File.Exists(_dir + Path.DirectorySeparatorChar + "VB.NET" + Path.DirectorySeparatorChar + "VisionApplicationNew.sln"))
                    {
                        _languages.Add(CogSourceLanguage.NewVB);
                    }
                }
            }
            // _languages[0] is CSharp when the C# folder qualifies and VB otherwise, so the
            // no-source language is never a New variant; with no languages, NoSource is not added
            // and _noSourceLanguage keeps its default value.
            if (_languages.Count > 0) // at least one language must be supported, or it's not a valid template!
            {
                _noSourceLanguage = (CogSourceLanguage)_languages[0];
                _languages.Add(CogSourceLanguage.NoSource);
            }

            _defaultStringsFilename = "";
            _availableStringsFiles = new StringDictionary();
            string stringsDir = _dir + Path.DirectorySeparatorChar + "strings";
            if (Directory.Exists(stringsDir))
            {
                string defaultFound = "";
                CultureInfo c = CultureInfo.CurrentUICulture;
                string iso2 = c.TwoLetterISOLanguageName;
                string iso3 = c.ThreeLetterISOLanguageName;

                // The pattern uses _name as set from TemplateName; the text after the name in each
                // file name decides how the file is labelled.
                string[] files = Directory.GetFiles(stringsDir, "strings-"+_name+"*.txt");
                foreach (string f in files)
                {
                    string culture = Path.GetFileName(f);
                    // Strips the prefix and the ".txt" extension, leaving what follows the
                    // template name: for a template named Foo, strings-Foo.de.txt gives ".de" and
                    // strings-Foo.txt gives an empty string.
                    culture = culture.Substring("strings-".Length + _name.Length);
                    culture = culture.Substring(0, culture.Length - ".txt".Length);

                    int i = culture.IndexOf(".");
                    // With no dot there is no culture, so the file becomes the fallback default;
                    // if several files qualify, the last one enumerated wins.
                    if (i == -1)
                    {
                        defaultFound = f;
                        _availableStringsFiles.Add(f, "Default");
                    }
                    else if (i + 1 >= culture.Length)
                    {
                        // A trailing dot with nothing after it, as in strings-Foo..txt, stores the
                        // suffix itself as the label.
                        _availableStringsFiles.Add(f, culture);
                    }
                    else
                    {
                        string name = culture.Substring(i + 1);
                        try
                        {
                            // For ".de" the name is "de", labelled with that culture's display
                            // name; a name that is not a culture throws and lands in the catch,
                            // which stores the raw name instead.
                            CultureInfo ci = new CultureInfo(name);
                            _availableStringsFiles.Add(f, ci.DisplayName);
                            // Matching on the two- or three-letter language code lets a regional
                            // file such as de-AT match a de-DE UI culture; when several files
                            // match, the last one enumerated becomes the default.
                            if (ci.TwoLetterISOLanguageName == iso2 || ci.ThreeLetterISOLanguageName == iso3)
                            {
                                _defaultStringsFilename = f;
                            }
                        }
                        catch
                        {
                            _availableStringsFiles.Add(f, name);
                        }
                    }
                }
                // The suffix-less file is used only when no culture file matched.
                if (_defaultStringsFilename == "" && defaultFound != "") _defaultStringsFilename = defaultFound;
            }

            // create the template plugin:
            Type pluginType = Type.GetType(_templateAssembly, false);
            // Three lookups are tried in turn: the full TemplateAssembly string, the same string
            // without its Version part, and finally only the text before the first comma, a bare
            // type name that resolves only from the calling assembly or mscorlib.
            if (pluginType == null)
            {
                // GetType failed, probably because the full assembly name is longer/different than expected.
                // so strip out the version parameter and try again:
                string plugin = StripAssemblyVersion(_templateAssembly);
                pluginType = Type.GetType(plugin);
            }
            if(pluginType == null)
            {
                // Try by simply stripping off everything after the first comma:
                int index = _templateAssembly.IndexOf(',');
                if(index > 0)
                {
                    string plugin = _templateAssembly.Substring(0, index);
                    pluginType = Type.GetType(plugin);
                }
            }
            // Activator.CreateInstance needs a public parameterless constructor on the plugin
            // type.
            _plugin = Activator.CreateInstance(pluginType) as ICogTemplatePlugin;

        }

        /// <summary>
        /// Runs once before the class is first used, so DefaultTemplateDirectory reflects VPRO_ROOT
        /// at that moment as VPRO_ROOT\templates\ApplicationWizard\Current; later changes to the
        /// variable are not seen.
        /// </summary>
        static CogDesignerTemplate() {
            string vpro_root = System.Environment.GetEnvironmentVariable("VPRO_ROOT");
            vpro_root = CogPathConverter.NormalizeFilename(vpro_root);
            _defaultTemplateDirectory = vpro_root + Path.DirectorySeparatorChar + "templates" + Path.DirectorySeparatorChar + "ApplicationWizard" + Path.DirectorySeparatorChar + "Current";
        }

        public string Name { get { return _name; } }
        public string Version { get { return _version; } }
        public string Description { get { return _description; } }
        public string TemplateDirectory { get { return _dir; } }

        public string DefaultStringsFilename { get { return _defaultStringsFilename; } }
        public StringDictionary AvailableStringsFiles { get { return _availableStringsFiles; } }

        /// <summary>
        /// The language used when a caller passes CogSourceLanguage.Default; the constructor
        /// decides it from the first supported language.
        /// </summary>
        public CogSourceLanguage LanguageForNoSource { get { return _noSourceLanguage; } }

        public string TemplateAssembly { get { return _templateAssembly; } }
        public ICogTemplatePlugin TemplatePlugin { get { return _plugin; } }
        /// <summary>
        /// NoSource is reported as supported only when at least one real language was found.
        /// </summary>
        public bool SupportsLanguage(CogSourceLanguage language)
        {
            foreach (CogSourceLanguage l in _languages) if (l == language) return true;
            return false;
        }
        public string LanguageSubdir(CogSourceLanguage language)
        {
            // Default is replaced first, so it maps to C# or VB.NET depending on which folder the
            // template offers; NoSource and any other value fall back to "C#".
            if (language == CogSourceLanguage.Default) language = _noSourceLanguage;
            switch(language)
            {
                case CogSourceLanguage.CSharp:
                case CogSourceLanguage.NewCSharp:
                    return "C#";
                case CogSourceLanguage.VB:
                case CogSourceLanguage.NewVB:
                    return "VB.NET";
                case CogSourceLanguage.NoSource:
                default:
                    return "C#"; // shouldn't happen
            }
        }
        /// <summary>
        /// For a VB-only template in folder T, language Default gives T followed by a separator and
        /// "VB.NET".
        /// </summary>
        public string TemplateDirForLanguage(CogSourceLanguage language)
        {
            if(language == CogSourceLanguage.Default) language = _noSourceLanguage;
            string langDir = CogPathConverter.NormalizeFilename(_dir) + Path.DirectorySeparatorChar;
            langDir += LanguageSubdir(language);
            return langDir;
        }
        public static string DefaultTemplateDirectory { get {return _defaultTemplateDirectory;} }

        /// <summary>
        /// NoSource counts as C#, and Default follows _noSourceLanguage like the other helpers.
        /// </summary>
        private string LanguageSourceExtension(CogSourceLanguage language)
        {
            if (language == CogSourceLanguage.Default) language = _noSourceLanguage;
            switch (language)
            {
                case CogSourceLanguage.NoSource:
                case CogSourceLanguage.CSharp:
                case CogSourceLanguage.NewCSharp:
                    return ".cs";
                case CogSourceLanguage.VB:
                case CogSourceLanguage.NewVB:
                    return ".vb";
            }
            return ".cs"; // shouldn't get here, but satisfies compiler to return something
        }

        /// <summary>
        /// Removes the ", Version=..." segment up to, but not including, the next comma, so
        /// "Ns.Plugin, Asm, Version=x, Culture=neutral" becomes "Ns.Plugin, Asm, Culture=neutral";
        /// when Version is the last part there is no later comma and the string comes back
        /// unchanged.
        /// </summary>
        private string StripAssemblyVersion(string assm)
        {
            string plugin = assm;
            int index = assm.IndexOf(", Version=");
            if (index > 0)
            {
                int nextComma = assm.IndexOf(",", index+1);
                if(nextComma > 0)
                {
                    plugin = assm.Remove(index, nextComma - index);
                }
            }
            return plugin;
        }
        
    }
}

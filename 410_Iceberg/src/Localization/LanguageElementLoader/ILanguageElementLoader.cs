using System.Collections.Generic;
using Iceberg.Enums;

namespace Iceberg.Localization.LanguageElementLoader
{
    /// <summary>Loads the installer's texts: for each key, its text in each language.</summary>
    public interface ILanguageElementLoader
    {
        Dictionary<string, Dictionary<Language, string>> LoadLanguageElementFromResx();
    }
}

/*
 * Declares how available languages are listed and checked against a language source.
 */
using System.Collections.Generic;

namespace Cognex.Designer.ProjectLocalization.Internal
{
    public interface ILanguageProvider
    {
        string LanguageSource { get; }
        
        bool DoesLanguageSourceExist(string language);
        
        IEnumerable<string> GetLanguages();
    }
}

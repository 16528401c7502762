/*
 * Declares a contract that names a language source, checks whether a given language's source
 * exists and lists the languages.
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

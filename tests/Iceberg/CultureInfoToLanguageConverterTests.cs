using System.Globalization;
using Iceberg.Enums;
using Iceberg.Localization;
using Xunit;

namespace Tests.Iceberg
{
    // The installer picks the language of its texts from the culture: a specific culture of a supported language gives
    // that language (the enum's member names are the culture prefixes), anything else English.
    public class CultureInfoToLanguageConverterTests
    {
        [Fact]
        public void CultureGivesTheInstallerLanguage()
        {
            var converter = new CultureInfoToLanguageConverter();
            Assert.Equal(Language.de, converter.Convert(new CultureInfo("de-DE")));
            Assert.Equal(Language.ja, converter.Convert(new CultureInfo("ja-JP")));
            Assert.Equal(Language.zh, converter.Convert(new CultureInfo("zh-CN")));
            Assert.Equal(Language.en, converter.Convert(new CultureInfo("de")));
            Assert.Equal(Language.en, converter.Convert(new CultureInfo("nl-NL")));
        }

        [Fact]
        public void ALanguageWhoseCodeBeginsWithASupportedCodeGivesEnglish()
        {
            // Konkani (kok) begins with Korean's code (ko).
            Assert.Equal(Language.en, new CultureInfoToLanguageConverter().Convert(new CultureInfo("kok-IN")));
        }
    }
}

using System.IO;
using Cognex.Designer.ProjectLocalization.Internal;
using Xunit;

namespace Tests.ProjectLocalization
{
    public class TranslationsCsvTests
    {
        // Part 268's import of a language file: each row after the header row gives one translation, the columns found
        // by their headers wherever they stand, and a quoted cell keeps its comma and doubled quotes.
        [Fact]
        public void ImportReadsEachRowByItsHeaders()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".csv");
            File.WriteAllText(file,
                "Translation,Localization Tag,Default String\r\n" +
                "Bonjour,Greeting,Hello\r\n" +
                "\"Oui, \"\"vraiment\"\"\",Answer,\"Yes, \"\"really\"\"\"\r\n");
            try
            {
                var rows = LocalizationCsvHelper.GetImportData(file);

                Assert.Equal(2, rows.Count);
                Assert.Equal("Greeting", rows[0].TagName);
                Assert.Equal("Hello", rows[0].DefaultString);
                Assert.Equal("Bonjour", rows[0].Translation);
                Assert.Equal("Answer", rows[1].TagName);
                Assert.Equal("Yes, \"really\"", rows[1].DefaultString);
                Assert.Equal("Oui, \"vraiment\"", rows[1].Translation);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}

namespace Cognex.Explorer.Common.Model
{
    /// <summary>
    /// A language the explorer can be shown in, named by its culture name (e.g. "en", "de").
    /// </summary>
    public class LanguageModel
    {
        public string Name { get; set; }
    }
}

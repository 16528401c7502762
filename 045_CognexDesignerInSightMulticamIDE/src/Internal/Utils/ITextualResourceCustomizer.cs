namespace Cognex.Designer.InSight.Multicam.IDE.Internal.Utils
{
    /// <summary>
    /// Puts the product's own texts in front of the shared libraries' resource texts.
    /// </summary>
    public interface ITextualResourceCustomizer
    {
        void SetProductSpecificTexts();
    }
}

namespace Cognex.Designer.Remote.Editor.Wizard
{
    /// <summary>A page of the wizard (template selector, camera selector…).</summary>
    public interface IWizardPage
    {
        /// <summary>Whether the page's choices allow going on.</summary>
        bool IsValid { get; }

        /// <summary>Whether the page is the wizard's current page.</summary>
        bool IsActive { get; set; }

        /// <summary>Whether the page offers a choice; a page with one option can be skipped.</summary>
        bool AreMultipleOptionsAvailable { get; }
    }
}

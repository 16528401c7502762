namespace Cognex.Diff.UI
{
    using Cognex.Designer.UI.Utils; // ViewModelBase of the designer's UI utilities (part 117)

    /// <summary>
    /// The view model of the side-by-side tree comparison that the project diff shows for a tool block (no part held
    /// it; written from the project diff's view models, part 408): the base and the modified record trees of one
    /// <see cref="DiffTree"/>.
    /// </summary>
    public class TreeviewDiffControlViewModel : ViewModelBase
    {
        public TreeviewDiffControlViewModel(DiffTree diffTree)
        {
            this.DiffTree = diffTree;
        }

        public DiffTree DiffTree { get; }
    }
}

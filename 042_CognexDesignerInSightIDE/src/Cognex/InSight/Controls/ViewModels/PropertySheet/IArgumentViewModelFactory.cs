namespace Cognex.InSight.Controls.ViewModels
{
    /// <summary>
    /// Makes the argument view models of a standard property sheet; a sheet given none shows its
    /// function's arguments as they are.
    /// </summary>
    public interface IArgumentViewModelFactory
    {
    }
}

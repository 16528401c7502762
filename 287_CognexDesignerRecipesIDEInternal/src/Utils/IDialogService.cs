namespace Cognex.Designer.Recipes.IDE.Internal.Utils
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// A window that the dialog service shows modally.
    /// </summary>
    public interface IDialog
    {
        bool? ShowDialog();
    }

    /// <summary>
    /// The dialogs the recipe editors show: errors, questions, simple input, and a waiting dialog around a long action.
    /// </summary>
    public interface IDialogService
    {
        bool? ShowDialog(IDialog window);

        void ShowError(string title, string errorMessage);

        bool ShowQuestion(string title, string question);

        bool? ShowQuestion(string title, string question, bool includeCancel);

        bool? ShowSimpleInput(string title, string subHeading, ref string userInput, Func<string, string> validator);

        void ShowWaitingDialog(string message, Action action);
    }

    /// <summary>
    /// Moves a recipe editor between its views: the view model shown now, where to go next, and whether the current one may close.
    /// </summary>
    public interface INavigationService : INotifyPropertyChanged
    {
        object CurrentViewModel { get; set; }

        void NavigateTo(object subject, string path);

        bool TryClose();
    }
}

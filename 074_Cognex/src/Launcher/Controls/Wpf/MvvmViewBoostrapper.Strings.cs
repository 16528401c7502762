namespace Cognex.Launcher.Controls.Wpf
{
    /// <summary>The texts MvvmViewBoostrapper shows when a view model has no window.</summary>
    internal static class StringsControlsViewModel
    {
        /// <summary>{0} is the view model's type.</summary>
        public const string ErrorFailedToFindView = "Failed to find a view for {0}.";

        /// <summary>Followed by the view model and <see cref="StringsViewModel.Resource_String_0"/>.</summary>
        public const string NotSupportedViewModel = "This view model is not supported: ";
    }

    internal static class StringsViewModel
    {
        /// <summary>Ends the not-supported notice.</summary>
        public const string Resource_String_0 = ".";
    }
}

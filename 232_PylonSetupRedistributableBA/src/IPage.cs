/*
 * Contract for one wizard page: it gets the settings and install services through Initialize,
 * reports navigation decisions through OnGoNext and OnCancel, and describes its title and buttons
 * through read-only properties.
 */
using System;
using Pylon.Setup.Model.Services;

namespace Pylon.Setup.Redistributable.BA
{
    public interface IPage
    {
        void Initialize(ISettingsService settingsService, IInstallService installService);

        event EventHandler<EventArgs> Finished;

        void Activate();

        bool OnGoNext();

        void OnGoBack();

        /// <summary>
        /// In the base page, false stops the cancel and true lets it go ahead.
        /// </summary>
        bool OnCancel(bool showGoodbyeScreen);

        string Title { get; }

        string Subtitle { get; }

        string NextButtonText { get; }

        string CancelButtonText { get; }

        bool NextRequiresElevation { get; }

        bool IsNextButtonEnabled { get; }

        bool IsNextButtonVisible { get; }

        bool IsBackButtonEnabled { get; }

        bool IsBackButtonVisible { get; }

        bool IsCancelButtonEnabled { get; }

        bool IsCancelButtonVisible { get; }
    }
}

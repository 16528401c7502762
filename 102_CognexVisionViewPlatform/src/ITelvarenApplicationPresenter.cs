using System.ComponentModel;
using System.Windows.Forms;
using Cognex.Telvaren.Controls;

namespace Cognex.VisionView.Platform
    {
    /// <summary>
    /// Specifies what capabilities the application presenter exposes.
    /// </summary>
    public interface ITelvarenApplicationPresenter : INotifyPropertyChanged
        {	
        /// <summary>
	    /// Gets a value indicating whether the application should
	    /// begin in Setup Mode regardless of the state the system
	    /// was in during shutdown.
	    /// </summary>
        bool StartInSetupMode { get; }

		/// <summary>
		/// Gets a value indicating whether the applicatoin should display an exit button.
		/// </summary>
	    bool DisplayExit { get; }

		/// <summary>
		/// Gets a value indicating whether the application should display a close button.
		/// </summary>
		bool DisplayClose { get; }

        /// <summary>
        /// Gets a value indicating whether the application should display a minimize button
        /// </summary>
        bool DisplayMinimize { get; }

        /// <summary>
		/// Gets a value indicating whether the application should start hidden
		/// </summary>
		bool StartHidden { get; }

		/// <summary>
		/// Gets a value specifing which screen should be shown to the main screen
		/// </summary>
		TelvarenScreenContainer MainScreen { get; }

        /// <summary>
        /// The form that wraps the platform.
        /// </summary>
        Form MainForm { get; }
	
        /// <summary>
        /// Closes the application
        /// </summary>
        /// <param name="forceClose">If true, the application will fully close with no confirmation</param>
        void CloseApplication(bool forceClose);

        void MinimizeApplication();
        
        /// <summary>
        /// Flashes the device
        /// </summary>
        /// <param name="cycles"></param>
        /// <param name="cycleTime"></param>
        void FlashDevice(int cycles, int cycleTime);
        }
    }

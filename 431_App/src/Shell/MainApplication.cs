using System.Windows;

namespace Shell
{
    /// <summary>
    /// Explorer Procedure Host application
    /// </summary>
    internal partial class MainApplication : Application
    {
        public MainApplication()
        {
            // Setup runs once, when the application object is constructed.
            InitializeApplication(this);
        }
    }
}

using System;
using System.Windows.Media.Imaging;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Launcher.Controls
{
    /// <summary>
    /// Provides easy access to the images stored in the Images folder of Cognex.Designer.Launcher.Controls.
    /// </summary>
    public static class Images
    {
        /// <summary>
        /// Provides access to the image with the filename warning.png, which is stored in the Images folder
        /// of Cognex.Designer.Launcher.Controls.
        /// </summary>
        public static readonly BitmapImage Warning;

        /// <summary>
        /// Provides access to the application icon image of Cognex.Designer.Launcher.Controls.
        /// </summary>
        public static readonly BitmapImage AppIcon;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static BitmapImage LoadImage(string fileName)
        {
            // The pack URI resolves against the entry application's resources, so each file name
            // must be a resource path there, such as "Icons/warning.png".
            return new BitmapImage(new Uri(@"pack://application:,,,/" + fileName));
        }

        /// <summary>Initializes static members of the <see cref="Images"/> class.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Images()
        {
            // Both images load once, on first access to any member of Images; a missing resource
            // makes that first access throw a type initialization exception.
            Warning = LoadImage("Icons/warning.png");
            AppIcon = LoadImage("Icons/app.png");
        }
    }
}

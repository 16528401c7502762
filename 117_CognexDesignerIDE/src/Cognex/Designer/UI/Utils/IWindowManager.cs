using System;
using System.Windows;

namespace Cognex.Designer.UI.Utils
{
    public interface IWindowManager
    {
        void Show(Window window);

        void ShowCentered(Window window);

        bool? ShowCenteredDialog(Window window);

        bool? ShowDialog(Window window);
    }
}

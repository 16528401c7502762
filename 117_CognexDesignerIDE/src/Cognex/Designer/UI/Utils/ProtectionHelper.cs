using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;

namespace Cognex.Designer.UI.Utils
{
    /// <summary>
    /// Asks the user for the password of a protected project component, and finds the protected
    /// component that holds another one.
    /// </summary>
    public static partial class ProtectionHelper
    {
        /// <summary>Shows the password dialog; true (and the password) only when the component accepts what was typed.</summary>
        public static bool TryGetComponentPassword(IProtectable component, out string password)
        {
            password = null;
            var window = new PasswordEntryWindow(string.Format("'{0}' is protected. Enter its password:", component.Name), "Password");
            if (window.ShowDialog() != true)
                return false;
            if (!component.IsPasswordValid(window.Password))
            {
                MessageBox.Show("The password is not valid.", "Password", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            password = window.Password;
            return true;
        }

        /// <summary>The nearest container above the component that can be protected, or null.</summary>
        public static IProtectable GetProtectableParent(object component)
        {
            for (IProjectComponent parent = (component as IProjectComponent)?.Parent; parent != null; parent = parent.Parent)
            {
                if (parent is IProtectable protectable)
                    return protectable;
            }
            return null;
        }
    }
}

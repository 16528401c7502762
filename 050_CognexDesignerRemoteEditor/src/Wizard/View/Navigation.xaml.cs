/*
 * A wizard navigation control that exposes four ICommand dependency properties, for back, next,
 * cancel and finish, so that commands can be supplied through WPF data binding. Each is registered
 * with a null default and no change callback, so setting a command runs no code in this class.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.Remote.Editor.Wizard.View
{
    /// <summary>
    /// Interaction logic for Navigation.xaml
    /// </summary>
    public partial class Navigation : UserControl
    {
        
        /// <summary>Identifies the <see cref="BackCommand"/> dependency property.</summary>
        public static readonly DependencyProperty BackCommandProperty = DependencyProperty.Register("BackCommand", typeof(System.Windows.Input.ICommand), typeof(Navigation), new PropertyMetadata(null));
        
            
        /// <summary>
        /// The CLR wrapper only forwards to GetValue and SetValue. WPF bindings and XAML set the
        /// value through the dependency property itself, so any logic added to this getter or
        /// setter would be skipped.
        /// </summary>
        public System.Windows.Input.ICommand BackCommand
        {
            get {
                return ((System.Windows.Input.ICommand)(this.GetValue(BackCommandProperty)));
            }
            set {
                this.SetValue(BackCommandProperty, value);
            }
        }

        /// <summary>Identifies the <see cref="NextCommand"/> dependency property.</summary>
        public static readonly DependencyProperty NextCommandProperty = DependencyProperty.Register("NextCommand", typeof(System.Windows.Input.ICommand), typeof(Navigation), new PropertyMetadata(null));
        
        
        /// <summary>
        /// Same pattern as BackCommand; it stays null until a command is assigned or bound.
        /// </summary>
        public System.Windows.Input.ICommand NextCommand
        {
            get {
                return ((System.Windows.Input.ICommand)(this.GetValue(NextCommandProperty)));
            }
            set {
                this.SetValue(NextCommandProperty, value);
            }
        }

        /// <summary>Identifies the <see cref="CancelCommand"/> dependency property.</summary>
        public static readonly DependencyProperty CancelCommandProperty = DependencyProperty.Register("CancelCommand", typeof(System.Windows.Input.ICommand), typeof(Navigation), new PropertyMetadata(null));
        
         
        /// <summary>
        /// Same pattern as BackCommand; it stays null until a command is assigned or bound.
        /// </summary>
        public System.Windows.Input.ICommand CancelCommand
        {
            get {
                return ((System.Windows.Input.ICommand)(this.GetValue(CancelCommandProperty)));
            }
            set {
                this.SetValue(CancelCommandProperty, value);
            }
        }
        
        /// <summary>Identifies the <see cref="FinishCommand"/> dependency property.</summary>
        public static readonly DependencyProperty FinishCommandProperty = DependencyProperty.Register("FinishCommand", typeof(System.Windows.Input.ICommand), typeof(Navigation), new PropertyMetadata(null));
        /// <summary>
        /// Registered with the FinishCommand name and Navigation as owner, matching the other
        /// three, so bindings resolve it the same way.
        /// </summary>
        public System.Windows.Input.ICommand FinishCommand
        {
            get {
                return ((System.Windows.Input.ICommand)(this.GetValue(FinishCommandProperty)));
            }
            set {
                this.SetValue(FinishCommandProperty, value);
            }
        }
    }
}

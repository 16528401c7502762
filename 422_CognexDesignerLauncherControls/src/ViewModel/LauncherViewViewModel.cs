/*
 * Base view model for a launcher view, holding a caption plus selected and visible flags as
 * properties that call OnPropertyChanged with their own name on each set. The constructor sets the
 * visible flag to true and leaves selected false and caption null.
 */
using Cognex.Designer.UI.Utils;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Launcher.Controls.ViewModel
{
    public class LauncherViewViewModel : ViewModelBase
    {
        #region Fields

        private string _caption;

        private bool _isSelected;

        private bool _isVisible;

        #endregion

        #region Properties

        public bool IsSelected
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _isSelected; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // As with the other setters, no equality check is made, so assigning the current
                // value still raises a notification.
                _isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        public string Caption
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _caption; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _caption = value;
                OnPropertyChanged("Caption");
            }
        }
        public bool IsVisible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _isVisible; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _isVisible = value;
                OnPropertyChanged("IsVisible");
            }
        }

        #endregion Properties

        /// <summary>Set model</summary>
        /// <param name="model">The model.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetModel(object model)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="LauncherViewViewModel"/> class.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LauncherViewViewModel()
        {
            // Writing the field rather than IsVisible gives a visible default without raising a
            // change notification during construction.
            this._isVisible = true;
        }
    }
}

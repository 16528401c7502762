/*
 * Tracks cursor state for a display: the constructor sets placeholder values, then subscribes to
 * the source's mouse-entered and mouse-moved events and, when offered, its profile-index event.
 * Each handler copies values from the event sender, not from the constructor's argument, into the
 * properties, so every event must be raised by an object of the matching interface. The profile
 * index is shown only when the source implements IProfileNotifier.
 */
using System;
using System.Windows;
using Cognex.Designer.EZ.ObjectModel;
using App.Profiles;
using Point = Cognex.Designer.EZ.Geometry.Point;

namespace ViewModels
{
    class CursorViewModel<T> : ViewModelBase where T : ICursorSource, ITickSource
    {
        #region public properties
        Point mousePosition;
        public Point MousePosition
        {
            get => mousePosition;
            internal set => SetBackingField(ref mousePosition, value);
        }

        double tickX;
        public double TickX
        {
            get => tickX;
            internal set => SetBackingField(ref tickX, value);
        }

        double tickY;
        public double TickY
        {
            get => tickY;
            internal set => SetBackingField(ref tickY, value);
        }

        int profileIndex;
        public int ProfileIndex
        {
            get => profileIndex;
            internal set => SetBackingField(ref profileIndex, value);
        }

        Visibility profileIndexVisibility;
        public Visibility ProfileIndexVisibility
        {
            get => profileIndexVisibility;
            internal set => SetBackingField(ref profileIndexVisibility, value);
        }

        string tickYText;
        public string TickYText
        {
            get => tickYText;
            internal set => SetBackingField(ref tickYText, value);
        }

        string tickYUnit;
        public string TickYUnit
        {
            get => tickYUnit;
            internal set => SetBackingField(ref tickYUnit, value);
        }
        #endregion

        #region constructor
        public CursorViewModel(T viewModel)
        {
            // Set default value
            MousePosition = new Point(double.NaN, double.NaN);
            // int.MinValue is negative, so CogProfileIndexConverter renders it as "---" until a
            // real index arrives; the NaN position matches CogDoubleConverter's placeholder case.
            ProfileIndex = int.MinValue;
            ProfileIndexVisibility = Visibility.Collapsed;
            TickYText = "ZAxis";
            TickYUnit = Cognex.Designer.Profiler.Display.WPF.Properties.Resources.Mm;

            // Input check
            if(viewModel == null)
            {
                throw new ArgumentNullException("viewModel");
            }

            // Subscribe events
            viewModel.AddMouseEntered(OnMouseEntered);
            viewModel.AddMouseMoved(OnMouseMoved);

            // Check model type if it notifies profile index changes
            if(viewModel is IProfileNotifier)
            {
                var model = viewModel as IProfileNotifier;
                model.AddProfileIndexChanged(OnRowStateChanged);
                ProfileIndexVisibility = Visibility.Visible;
            }
            else
            {
                ProfileIndexVisibility = Visibility.Collapsed;
            }
        }
        #endregion

        #region private methods
        void OnMouseEntered(object sender, EventArgs e)
        {
            var model = sender as ITickSource;
            // The sender must be an ITickSource; otherwise the as-cast yields null and this line
            // throws NullReferenceException.
            TickX = model.TickX;

            // Check model type if it provides its own tick Y
            TickYSource justAText = model as TickYSource;
            // A sender that is a TickYSource supplies TickY directly and the return skips
            // GetTickY; any other source computes it through GetTickY.
            if (justAText != null)
            {
                TickY = justAText.TickY;
                return;
            }
            TickY = model.GetTickY();
        }

        void OnMouseMoved(object sender, EventArgs e)
        {
            var model = sender as ICursorSource;
            // Both coordinates are read from the sender on each move event; a sender that is not
            // an ICursorSource throws here.
            MousePosition = new Point(model.GetPositionX(), model.GetPositionY());
        }

        void OnRowStateChanged(object sender, EventArgs e)
        {
            var model = sender as IProfileNotifier;
            // This handler is attached only when the constructor's source implements
            // IProfileNotifier, and it copies the index from whichever notifier raised the event.
            ProfileIndex = model.ProfileIndex;
        }
        #endregion
    }
}

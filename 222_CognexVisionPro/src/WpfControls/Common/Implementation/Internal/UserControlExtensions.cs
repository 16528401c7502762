namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Forms;
    using System.Windows.Forms.Integration;
    using System.Windows.Interop;

    using Control = System.Windows.Forms.Control;
    using UserControl = System.Windows.Controls.UserControl;

    /// <summary>
    /// UserControl 타입 확장 메소드.
    /// </summary>
    public static class UserControlExtensions
    {
        #region Public Methods

        /// <summary>
        /// UI 스레드로 속성값을 얻는다.
        /// </summary>
        /// <typeparam name="TPropertyType">속성 타입.</typeparam>
        /// <param name="control">사용자 컨트롤.</param>
        /// <param name="dependency">의존 속성.</param>
        /// <returns>속성값.</returns>
        public static TPropertyType DispatchedGet<TPropertyType>(this UserControl control, DependencyProperty dependency)
        {
            // CheckAccess keeps calls on the UI thread synchronous, which avoids a needless
            // dispatcher round trip.
            if (control.Dispatcher.CheckAccess())
            {
                return (TPropertyType)control.GetValue(dependency);
            }

            // Invoke blocks the calling thread until the UI thread reads the value, so the caller
            // deadlocks if the UI thread is waiting on it.
            return control.Dispatcher.Invoke(() =>
            {
                return (TPropertyType)control.GetValue(dependency);
            });
        }

        /// <summary>
        /// UI 스레드로 속성값을 설정한다.
        /// </summary>
        /// <typeparam name="TPropertyType">속성 타입.</typeparam>
        /// <param name="control">사용자 컨트롤.</param>
        /// <param name="dependency">의존 속성.</param>
        /// <param name="value">속성값.</param>
        public static void DispatchedSet<TPropertyType>(this UserControl control, DependencyProperty dependency, TPropertyType value)
        {
            // On the UI thread the value is set directly, without a dispatcher round trip.
            if (control.Dispatcher.CheckAccess())
            {
                control.SetValue(dependency, value);
                return;
            }

            // Invoke blocks until the value is set, so exceptions from SetValue surface to the
            // caller.
            control.Dispatcher.Invoke(() =>
            {
                control.SetValue(dependency, value);
            });
        }

        /// <summary>
        /// 부모의 Form 가 반환.
        /// </summary>
        /// <param name="control">사용자 컨트롤.</param>
        /// <returns>부모의 Form.</returns>
        public static Form ParentWinform(this UserControl control)
        {
            // This returns null when the control is not yet shown in a window.
            var wpfWindow = PresentationSource.FromDependencyObject(control) as HwndSource;
            if (wpfWindow == null)
            {
                return null;
            }

            // FromChildHandle walks up the parent windows, so this finds the ElementHost that
            // hosts the WPF content in a Windows Forms form.
            var host = Control.FromChildHandle(wpfWindow.Handle) as ElementHost;
            if (host == null)
            {
                return null;
            }

            // This returns null if the top-level control is not a Form.
            var parentWpfWindow = host.TopLevelControl as Form;

            return parentWpfWindow;
        }

        #endregion Public Methods
    }
}

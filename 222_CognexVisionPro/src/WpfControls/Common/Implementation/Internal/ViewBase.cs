namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    using System.Windows.Controls;

    /// <summary>
    /// View 베이스.
    /// </summary>
    public class ViewBase : UserControl, IView
    {
        #region Public Properties

        /// <summary>
        /// ViewModel 를 가져오거나, 설정합니다.
        /// </summary>
        public object ViewModel
        {
            get
            {
                return this.DataContext;
            }

            set
            {
                this.DataContext = value;
            }
        }

        #endregion Public Properties
    }

    /// <summary>
    /// 제너릭 인자 타입의 View 베이스.
    /// </summary>
    /// <typeparam name="TViewModel">제너릭 클래스 타입.</typeparam>
    public class ViewBase<TViewModel> : UserControl, IView<TViewModel> where TViewModel : NotificationObject
    {
        #region Public Properties

        /// <summary>
        /// ViewModel 를 가져오거나, 설정합니다.
        /// </summary>
        public TViewModel ViewModel
        {
            get
            {
                // A DataContext of a different type throws InvalidCastException here. A null
                // DataContext returns null.
                return (TViewModel)this.DataContext;
            }

            set
            {
                this.DataContext = value;
            }
        }

        #endregion Public Properties
    }
}

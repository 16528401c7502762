using Cognex.Designer.Core.MVVM;
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Markup;
using System.Windows.Controls;
using System.Xaml.Schema;
using Cognex.Diagnostics;
using System.Xaml;
using Cognex.ServiceLocator;
using System.Windows.Automation;
using Cognex.Designer.Utils;
using System.Composition;

namespace Cognex.Designer.IDE.Controls.FindAndReplace
{
    /// <summary>
    /// Interaction logic for FindAndReplaceAdorner.xaml
    /// </summary>
    public partial class FindAndReplaceAdorner : AdornerContentPresenter, IComponentConnector
    {
        #region Public Members
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowFind()
        {
            this.Visibility = Visibility.Visible;
            _viewModel.ReplaceAvailable = false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowFindAndReplace()
        {
            this.Visibility = Visibility.Visible;
            _viewModel.ReplaceAvailable = true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Hide()
        {
            this.Visibility = Visibility.Collapsed;
        }
        #endregion
        #region Private methods        
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTextBoxGotFocus(object d, RoutedEventArgs e)
        {
            if (!this.IsKeyboardFocusWithin)
            {
                Keyboard.Focus(searchText);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAdornerLoaded(object d, RoutedEventArgs e)
        {
            Keyboard.Focus(searchText);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AdornerContentPresenter_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            HandleEscape(e);
            if (_keyHandled)
            {
                return;
            }
            if (e.Key == Key.Return || e.Key == Key.F3)
            {
                Keyboard.Focus(findButton);
                Keyboard.Focus(searchText);
                _keyHandled = true;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleEscape(KeyEventArgs d)
        {
            if (d.Key == Key.Escape)
            {
                Hide();
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnIsVisibilityChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is bool && (bool)e.NewValue)
            {
                this.Focus();
                Keyboard.Focus(searchText);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FindCancel_OnButtonCancel(object d, RoutedEventArgs e)
        {
            Hide();
        }
        #endregion
        #region componentconnector
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/Designer.IDE.Controls;component/ide/controls/findandreplace/findandreplaceadorn" +
                    "er.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\..\..\Source\IDE\Controls\FindAndReplace\FindAndReplaceAdorner.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerNonUserCode()]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate CreateDelegate(System.Type delegateType, string handler)
        {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [DebuggerNonUserCode()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
            case 1:
            this.searchText = ((System.Windows.Controls.TextBox)(target));
            this.searchText.IsVisibleChanged += new System.Windows.DependencyPropertyChangedEventHandler(this.OnIsVisibilityChanged);
            return;
            case 2:
            this.findButton = ((System.Windows.Controls.Button)(target));
            return;
            case 3:
            ((System.Windows.Controls.Primitives.ButtonBase)(target)).Click += new System.Windows.RoutedEventHandler(this.FindCancel_OnButtonCancel);
            return;
            }
            this._contentLoaded = true;
        }
        #endregion
    }
}

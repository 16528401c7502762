using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Visualization;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.IDE.Internal.Controls;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.Sequences.Internal;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace Cognex.Designer.Sequences.IDE.Internal.Views
{
    public class BlockPinView : UserControl, IContextMenuProvider, IComponentConnector
    {
        private static readonly DependencyPropertyKey _viewModelProperty;
        private VisualizerHost _visualizerHost;
        private bool _contentLoaded;

        static BlockPinView()
        {
            _viewModelProperty = DependencyProperty.RegisterReadOnly(nameof(ViewModel), typeof(BlockPinViewModel), typeof(BlockPinView), new PropertyMetadata(null, OnViewModelChanged));
        }

        public BlockPinViewModel ViewModel
        {
            get=> (BlockPinViewModel) GetValue(_viewModelProperty.DependencyProperty);
            private set=> SetValue(_viewModelProperty, value);
        }

        private static void OnViewModelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var of = d as BlockPinView;
            var newValue = e.NewValue as BlockPinViewModel;
            if (newValue != null)
            {
                var selString = "";
                if (newValue.IsInput)
                {
                    selString = "In";
                }
                else
                {
                    selString = "Out";
                }
                var selValue = UiAutomationIdConverter.RemoveSpecialCharacters(newValue.Name);
                if (of == null)
                    return;
                of.SetValue(AutomationProperties.AutomationIdProperty, selString + selValue);
                return;
            }
            if (of == null)
                return;
            of.SetValue(AutomationProperties.AutomationIdProperty, (object)"");
        }

        public ContextMenu GetContextMenu()
        {
            return ContextMenuProvider.CreateMenu(this.ViewModel);
        }

        private void BlockPinView_OnMouseEnter(object sender, MouseEventArgs e)
        {
            this.UpdateTooltipVisualizer();
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            if (e.LeftButton != MouseButtonState.Pressed)
                return;
            this.ShowTooltip(true);
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            this.ShowTooltip(false);
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var viewModel = this.ViewModel;
            if (viewModel != null)
                viewModel.Disposing -= new EventHandler(this.HandlePinDisposing);
            this.ViewModel = this.DataContext as BlockPinViewModel;
            if (this.ViewModel != null)
            {
                this.ViewModel.Disposing += new EventHandler(this.HandlePinDisposing);
            }
            else
            {
                _visualizerHost?.Dispose();
                _visualizerHost = (VisualizerHost) null;
            }
        }

        private void HandlePinDisposing(object sender, EventArgs e)
        {
            if (!this.Dispatcher.CheckAccess())
                this.Dispatcher.Invoke((Action) (() => this.HandlePinDisposing(sender, e)));
            else
                this.DataContext = (object) null;
        }

        private void BlockPinView_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            var link = this.ViewModel?.Model;
            if (link == null)
                return;

            var pinLinks = this.FindAncestor<SequenceEditor>()?.ViewModel.SequenceElements.OfType<SequenceLinkViewModel>()
                .Where(vm => vm.Model.Source == this.ViewModel.Model.Parent && vm.Model.SourcePath == this.ViewModel.Model.Name
            || vm.Model.Destination == this.ViewModel.Model.Parent && vm.Model.DestinationPath == this.ViewModel.Model.Name);
            this.UpdateLinkBounds(pinLinks);
        }

        private void UpdateLinkBounds(IEnumerable<SequenceLinkViewModel> links)
        {
            if (links == null)
                return;
            foreach (SequenceLinkViewModel linkViewModel in links)
                linkViewModel.Update();
        }

        private void UpdateTooltipVisualizer()
        {
            if (_visualizerHost != null)
            {
                if (_visualizerHost.TypeToVisualize == this.ViewModel.PinType)
                {
                    _visualizerHost.Value = this.ViewModel.Result;
                    _visualizerHost.Item = this.ViewModel.Name;
                    return;
                }
                _visualizerHost.Dispose();
                _visualizerHost = null;
                this.UpdateTooltipVisualizer();
                return;
            }
            _visualizerHost = new VisualizerHost(default(IVisualizationService));
            _visualizerHost.TypeToVisualize = this.ViewModel.PinType;
            _visualizerHost.Value = this.ViewModel.Result;
            _visualizerHost.Item = this.ViewModel.Name;
            ((ToolTip) this.ToolTip).Content = _visualizerHost;
        }

        private async void ShowTooltip(bool show)
        {
            ToolTip toolTip = ToolTipService.GetToolTip((DependencyObject) this) as ToolTip;
            if (toolTip == null)
                return;
            if (show)
            {
                if (toolTip.IsOpen)
                    return;
                toolTip.IsOpen = true;
                await System.Threading.Tasks.Task.Delay(5000);
                toolTip.IsOpen = false;
            }
            else if (toolTip.IsOpen)
            {
                toolTip.IsOpen = false;
            }
        }

        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [DebuggerNonUserCode]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
                return;
            this._contentLoaded = true;
            Application.LoadComponent((object) this, new Uri("/Cognex.Designer.Sequences.IDE;component/internal.views/blockpinview.xaml", UriKind.Relative));
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            this._contentLoaded = true;
        }
    }
}

/*
 * Displays one pin of a sequence block as a WPF control. Whenever the DataContext changes, the
 * control stores the pin view model in the read-only ViewModel property, derives a UI automation
 * id from it, and subscribes to the model's Disposing event, so a disposed model clears the
 * DataContext on the UI thread. Hovering fills a VisualizerHost that shows the pin's type, result
 * and name as tooltip content. Resizing finds the enclosing SequenceEditor and refreshes the links
 * attached to this pin.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.Designer.Sequences.IDE.Internal.Controls;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Visualization;
using Cognex.Designer.UI.Utils;
using System.Windows.Automation;

namespace Cognex.Designer.Sequences.IDE.Internal.Views
{
    /// <summary>
    /// Interaction logic for pin views
    /// </summary>
    public partial class BlockPinView : UserControl, IContextMenuProvider
    {
        /// <summary>
        /// Registered read-only, so only the private setter below can assign it; each change runs
        /// OnViewModelChanged to keep the automation id in step.
        /// </summary>
        private static readonly DependencyPropertyKey ViewModelPropertyKey = DependencyProperty.RegisterReadOnly("ViewModel", typeof(BlockPinViewModel), typeof(BlockPinView),
                                                                                                                new PropertyMetadata(null, OnViewModelChanged));

        private VisualizerHost visualizerHost;

        private static void OnViewModelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var instance = d as BlockPinView;
            var newViewModel = e.NewValue as BlockPinViewModel;

            if (instance != null)
            {
                if (newViewModel != null)
                {
                    // An output pin gets "Output_" followed by its name as cleaned by the
                    // converter, and an input pin gets "Input_" followed by that name.
                    instance.SetValue(AutomationProperties.AutomationIdProperty, (newViewModel.IsInput ? "Input" : "Output") + "_" +
                                    UiAutomationIdConverter.RemoveSpecialCharacters(newViewModel.Name));
                }
                else
                {
                    // Without a pin view model the automation id is reset to an empty string.
                    instance.SetValue(AutomationProperties.AutomationIdProperty, "");
                }
            }
        }

        public BlockPinView()
        {
            InitializeComponent();

            this.DataContextChanged += OnDataContextChanged;
            // This handler rebuilds or refreshes the tooltip content, while the OnMouseEnter
            // override below decides whether to force the tooltip open.
            this.MouseEnter += OnMouseEnter;
            this.SizeChanged += OnSizeChanged_;
        }

        private void OnMouseEnter(object sender, MouseEventArgs e)
        {
            UpdateToolTip();
        }

        public BlockPinViewModel ViewModel
        {
            get => (BlockPinViewModel)GetValue(ViewModelPropertyKey.DependencyProperty);
            private set => SetValue(ViewModelPropertyKey, value);
        }

        public ContextMenu GetContextMenu()
        {
            // The menu is built for a single node, the pin view model itself.
            return ContextMenuProvider.CreateMenu(new IBaseNode[] { ViewModel });
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);

            // the tooltip does not open by itself while the mouse button is down
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                OpenTooltip(true);
            }
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);

            // close the tooltip immediately
            OpenTooltip(false);
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (ViewModel != null)
            {
                // Detach from the previous model first, so its later disposal cannot clear this
                // control after it shows another pin.
                ViewModel.Disposing -= ViewModel_Disposing;
            }

            ViewModel = this.DataContext as BlockPinViewModel;

            if (ViewModel != null)
            {
                ViewModel.Disposing += ViewModel_Disposing;
            }
            else
            {
                // With no pin view model the visualizer is released, so the next hover builds a
                // fresh one.
                visualizerHost?.Dispose();
                visualizerHost = null;
            }
        }

        private void ViewModel_Disposing(object sender, System.EventArgs e)
        {
            // Disposing may be raised off the UI thread, so the call is re-run synchronously on
            // the dispatcher. Clearing the DataContext then runs OnDataContextChanged, which
            // unsubscribes and disposes the visualizer.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(() => ViewModel_Disposing(sender, e));
                return;
            }

            DataContext = null;
        }

        private void OnSizeChanged_(object sender, SizeChangedEventArgs e)
        {
            if (ViewModel?.Model == null) return;

            var editor = this.FindAncestor<SequenceEditor>();

            // A link matches when its source is this pin's parent with a source path equal to the
            // pin name, or when the same holds for its destination. The result is null when there
            // is no editor ancestor.
            var linksToUpdate = editor?.ViewModel.SequenceElements.OfType<SequenceLinkViewModel>()
                                .Where(link => (link.Model.Source == ViewModel.Model.Parent && link.Model.SourcePath == ViewModel.Model.Name) ||
                                               (link.Model.Destination == ViewModel.Model.Parent && link.Model.DestinationPath == ViewModel.Model.Name));

            UpdateLinks(linksToUpdate);
        }

        private void UpdateLinks(IEnumerable<SequenceLinkViewModel> linksToUpdate)
        {
            if (linksToUpdate != null)
            {
                foreach (var link in linksToUpdate)
                {
                    link.Update();
                }
            }
        }

        private void UpdateToolTip()
        {
            if (visualizerHost is null)
            {
                // The host is created lazily on the first hover and then placed into the ToolTip,
                // which must already be a ToolTip instance.
                visualizerHost = new VisualizerHost((IVisualizationService)null);
                visualizerHost.TypeToVisualize = ViewModel.PinType;
                visualizerHost.Value = ViewModel.Result;
                visualizerHost.Item = ViewModel.Name;
                ((ToolTip)ToolTip).Content = visualizerHost;
            }
            else if (visualizerHost.TypeToVisualize != ViewModel.PinType)
            {
                // If the pin type has changed, the old host is disposed and the recursive call
                // builds a new one for the new type.
                visualizerHost.Dispose();
                visualizerHost = null;
                UpdateToolTip();
            }
            else
            {
                // For the same type, only the value and the name are refreshed.
                visualizerHost.Value = ViewModel.Result;
                visualizerHost.Item = ViewModel.Name;
            }
        }

        private async void OpenTooltip(bool show)
        {
            if (this.ToolTip is ToolTip toolTip)
            {
                if (show)
                {
                    if (!toolTip.IsOpen)
                    {
                        // Opening starts a fixed 5000 ms timer after which the tooltip is closed,
                        // even if the pointer is still over the pin.
                        toolTip.IsOpen = true;

                        // close the tooltip again after a while
                        await Task.Delay(5000);

                        toolTip.IsOpen = false;
                    }
                }
                else if (toolTip.IsOpen)
                {
                    // On mouse leave the tooltip closes at once instead of waiting for the timer.
                    toolTip.IsOpen = false;
                }
            }
        }
    }
}

/*
 * Registers, for composition, a data template that pairs TunaISL38ViewModel with
 * SetupImageTunaPanel, and keeps the panel's single hosted TunaISL38Control in step with its data
 * context. When the data context changes, any control left from the old view model is disposed and
 * TunaContiner is emptied. A new control is then built around the new view model's TunaSensorApi
 * and a fresh TunaDialogApi.
 */
using Cognex.InSight.Controls.ViewModels;
using Cognex.InSight.EasyBuilder.WPF.DataTemplates;
using Cognex.InSight.EasyBuilder.ViewModels.Steps.Image;
using Cognex.Tuna.Control;
using Cognex.Tuna.Common;
using System.Composition;
using System.Windows;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using System.Windows.Controls;
namespace Cognex.InSight.EasyBuilder.WPF.Steps.Image
{
    /// <summary>
    /// Exporting under the base type MainDataTemplateBase lets importers of that contract find this
    /// template.
    /// </summary>
    [Export(typeof(MainDataTemplateBase))]
    public class SetupImageTunaPanelTemplate : MainDataTemplate<TunaISL38ViewModel, SetupImageTunaPanel>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SetupImageTunaPanelTemplate()
        {
        }
    }

    /// <summary>
    /// Interaction logic for SetupImageTunaPanel.xaml
    /// </summary>
    public partial class SetupImageTunaPanel : UserControl
    {
        /// <summary>
        /// The as casts turn any value that is not a TunaISL38ViewModel into null, so switching to
        /// another type only tears down the old control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetupImageTunaPanel_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Update viewmodel for Tuna helper
            OnViewModelUpdate(e.NewValue as TunaISL38ViewModel, e.OldValue as TunaISL38ViewModel);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnViewModelUpdate(TunaISL38ViewModel newViewModel, TunaISL38ViewModel oldViewModel)
        {
            // Teardown runs only when a previous view model existed, so the first assignment
            // leaves the container's contents as they are.
            if (oldViewModel != null)
            {
                TunaISL38Control oldHelper = null;

                // Disposal happens only when the container holds exactly one child; with several
                // children none is disposed, though all are still cleared.
                if (TunaContiner.Children.Count == 1)
                {
                    oldHelper = TunaContiner.Children[0] as TunaISL38Control;
                }

                if (oldHelper != null)
                {
                    oldHelper.Dispose();
                }

                TunaContiner.Children.Clear();
            }

            if (newViewModel != null)
            {
                // Each new view model gets its own control, never a reused one.
                var newHelper = CreateHelper(newViewModel);
                TunaContiner.Children.Add(newHelper);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private TunaISL38Control CreateHelper(TunaISL38ViewModel viewModel)
        {
            // Each helper receives its own dialog API instance.
            IDialogApi dialoger = new TunaDialogApi();
            var helper = new TunaISL38Control();
            helper.InitTunaApis(viewModel.TunaSensorApi, dialoger);

            return helper;
        }
    }
}

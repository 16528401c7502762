/*
 * Lets a user edit the discovery service's manual target addresses in a dialog. The constructor
 * copies the stored targets into an observable list that the view binds to. Commands then add an
 * address through a modal window, remove one by value, or write the whole list back to the service
 * and close the dialog. Edits stay local until AcceptChanges runs, so closing the dialog any other
 * way leaves the service's targets as they were.
 */
using System.Linq;
using System.Windows.Input;
using Cognex.Explorer.CogNamer;
using Cognex.Explorer.Views.UserTarget;
using System.Windows;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
namespace Cognex.Explorer.ViewModels
{
    internal class ManualTargetConfigurationViewModel : ViewModelBase
    {
        private readonly INetworkDiscovery cogNamerConfig = default;

        /// <summary>
        /// The manual target list of the discovery service: it starts from the stored targets, and
        /// AcceptChanges stores the edited list back.
        /// </summary>
        public ManualTargetConfigurationViewModel(INetworkDiscovery cogNamerConfig)
        {
            this.cogNamerConfig = cogNamerConfig;
            this.targets = new ObservableCollection<string>();
            this.addTarget = new RelayCommand<DependencyObject>(this.AddTarget_Exec);
            this.removeTarget = new RelayCommand<string>(this.RemoveTarget_Exec);
            this.acceptChanges = new RelayCommand<Window>(this.AcceptChanges_Exec);
            // Runs after the collection is created, because it fills that collection from the
            // service's ManualTargets, whose Length it reads.
            this.ResetToDefaults_Exec();
        }

        private readonly ICommand addTarget = default;
        public ICommand AddTarget
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.addTarget; }
        }

        private readonly ICommand removeTarget = default;
        public ICommand RemoveTarget
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.removeTarget; }
        }

        private readonly ICommand acceptChanges = default;
        public ICommand AcceptChanges
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.acceptChanges; }
        }

        private readonly ObservableCollection<string> targets = default;
        public ObservableCollection<string> Targets
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.targets; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddTarget_Exec(DependencyObject sender)
        {
            ManualTargetWindow newTargetWindow = new ManualTargetWindow();
            newTargetWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // The owner is the window that contains the sender element, so the dialog centers over
            // the window whose button raised the command.
            newTargetWindow.Owner = Window.GetWindow(sender);
            bool? ret = newTargetWindow.ShowDialog();
            // ShowDialog returns a nullable bool, so a cancelled dialog (false) and a null result
            // both leave the list unchanged.
            if (ret != true)
                return;

            if (this.Targets.Contains(newTargetWindow.ControllerAddress))
            {
                MessageBox.Show(Strings.ManualTargetConfigurationViewModel_NoDuplicateAddresses);
                return;
            }

            this.Targets.Add(newTargetWindow.ControllerAddress);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AcceptChanges_Exec(Window window)
        {
            // Replaces the stored targets with a new array in the list's current order. Setting
            // DialogResult then closes the window when it was opened with ShowDialog.
            this.cogNamerConfig.ManualTargets = (from e in this.Targets select new ManualTarget { Address = e }).Cast<IManualTarget>().ToArray();
            window.DialogResult = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveTarget_Exec(string target)
        {
            // Removes the first equal string; a value not in the list changes nothing.
            this.Targets.Remove(target);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetToDefaults_Exec()
        {
            // Clearing first makes the list mirror the stored targets instead of appending to
            // them.
            this.Targets.Clear();
            IManualTarget[] defaultTargets = this.cogNamerConfig.ManualTargets;
            for (int i = 0; i < defaultTargets.Length; i++)
            {
                IManualTarget target = defaultTargets[i];
                this.Targets.Add(target.Address);
            }
        }
    }
}

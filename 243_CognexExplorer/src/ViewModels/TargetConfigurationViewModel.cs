/*
 * Presents one or more managed targets in a configuration panel, rebuilding its action lists and
 * header fields from the Targets array whenever a target reports a property change. The actions
 * shown are those shared by all the selected targets, matched by UniqueId, and they are split into
 * default and non-default lists. A single target fills the header with its own name, details, icon
 * and alert, while several targets get a count-based name and the first target's icon. If a
 * rebuild fails, the panel is marked unsupported. Dispose detaches the change handler from each
 * target that supports notifications.
 */
using Cognex.Explorer.Common;
using Cognex.Explorer.Internal;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace Cognex.Explorer.ViewModels
{
    internal class TargetConfigurationViewModel : ConfigurationPanelViewModel, IDisposable
    {
        /// <summary>
        /// Any change on any target triggers a full rebuild, whichever property changed.
        /// </summary>
        private void Targets_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            LoadTargetData();
        }

        /// <summary>
        /// Places all relevant target information into the select 
        /// properties so that they can be easily accessed.
        /// </summary>
        private void LoadTargetData()
        {
            try
            {
                // If this or any later step throws, the catch below clears Actions and marks the
                // panel unsupported, and fields set before the failure keep their new values.
                var actions = ToTargetActions(Targets);

                // Update presented actions
                Actions = actions.Where(a => !a.IsDefault).ToArray();
                DefaultActions = actions.Where(p => p.IsDefault).ToArray();
                // The first default action found, or null when there is none, which makes
                // HasDefaultAction false.
                DefaultAction = DefaultActions.FirstOrDefault();

                if (Targets.Length == 1)
                {
                    DisplayName = Targets[0].DisplayName;
                    Details = Targets[0].UserVisibleAttributes;
                    Image = Targets[0].Icon?.Content as BitmapSource;
                    AlertMessage = Targets[0].AlertMessage;
                }
                else if (Targets.Length > 1)
                {
                    // For example, three targets fill the format placeholder with 3, and the first
                    // target's icon stands for the whole group.
                    DisplayName = string.Format(Strings.MultipleDevicesSelected0Devices, Targets.Length);
                    Details = new Dictionary<string, string>();
                    Image = (Targets[0].Icon?.Content as BitmapSource);
                    AlertMessage = string.Empty;
                    // Only the multi-target case expands utilities, and nothing here collapses
                    // them again.
                    AreUtilitiesExpanded = true;
                }
                else
                {
                    DisplayName = String.Empty;
                    Details = new Dictionary<string, string>();
                    Image = null;
                    AlertMessage = string.Empty;
                }
            }
            catch (Exception)
            {
                IsSupported = false;
                Actions = new TargetActionViewModel[0];
            }
        }

        private readonly IActionHost _actionHost;

        private TargetActionViewModel[] ToTargetActions(IManagedTarget[] targets)
        {
            // Keeps an action only if its UniqueId appears at least as many times as there are
            // targets: with 3 targets, an id seen 3 times is kept and one seen twice is dropped.
            // The first instance of each group stands for the rest, and every view model is bound
            // to the Target of every selected target.
            return targets
                .SelectMany(t => { return t.Actions; })
                .Where(t => t != null)
                .GroupBy(ta => ta.UniqueId)
                .Where(g => g.Count() >= targets.Length)
                .Select(g => g.First())
                .Select(a => new TargetActionViewModel(_actionHost, targets.Select(t => t.Target).ToArray(), a)).ToArray();
        }

        private bool _isSupported;
        public bool IsSupported
        {
            get
            {
                return _isSupported;
            }
            set { RaiseAndSetIfChanged(ref _isSupported, value); }
        }



        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // OfType skips targets that do not implement change notification, so only
                // notifying targets are unsubscribed.
                foreach (INotifyPropertyChanged target in Targets.OfType<INotifyPropertyChanged>())
                    target.PropertyChanged -= Targets_PropertyChanged;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Returns the stored array itself, so callers see the same instance that LoadTargetData
        /// reads.
        /// </summary>
        public IManagedTarget[] Targets => _targets;


        private TargetActionViewModel[] _actions;
        public TargetActionViewModel[] Actions
        {
            get { return _actions; }
            private set
            {
                RaiseAndSetIfChanged(ref _actions, value);
            }
        }

        private readonly IManagedTarget[] _targets;

        private TargetActionViewModel[] _defaultActions;

        private string _alertMessage;
        public string AlertMessage
        {
            get
            {
                return _alertMessage;
            }
            set
            {
                RaiseAndSetIfChanged(ref _alertMessage, value);
            }
        }

        public bool HasDefaultAction => DefaultAction != null;

        private TargetActionViewModel _defaultAction;
        public TargetActionViewModel DefaultAction
        {
            get { return _defaultAction; }
            set
            {
                RaiseAndSetIfChanged(ref _defaultAction, value);
            }

        }


        public TargetActionViewModel[] DefaultActions
        {
            get { return _defaultActions; }
            private set
            {
                RaiseAndSetIfChanged(ref _defaultActions, value);
            }
        }


        private BitmapSource _image;
        public BitmapSource Image
        {
            get { return _image; }
            private set
            {
                RaiseAndSetIfChanged(ref _image, value);
            }
        }

        private string _displayName;
        public string DisplayName
        {
            get { return _displayName; }
            private set
            {
                RaiseAndSetIfChanged(ref _displayName, value);
            }
        }

        private Dictionary<string, string> _details;
        public Dictionary<string, string> Details
        {
            get { return _details; }
            private set
            {
                RaiseAndSetIfChanged(ref _details, value);
                // IndexableHeader is derived from _details, so its bindings are told to refresh
                // whenever Details is replaced.
                OnPropertyChanged("IndexableHeader");
            }
        }

        /// <summary>
        /// Builds a new tuple list on every read, in the dictionary's enumeration order.
        /// </summary>
        public IReadOnlyList<Tuple<string, string>> IndexableHeader { get { return _details.Select(p => new Tuple<string, string>(p.Key, p.Value)).ToList(); } }

        public ICommand SystemInfoCommand { get; }

        /// <summary>
        /// System info is available only when exactly one target is selected, and
        /// CanExecuteSystemInfo reports the same rule.
        /// </summary>
        public bool IsSystemInfoEnabled => Targets.Length == 1;

        private bool CanExecuteSystemInfo(object parameter)
        {
            return IsSystemInfoEnabled;
        }

        private bool _areUtilitiesExpanded;

        public bool AreUtilitiesExpanded
        {
            get { return _areUtilitiesExpanded; }
            set
            {
                // Unlike the other setters, this one raises a notification even when the value has
                // not changed.
                _areUtilitiesExpanded = value;
                OnPropertyChanged();
            }
        }
    }
}

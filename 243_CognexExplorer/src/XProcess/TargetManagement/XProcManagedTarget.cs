/*
 * Wraps a discovered target and forwards its display properties to an inner managed target. The
 * inner target starts as a local ManagedTarget built from the discovered target, and is replaced
 * by whatever the controller adapter's GetInfo returns. Initialize subscribes to the adapter's
 * TargetChanged event and fetches once. Each later change whose path equals Identifier fetches
 * again and raises PropertyChanged for Icon. Dispose removes the subscription that Initialize
 * added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using NLog;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.Targets;

namespace Cognex.Explorer.XProcess.TargetManagement
{
    internal class XProcManagedTarget : IManagedTarget, INotifyPropertyChanged, IDisposable
    {
        private readonly Logger _logger;

        private readonly XProcTargetControllerAdapter _targetController;

        /// <summary>
        /// Replaced only by a successful refresh that returns a non-null result; the getters below
        /// read it with null-conditional access.
        /// </summary>
        private IManagedTarget _managedTarget;

        private readonly IDiscoveredTarget _target;

        public event PropertyChangedEventHandler PropertyChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public XProcManagedTarget(XProcTargetControllerAdapter targetController, IDiscoveredTarget target)
        {
            _logger = LogManager.GetCurrentClassLogger();
            _targetController = targetController;
            _target = target;
            // Gives the properties values before the first refresh, and stays in place if GetInfo
            // fails or returns null.
            _managedTarget = new ManagedTarget(target);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Initialize()
        {
            // Subscribing before the first fetch means a change signalled after the fetch starts
            // still triggers another refresh.
            _targetController.TargetChanged += OnTargetChanged;
            RefreshManagedTarget();
        }

        public string DisplayName => _managedTarget?.DisplayName;

        public string Identifier => _managedTarget?.Identifier;

        public string DisplayType => _managedTarget?.DisplayType;

        public string Description => _managedTarget?.Description;

        public string AlertMessage => _managedTarget?.AlertMessage;

        public IDiscoveredTarget Target => _target;

        public XImage Icon => _managedTarget?.Icon;

        public Dictionary<string, string> UserVisibleAttributes => _managedTarget?.UserVisibleAttributes;

        public ITargetAction[] Actions => _managedTarget?.Actions;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTargetChanged(string path)
        {
            // Identifier is read from the current inner target, while the fetch itself uses
            // Target.Identifier; paths for other targets are ignored.
            if (path != Identifier)
            {
                return;
            }
            RefreshManagedTarget();
            // Only Icon is announced here, so bindings to other properties get no notification
            // from this path.
            OnPropertyChanged("Icon");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshManagedTarget()
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            try
            {
                // The result is cast, so a non-null object that is not an IManagedTarget throws,
                // the catch logs it, and the previous inner target is kept.
                IManagedTarget managedTarget = (IManagedTarget)_targetController.GetInfo(Target.Identifier);
                if (managedTarget != null)
                {
                    ITargetAction[] actions = managedTarget.Actions;
                    // Each action implementing IXProcAdapterAction gets the controller as its Tag;
                    // other actions are left unchanged.
                    for (int i = 0; i < actions.Length; i++)
                    {
                        IXProcAdapterAction adapterAction = actions[i] as IXProcAdapterAction;
                        if (adapterAction != null)
                        {
                            adapterAction.Tag = _targetController;
                        }
                    }
                    // Swapped in only after tagging, so readers never see untagged actions.
                    _managedTarget = managedTarget;
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception, "Failed to get updated info for '{0}'", new object[1]
                {
                    Target.DisplayName
                });
            }
            // Runs after success or a caught failure, logging the name of whichever inner target
            // is now current.
            _logger.Trace("GetInfo {0} took {1:f0} msec", DisplayName, stopwatch.Elapsed.TotalMilliseconds);
            stopwatch.Stop();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Dispose(bool disposing)
        {
            // Only the explicit Dispose call passes true, so that is the only path that
            // unsubscribes.
            if (disposing)
            {
                _targetController.TargetChanged -= OnTargetChanged;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            Dispose(disposing: true);
        }
    }
}

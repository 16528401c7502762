// Stands in for the explorer integration library's document base (namespace Cognex.Explorer.Integration; the
// library is not in these sources and no registry serves it). It stands here, beside the target controller bases,
// because it is the explorer's entry point and document of part 063's types, which the stand-in assembly cannot see.
// Only the members that the documents of parts 035, 046 and 059 use.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.AppServices;

namespace Cognex.Explorer.Integration
{
    /// <summary>
    /// A document that the explorer starts as an entry point and shows in its tabbed document window: the host calls
    /// <see cref="Start"/> with its services and the action's arguments (the selected targets under "Targets"), then
    /// <see cref="OnStarted"/> runs; <see cref="Stop"/> runs <see cref="OnStopped"/>.
    /// </summary>
    public class DocumentBase : UserControl, IEntryPoint, IDocument
    {
        private string title;
        private bool isRequestingAttention;
        private string busyMessage;
        private bool isActive;
        private XImage icon;

        public event PropertyChangedDelegate PropertyChanged;

        /// <summary>The host's services, set when the document is started.</summary>
        protected IAppService AppHost { get; private set; }

        /// <summary>The name of the action that started the document.</summary>
        protected string ActionName { get; private set; }

        /// <summary>The arguments of the action that started the document (never null once started).</summary>
        protected Dictionary<string, object> ExecutingArguments { get; private set; } = new Dictionary<string, object>();

        /// <summary>The targets the action was started on (empty when the arguments name none).</summary>
        protected IDiscoveredTarget[] SelectedTargets { get; private set; } = new IDiscoveredTarget[0];

        public string Title
        {
            get { return title; }
            set { title = value; RaisePropertyChanged(nameof(Title)); }
        }

        string IDocument.ToolTip => ToolTip as string;

        public XImage Icon
        {
            get { return icon; }
            set { icon = value; RaisePropertyChanged(nameof(Icon)); }
        }

        public bool IsRequestingAttention
        {
            get { return isRequestingAttention; }
            set { isRequestingAttention = value; RaisePropertyChanged(nameof(IsRequestingAttention)); }
        }

        public string BusyMessage
        {
            get { return busyMessage; }
            set { busyMessage = value; RaisePropertyChanged(nameof(BusyMessage)); }
        }

        public bool IsActive
        {
            get { return isActive; }
            set { isActive = value; RaisePropertyChanged(nameof(IsActive)); }
        }

        public virtual bool HasChanges => false;

        public FrameworkElement HostedContent => this;

        public void Start(IAppService service, string actionName, Dictionary<string, object> arguments)
        {
            AppHost = service;
            ActionName = actionName;
            ExecutingArguments = arguments ?? new Dictionary<string, object>();
            object targets;
            if (ExecutingArguments.TryGetValue("Targets", out targets) && targets is IDiscoveredTarget[])
            {
                SelectedTargets = (IDiscoveredTarget[])targets;
            }

            OnStarted();
        }

        public void Stop()
        {
            OnStopped();
        }

        public void SaveChanges()
        {
            OnSaveChanges();
        }

        protected virtual void OnStarted()
        {
        }

        protected virtual void OnStopped()
        {
        }

        protected virtual void OnSaveChanges()
        {
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(propertyName);
        }
    }
}

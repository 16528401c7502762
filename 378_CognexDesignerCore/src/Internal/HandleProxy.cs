/*
 * Stands in for a component handle by name, whether or not that component exists yet. The
 * constructor attaches to a handle the register already holds, then listens to the register to
 * attach when a matching component is added or renamed and to detach when it is removed. While
 * attached, it follows the handle's NameChanged event through the weak event factory and keeps its
 * stored name in step. Name, Ptr, ShortName and zone come from the attached handle, with fallbacks
 * when none is attached.
 */
namespace Cognex.Designer.Core.Internal
{
    using System;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.ServiceLocator;

    public sealed class HandleProxy : Handle, IDisposable
    {
        private Handle handle;
        private string name;
        private readonly IWeakEventFactory weakEventFactory;

        public HandleProxy(string name, IRegister register = null, IWeakEventFactory weakEventFactory = null)
            : base(register)
        {
            this.name = name;

            if (weakEventFactory == null)
            {
                // Without an injected factory, it is resolved from the service locator.
                weakEventFactory = Locator.Current.GetInstance<IWeakEventFactory>();
            }

            this.weakEventFactory = weakEventFactory;

            if (Register.Exists(name))
            {
                // Attaching here goes through the Handle setter but raises no Connected
                // notification, unlike the later attach paths.
                this.Handle = Register.GetHandle(name);
            }

            Register.ComponentAdded += OnComponentAdded;
            Register.ComponentRemoving += OnComponentRemoving;
            Register.ComponentRenamed += OnComponentRenamed;
        }

        /// <summary>
        /// Delegates to the base Disconnect.
        /// </summary>
        public void Dispose()
        {
            Disconnect();
        }

        public override bool IsConnected
        {
            // Requires an attached handle as well as the base connection state.
            get { return this.Handle != null && base.IsConnected; }
        }

        public override int Ptr => this.Handle != null ? this.Handle.Ptr : 0;

        /// <summary>
        /// The setter ignores any value; the short name always comes from the attached handle, or
        /// is empty when none is attached.
        /// </summary>
        public override string ShortName { get => this.Handle != null ? this.Handle.ShortName : String.Empty; set { } }
        /// <summary>
        /// With no handle attached, returns the name the proxy was built with or last renamed to.
        /// </summary>
        public override string Name => this.Handle != null ? this.Handle.Name : name;

        public Handle Handle
        {
            get => this.handle;
            
            // Moves the NameChanged subscription from the old handle to the new one, so only the
            // current handle can rename the proxy.
            private set
            {
                if (this.handle != null)
                {
                    this.weakEventFactory.RemoveHandler<Handle, NameChangedEventArgs>(this.handle, "NameChanged", OnHandleNameChanged);
                }

                this.handle = value;

                if (this.handle != null)
                {
                    this.weakEventFactory.AddHandler<Handle, NameChangedEventArgs>(this.handle, "NameChanged", OnHandleNameChanged);
                }
            }
        }

        protected override string GetZone()
        {
            return this.Handle != null ? this.Handle.Zone : base.GetZone();
        }

        protected override void OnDisconnected(EventArgs e)
        {
            // Register subscriptions are dropped only when the base reports it is no longer
            // connected; otherwise they stay, so the proxy can attach again later. The handle is
            // cleared in either case.
            if (!base.IsConnected)
            {
                Register.ComponentAdded -= OnComponentAdded;
                Register.ComponentRemoving -= OnComponentRemoving;
                Register.ComponentRenamed -= OnComponentRenamed;
            }

            this.Handle = null;
            base.OnDisconnected(e);
        }

        private void OnComponentAdded(object sender, ComponentEventArgs e)
        {
            if (IsConnected) return;

            // Name matching here and below ignores case, so a component added as "CAM1" attaches
            // to a proxy named "cam1".
            if (String.Equals(this.name, e.Handle.Name, StringComparison.OrdinalIgnoreCase))
            {
                this.Handle = e.Handle;
                OnConnected(EventArgs.Empty);
            }
        }

        private void OnComponentRemoving(object sender, ComponentEventArgs e)
        {
            if (!IsConnected || !string.Equals(this.name, e.Handle.Name, StringComparison.OrdinalIgnoreCase)) return;
            OnDisconnected(EventArgs.Empty);
        }

        private void OnComponentRenamed(object sender, ComponentEventArgs e)
        {
            if (IsConnected)
                return;

            // Matches the stored name against the handle's name after the rename event, so a
            // component renamed to this proxy's name attaches to it.
            if (string.Equals(this.name, e.Handle.Name, StringComparison.OrdinalIgnoreCase))
            {
                this.Handle = e.Handle;
                OnConnected(EventArgs.Empty);
            }
        }

        private void OnHandleNameChanged(object sender, NameChangedEventArgs eventArgs)
        {
            // Updating the stored name keeps later matching in step: a proxy attached to "Cam1"
            // whose handle becomes "Cam2" then detaches when "Cam2" is removed.
            this.name = eventArgs.CurrentName;
            this.OnNameChanged(eventArgs.PreviousName, eventArgs.CurrentName);
        }
    }
}

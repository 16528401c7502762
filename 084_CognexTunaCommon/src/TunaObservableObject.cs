/*
 * Gives view-model objects change notification that spreads to other members through name-keyed
 * maps, which are built by reading dependency attributes with reflection. OnPropertyChanged raises
 * PropertyChanged and then walks these maps. It raises the event for each dependent property,
 * invokes dependent methods, asks WPF to requery commands and runs remote update handlers. Watcher
 * classes subscribe to other notifiers and relay their changes into this object. ConnectProperty
 * forwards one source property to a destination name on the dispatcher thread. The Setup methods
 * must run before changes are expected to cascade, and Dispose unhooks every subscription and
 * empties every map.
 */
using Cognex.Tako;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using System.Windows.Threading;

namespace Cognex.Tuna.Common
{
    public abstract partial class TunaObservableObject : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Keyed by source property name; the value holds the names of properties that are
        /// re-raised on this object whenever the key is raised.
        /// </summary>
        protected Dictionary<string, HashSet<string>> PropertyToProperty;
        /// <summary>
        /// Keyed by source property name; the value holds parameterless methods that are invoked on
        /// this object after the key is raised.
        /// </summary>
        protected Dictionary<string, HashSet<MethodInfo>> PropertyToMethod;
        /// <summary>
        /// One watcher per notifier name, each relaying a named external object's changes into this
        /// object's OnPropertyChanged.
        /// </summary>
        protected Dictionary<string, PropertyToPropertyWatcher> PropertyToPropertyWatchers;
        /// <summary>
        /// One watcher per notifier name, each invoking this object's methods when a named external
        /// object raises a property change.
        /// </summary>
        protected Dictionary<string, PropertyToMethodWatcher> PropertyToMethodWatchers;
        /// <summary>
        /// Only the presence of a key is tested when a property is raised; the command sets
        /// themselves are not read there.
        /// </summary>
        protected Dictionary<string, HashSet<IRelayCommand>> PropertyToCommand;
        /// <summary>
        /// Keyed by source property name; each handler is called with this object as the sender.
        /// </summary>
        protected Dictionary<string, HashSet<PropertyToRemoteDelegate>> PropertyToRemote;
        /// <summary>
        /// Pushed by PushToDispose and popped in Dispose, so items are disposed in reverse order of
        /// registration.
        /// </summary>
        protected Stack<IDisposable> ToDispose;
        /// <summary>
        /// Forwarding links created by ForwardProperty, which Dispose disposes and then clears.
        /// </summary>
        protected List<ConnectProperty> ConnectedProperties;

        /// <summary>
        /// ConnectProperty uses this to decide whether a forwarded change can be raised at once or
        /// must be queued to the owning thread.
        /// </summary>
        public Dispatcher Dispatcher { get; private set; }

        /// <summary>
        /// Set to null in Dispose, so after disposal no earlier subscriber receives further
        /// notifications.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void CheckCommandDependencies(IRelayCommand cmd,
            [CallerMemberName] string callerMemberName = null)
        {
            // do nothing
        }

        /// <summary>
        /// Scans methods for CommandDependsOnAttribute and records the command named by each
        /// attribute against every property name that the attribute lists. For example, an
        /// attribute naming command SaveCommand and properties "Name" and "Path" puts that command
        /// under both keys. A later OnPropertyChanged("Name") then triggers a command requery. The
        /// decorated method must take an IRelayCommand-compatible first parameter, but it is only
        /// checked and is never invoked here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SetupCommandPropertyDependencies()
        {
            var members = GetMethodInfo();
            foreach (var method in members)
            {
                foreach (CommandDependsOnAttribute attr in
                    Attribute.GetCustomAttributes(method, typeof(CommandDependsOnAttribute)))
                {
                    // The command is read from the current property value, so that property must
                    // already hold its command when setup runs.
                    object command = null;
                    if (null ==
                        (command =
                                    GetType().GetProperty(attr.GetCommandPropertyName()).GetValue(this) as IRelayCommand
                        ))
                        throw new ArgumentException("Property " + attr.GetCommandPropertyName() +
                                                    " could not be found or is not a RelayCommand");
                    var ps = method.GetParameters();
                    if (0 == ps.Length)
                        throw new ArgumentException("Method " + method.Name +
                                                    " did not contain at least one argument for the command");
                    // IsAssignableFrom on the parameter type means the parameter must be
                    // IRelayCommand or a type that implements it.
                    if (!typeof(IRelayCommand).IsAssignableFrom(ps[0].ParameterType))
                        throw new InvalidCastException("The parameter " + ps[0].Name +
                                                       " was not assignable from IRelayCommand");
                    var strs = (string[])attr.GetProperties();
                    int i = 0;
                    for (i = 0; i < strs.Length; i++)
                    {
                        var str = strs[i];
                        SetCommandDependsOn((IRelayCommand)command, str);
                    }
                }
            }
        }

        /// <summary>
        /// Registers property-to-property links for DependsOnAttribute entries that name no
        /// notifier. For example, property Area marked as depending on "Width" yields
        /// PropertyToProperty["Width"] = {"Area"}. Raising Width then also raises Area. Attributes
        /// that carry a notifier name are left to the overload that takes a notifier name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SetupPropertyDependencies()
        {
            // Scans public and non-public instance properties so that private or protected
            // dependent properties are wired too.
            PropertyInfo[] properties = this.GetType().GetProperties(BindingFlags.Public
                                                                      | BindingFlags.NonPublic | BindingFlags.Instance
                                                                      | BindingFlags.FlattenHierarchy);
            for (int i = 0; i < properties.Length; i++)
            {
                foreach (DependsOnAttribute attr in Attribute.GetCustomAttributes(
                    properties[i], typeof(DependsOnAttribute)))
                {
                    if (string.IsNullOrEmpty(attr.GetNotifierName()))
                        SetPropDependsOn(properties[i].Name, attr.GetName());
                }
            }
        }

        /// <summary>
        /// Same scan as the parameterless overload, but it keeps only attributes whose notifier
        /// name matches and stores the links in that notifier's watcher instead of in this object's
        /// own map.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SetupPropertyDependencies(string notifierName)
        {
            // The dictionary indexer throws KeyNotFoundException if the watcher was not created
            // first, which is why SetupObjectNotifierDependencies adds the watcher before calling
            // this.
            var proptodep = PropertyToPropertyWatchers[notifierName];

            var properties = this.GetType().GetProperties(BindingFlags.Public
                                                                      | BindingFlags.NonPublic | BindingFlags.Instance
                                                                      | BindingFlags.FlattenHierarchy);
            for (int i = 0; i < properties.Length; i++)
            {
                var propinfo = properties[i];
                foreach (DependsOnAttribute attr in Attribute.GetCustomAttributes(propinfo, typeof(DependsOnAttribute)))
                {
                    if(attr.GetNotifierName() == notifierName)
                        proptodep.SetPropDependsOn(propinfo.Name, attr.GetName());
                }
            }
        }

        /// <summary>
        /// Maps each property named by a notifier-less DependsOnAttribute on a method to that
        /// method, so raising the property invokes the method on this object with no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SetupMethodDependencies()
        {
            var info = GetMethodInfo();
            foreach (var method in info)
            {
                foreach (DependsOnAttribute attr in
                    Attribute.GetCustomAttributes(method, typeof(DependsOnAttribute)))
                {
                    // Attributes tied to an external notifier are skipped here and handled by the
                    // overload that takes a notifier name.
                    if (!string.IsNullOrEmpty(attr.GetNotifierName()))
                        continue;
                    SetMethodDependsOn(attr.GetName(), method);
                }
            }
        }

        /// <summary>
        /// Registers methods whose DependsOnAttribute names this notifier in that notifier's method
        /// watcher, which invokes them when the external object raises the listed property.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SetupMethodDependencies(string notifierName)
        {
            var meth = PropertyToMethodWatchers[notifierName];
            foreach (var info in GetMethodInfo())
            {
                foreach (DependsOnAttribute attr in
                    Attribute.GetCustomAttributes(info, typeof(DependsOnAttribute)))
                {
                    if (attr.GetNotifierName() != notifierName)
                        continue;
                    meth.SetMethodDependsOn(attr.GetName(), info);
                }
            }
        }

        /// <summary>
        /// Creates both watchers for an external notifier and then fills them from attributes. The
        /// watchers must exist before the two scans, because the scans look them up by name.
        /// Dictionary.Add throws on a repeated notifierName, so each name can be set up only once
        /// until Dispose clears the maps.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SetupObjectNotifierDependencies(string notifierName, INotifyPropertyChanged notifierObject)
        {
            PropertyToMethodWatchers.Add(notifierName, new PropertyToMethodWatcher(notifierObject, this));
            // The property watcher calls this object's OnPropertyChanged, so a relayed name also
            // cascades through this object's own maps.
            PropertyToPropertyWatchers.Add(notifierName,
                new PropertyToPropertyWatcher(notifierObject, OnPropertyChanged));

            SetupMethodDependencies(notifierName);
            SetupPropertyDependencies(notifierName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void CheckDependsFrom(INotifyPropertyChanged notifier,
            [CallerMemberName] string propertyOrMethodName = null)
        {
            // do nothing
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void CheckForwardFrom(INotifyPropertyChanged notifier,
            [CallerMemberName] string propertyName = null)
        {
            // do nothing
        }

        /// <summary>
        /// For each property marked with ForwardsFromPropertyAttribute whose provider id matches,
        /// it reads the named notifier from the provider by reflection and forwards the attribute's
        /// source name to its destination name. The notifier is looked up by name on the provider's
        /// runtime type. It must be a public property whose current value implements
        /// INotifyPropertyChanged; otherwise setup throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SetupForwardsFromNotifierProvider(string notifierProviderId, object notifierProvider)
        {
            foreach (PropertyInfo propinfo in this.GetType().GetRuntimeProperties())
            {
                foreach (ForwardsFromPropertyAttribute attr in Attribute.GetCustomAttributes(
                    propinfo, typeof(ForwardsFromPropertyAttribute)))
                {
                    if (attr.GetNotifierProviderId() != notifierProviderId)
                        continue;
                    var type = notifierProvider.GetType();
                    var propInfo = type.GetProperty(attr.GetNotifierName());
                    if (propInfo == null)
                        throw new ArgumentException(
                            $"The notifier name {notifierProviderId}:{attr.GetNotifierName()}" +
                            $" could not be found in class {type.FullName}");
                    // The notifier value is captured at setup time, so replacing the provider's
                    // property later does not move the forwarding link.
                    var notifier = propInfo.GetValue(notifierProvider) as INotifyPropertyChanged;
                    if (notifier == null)
                        throw new InvalidCastException("The item is not a valid INotifyPropertyChanged");
                    ForwardProperty(notifier, attr.GetSrc(), attr.GetDst());
                }
            }
        }

        /// <summary>
        /// For each UpdateRemoteOnAttribute on a method, it registers a handler that invokes that
        /// method with no arguments on the sender whenever any listed source property is raised.
        /// Because OnPropertyChanged passes this object as the sender, the method runs on this
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SetupUpdateRemotes()
        {
            var meths = GetMethodInfo();

            foreach (var meth in meths)
            {
                foreach (Attribute attr in
                    Attribute.GetCustomAttributes(meth, typeof(UpdateRemoteOnAttribute)))
                {
                    UpdateRemoteProperty(sender =>
                    {
                        // Invoking with an empty argument array requires the method to be
                        // parameterless; otherwise reflection throws when the source property is
                        // raised.
                        meth.Invoke(sender, Array.Empty<object>());
                    }, (attr as UpdateRemoteOnAttribute).GetSrcs());
                }
            }
        }

        /// <summary>
        /// Adds dst as a dependent of each src, creating the set on first use; the HashSet ignores
        /// a repeated pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SetPropDependsOn(string dst, params string[] srcs)
        {
            foreach (var i in srcs)
            {
                if (false == PropertyToProperty.ContainsKey(i))
                {
                    PropertyToProperty.Add(i, new HashSet<string>());
                }

                PropertyToProperty[i].Add(dst);
            }
        }

        /// <summary>
        /// Adds the method under the property key; registering the same method twice for one
        /// property has no extra effect because of the HashSet.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SetMethodDependsOn(string propertyName, MethodInfo methodInfo)
        {
            if (false == PropertyToMethod.ContainsKey(propertyName))
            {
                PropertyToMethod.Add(propertyName, new HashSet<MethodInfo>());
            }

            PropertyToMethod[propertyName].Add(methodInfo);
        }


        /// <summary>
        /// Adds the command under each source name; only the key's presence later decides whether a
        /// requery is requested.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SetCommandDependsOn(IRelayCommand dst, params string[] srcs)
        {
            foreach (var src in srcs)
            {
                if (false == PropertyToCommand.ContainsKey(src))
                {
                    PropertyToCommand.Add(src, new HashSet<IRelayCommand>());
                }

                PropertyToCommand[src].Add(dst);
            }
        }

        /// <summary>
        /// The forwarding link stays active until Dispose disposes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ForwardProperty(INotifyPropertyChanged prop,
            string src,
            string dst)
        {
            ConnectedProperties.Add(new ConnectProperty(prop, src, this, dst));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void CheckForwardProperty(INotifyPropertyChanged prop,
            string src,
            [CallerMemberName] string dst = null)
        {
            // do nothing
        }

        /// <summary>
        /// Wraps the caller's handler in a new delegate and files it under each source name. The
        /// wrapper is built per call, so calling again with the same handler adds a further entry
        /// that also runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void UpdateRemoteProperty(RemotePropertyUpdaterHandler handler, params string[] srcs)
        {
            foreach (var i in srcs)
            {
                if (!PropertyToRemote.ContainsKey(i))
                {
                    PropertyToRemote.Add(i, new HashSet<PropertyToRemoteDelegate>());
                }

                PropertyToRemote[i].Add(sender => handler(sender));
            }
        }

        /// <summary>
        /// Returns its argument unchanged so creation and registration can be written as one
        /// expression.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected T PushToDispose<T>(T d) where T : IDisposable
        {
            ToDispose.Push(d);
            return d;
        }

        /// <summary>
        /// Tears down in a set order: pushed disposables in reverse order, then forwarding links,
        /// then both watcher kinds, then the maps and event subscribers. The object can still call
        /// OnPropertyChanged afterwards, but only the empty maps remain.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Dispose()
        {
            while (ToDispose.Count > 0)
            {
                ToDispose.Pop().Dispose();
            }

            ToDispose.Clear();
            foreach (var prop in ConnectedProperties)
            {
                prop.Dispose();
            }

            ConnectedProperties.Clear();
            foreach (var watcher in PropertyToMethodWatchers.Values)
            {
                watcher.Dispose();
            }

            PropertyToMethodWatchers.Clear();
            foreach (var watcher in PropertyToPropertyWatchers.Values)
            {
                watcher.Dispose();
            }

            PropertyToPropertyWatchers.Clear();
            PropertyToProperty.Clear();
            PropertyToMethod.Clear();
            PropertyToCommand.Clear();
            PropertyToRemote.Clear();
            PropertyChanged = null;
        }

        /// <summary>
        /// The loop body runs once because of the final break. It raises PropertyChanged for the
        /// name and then raises each dependent property, each of which fully cascades before the
        /// next one starts. It then invokes dependent methods, requests one command requery however
        /// many commands are keyed, and calls remote handlers. For example, with Width leading to
        /// Area and method M depending on Area, raising Width yields PropertyChanged(Width),
        /// PropertyChanged(Area), M, and then Width's own methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            while (true)
            {
                if (true)
                {
                    // Copying the event to a local keeps the null check and the invocation on the
                    // same delegate even if subscribers change in between.
                    var handle = PropertyChanged;
                    if (null != handle)
                        handle(this, new PropertyChangedEventArgs(propertyName));
                }

                if (PropertyToProperty.ContainsKey(propertyName))
                {
                    foreach (var i in PropertyToProperty[propertyName])
                    {
                        OnPropertyChanged(i);
                    }
                }

                if (PropertyToMethod.ContainsKey(propertyName))
                {
                    foreach (var mets in PropertyToMethod[propertyName])
                    {
                        mets.Invoke(this, Array.Empty<object>());
                    }
                }

                if (PropertyToCommand.ContainsKey(propertyName))
                {
                    // This asks WPF to re-evaluate CanExecute on all commands, not only on those
                    // registered for this property.
                    CommandManager.InvalidateRequerySuggested();
                }

                if (PropertyToRemote.ContainsKey(propertyName))
                {
                    foreach (var see in PropertyToRemote[propertyName])
                    {
                        see(this);
                    }
                }

                break;
            }
        }

        /// <summary>
        /// Collects methods declared by each type from the runtime type up to System.Object,
        /// including non-public and static ones and property accessors, so the attribute scans see
        /// methods at every derived level.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        List<MethodInfo> GetMethodInfo()
        {
            var t = GetType();
            var methodInfos = new List<MethodInfo>();

            while (null != t)
            {
                // The base class is skipped, so its own protected helpers are never scanned for
                // attributes. Each derived level adds only the methods it declares itself, so a
                // method shows up once.
                if (typeof(TunaObservableObject) != t)
                {
                    methodInfos.AddRange(t.GetTypeInfo().DeclaredMethods);
                }

                t = t.BaseType;
            }

            return methodInfos;
        }

        /// <summary>
        /// Holds a map from an external notifier's property names to methods of metObject, and
        /// invokes them when that notifier raises the matching property.
        /// </summary>
        protected class PropertyToMethodWatcher : IDisposable
        {
            protected Dictionary<string, HashSet<MethodInfo>> PropertyToMethod;
            INotifyPropertyChanged srcNotifier;
            Object metObject;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public PropertyToMethodWatcher(INotifyPropertyChanged source, object methodObject)
            {
                this.PropertyToMethod = new Dictionary<string, HashSet<MethodInfo>>();
                // Subscribing in the constructor means the watcher is live as soon as it exists;
                // Dispose removes the subscription.
                source.PropertyChanged += OnSourcePropertyChanged;
                srcNotifier = source;
                metObject = methodObject;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void OnSourcePropertyChanged(object sender, PropertyChangedEventArgs args)
            {
                if (PropertyToMethod.ContainsKey(args.PropertyName))
                {
                    foreach (var method in PropertyToMethod[args.PropertyName])
                    {
                        // Methods are called with no arguments on metObject, which is the owning
                        // observable object when created by SetupObjectNotifierDependencies.
                        method.Invoke(metObject, Array.Empty<object>());
                    }
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void SetMethodDependsOn(string propertyName, MethodInfo methodInfo)
            {
                if (!PropertyToMethod.ContainsKey(propertyName))
                {
                    PropertyToMethod.Add(propertyName, new HashSet<MethodInfo>());
                }

                PropertyToMethod[propertyName].Add(methodInfo);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void Dispose()
            {
                srcNotifier.PropertyChanged -= OnSourcePropertyChanged;
            }

            /// <summary>
            /// Returns true only when the given notifier is the same instance this watcher listens
            /// to and a method with the given name is registered for the source property. Methods
            /// are matched by name alone, so any overload with that name counts.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool CheckForwardProperty(INotifyPropertyChanged notifier,
                string sourcePropertyName,
                string methodName)
            {
                if (notifier != srcNotifier)
                    return false;

                if (!PropertyToMethod.ContainsKey(sourcePropertyName))
                    return false;

                bool b = false;
                foreach (var method in PropertyToMethod[sourcePropertyName])
                {
                    if (method.Name == methodName)
                    {
                        b = true;
                        break;
                    }
                }

                return b;
            }
        }

        /// <summary>
        /// Maps an external notifier's property names to dependent names and passes each dependent
        /// name to the onChanged callback when the source property is raised.
        /// </summary>
        protected class PropertyToPropertyWatcher : IDisposable
        {
            protected Dictionary<string, HashSet<string>> PropertyToProperty;
            INotifyPropertyChanged srcNotifier;
            Action<string> onChanged;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public PropertyToPropertyWatcher(INotifyPropertyChanged source, Action<string> dest)
            {
                this.PropertyToProperty = new Dictionary<string, HashSet<string>>();
                this.onChanged = dest;
                source.PropertyChanged += OnSourcePropertyChanged;
                srcNotifier = source;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void OnSourcePropertyChanged(object sender, PropertyChangedEventArgs args)
            {
                if (PropertyToProperty.ContainsKey(args.PropertyName))
                {
                    foreach (var property in PropertyToProperty[args.PropertyName])
                    {
                        // When created by SetupObjectNotifierDependencies this is the owner's
                        // OnPropertyChanged, so the dependent name is raised on the owner and
                        // cascades there.
                        onChanged(property);
                    }
                }
            }

            /// <summary>
            /// Same rules as the owner's SetPropDependsOn: sets are created on first use and
            /// repeated pairs are ignored.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void SetPropDependsOn(string dst, params string[] srcs)
            {
                foreach (var src in srcs)
                {
                    if (!PropertyToProperty.ContainsKey(src))
                    {
                        PropertyToProperty.Add(src, new HashSet<string>());
                    }

                    PropertyToProperty[src].Add(dst);
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public virtual void Dispose()
            {
                srcNotifier.PropertyChanged -= OnSourcePropertyChanged;
            }
        }

        protected partial class ConnectProperty : IDisposable
        {
            /// <summary>
            /// Links a source property on one notifier to a destination property name on target;
            /// Dispose removes its handler from the notifier.
            /// </summary>
            private INotifyPropertyChanged notifier;
            private string sourceName;
            private string destinationName;
            private TunaObservableObject target;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool DoesConnect(INotifyPropertyChanged prop, string srcname, string dstname)
            {
                // Matches on the same notifier instance and on exact source and destination names.
                return prop == notifier && srcname == sourceName && dstname == destinationName;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void OnPropertyChanged(object sender, PropertyChangedEventArgs args)
            {
                // Changes to other properties of the notifier are ignored.
                if (args.PropertyName != sourceName)
                    return;

                // If the change arrives on a thread other than the target's dispatcher thread,
                // raising the destination is queued with BeginInvoke and runs later without
                // blocking the caller; on the owning thread it is raised at once.
                if (!target.Dispatcher.CheckAccess())
                {
                    target.Dispatcher.BeginInvoke(new Action(RaiseDestinationChanged), Array.Empty<object>());
                }
                else
                {
                    target.OnPropertyChanged(destinationName);
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Dispose()
            {
                notifier.PropertyChanged -= OnPropertyChanged;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void RaiseDestinationChanged()
            {
                target.OnPropertyChanged(destinationName);
            }
        }

        /// <summary>
        /// Turns a command's CanExecuteChanged into a property change named dstname on target, so
        /// the target's event and dependency maps run whenever the command's executable state
        /// changes.
        /// </summary>
        protected class ConnectCommand : IDisposable
        {
            private IRelayCommand command;
            private string destinationName;
            private TunaObservableObject target;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ConnectCommand(IRelayCommand cmd, TunaObservableObject t, string dstname)
            {
                command = cmd;
                // The handler stays attached until Dispose, which holds the command reference for
                // this purpose.
                cmd.CanExecuteChanged += OnCanExecuteChanged;

                target = t;
                destinationName = dstname;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void OnCanExecuteChanged(object sender, EventArgs args)
            {
                target.OnPropertyChanged(destinationName);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Dispose()
            {
                command.CanExecuteChanged -= OnCanExecuteChanged;
            }
        }

        /// <summary>
        /// The stored form of a remote handler; UpdateRemoteProperty wraps each
        /// RemotePropertyUpdaterHandler in one of these.
        /// </summary>
        protected delegate void PropertyToRemoteDelegate(object sender);

        /// <summary>
        /// The form that callers pass to UpdateRemoteProperty; it receives the object whose
        /// property was raised.
        /// </summary>
        protected delegate void RemotePropertyUpdaterHandler(object sender);
    }
}

// The remote resource tree that the web services expose (parts 399 and 234 derive their resources from
// BaseResource and BaseResourceTree; no part holds them). A path is "child/rest": a tree hands the rest of the
// path to the child that its first segment names.
using System;

namespace Cognex.Remoting
{
    public interface IRemoteResource
    {
        string Name { get; }

        IRemoteResource Parent { get; set; }

        object Get(string path);

        void Put(string path, object value);

        object Post(string path, object[] args);

        void Listen(string path);

        void Unlisten(string path);

        /// <summary>The child that the path's first segment names (null when there is none); newPath is the rest.</summary>
        IRemoteResource GetChild(string path, out string newPath);
    }

    /// <summary>A resource without children: the verbs it does not override are not supported.</summary>
    public abstract class BaseResource : IRemoteResource
    {
        public string Name { get; set; }

        public IRemoteResource Parent { get; set; }

        public virtual object Get(string path) => throw this.NotSupported("GET", path);

        public virtual void Put(string path, object value) => throw this.NotSupported("PUT", path);

        public virtual object Post(string path, object[] args) => throw this.NotSupported("POST", path);

        public virtual void Listen(string path) => throw this.NotSupported("LISTEN", path);

        public virtual void Unlisten(string path) => throw this.NotSupported("UNLISTEN", path);

        public virtual IRemoteResource GetChild(string path, out string newPath)
        {
            newPath = path;
            return null;
        }

        /// <summary>The names from the root down to this resource, joined by '/' (empty names left out).</summary>
        public string FullPath
        {
            get
            {
                var names = new System.Collections.Generic.List<string>();
                for (IRemoteResource r = this; r != null; r = r.Parent)
                    if (!string.IsNullOrEmpty(r.Name)) names.Insert(0, r.Name);
                return string.Join("/", names);
            }
        }

        /// <summary>Raised for each notification this resource or one below it sends; the root's is what a server forwards to its clients.</summary>
        public event EventHandler<NotifyEventArgs> Notify;

        /// <summary>Raises Notify here and passes the notification up to the parent, so that it reaches the root.</summary>
        protected void SendNotifyEvent(NotifyEventArgs e)
        {
            for (IRemoteResource r = this; r != null; r = r.Parent)
                (r as BaseResource)?.Notify?.Invoke(this, e);
        }

        protected Exception NotSupported(string verb, string path)
        {
            return new NotSupportedException(verb + " is not supported by the resource '" + this.Name + "' (path '" + path + "').");
        }
    }

    /// <summary>A resource whose children are made on demand from the first segment of a path.</summary>
    public abstract class BaseResourceTree : BaseResource
    {
        protected abstract IRemoteResource CreateChildResource(string path);

        public override IRemoteResource GetChild(string path, out string newPath)
        {
            string trimmed = (path ?? string.Empty).Trim('/');
            int slash = trimmed.IndexOf('/');
            string name = slash < 0 ? trimmed : trimmed.Substring(0, slash);
            newPath = slash < 0 ? string.Empty : trimmed.Substring(slash + 1);
            return name.Length == 0 ? null : this.CreateChildResource(name);
        }

        public override object Get(string path) => this.Child(path, "GET", out string rest).Get(rest);

        public override void Put(string path, object value) => this.Child(path, "PUT", out string rest).Put(rest, value);

        public override object Post(string path, object[] args) => this.Child(path, "POST", out string rest).Post(rest, args);

        public override void Listen(string path) => this.Child(path, "LISTEN", out string rest).Listen(rest);

        public override void Unlisten(string path) => this.Child(path, "UNLISTEN", out string rest).Unlisten(rest);

        private IRemoteResource Child(string path, string verb, out string rest)
        {
            IRemoteResource child = this.GetChild(path, out rest);
            if (child == null)
                throw this.NotSupported(verb, path);
            return child;
        }
    }

    /// <summary>A notification a resource sends: the event's path, its data and a flag the sender sets (true for the
    /// runtime mode's events, false for tag changes), carried as given.</summary>
    public class NotifyEventArgs : EventArgs
    {
        public NotifyEventArgs(string path, object data, bool flag)
        {
            this.Path = path;
            this.Data = data;
            this.Flag = flag;
        }

        public string Path { get; }

        public object Data { get; }

        public bool Flag { get; }
    }
}

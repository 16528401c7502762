// The remote resource that answers the verbs by reflection (parts 234 and 399 derive their resources from it; no
// part holds it): GET and PUT read and write the public property that the path names, POST calls the public method
// that it names with the arguments given; any other path goes to the children, as in BaseResourceTree.
using System;
using System.Linq;
using System.Reflection;

namespace Cognex.Remoting
{
    public abstract class ReflectionResource : BaseResourceTree
    {
        protected ReflectionResource()
        {
        }

        protected ReflectionResource(IRemoteResource parent, string name)
        {
            this.Parent = parent;
            this.Name = name;
        }

        public override object Get(string path)
        {
            PropertyInfo property = this.Property(path);
            return property != null && property.CanRead ? property.GetValue(this) : base.Get(path);
        }

        public override void Put(string path, object value)
        {
            PropertyInfo property = this.Property(path);
            if (property != null && property.CanWrite)
                property.SetValue(this, value);
            else
                base.Put(path, value);
        }

        public override object Post(string path, object[] args)
        {
            int count = args == null ? 0 : args.Length;
            MethodInfo method = this.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(m => !m.IsSpecialName && m.DeclaringType != typeof(object) && typeof(IRemoteResource).GetMethod(m.Name) == null
                                     && m.GetParameters().Length == count
                                     && string.Equals(m.Name, path, StringComparison.OrdinalIgnoreCase));
            return method != null ? method.Invoke(this, args) : base.Post(path, args);
        }

        /// <summary>A resource without children of its own; a tree of them overrides this.</summary>
        protected override IRemoteResource CreateChildResource(string path) => null;

        private PropertyInfo Property(string path)
        {
            return string.IsNullOrEmpty(path) ? null : this.GetType().GetProperty(path, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
        }
    }
}

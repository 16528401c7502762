using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls.DataProviders
{
    public abstract class ApplicationComponentNameWrapper<T> where T : ApplicationComponentNameWrapper<T>
    {
        protected ApplicationComponentNameWrapper(string componentName)
        {
            _componentRef.Address = "reference://" + componentName;
        }

        public override string ToString()
        {
            // An unconnected or handle-less wrapper yields an empty string, so it equals "" under
            // Equals.
            return _componentRef.IsConnected && _componentRef.Source.Handle != null ? _componentRef.Source.Handle.ShortName : string.Empty;
        }

        protected bool Equals(T other)
        {
            return Equals(_componentRef.Source, other._componentRef.Source);
        }

        public override int GetHashCode()
        {
            return _componentRef.Source == null ? 0 : _componentRef.Source.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // A string argument is compared by name only, so a wrapper can equal its own short
            // name.
            var name = obj as string;
            if (name != null)
                return name == ToString();

            var t = obj as T;
            return t != null && Equals(t);
        }

        internal readonly Reference<IApplicationComponent> _componentRef = new Reference<IApplicationComponent>((Cognex.Designer.Core.Internal.IRegister)null);
    }
}

// The base class and the interface of PropertyWrapper (this part). The base is
// this part's DesignerProperty<T> (built, as the wrapper is, from an owner and a SimplePropertyDescriptor<T>); the
// interface is what an editor asks of a wrapped property: whether it is available, that it is shown, that it is clicked.

namespace PropertyWrapperContracts
{
    internal class PropertyWrapperBase<T> : global::Designer.Properties.DesignerProperty<T>
    {
        public PropertyWrapperBase()
        {
        }

        public PropertyWrapperBase(object owner, Cognex.Designer.InSight.Multicam.SimplePropertyDescriptor<T> options)
            : base(owner, options)
        {
        }

        /// <summary>The property's current value.</summary>
        protected T CurrentValue() => GetValue();
    }
}

namespace PropertyWrapperContracts
{
    internal interface IPropertyWrapperCallbacks
    {
        /// <summary>Whether the property is available now.</summary>
        bool IsAvailable();

        /// <summary>The property is shown.</summary>
        void Show();

        /// <summary>The property is clicked.</summary>
        void Click();
    }
}

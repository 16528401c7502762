// PropertyWrapper (this part) names its base class and its interface by the names the obfuscator gave them. The base is
// this part's DesignerProperty<T> (built, as the wrapper is, from an owner and a SimplePropertyDescriptor<T>); the
// interface is what an editor asks of a wrapped property: whether it is available, that it is shown, that it is clicked.

namespace PropertyWrapperBase
{
    internal class FsmwlBM4RWIpSkREJw<T> : global::Designer.Properties.DesignerProperty<T>
    {
        public FsmwlBM4RWIpSkREJw()
        {
        }

        public FsmwlBM4RWIpSkREJw(object owner, Cognex.Designer.InSight.Multicam.SimplePropertyDescriptor<T> options)
            : base(owner, options)
        {
        }

        /// <summary>The property's current value.</summary>
        protected T U5mXpvhb3W() => GetValue();
    }
}

namespace PropertyWrapperCallbacks
{
    internal interface Wuw8gXDf3c3YiPPlwN
    {
        /// <summary>Whether the property is available now.</summary>
        bool Lc3MGYiPPl();

        /// <summary>The property is shown.</summary>
        void UN1MRgTCkH();

        /// <summary>The property is clicked.</summary>
        void xm5MYXV2WM();
    }
}

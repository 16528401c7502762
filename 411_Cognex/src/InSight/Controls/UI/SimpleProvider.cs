using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Automation;
using System.Windows.Automation.Provider;

namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// Base of the UI Automation providers: answers the properties set once with
    /// <see cref="SetStaticProperty"/>, the name from <see cref="GetName"/>, and the host provider of
    /// the window from <see cref="GetWindowHandle"/>.
    /// </summary>
    [ComVisible(true)]
    public abstract class BaseSimpleProvider : IRawElementProviderSimple
    {
        private readonly Dictionary<int, object> mStaticProperties = new Dictionary<int, object>();

        public virtual ProviderOptions ProviderOptions
        {
            get { return ProviderOptions.ServerSideProvider; }
        }

        public virtual IRawElementProviderSimple HostRawElementProvider
        {
            get
            {
                IntPtr handle = GetWindowHandle();
                return handle == IntPtr.Zero ? null : AutomationInteropProvider.HostProviderFromHandle(handle);
            }
        }

        public virtual object GetPatternProvider(int patternId)
        {
            return null;
        }

        public virtual object GetPropertyValue(int propertyId)
        {
            if (propertyId == AutomationElementIdentifiers.NameProperty.Id)
            {
                string name = GetName();
                if (name != null)
                {
                    return name;
                }
            }

            object value;
            return mStaticProperties.TryGetValue(propertyId, out value) ? value : null;
        }

        /// <summary>
        /// The element's name; null answers the name set as a static property, if any.
        /// </summary>
        protected virtual string GetName()
        {
            return null;
        }

        /// <summary>
        /// The window that hosts the element, or IntPtr.Zero for an element without its own window.
        /// </summary>
        protected virtual IntPtr GetWindowHandle()
        {
            return IntPtr.Zero;
        }

        protected void SetStaticProperty(int propertyId, object value)
        {
            mStaticProperties[propertyId] = value;
        }
    }
}

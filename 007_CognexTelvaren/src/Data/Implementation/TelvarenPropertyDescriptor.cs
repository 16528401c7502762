using System;
using System.ComponentModel;
using Cognex.Telvaren.Data.Implementation;

namespace Cognex.Telvaren.Data.Implementation
{
    /// <summary>
    /// This class extends the PropertyDescriptor class
    /// to add a new method to retrieve the dynamic value of 
    /// a property
    /// </summary>
    public abstract class TelvarenPropertyDescriptor : PropertyDescriptor
    {
        public abstract ITelvarenDynamicValue GetDynamicValue(object component);

        protected TelvarenPropertyDescriptor(string name) : base(name, new Attribute[] { })
        {
        }

        public override int GetHashCode()
        {
            return this.Name.GetHashCode();
        }
    }

    /// <summary>
    /// This property descriptor is used by components
    /// who can hold gettable/settable properties and 
    /// who need to send notifications when those properties
    /// change.  This object is extended to provide a method
    /// to obtain a ITelvarenDynamicValue reference to that property.
    /// </summary>
    public abstract class TelvarenPropertyDescriptor<T> : TelvarenPropertyDescriptor
    {
        protected TelvarenPropertyDescriptor(string name) : base(name)
        {
        }

        public override System.Type PropertyType
        {
            get { return typeof (T); }
        }
    }
}

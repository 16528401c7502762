using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.Telvaren.Serialization.Implementation
{
    /// <summary>
    /// A TELVAREN object creator that creates managed TELVAREN objects.
    /// </summary>
    public class TelvarenObjectElementCreator : ITelvarenElementCreator
    {
        private object _topElement;

		/// <summary>
		/// Gets the top element which has been created in a <see cref="TelvarenObjectElementCreator"/> object.
		/// </summary>
		public object TopElement
        {
            get 
            { 
                return _topElement; 
            }
        }

		/// <summary>
		/// Gets the element on the top of the stack.
		/// </summary>
		public object CurrentElement
        {
            get
            {
                if (_elementStack.Count > 0)
                {
                    return _elementStack.Peek();
                }
                return null;
            }
        }

        private static readonly Type[] _emptyTypes = new Type[0];

		/// <summary>
		/// Creates an element by instantiating an object for the class name
		/// specified.
		/// </summary>
		/// <param name="className">Name of the class.</param>
		/// <returns>
		/// The TELVAREN object created, or null if the an object could not be
		/// instantiated from the specified class.
		/// </returns>
		public virtual object CreateElement(string className)
        {
            // Type.GetType with a bare name finds only types in the calling assembly or mscorlib.
            // Other types need an assembly-qualified name.
            Type tp = Type.GetType(className);
            if (tp != null && IsElementType(tp))
            {
                try
                {
                    object o = Activator.CreateInstance(tp);
                    // The object is returned only if it could be attached to the current element,
                    // or if there is no current element, in which case it is returned as a root
                    // element without a parent.
                    if (_elementStack.Count == 0 || AddChildElement(o))
                    {
                        return o;
                    }

                    IDisposable disposable = o as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
                catch (Exception e)
                {
                    TelvarenTrace.TraceError("Unable to create " + className + ": "
                                        + e.Message);
                }
            }
            return null;
        }

		private static bool IsElementType(Type tp)
		{
			return typeof(Control).IsAssignableFrom(tp) ||
			       typeof(ITelvarenComponent).IsAssignableFrom(tp);
		}

		/// <summary>
		/// Adds an element as a child to the top of the element stack.
		/// </summary>
		/// <param name="newElement">Element to add to parent</param>
		/// <returns>
		/// true if the element was added; 
		/// otherwise false.
		/// </returns>
		public virtual bool AddChildElement(object newElement)
        {
            object parentElement = CurrentElement;

            // Controls go only under controls and components only under components. A mixed
            // pairing is rejected.
            if (newElement is Control && parentElement is Control)
            {
                (parentElement as Control).Controls.Add((Control)newElement);
                return true;
            }
            else if (newElement is ITelvarenComponent && parentElement is ITelvarenComponent)
            {
                (parentElement as ITelvarenComponent).Components.Add((ITelvarenComponent)newElement);
                return true;
            }
            else
            {
                return false;
            }
        }

		private readonly Stack<Object> _elementStack = new Stack<Object>();

		/// <summary>
		/// Creates a new TELVAREN Element and pushes it to the stack.
		/// </summary>
		/// <param name="className">The class name of the element to create.</param>
		/// <returns>false if the element couldn't be created; otherwise true.</returns>
		public bool StartElement(string className)
        {
			object theNewElement = CreateElement(className);

            if (theNewElement == null)
            {
                return false;
            }
            // Only the first element that is created successfully becomes the top element. Later
            // calls leave it unchanged.
            if (_topElement == null)
            {
                _topElement = theNewElement;
            }
            _elementStack.Push(theNewElement);
            return true;
        }

		/// <summary>
		/// Pops the current element off the stack.
		/// </summary>
		public virtual void EndElement()
        {
			// Must be paired with a successful StartElement. Popping an empty stack throws.
			_elementStack.Pop();
        }

		/// <summary>
		/// Sets the attribute of current element to the value specified.
		/// </summary>
		/// <param name="attributeName">The name of the element's attribute to set.</param>
		/// <param name="value">The value to which to set the attribute.</param>
		/// <returns>
		/// true if the attribute was set; 
		/// otherwise false if the attribute could not be set
		/// </returns>
		public virtual bool SetAttribute(string attributeName, object value)
		{
			object currElem = CurrentElement;

			if (currElem == null)
			{
				return false;
			}

			Type elemType = currElem.GetType();
			// Looks up only public properties, with names matched case-sensitively.
			PropertyInfo propInfo = elemType.GetProperty(attributeName);
            if (propInfo == null)
            {
                return false;
            }

            try
            {
                // Converts with the invariant culture, so "1.5" parses the same way whatever the
                // device locale is. Conversion errors and setter errors both return false.
                if (propInfo.PropertyType.IsEnum && value is string)
                    value = Enum.Parse(propInfo.PropertyType, (string)value);
                else
                    value = Convert.ChangeType(value, propInfo.PropertyType
                                                        , System.Globalization.CultureInfo.InvariantCulture);

                propInfo.SetValue(currElem, value, null);

                return true;
            }
            catch
            {
                return false;
            }
        }

    }
}

/**
///
/// TelvarenElementCreator supports translation of TELVAREN UI elements from xml to runtime objects
/// 
/// This translator assumes that the xml document structure defines the visual hierarchy of 
/// the user interface.
///
/// TelvarenObjectElementCreator supports creation of runtime objects.
/// 
**/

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
    /// Element creator
    /// </summary>
    public class TelvarenObjectElementCreator : ITelvarenElementCreator
    {
        #region Member

        static private Type[] _emptyTypes = new Type[0];


        /// <summary>
        /// Holds the first element that started successfully. It is set once and never cleared, so
        /// TopElement still returns the root after the outermost EndElement has emptied the stack.
        /// </summary>
        private object _topElement;
        /// <summary>
        /// Elements that were started and not yet ended; the top is the parent that AddChildElement
        /// attaches new elements to.
        /// </summary>
        private readonly Stack<object> _elementStack = new Stack<object>();

        #endregion


        #region Public Methods

        public object TopElement
        {
            get
            {
                return _topElement;
            }
        }

        public object CurrentElement
        {
            get
            {
                // Returns null when no element is open, which makes AddChildElement and
                // SetAttribute return false.
                if (_elementStack.Count > 0)
                    return _elementStack.Peek();

                return null;
            }
        }

        /// <summary>
        /// Type.GetType only resolves names it can find, so types outside this assembly and
        /// mscorlib need assembly-qualified names. An unknown name returns null without tracing,
        /// and a non-element type is traced and rejected.
        /// </summary>
        public virtual object CreateElement(string className)
        {
            Type type = Type.GetType(className);

            if (type != null && !IsElementType(type))
            {
                TelvarenTrace.TraceError("Unable to create " + className + ": not a UI element type");
                return null;
            }

            if (type != null)
                try
                {
                    object element = Activator.CreateInstance(type);

                    // The very first element has no parent. Any later element must attach to the
                    // current element; if it cannot, the instance is disposed and null is returned
                    // so no unattached object is left behind.
                    if (_elementStack.Count == 0 || AddChildElement(element))
                        return element;

                    IDisposable disposable = element as IDisposable;
                    if (disposable != null)
                        disposable.Dispose();
                }
                catch (Exception ex)
                {
                    // Covers failures in the type's constructor as well as exceptions thrown while
                    // adding the element to its parent.
                    TelvarenTrace.TraceError("Unable to create " + className + ": " + ex.Message);
                }

            return null;
        }

        private static bool IsElementType(Type type)
        {
            return typeof(Control).IsAssignableFrom(type) || typeof(ITelvarenComponent).IsAssignableFrom(type);
        }

        /// <summary>
        /// Only links elements of the same kind. A Control goes into the parent's Controls and a
        /// component into the parent's Components. A Control under a component, or the reverse,
        /// returns false.
        /// </summary>
        public virtual bool AddChildElement(object newElement)
        {
            object currentElement = CurrentElement;

            if (newElement is Control && currentElement is Control)
            {
                ((Control)currentElement).Controls.Add((Control)newElement);
                return true;
            }
            if (newElement is ITelvarenComponent && currentElement is ITelvarenComponent)
            {
                ((ICollection<ITelvarenComponent>) ((ITelvarenComponent) currentElement).Components).Add((ITelvarenComponent) newElement);
                return true;
            }
            return false;
        }

        /// <summary>
        /// CreateElement has already attached the new element to the current parent. Only after
        /// that is it pushed, which makes it the parent for the elements nested inside it.
        /// </summary>
        public bool StartElement(string className)
        {
            object currentElement = CreateElement(className);

            if (currentElement == null)
                return false;

            if (_topElement == null)
                _topElement = currentElement;

            _elementStack.Push(currentElement);

            return true;
        }

        /// <summary>
        /// End the current element
        /// </summary>
        public virtual void EndElement()
        {
            // Must be matched to one successful StartElement. A failed start pushes nothing, so
            // ending it would pop the parent instead, and popping an empty stack throws
            // InvalidOperationException.
            _elementStack.Pop();
        }

        /// <summary>
        /// Set the attribute on the current element.
        /// </summary>
        public virtual bool SetAttribute(string attributeName, object value)
        {
            object currentElement = CurrentElement;

            if (currentElement == null)
                return false;

            // Looks up a public instance property by its exact name; if there is none, the
            // attribute is ignored and false is returned.
            PropertyInfo property = currentElement.GetType().GetProperty(attributeName);

            if (property == null)
                return false;

            try
            {
                // Enum properties take member names from XML text, for example "Fill" for a
                // DockStyle. Other values are converted with the invariant culture, so "1.5"
                // becomes 1.5 whatever the machine's locale.
                if (property.PropertyType.IsEnum && value is string)
                    value = Enum.Parse(property.PropertyType, (string)value);
                else
                    value = Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture);

                property.SetValue(currentElement, value, null);

                return true;
            }
            catch
            {
                // ignore errors when we try to set element attributes in an XML document...
            }
            return false;
        }

        #endregion


    }
}

/*
 * Holds one integer setting so a property grid can show and edit it, answering each
 * ICustomProperty query from fields fixed at construction. Only the value and the read-only flag
 * can change afterwards, and each raises its matching event only when the new value differs from
 * the stored one. The editor named by EditorType receives this object itself as its option. The
 * property has no children and no parent, and Parent, Path and ChildProperty throw
 * NotSupportedException.
 */
using System;
using System.ComponentModel;

using Cognex.Designer.Core;
using Cognex.InSight;
using Cognex.Designer.InSight.Multicam.Device;

namespace Cognex.Designer.InSight.Multicam.Device
{
    public class BankSelectionProperty : ICustomProperty
    {
        object iOwner;
        string iCategory;
        string iName;
        string iDisplayName;
        string iDescription;
        InSightDevice iInSightDevice;
        bool iReadOnly = false;
        int iOrder;
        int iIndex;

        /// <summary>
        /// The current value, seeded from the constructor's val and replaced only through
        /// ICustomProperty.Value.
        /// </summary>
        int iVal;

        /// <summary>
        /// ReadOnly starts false and Index stays 0, because this constructor sets neither field.
        /// </summary>
        public BankSelectionProperty(object owner, string category, string name, string displayName, string description, int order, 
            InSightDevice inSightDevice, int val)
        {
            iOwner = owner;
            iCategory = category;
            iName = name;
            iDisplayName = displayName;
            iDescription = description;
            iInSightDevice = inSightDevice;

            iVal = val;

            iOrder = order;
        }

        #region ICustomProperty Members

        public bool ReadOnly
        {
            get { return iReadOnly; }

            set
            {
                // Assigning the current flag again returns here, so subscribers are notified only
                // on a real change.
                if (iReadOnly == value)
                {
                    return;
                }

                iReadOnly = value;

                // The handler is copied to a local first, so an unsubscribe on another thread
                // between the null check and the call cannot make the call hit null.
                EventHandler e = ReadOnlyChanged;
                if (e != null)
                {
                    e(this, EventArgs.Empty);
                }
            }
        }

        public int Index
        {
            get { return iIndex; }
            private set { iIndex = value; }
        }

        CategoryInfo ICustomProperty.CategoryInfo => ((ICustomProperty)this).Category;
        public event EventHandler EditorOptionsChanged;

        string ICustomProperty.Category
        {
            get { return iCategory; }
        }

        ICustomProperty[] ICustomProperty.ChildProperties
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Handlers passed to add are dropped, so subscribing here has no effect and nothing is
        /// ever called.
        /// </summary>
        public event EventHandler ChildPropertiesChanged
        {
            add { }
            remove { }
        }

        ICustomProperty ICustomProperty.ChildProperty(string name)
        {
            throw new NotSupportedException();
        }

        string ICustomProperty.Description
        {
            get { return iDescription; }
        }

        object ICustomProperty.DevelopmentModeValue
        {
            get { return true; }
        }

        string ICustomProperty.DisplayName
        {
            get { return iDisplayName; }
        }

        object[] ICustomProperty.EditorOptions
        {
            // The editor gets this property instance as its single option, which gives it access
            // to the value and events.
            get { return (new object[] {this}); }
        }

        string ICustomProperty.EditorType
        {
            get { return "Cognex.Designer.PropertyGridControl.PeekPropertyEditor"; }
        }

        bool ICustomProperty.IsBindable
        {
            get { return false; }
        }

        bool ICustomProperty.IsEditable
        {
            get { return true; }
        }

        bool ICustomProperty.IsExpandable
        {
            get { return false; }
        }

        bool ICustomProperty.IsReadOnly
        {
            get { return iReadOnly; }
        }

        string ICustomProperty.Name
        {
            get { return iName; }
        }

        int ICustomProperty.Order
        {
            get { return iOrder; }
        }

        object ICustomProperty.Owner
        {
            get { return iOwner; }
        }

        ICustomProperty ICustomProperty.Parent
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        string ICustomProperty.Path
        {
            get { throw new NotSupportedException(); }
        }

        Type ICustomProperty.Type
        {
            // Reports int, which matches the unboxing cast that the Value setter performs.
            get { return typeof(int); }
        }

        object ICustomProperty.Value
        {
            get { return iVal; }

            set
            {
                // The cast throws InvalidCastException for a boxed value that is not an int, and
                // NullReferenceException for null. For example, with iVal at 3, setting 3 returns
                // silently, while setting 4 stores 4 and raises ValueChanged.
                if (iVal == (int)value)
                {
                    return;
                }

                iVal = (int)value;

                EventHandler e = ValueChanged;
                if (e != null)
                {
                    e(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler ValueChanged;

        public event EventHandler DisplayNameChanged;

        public event EventHandler ReadOnlyChanged;

        #endregion
    }
}

/*
 * Stores a named value with a fixed default, an optional design-time value and a mutable local
 * value. Its mode chooses which of these GetValue returns. In local mode, writes pass through an
 * optional validation callback and then an optional change-applied callback. In any other mode,
 * writes are stored silently. Switching mode always runs the change-applied callback so the owner
 * can react.
 */
using System;

namespace Cognex.Designer.Core.ObjectModel
{
    public partial class NotifyProperty
    {
        /// <summary>
        /// These callbacks may be null; each use checks for null first.
        /// </summary>
        private readonly NotificationObject.ChangeApplied mChangeApplied;
        private readonly Type mDataType;
        private readonly object mDefaultValue;
        private readonly object mDesignValue;
        private readonly string mName;
        private readonly NotificationObject.ValidateChange mValidationCallback;
        
        private object mLocalValue;
        /// <summary>
        /// A new property starts in local mode, so validation applies to writes until SetToDesign
        /// is called.
        /// </summary>
        private Mode mMode = Mode.Local;
		
        /// <summary>
        /// This chains to the four-argument constructor for name, type and values, then stores the
        /// two callbacks.
        /// </summary>
        public NotifyProperty(
            string name,
            Type dataType,
            object defaultValue,
            object designValue,
            NotificationObject.ValidateChange validationCallback,
            NotificationObject.ChangeApplied changeAppliedCallback) : this(name, dataType, defaultValue, designValue)
        {
            mValidationCallback = validationCallback;
            mChangeApplied = changeAppliedCallback;
        }
        
        public Type DataType
        {
            get { return mDataType; }
        }

        public string Name
        {
            get { return mName; }
        }
		
        internal object Value
        {
            get { return GetValue(); }
        }

        internal object LocalValue
        {
            get { return mLocalValue; }
            private set { mLocalValue = value; }
        }

        internal object DefaultValue
        {
            get { return mDefaultValue; }
        }

        internal object DesignValue
        {
            get { return mDesignValue; }
        }
		
        internal void SetLocal(object value)
        {
            // Outside local mode, the value is saved for later, with no validation and no
            // callback.
            if (mMode != Mode.Local)
            {
                LocalValue = value;
                return;
            }
            if (mValidationCallback != null && !mValidationCallback(value))
            {
                return;
            }
            LocalValue = value;
            if (mChangeApplied != null)
            {
                mChangeApplied();
            }
        }

        internal void SetToLocal()
        {
            mMode = Mode.Local;
            if (mChangeApplied != null)
            {
                mChangeApplied();
            }
        }
        
        internal void SetToDesign()
        {
            mMode = Mode.DesignMode;
            if (mChangeApplied == null)
            {
                return;
            }
            mChangeApplied();
        }
		
        /// <summary>
        /// A null local value falls back to the default: with default 5 and local null, GetValue
        /// returns 5, so null cannot be stored as a distinct value.
        /// </summary>
        protected object GetValue()
        {
            if (mMode != Mode.DesignMode)
            {
                // Default mode always yields the default value, whatever the local value is.
                if (mMode != Mode.Local)
                {
                    return mDefaultValue;
                }
                if (mLocalValue != null)
                {
                    return mLocalValue;
                }
                return mDefaultValue;
            }
            else
            {
                if (mDesignValue == null)
                {
                    return mDefaultValue;
                }
                return mDesignValue;
            }
        }
		
        protected enum Mode
        {
            Default,
            Local,
            DesignMode
        }
    }
}

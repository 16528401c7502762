/*
 * A tool-like collection of tool block terminals that also owns data bindings and forwards name,
 * user data and the Running and Ran events to an internal CogToolBaseImpl. By default Run does
 * nothing, no records are created and the run status reports Accept. When a change carrying any of
 * the low three state flag bits arrives, bindings that no longer resolve to a contained terminal
 * are pruned before the change is passed on. A parent tool block can be set once through
 * SetNewParent. Deserialization restores the bindings and FailOnInvalidDataBinding, setting the
 * flag to false for streams that lack it.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.ToolBlock
{
    [Serializable]
    [CogToolOwnsTerminals]
    public class CogToolBlockTerminalCollection : CogTrackingCollection<CogToolBlockTerminal>, ICogTool, IDeserializationCallback
    {
        /// <summary>
        /// State flag raised when FailOnInvalidDataBinding changes; its bit lies outside the 0x7
        /// mask OnChanged uses, so it never triggers binding pruning.
        /// </summary>
        public const long SfFailOnInvalidDataBinding = 0x10L;
        /// <summary>
        /// Next free state flag bit, just above SfFailOnInvalidDataBinding, for derived classes.
        /// </summary>
        protected const long SfNextSf = 0x20L;
        /// <summary>
        /// Backs Name, UserData and the Running and Ran events, and is disposed and notified of
        /// deserialization along with this collection.
        /// </summary>
        private CogToolBaseImpl internalToolImpl;

        /// <summary>
        /// Not serialized, so it is null on a deserialized instance until SetNewParent is called.
        /// </summary>
        [NonSerialized]
        private CogToolBlock mParent;

        [CogSerializationDataBinding]
        private CogDataBindingsCollection _DataBindings;

        private bool mDisposed;

        /// <summary>
        /// Not serialized, so it starts false on every deserialized instance and lets
        /// OnDeserialization do its work once.
        /// </summary>
        [NonSerialized]
        private bool mDeserialized;

        [DefaultValue(true)]
        public bool FailOnInvalidDataBinding
        {
            get { return _FailOnInvalidDataBinding; }
            set
            {
                // An equal value returns early, so no change event fires.
                if (_FailOnInvalidDataBinding == value)
                {
                    return;
                }

                _FailOnInvalidDataBinding = value;
                OnChanged(SfFailOnInvalidDataBinding);
            }
        }

        public CogToolBlock Parent
        {
            get
            {
                return this.mParent;
            }
        }

        /// <summary>
        /// Once a non-null parent is set, any later call throws, even with the same parent, so the
        /// parent cannot be reassigned.
        /// </summary>
        internal void SetNewParent(CogToolBlock parent)
        {
            if (this.mParent != null)
            {
                throw new Exception("Allready has a parent");
            }
            this.mParent = parent;
        }

        /// <summary>
        /// New instances start at true, matching the DefaultValue attribute.
        /// </summary>
        private bool _FailOnInvalidDataBinding = true;
        /// <summary>
        /// Fixed status returned by RunStatus unless a derived class overrides it.
        /// </summary>
        private CogRunStatus runStatus = new CogRunStatus(
            CogToolResultConstants.Accept,
            "This Tool doesn't do anything.",
            0, 0, null);

        public CogToolBlockTerminalCollection()
        {
            internalToolImpl = new CogToolBaseImpl();
            _DataBindings = new CogDataBindingsCollection(this);
        }

        /// <summary>
        /// Copying is not supported; this constructor always throws.
        /// </summary>
        public CogToolBlockTerminalCollection(CogToolBlockTerminalCollection other)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// A stream with no _FailOnInvalidDataBinding entry leaves the flag false instead of the
        /// true that new instances get.
        /// </summary>
        private CogToolBlockTerminalCollection(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (this._DataBindings == null) _DataBindings = new CogDataBindingsCollection(this);
            bool bFOIDB = false;
            // Scans the serialized entries by name and stops at the first match.
            SerializationInfoEnumerator iter = info.GetEnumerator();
            while (iter.MoveNext())
            {
                if (iter.Name.Equals("_FailOnInvalidDataBinding"))
                {
                    bFOIDB = true;
                    break;
                }
            }
            if (!bFOIDB)
            {
                this._FailOnInvalidDataBinding = false;
            }
        }

        public string[] GetFormattedTerminalStrings(string pathRoot)
        {
            // One string per terminal in InnerList order; an empty collection yields an empty
            // array.
            string[] pStrings = new string[this.Count];
            int i = 0;
            foreach (CogToolBlockTerminal t in this.InnerList)
            {
                // Example: a terminal named Score with ID X, whose cleaned type name is
                // System.Double, and pathRoot "Inputs." give
                // |Score|Inputs.Item["X"].Value.(System.Double).
                pStrings[i] = "|" + t.Name + "|" + pathRoot + "Item[\"" + t.ID + "\"].Value." +
                    "(" + CogTypeResolveUtils.RemoveStrongNameDetails(t.ValueType.FullName) + ")";
                ++i;
            }
            return pStrings;
        }

        public string[] GetFormattedTerminalStrings()
        {
            return GetFormattedTerminalStrings("");
        }

        protected override void OnChanged(CogChangedEventArgs eventArgs)
        {
            // Only changes with any of the bits 0x1, 0x2 or 0x4 set cause stale bindings to be
            // pruned.
            if ((eventArgs.StateFlags & 0x7L) > 0)
            {
                if (this.DataBindings == null) return;
                // Bindings are gathered first and removed afterwards, since removing them while
                // enumerating DataBindings could break the enumeration.
                List<CogDataBinding> bindingsToRemove = new List<CogDataBinding>();
                foreach (CogDataBinding binding in this.DataBindings)
                {
                    string terminalID = CogToolBlockTerminalUtil.GetToolBlockTerminalIDFromDataBinding(string.Empty, binding);
                    // A binding is dropped when no terminal ID can be read from it, or when the ID
                    // names no terminal in this collection.
                    if (terminalID == null) bindingsToRemove.Add(binding);
                    else if (!this.Contains(terminalID)) bindingsToRemove.Add(binding);
                }
                foreach (CogDataBinding binding in bindingsToRemove)
                {
                    this.DataBindings.Remove(binding);
                }
            }
            // The base notification runs after pruning, so listeners already see the cleaned
            // bindings.
            base.OnChanged(eventArgs);
        }

        #region Base Tool Implementation

        public event EventHandler Running
        {
            // Subscriptions go straight to the internal implementation, which is what raises these
            // events.
            add { ((CogToolBase)this.internalToolImpl).Running += value; }
            remove { ((CogToolBase)this.internalToolImpl).Running -= value; }
        }

        public event EventHandler Ran
        {
            add { ((CogToolBase)this.internalToolImpl).Ran += value; }
            remove { ((CogToolBase)this.internalToolImpl).Ran -= value; }
        }

        public CogDictionary UserData
        {
            get { return ((CogToolBase)this.internalToolImpl).UserData; }
        }

        /// <summary>
        /// Returns no record by default; derived classes may override.
        /// </summary>
        public virtual ICogRecord CreateCurrentRecord() { return (null); }
        public virtual ICogRecord CreateLastRunRecord() { return (null); }
        public virtual void Run() { }

        public string Name
        {
            get { return ((CogToolBase)this.internalToolImpl).Name; }
            set { ((CogToolBase)this.internalToolImpl).Name = value; }
        }

        public virtual ICogRunStatus RunStatus
        {
            get { return this.runStatus; }
        }

        public virtual CogDataBindingsCollection DataBindings
        {
            get { return _DataBindings; }
        }

        public System.ComponentModel.ISite Site
        {
            // There is no component site: reading gives null and setting always throws.
            get { return null; }
            set { throw new NotSupportedException(); }
        }

        public event EventHandler Disposed;

        /// <summary>
        /// Called from Dispose(true) before the internal implementation is disposed, so subscribers
        /// are notified while it is still usable.
        /// </summary>
        protected void OnDisposed()
        {
            if (this.Disposed != null)
            {
                this.Disposed(this, EventArgs.Empty);
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls are ignored.
            if (this.mDisposed) return;

            // Disposed is raised and the internal implementation disposed only when disposing is
            // true, but the collection is marked disposed in either case.
            if (disposing)
            {
                OnDisposed();
                this.internalToolImpl.Dispose();
            }
            this.mDisposed = true;
        }

        public override void OnDeserialization(object sender)
        {
            // Called multiple times during Un-Serialization.  Only let it
            // get through the first time.
            if (this.mDeserialized == true) return;
            this.mDeserialized = true;

            // Make sure all serializable information is initialized.
            if (this.internalToolImpl != null) this.internalToolImpl.OnDeserialization(sender);
            // Runs after the internal implementation is notified, and like it only on the first
            // call.
            base.OnDeserialization(sender);
        }

        #endregion
    }
}

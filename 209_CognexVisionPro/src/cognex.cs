/*
 * Keeps the data bindings attached to one parent object, and makes sure each binding targets that
 * parent and that a destination path is bound at most once. Add and the public Replace both pass
 * into a private Replace. That method validates the arguments, builds a new CogDataBinding using
 * the collection's SyncOnInitialize value and puts it into List. The insert and replace hooks then
 * validate it again, link it back to the collection and copy the OptimizeIneffectiveChanges flag
 * onto it. Removal, clearing and replacement unlink and dispose the outgoing binding. A field
 * attribute at the end tags members with exactly one serialization option.
 */
namespace Cognex.VisionPro
{
    #region Using directives

    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;

    using System;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Drawing.Drawing2D;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    #endregion

    [Serializable,
        DesignerSerializerAttribute(typeof(CogDataBindingsCodeDomSerializer),
        typeof(CodeDomSerializer))]
    public class CogDataBindingsCollection :
        CogSerializableCollectionBase, IDeserializationCallback
    {
        #region Parent
        /// <summary>The object for which this collection is a property of.</summary>
        /// <remarks>
        /// <para>The <see cref="Parent"/> value is used as the <see cref="CogDataBinding.Destination" />
        /// of bindings created by the collection's <see cref="Add"/>, and also as an assertion
        /// by the <see cref="Add"/> method.  All bindings in a collection have
        /// the same <see cref="CogDataBinding.Destination"/>.</para>
        ///
        /// <para>
        /// The <see cref="Parent" /> does <em>not</em> have to implement ICogExternalVisual.
        /// </para>
        /// </remarks>
        public object Parent
        {
            get
            {
                return this.Parent_;
            }
        }
        #endregion

        #region Sf
        /// <summary>
        /// Sf values are bit flags handed to OnChanged to say which property changed; Sf0 shares
        /// the value 0x4 with SfOptimizeIneffectiveChanges.
        /// </summary>
        private const long Sf0 = 0x4;
        public const long SfOptimizeIneffectiveChanges = 0x4;
        public const long SfSyncOnInitialize = 0x8;
        /// <summary>
        /// 0x10 is the bit after SfSyncOnInitialize's 0x8, left for types derived from this
        /// collection to number their own flags from.
        /// </summary>
        protected const long SfNextSf = 0x10;
        #endregion

        /// <summary>
        /// Set only by the constructors; every binding accepted by ValidateNewItem must have this
        /// exact object, compared by reference, as its Destination. It is null in a collection made
        /// by Clone.
        /// </summary>
        internal object Parent_;

        #region Flags

        /// <summary>
        /// Copied onto each binding when it is inserted, replaced or deserialized; the property
        /// setter itself only stores the value and raises OnChanged.
        /// </summary>
        private bool _OptimizeIneffectiveChanges = true;
        /// <summary>
        /// Read only when the private Replace creates a binding, where it is passed to the
        /// CogDataBinding constructor.
        /// </summary>
        private bool _SyncOnInitialize = true;

        #region OptimizeIneffectiveChanges
        /// <summary>Enables data-binding ineffective change optimization</summary>
        /// <remarks>The collection's <see cref="OptimizeIneffectiveChanges"/> property indicates whether
        /// the ineffective change optimization is enabled for data-bindings in this collection.</remarks>
        /// <seealso cref="CogDataBinding.OptimizeIneffectiveChanges"/>
        public bool OptimizeIneffectiveChanges
        {
            get
            {
                return this._OptimizeIneffectiveChanges;
            }

            set
            {
                this._OptimizeIneffectiveChanges = value;
                this.OnChanged(CogDataBindingsCollection.SfOptimizeIneffectiveChanges);
            }
        }
        #endregion

        #region SyncOnInitialize
        /// <summary>
        /// Enables synchronization of all data-bindings this Collection contains upon being intialized
        /// </summary>
        /// <remarks>
        /// <para>The collection's <see cref="SyncOnInitialize"/> property indicates whether
        /// the if the mappings the data-bindings contains are synchronized once they are initialized.</para>
        ///
        /// <para>Data-Bindings are intialized upon being added to the data-bindings collection</para>
        ///
        /// <para>Data-Bindings will initialize after deserialization).</para>
        /// </remarks>
        /// <seealso cref="CogDataBinding.SyncOnInitialize"/>
        public bool SyncOnInitialize
        {
            get
            {
                return this._SyncOnInitialize;
            }
            set
            {
                this._SyncOnInitialize = value;
                this.OnChanged(CogDataBindingsCollection.SfSyncOnInitialize);
            }
        }

        #endregion

        #endregion

        #region Construction
        public CogDataBindingsCollection(object parent)
        {
            this.Parent_ = parent;
        }

        public CogDataBindingsCollection(object parent, CogDataBindingsCollection other) : this(parent, other, false) { }

        /// <summary>
        /// Copies each binding of other as a new CogDataBinding with the same paths and source,
        /// appending straight to InnerList rather than through List as the private Replace does.
        /// </summary>
        public CogDataBindingsCollection(object parent, CogDataBindingsCollection other, bool historicalMode)
        {

            this.Parent_ = parent;

            for (int z = 0; z < other.InnerList.Count; z++)
            {
                CogDataBinding binding = null;
                CogDataBinding z_binding = (CogDataBinding)other.InnerList[z];
                // In historical mode each copy keeps its own Destination, even when it differs
                // from the new parent.
                if (historicalMode)
                {
                    binding = new CogDataBinding(z_binding.Destination, z_binding.DestinationPath, z_binding.Source, z_binding.SourcePath);
                }
                else
                {
                    // A null parent, as Clone passes, keeps each copy's original Destination; a
                    // non-null parent retargets every copy to it.
                    binding = new CogDataBinding(parent ?? z_binding.Destination, z_binding.DestinationPath, z_binding.Source, z_binding.SourcePath);
                }
                // Links the copy back to this collection, as the insert hook does for added
                // bindings.
                binding.Container_ = this;
                this.InnerList.Add(binding);

            }
        }

        #endregion

        #region Serialization
        protected CogDataBindingsCollection(
            SerializationInfo info,
            StreamingContext context
            ) : base(info, context) { }

        #endregion

        #region Clone
        /// <summary>
        /// The clone has a null Parent_, but its bindings keep their Destinations because of the
        /// null-coalescing branch in the copy constructor.
        /// </summary>
        protected override object Clone()
        {
            return new CogDataBindingsCollection(null, this);
        }
        #endregion

        #region Methods

        #region Add

        /// <summary>
        /// Passing no old binding makes the private Replace append; it throws ApplicationException
        /// if destinationPath is already bound, so Add never overwrites.
        /// </summary>
        public CogDataBinding Add(string destinationPath, object source, string sourcePath)
        {
            return this.Replace(null, destinationPath, source, sourcePath);
        }
        #endregion

        #region Replace
        public CogDataBinding Replace(
            string destinationPath,
            object source,
            string sourcePath)
        {
            // Looks up the existing binding by path so the private Replace can swap it in place;
            // the duplicate-path check there passes because the old and new paths match.
            if (this.Contains(destinationPath))
            {
                return this.Replace(
                    this[destinationPath],
                    destinationPath, source, sourcePath);
            }
            else
            {
                throw new ArgumentException(
                    "Binding not found; cannot replace", "oldBinding");
            }
        }
        #endregion



        #region IndexOf
        public int IndexOf(CogDataBinding value)
        {
            return InnerList.IndexOf(value);
        }
        /// <summary>
        /// Linear search by exact, case-sensitive string equality. It returns the first match, or
        /// -1, which Contains and the string indexer rely on.
        /// </summary>
        public int IndexOf(string destinationPath)
        {
            for (int z = 0; z < InnerList.Count; z++)
            {
                CogDataBinding binding = (CogDataBinding)InnerList[z];
                if (binding.DestinationPath == destinationPath)
                    return z;
            }
            return -1;
        }
        #endregion

        #region Contains
        public bool Contains(CogDataBinding item)
        {
            return InnerList.Contains(item);
        }
        public bool Contains(string destinationPath)
        {
            return IndexOf(destinationPath) >= 0;
        }
        #endregion

        #region Remove
        /// <summary>
        /// A binding that is not in the list is ignored rather than reported.
        /// </summary>
        public void Remove(CogDataBinding value)
        {
            int index = this.IndexOf(value);
            if (index >= 0)
            {
                this.RemoveAt(index);
            }
        }
        /// <summary>
        /// An unknown path is ignored rather than reported.
        /// </summary>
        public void Remove(string path)
        {
            int index = this.IndexOf(path);
            if (index >= 0)
            {
                this.RemoveAt(index);
            }
        }
        #endregion

        #region Indexer
        public CogDataBinding this[int index]
        {
            get
            {
                return (CogDataBinding)InnerList[index];
            }
            set
            {
                // Checked before reading this[index], so a bad index gives this message rather
                // than the list's own exception.
                if (index < 0 || index >= Count)
                    throw new ArgumentOutOfRangeException("index", index, "Invalid DataBinding index");

                CogDataBinding oldValue = this[index];
                // The hook validates the new value and disposes the old one before the slot is
                // overwritten; if validation throws, the list is left unchanged.
                this.OnReplacingItem(index, oldValue, value);
                InnerList[index] = value;
                this.OnReplacedItem(index, oldValue, value);
            }
        }
        public CogDataBinding this[string destinationPath]
        {
            get
            {
                // Returns null rather than throwing when no binding has this path.
                int i = IndexOf(destinationPath);
                if (i < 0)
                    return null;
                else
                    return ((CogDataBinding)InnerList[i]);
            }
        }
        #endregion

        #region OnInsertingItem
        protected override void OnInsertingItem(int index, object value)
        {
            CogDataBinding newDataBinding = (CogDataBinding)value;
            // -1 means no slot is being replaced, so any existing binding with the same
            // DestinationPath counts as a conflict.
            this.ValidateNewItem(newDataBinding, -1 /* not inserting */);

            newDataBinding.Container_ = this;
            // Each inserted binding takes the collection's current flag, overriding whatever value
            // it carried.
            newDataBinding.OptimizeIneffectiveChanges =
                this._OptimizeIneffectiveChanges;

            base.OnInsertingItem(index, value);
        }
        #endregion

        #region OnRemovingItem
        protected override void OnRemovingItem(int index, object value)
        {
            CogDataBinding oldDataBinding = (CogDataBinding)value;
            // Unlinked before disposal, so the disposed binding no longer refers to this
            // collection.
            oldDataBinding.Container_ = null;
            oldDataBinding.Dispose();
            base.OnRemovingItem(index, value);
        }
        #endregion

        #region OnClearing
        protected override void OnClearing()
        {
            // The loop only unlinks and disposes bindings and removes nothing, so Count stays
            // fixed while it runs.
            for (int i = 0; i < this.Count; ++i)
            {
                CogDataBinding binding = this[i];
                binding.Container_ = null;
                binding.Dispose();
            }

            base.OnClearing();
        }
        #endregion

        #region OnReplacingItem
        protected override void OnReplacingItem(
            int index, object oldValue, object newValue)
        {
            CogDataBinding newDataBinding = (CogDataBinding)newValue;
            // Passing index lets the new binding reuse the path of the one it replaces. The check
            // runs before the old binding is disposed, so a rejected replacement leaves the old
            // binding intact.
            this.ValidateNewItem(newDataBinding, index);
            newDataBinding.OptimizeIneffectiveChanges =
                this._OptimizeIneffectiveChanges;

            CogDataBinding oldDataBinding = (CogDataBinding)oldValue;
            oldDataBinding.Container_ = null;
            oldDataBinding.Dispose();

            // Linked only after the old binding has been released.
            newDataBinding.Container_ = this;

            base.OnReplacingItem(index, oldValue, newValue);
        }
        #endregion

        #region ValidateNewItem
        private void ValidateNewItem(
            CogDataBinding binding,
            int replacedIndex)
        {
            if (binding == null)
                throw new ArgumentNullException("binding");
            // This is a reference comparison, so an equal but distinct object still fails; a
            // collection with a null Parent_ accepts only bindings whose Destination is null.
            if (binding.Destination != this.Parent_)
                throw new ArgumentException(
                    "The binding must have the same Destination as the Parent of this collection.",
                    "binding");
            // Example: with paths A and B at indexes 0 and 1, replacing index 1 with a B binding
            // passes, while replacing index 0 with a B binding, or inserting one, throws.
            int index = this.IndexOf(binding.DestinationPath);
            if (index != -1 && index != replacedIndex)
                throw new ArgumentException(
                    "A data binding with this path already exists.");
        }
        #endregion

        #region Private


        #region Replace
        private CogDataBinding Replace(
            CogDataBinding oldBinding,
            string destinationPath,
            object source,
            string sourcePath)
        {
            #region Validate old binding
            // A non-null oldBinding must already be in this collection, by list equality.
            if ((oldBinding != null) && !Contains(oldBinding))
            {
                throw new ArgumentException("Binding not found; cannot replace", "oldBinding");
            }
            #endregion

            #region Validate destination
            if ((destinationPath == null) || (destinationPath == ""))
            {
                throw new ArgumentNullException("destinationPath");
            }
            #endregion

            #region Validate source
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            if ((sourcePath == null) || (sourcePath == ""))
            {
                throw new ArgumentNullException("dataMember");
            }
            #endregion

            #region Validate destination
            // A path that is already bound is allowed only when it is the path of the binding
            // being replaced, so this method cannot move a binding onto another existing path.
            if (this.Contains(destinationPath))
            {
                if (oldBinding == null || oldBinding.DestinationPath != destinationPath)
                {
                    throw new ApplicationException("This input is already bound.");
                }
            }
            #endregion

            // Create a new binding to represent the new destination and source
            CogDataBinding newBinding = new CogDataBinding(
                this.Parent_, destinationPath, source, sourcePath, this._SyncOnInitialize);

            //set up parent container link
            newBinding.Container_ = this;

            // A null oldBinding appends; otherwise the new binding takes the old one's slot and
            // keeps its position in the list.
            if (oldBinding == null)
            {
                List.Add(newBinding);
            }
            else
            {
                this.List[List.IndexOf(oldBinding)] = newBinding;
            }
            return newBinding;
        }
        #endregion

        #endregion

        #region IDeserializationCallback
        /// <summary>
        /// Reapplies the collection's OptimizeIneffectiveChanges to every binding once
        /// deserialization completes; SyncOnInitialize is not reapplied here.
        /// </summary>
        public void OnDeserialization(Object sender)
        {
            foreach (CogDataBinding dataBinding in this.List)
                dataBinding.OptimizeIneffectiveChanges =
                    this._OptimizeIneffectiveChanges;
        }
        #endregion

        #endregion
    }

    /// <summary>
    /// Restricted to fields; each tagged field carries a single option value in OptionBit.
    /// </summary>
    [AttributeUsage(System.AttributeTargets.Field)]
    public class CogSerializationOptionsAttribute : System.Attribute
    {
        public readonly CogSerializationOptionsConstants OptionBit;

        public CogSerializationOptionsAttribute(
            CogSerializationOptionsConstants optionBit)
        {
            // Only the six listed constants pass and any other value throws, so OptionBit is
            // assigned only after this check succeeds.
            switch (optionBit)
            {
                case (CogSerializationOptionsConstants.Results):
                case (CogSerializationOptionsConstants.InputImages):
                case (CogSerializationOptionsConstants.OutputImages):
                case (CogSerializationOptionsConstants.ExcludeDataBindings):
                case (CogSerializationOptionsConstants.ToolBlockTerminalImages):
                case (CogSerializationOptionsConstants.Never):
                    break;
                default:
                    throw new ArgumentException(
                        "The CogSerializationOptions attribute must be initialized with one and only one " +
                        "member (excluding All and Minimum) of the CogSerializationOptionsConstants enumeration.");
            }
            this.OptionBit = optionBit;
        }
    }
}

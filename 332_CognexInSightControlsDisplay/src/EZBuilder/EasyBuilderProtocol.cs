using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Internal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.EZBuilder {
    /// <summary>
    /// Represents a Easy Builder protocol (Allen Bradley, Modbus, etc.).
    /// </summary>
    public abstract class EasyBuilderProtocol : EasyBuilderSnippet {
        private readonly Guid mGuid;
        private const string DisplayOrderKey = "EasyBuilderProtocol.DisplayOrder";

        /// <summary>
        /// Initializes an instance with the specified <see cref="EasyBuilderSystem"/> and <see cref="SolmetorCellRange"/>.
        /// </summary>
        public EasyBuilderProtocol(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid)
            : base(easyBuilderSystem, cellRange) {
            mGuid = guid;
        }

        /// <summary>
        /// Returns a Guid that identifies the protocol configured in the snippet;
        /// </summary>
        public Guid Guid {
            get { return mGuid; }
        }

        /// <summary>
        /// Gets and sets the display order.
        /// </summary>
        internal int DisplayOrder {
            get {
                try {
                    SolmetorCellTag tag = mEasyBuilderSystem.GetCellTag(CellRange.Location);
                    if (tag == null) return -1;
                    // The tag value is boxed, so "as int?" yields null for a missing key or a
                    // value of another type, and both read as -1.
                    int? order = tag[DisplayOrderKey] as int?;
                    return (order == null) ? -1 : (int)order;
                }
                catch(Exception) {
                    return -1;
                }
            }
            set {
                try {
                    // ExtractCellTag is used here rather than GetCellTag, and the result is
                    // written back with SendCellTag below.
                    SolmetorCellTag tag = mEasyBuilderSystem.ExtractCellTag(CellRange.Location);
                    int? order = tag[DisplayOrderKey] as int?;
                    // A missing order counts as -1, so assigning -1 to an untagged protocol sends
                    // nothing; only a real change is sent.
                    if ((order ?? -1).Equals(value) == false) {
                        tag[DisplayOrderKey] = value;
                        mEasyBuilderSystem.SendCellTag(tag);
                    }
                }
                catch(Exception) {
                }
            }
        }

        private EasyBuilderProtocolMgr mManager;

        /// <summary>
        /// Returns the browse name for this protocol. Used within filter dialog.
        /// </summary>
        public abstract string BrowseName {
            get;
        }

        /// <summary>
        /// Returns the unique display name for this protocol. Used within left pane of dialog.
        /// </summary>
        public abstract string DisplayName {
            get;
        }

        /// <summary>
        /// Returns the <see cref="EasyBuilderProtocolMgr"/> responsible for this protocol.
        /// </summary>
        public EasyBuilderProtocolMgr Manager {
            get {
                // The manager is looked up once and cached; a null result is not cached, so the
                // search repeats until a manager claims this Guid.
                if (mManager == null) {
                    // The first manager whose IsSupportedProtocol accepts the Guid wins, so
                    // manager order decides ties.
                    foreach (EasyBuilderProtocolMgr mgr in mEasyBuilderSystem.UnfilteredProtocolMgrs) {
                        if (mgr.IsSupportedProtocol(Guid)) {
                            mManager = mgr;
                            break;
                        }
                    }
                }
                return mManager;
            }
        }

        /// <summary>
        /// Returns the associated controls to be displayed within the property grid's "Children" section.
        /// </summary>
        public abstract List<Control> GetEditControls();

        private static FormatInputOutputBufferDataType[] GetDefaultTypesFrom(FormatInputOutputBufferDataType[] types,
                bool supportsByteSwapping) {
            // Copying into a HashSet drops duplicate types, and the order of the returned array is
            // not guaranteed to match the input.
            HashSet<FormatInputOutputBufferDataType> newTypes =
                new HashSet<FormatInputOutputBufferDataType>(types);

            if (supportsByteSwapping == false) {
                // Protocols without byte swapping must never be offered the byte-swapped string
                // type.
                newTypes.Remove(FormatInputOutputBufferDataType.ByteSwappedString);
            }

            return newTypes.ToArray();
        }

        /// <summary>
        /// Returns the default input types with or without support for byte swapping. Mainly used by the 
        /// <see cref="EasyBuilderProtocolMgr.SupportedInputDataTypes"/> method.
        /// </summary>
        protected static FormatInputOutputBufferDataType[] GetDefaultInputTypes(bool supportsByteSwapping) {
            return GetDefaultTypesFrom(FormatInputBufferController.DefaultSupportedDataTypes, supportsByteSwapping);
        }

        /// <summary>
        /// Returns the default output types with or without support for byte swapping. Mainly used by the 
        /// <see cref="EasyBuilderProtocolMgr.SupportedOutputDataTypes"/> method.
        /// </summary>
        protected static FormatInputOutputBufferDataType[] GetDefaultOutputTypes(bool supportsByteSwapping) {
            return GetDefaultTypesFrom(FormatOutputBufferController.DefaultSupportedDataTypes, supportsByteSwapping);
        }

        /// <summary>
        /// Allows child protocols to save their settings when the file is saved.
        /// </summary>
        public virtual void Save(Hashtable props) {
        }

        /// <summary>
        /// Allows protocols to perform initializations before any snippets or settings are restored.
        /// </summary>
        public virtual void Initialize() {
        }

        /// <summary>
        /// Allows protocols to restore previous (saved) settings.
        /// </summary>
        public virtual void Restore(Hashtable props) {
        }

        /// <summary>
        /// This method is called when the <see cref="EasyBuilderSystem" /> needs to refresh the snippet's
        /// representation (insertion, deletion) of symbolic tags found within the formatting and tracking cells.
        /// </summary>
        /// <param name="forceUpdate">True to force the update, false if only if there are changes to globally scoped 
        /// symbols.<br/>
        /// To prevent an infinite loops, a host should pass false to this parameter if calling this method.</param>
        public virtual void UpdateSymbolicTags(bool forceUpdate) {
        }

        /// <summary>
        /// Does nothing by default; a derived protocol fills the table with its inputs.
        /// </summary>
        public virtual void GetInputs(Hashtable table) {
        }

        /// <summary>
        /// Resets the byte order of every buffer to false (low byte and low word first).
        /// </summary>
        protected void InitializeByteSwap(params IFormatIOBuffer[] buffers) {
            InitializeByteSwap(false, buffers);
        }

        /// <summary>
        /// Forces both HighByteFirst and HighWordFirst of each buffer to the given value. Results
        /// are refreshed only if at least one flag changed, and nothing happens if the system is
        /// already gone.
        /// </summary>
        protected void InitializeByteSwap(bool defaultByteSwapValue, params IFormatIOBuffer[] buffers) {
            if (mEasyBuilderSystem != null) {
                bool saveChanges = false;

                foreach (IFormatIOBuffer buffer in buffers) {
                    if (buffer.HighByteFirst != defaultByteSwapValue) {
                        buffer.HighByteFirst = defaultByteSwapValue;
                        saveChanges = true;
                    }

                    if (buffer.HighWordFirst != defaultByteSwapValue) {
                        buffer.HighWordFirst = defaultByteSwapValue;
                        saveChanges = true;
                    }
                }

                if (saveChanges) {
                    mEasyBuilderSystem.UpdateResults();
                }
            }
        }
    }
}

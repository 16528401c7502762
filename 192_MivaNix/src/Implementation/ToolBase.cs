/*
 * Declares the abstract base for a tool: a tracked item with input and output pin collections, an
 * enabled switch, a run status, Run, and Running and Ran events, all supplied by a subclass over
 * an interop handle. The base itself implements only equality. Equality follows the native
 * address, so separate managed wrappers of one native tool compare equal and hash the same.
 */
using System;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;

namespace MivaNix.Implementation
{
    public abstract class ToolBase : TrackedItemBase, ITool, ITrackingCollectionTrackedItem, IChangedEvent, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// Distinct single bits from 0x4 through 0x40, none of which overlaps the 0x1 and 0x2 flags
        /// declared by the collection classes.
        /// </summary>
        public const long SfCreateCurrentRecord  = 0x0000000000000004;
        public const long SfCreateLastRunRecord  = 0x0000000000000008;
        public const long SfRunStatus            = 0x0000000000000010;
        public const long SfEnabled              = 0x0000000000000020;
        public const long SfFailOnInvalidDataBinding = 0x0000000000000040;

        public abstract override IInteropHandle Handle { get; }

        public abstract event EventHandler<System.EventArgs> Ran;

        public abstract event EventHandler<System.EventArgs> Running;

        public abstract bool FailOnInvalidDataBinding { get; set; }

        public abstract ToolPinTrackingCollection Inputs { get; }

        public abstract ToolPinTrackingCollection Outputs { get; }

        public abstract IRunStatus RunStatus { get; }

        public abstract bool Enabled { get; set; }

        public abstract Record CreateCurrentRecord();

        public abstract Record CreateLastRunRecord();

        public abstract void Run();

        public abstract ITool CopyBase(ToolCopyModeConstants copyMode);

        public abstract ILinkManager GetContainerAsILinkManager();

        public abstract void CheckRunConditionsSelf();

        public abstract bool IsCheckRunConditionsDelegateToOwner();

        #region Equality

        public override int GetHashCode()
        {
            // A missing handle throws instead of producing a hash, so a disposed tool cannot be
            // hashed, for example as a dictionary key.
            if (Handle == null)
            	throw new ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            ToolBase other = obj as ToolBase;
            if ((object)other == null)
                return false;
            // Two tools are treated as equal when they wrap the same native address, even when
            // they are separate managed wrappers.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        public static bool operator ==(ToolBase a, ToolBase b)
        {
            // The object casts avoid recursing into this operator; null equals only null, and
            // otherwise Equals compares native addresses.
            if ((object)a == null)
                return (object)b == null;
            return a.Equals(b);
        }

        public static bool operator !=(ToolBase a, ToolBase b)
        {
            return !(a == b);
        }

        #endregion

        protected ToolBase()
        {
        }
    }
}

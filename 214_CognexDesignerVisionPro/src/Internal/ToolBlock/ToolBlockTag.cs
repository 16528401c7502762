/*
 * Exposes the owner's current CogToolBlock as a tag that is always connected and writable. Reads
 * return the owner's block; writes pass the owner's compatibility check before replacing it, and a
 * value change is raised either way so listeners see the block actually in effect.
 */
using System;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.VisionPro.ToolBlock;

namespace Cognex.Designer.VisionPro.Internal.ToolBlock
{
    internal class ToolBlockTag : Tag
    {
        public ToolBlockTag(VisionProToolBlock owner) : base(owner)
        {
            this.m_Owner = owner;
        }

        protected override Type GetDataType()
        {
            return typeof(CogToolBlock);
        }

        protected override bool GetIsConnected()
        {
            return true;
        }

        protected override bool GetIsReadOnly()
        {
            return false;
        }

        protected override object GetTagValue()
        {
            return this.m_Owner.CurrentToolBlock;
        }

        /// <summary>
        /// Assigning the same instance returns early without an event; a value that is not a
        /// CogToolBlock makes the cast throw.
        /// </summary>
        protected override void SetTagValue(object value)
        {
            var newTool = (CogToolBlock)value;
            if (this.m_Owner.CurrentToolBlock == newTool)
            {
                return;
            }

            if (this.m_Owner.CanApplyToolBlock(this.m_Owner.CurrentToolBlock, newTool))
            {
                this.m_Owner.CurrentToolBlock = newTool;
                this.RaiseValueChange(value);
            }
            else
            {
                Logger.Error("Can't change the toolblock on \"{0}\", as the resulting design is incompatible.", this.m_Owner.Handle.Name);
                // A rejected write re-raises the unchanged block so bound consumers revert instead
                // of keeping the refused value.
                this.RaiseValueChange(this.m_Owner.CurrentToolBlock);
                return;
            }
        }

        private readonly VisionProToolBlock m_Owner;
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(ToolBlockTag));
    }
}

/*
 * Exposes the current tool block of the VisionProToolBlock subject as a writable tag that always
 * reports itself connected. Reads return the subject's CurrentToolBlock. Writes go through
 * SetTagValue, which assigns the new block only when the subject's CanApplyToolBlock accepts it,
 * and otherwise logs an error. Every write that does not return early raises a value change,
 * carrying either the new block or the unchanged current one.
 */
using System;
using System.Runtime.CompilerServices;

using Cognex.Designer.Core.Tags.Internal;
using Cognex.VisionPro.ToolBlock;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.Internal.ToolBlock
{
    /// <summary>
    /// Provides tags for tool blocks
    /// </summary>
    internal partial class ToolBlockTag : Tag
    {
        /// <summary>
        /// Our logger.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(ToolBlockTag));

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Type GetDataType()
        {
            return typeof(CogToolBlock);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool GetIsConnected()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        protected override bool GetIsReadOnly()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override object GetTagValue()
        {
            return ((VisionProToolBlock)this.Subject).CurrentToolBlock;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void SetTagValue(object value)
        {
            // A value that is not a CogToolBlock makes this cast throw InvalidCastException; null
            // passes the cast.
            CogToolBlock newValue = (CogToolBlock)value;

            // Assigning the block that is already current returns early and raises no change.
            if (((VisionProToolBlock)this.Subject).CurrentToolBlock == newValue)
            {
                return;
            }

            if (((VisionProToolBlock)this.Subject).CanApplyToolBlock((CogToolBlock)((VisionProToolBlock)this.Subject).CurrentToolBlock, newValue))
            {
                ((VisionProToolBlock)this.Subject).CurrentToolBlock = newValue;

                this.RaiseValueChange(value);
                return;
            }

            Logger.Error(SR.InvalidToolBlockAssigned, ((VisionProToolBlock)this.Subject).Handle.Name);

            // On rejection, listeners receive the unchanged current block, so a bound view that
            // showed the rejected value can revert to it.
            this.RaiseValueChange(((VisionProToolBlock)this.Subject).CurrentToolBlock);
        }
    }
}

/*
 * Exposes a VisionPro tool block as a writable tag that always reports itself connected and whose
 * value is the CurrentToolBlock held by m_toolBlock. A write goes through SetTagValue. If the
 * value is the block already in place, nothing happens. Otherwise CanApplyToolBlock decides
 * whether the new block is installed or the write is rejected with a logged error. Either way,
 * listeners are then sent whichever block is current.
 */
using Cognex.Designer.Core.ApplicationBuilder;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.VisionPro.ToolBlock;
using NLog;
using System;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.Internal.ToolBlock
{
   #pragma warning disable 1591

   /// <summary>
   /// Tag representing VisionPro Tool block.
   /// </summary>
   internal partial class ToolBlockTag : Tag
   {
      //
      // static members
      //
      private static readonly Logger logger = Cognex.Designer.Core.SystemLog.GetCurrentClassLogger();

      // 
      // instance members
      //

      //-----------------------------------------------------------------------
      protected override Type GetDataType()
      {
         return typeof(CogToolBlock);
      }

      //-----------------------------------------------------------------------
      protected override bool GetIsConnected()
      {
         return true;
      }

      //-----------------------------------------------------------------------
      protected override bool GetIsReadOnly()
      {
         return false;
      }

      //-----------------------------------------------------------------------
      protected override object GetTagValue()
      {
         return m_toolBlock.CurrentToolBlock;
      }

      //-----------------------------------------------------------------------
      protected override void SetTagValue(object value)
      {
         // A value that is not a CogToolBlock throws InvalidCastException here, while a null
         // passes the cast.
         var toolBlock = (CogToolBlock)value;
         // Assigning the block already in place returns early, so no change event is raised.
         if (m_toolBlock.CurrentToolBlock == toolBlock)
         {
            return;
         }
         if (m_toolBlock.CanApplyToolBlock(m_toolBlock.CurrentToolBlock, toolBlock))
         {
            m_toolBlock.CurrentToolBlock = toolBlock;
            RaiseValueChange(value);
         }
         else
         {
            logger.Error(Cognex.Designer.VisionPro.Internal.VisionProStrings.ToolBlockCannotBeApplied, m_toolBlock.Handle.Name);
            // Raising the still-current block after a rejection tells listeners that the write did
            // not take effect.
            RaiseValueChange(m_toolBlock.CurrentToolBlock);
         }
      }
      #pragma warning restore 1591
   }
}

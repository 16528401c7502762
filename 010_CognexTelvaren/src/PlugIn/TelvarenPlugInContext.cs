/*
 * Groups the values passed together as a plug-in context: system connections, a screen container
 * and an object whose meaning depends on the usage, all held in public fields set as given.
 */
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.PlugIn
{
   public struct TelvarenPlugInContext
   {
      public ITelvarenSystemConnection[] Connections;
      public ITelvarenScreenContainer ScreenContainer;
      public object UsageSpecificData;

      public TelvarenPlugInContext(ITelvarenSystemConnection[] connections, ITelvarenScreenContainer container, object usageSpecificData)
      {
         // The connections array is stored by reference, so later changes to its elements are
         // visible through this context.
         Connections = connections;
         ScreenContainer = container;
         UsageSpecificData = usageSpecificData;
      }
   }
}

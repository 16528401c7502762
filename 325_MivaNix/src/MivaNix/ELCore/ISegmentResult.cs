/*
 * Declares a get-only result that pairs an Image8Grey Heatmap with an IClassItem, on top of
 * IObject.
 */
#pragma warning disable 1591
#pragma warning disable 1573

namespace MivaNix.ELCore
{
   public interface ISegmentResult : 
      Cognex.Rbbt.IObject
   {
      
      MivaNix.Image8Grey Heatmap{  get;}
      
      MivaNix.ELCore.IClassItem ClassItem{  get;}
   
   }
}

#pragma warning restore 1591
#pragma warning restore 1573

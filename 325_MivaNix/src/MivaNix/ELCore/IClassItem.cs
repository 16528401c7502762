/*
 * Declares a contract with two get-only strings, Class and Identifier, layered on IChangedEvent
 * and IObject.
 */
#pragma warning disable 1591
#pragma warning disable 1573

namespace MivaNix.ELCore
{
   public interface IClassItem : 
      MivaNix.IChangedEvent, 
      Cognex.Rbbt.IObject
   {
      
      string Class{  get;}
      
      string Identifier{  get;}
   
   }
}

#pragma warning restore 1591
#pragma warning restore 1573

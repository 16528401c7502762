/*
 * Declares a single Verify method that maps one TrainData to a
 * TrainDataVerificationStatusConstants value.
 */
#pragma warning disable 1591
#pragma warning disable 1573

namespace MivaNix.ELCore
{
   public interface ITrainDatabaseVerifier : 
      Cognex.Rbbt.IObject
   {
      
      MivaNix.ELCore.TrainDataVerificationStatusConstants Verify(MivaNix.ELCore.TrainData trainData);
   
   }
}

#pragma warning restore 1591
#pragma warning restore 1573

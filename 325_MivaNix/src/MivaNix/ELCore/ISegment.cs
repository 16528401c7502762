/*
 * Declares a contract exposing a training database, class items, a Trained flag and a Train
 * method, and Execute, which maps an image and a region to SegmentResults.
 */
#pragma warning disable 1591
#pragma warning disable 1573

namespace MivaNix.ELCore
{
   public interface ISegment : 
      MivaNix.IChangedEvent, 
      Cognex.Rbbt.IObject
   {
      
      MivaNix.ELCore.TrainDataDatabase Database{  get;}
      
      MivaNix.ELCore.ClassItemCollection Classes{  get;}
      
      bool Trained{  get;}
      
      void Train();
      
      MivaNix.ELCore.SegmentResults Execute(MivaNix.IImage image, MivaNix.IRegion region);
   
   }
}

#pragma warning restore 1591
#pragma warning restore 1573

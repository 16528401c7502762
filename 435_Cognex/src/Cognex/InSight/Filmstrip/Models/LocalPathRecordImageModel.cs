using System;
using Cognex.Filmstrip.Acquisition;
using System.Drawing;
using System.Threading.Tasks;

namespace Cognex.InSight.Filmstrip.Models {
   /// <summary>
   /// A Model class that represents a deserialized record where the record acquisition source is a file on local filesystem that is an image type.
   /// </summary>
   public class LocalPathRecordImageModel : LocalPathRecordModel {

      /// <summary>
      /// Constructor for LocalPathRecordImageModel
      /// </summary>
      /// <param name="imagePath">Path to the record image</param>
      public LocalPathRecordImageModel(string imagePath) { FilePath = imagePath; }
      
      /// <summary>
      /// Loads the file into a Bitmap that is disposed once the player's task completes, so the
      /// player must not keep the image past that await.
      /// </summary>
      public async override Task PlayAsync(IFilmstripPlayer player) {
         using (var image = new Bitmap(FilePath)) {
            await player.PlayImageAsync(image, FilePath);
         }
      }
   }
}

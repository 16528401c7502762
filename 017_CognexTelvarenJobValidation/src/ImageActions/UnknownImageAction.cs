using System;
using System.Diagnostics.CodeAnalysis;
using Cognex.Telvaren.Net.Implementation;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.JobValidation.ImageActions
{
   /// <summary>
   /// This class represents an image action for images whose location is not known in advance.
   /// </summary>
   public class UnknownImageAction : ImageAction
   {
      /// <summary>
      /// System tag we attach to our images to find them again
      /// </summary>
      public const string UNKNOWN_IMAGE_TAG = "_UnKnOwN_iMaGeS_";

      /// <summary>
      /// Default public constructor for the class.
      /// </summary>
      public UnknownImageAction()
      {
      }

      /// <summary>
      /// Construct an unknown image action from a name
      /// </summary>
      /// <param name="name">Name to assign to the new object</param>
      public UnknownImageAction(string name)
         : base(name)
      {
      }

      /// <summary>
      /// Local partial path to this image. Special for unknowns so we can find them again.
      /// </summary>
      /// <param name="userInfo">UserInfo to access BASIC+ info.</param>
      /// <returns>Full path to this specific image action.</returns>
      [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
      public override string GetUrl(ITelvarenUserCredentials userInfo)
      {
         string actionPath;
         if (Parent != null)
         {
            actionPath = TelvarenMappedFolder.Combine(Parent.GetUrl(userInfo), Name);
            // Finds the tag only on its first occurrence.
            int unknownLoc = actionPath.IndexOf(UNKNOWN_IMAGE_TAG);
            if (unknownLoc >= 0)
            {
               // -1 removes the separator in front of the tag
               actionPath = actionPath.Substring(0, unknownLoc - 1) + actionPath.Substring(unknownLoc + UNKNOWN_IMAGE_TAG.Length);
            }
         }
         else
         {
            // With no credentials, the bare name is returned without mapping.
            if (userInfo == null)
            {
               return Name;
            }
            using (TelvarenMappedFolder data = new TelvarenMappedFolder(Name, userInfo))
            {
               actionPath = data.MappedPath;
            }
         }
         return actionPath;
      }

      /// <summary>
      /// Creates a partial source only path to this object, similar to
      /// GetUrl, but without network share paths.
      /// Use this to construct relative paths.
      /// </summary>
      /// <returns>Partial path to this specific image action.</returns>
      [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
      public override string GetPath()
      {
         // Calls ImageAction's GetUrl with null, skipping the tag stripping and mapping done
         // above.
         return base.GetUrl(null);
      }
   }
}

using Cognex.Designer.Remote.FileSystem;
using System.Linq;
using System.Runtime.Serialization;

namespace Cognex.Designer.Remote.Editor.ProjectSelection.ViewModel
{
   /// <summary>
   /// The persistent object used to store a recently used project
   /// </summary>
   [DataContract(Name = "RecentProjectInfo")]
   public class RecentProjectInfo
   {
      /// <summary>
      /// The path to the project on the controller
      /// </summary>
      [DataMember(IsRequired = true)]
      public string Path;

      /// <summary>
      /// Flag to indicate if this project is on the controller or from a local file system
      /// </summary>
      [DataMember(IsRequired = true)]
      public bool OnController;
   }


   /// <summary>
   /// The persistent object used to store the list of recently used project
   /// </summary>
   [DataContract(Name = "RecentProjectsContainer")]
   public class RecentProjectsContainer
   {
      /// <summary>
      /// Returns the recent list based on a particular controller
      /// </summary>
      /// <param name="controllerInfo">controller's info</param>
      /// <returns>Recent projects list</returns>
      public RecentProjectInfo[] GetRecent(ControllerInfo controllerInfo)
      {
         // Null when nothing has been stored yet; callers must handle null as well as an empty
         // array.
         var recents = this.RecentPerController;
         if (recents == null)
         {
            return null;
         }

         foreach (var recent in recents)
         {
            // Entries with no key cannot be matched and are skipped rather than parsed.
            if (recent.Key == null)
            {
               continue;
            }

            // Controllers are matched by MacId parsed from the stored key, so two keys with the
            // same MacId count as one controller and the first entry wins.
            if (new ControllerInfo(recent.Key).MacId != controllerInfo.MacId)
            {
               continue;
            }

            // May itself be null, since Projects is optional in the contract.
            return recent.Projects;
         }

         // No stored list for this controller.
         return null;
      }

      /// <summary>
      /// List of recent projects. Each entry contains the controller they belong to and the list.
      /// </summary>
      [DataMember]
      public RecentProjectsFrom[] RecentPerController;
   }

   /// <summary>
   /// The persistent object used to store the recently used projects of one controller
   /// </summary>
   [DataContract(Name = "RecentProjectsFrom")]
   public class RecentProjectsFrom
   {

      /// <summary>
      /// Key to represent the controller.
      /// </summary>
      [DataMember(IsRequired = true)]
      public string Key;

      /// <summary>
      /// Recent projects.
      /// </summary>
      [DataMember(IsRequired = false)]
      public RecentProjectInfo[] Projects;
   }
}

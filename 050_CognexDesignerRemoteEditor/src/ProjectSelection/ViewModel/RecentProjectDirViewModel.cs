/*
 * A recent-project entry that adds a command for removing itself from the recent list. The command
 * passes this entry to RemoveFromList on the provider given to the importing constructor, and a
 * null provider is rejected when the entry is built.
 */
using Cognex.Designer.Utils;
using System;
using System.Composition;
using System.Windows.Input;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Remote.Editor.ProjectSelection.ViewModel
{

   public class RecentProjectDirViewModel : ProjectDirViewModel
   {
      [ImportingConstructorAttribute]
      public RecentProjectDirViewModel(IRecentProjectsProvider recentProjectsProvider)
      {
         if (recentProjectsProvider == null)
            throw new ArgumentNullException("remoteProjectsProvider cannot be null");

         this.RemoveFromRecentList = new RelayCommand((o) => recentProjectsProvider.RemoveFromList(this));

      }


      public ICommand RemoveFromRecentList { get; }
   }
}

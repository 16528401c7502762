/*
 * Holds one project entry for project selection: its location, display name, last-modified time,
 * whether it is a sample and whether it is selected in a list. Each setter stores its value
 * through the inherited SetBackingField, and no property checks or changes the value it is given.
 */
using System;
using Cognex.Designer.Core.ObjectModel;

#nullable enable

namespace Cognex.Designer.Remote.Editor.ProjectSelection.ViewModel
{

   public class ProjectDirViewModel : NotifyObject
   {
      /// <summary>
      /// Null until a location is assigned, so readers must allow for a missing Uri.
      /// </summary>
      private Uri? fullPath;
      private bool isSelected;
      private DateTime lastModified;
      private string? projectName;
      private bool isSample;


      public Uri? FullPath
      {
         get => this.fullPath;
         set => this.SetBackingField(ref this.fullPath, value);
      }


      public bool IsSample
      {
         get => this.isSample;
         set => this.SetBackingField(ref this.isSample, value);
      }


      public bool IsSelected
      {
         get => this.isSelected;
         set => this.SetBackingField(ref this.isSelected, value);
      }


      public DateTime LastModified
      {
         get => this.lastModified;
         set => this.SetBackingField(ref this.lastModified, value);
      }


      public string? ProjectName
      {
         get => this.projectName;
         set => this.SetBackingField(ref this.projectName, value);
      }
   }
}

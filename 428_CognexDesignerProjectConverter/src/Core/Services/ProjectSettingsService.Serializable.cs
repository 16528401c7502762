namespace Cognex.Designer.ProjectConverter.Core.Services
{
   using System;

   // The rest of the partial class is not in this part: ToSerializableObject joined from 049's copy of the service
   // (049_CognexDesignerProjectConverter/src/Core/Services/ProjectSettingsService.cs). The settings are written as
   // files of their own by Save, never as one object.
   public partial class ProjectSettingsService
   {
      public object ToSerializableObject()
      {
         throw new NotSupportedException();
      }
   }
}

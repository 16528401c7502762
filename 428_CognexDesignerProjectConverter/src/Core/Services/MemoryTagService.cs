/*
 * Carries memory tag state from the "MemoryTags" entry of the proto project file into the JSON
 * project file under the same name. The explicit ICustomSerializable implementation wraps the
 * service as "memoryTagList" content.
 */
namespace Cognex.Designer.ProjectConverter.Core.Services
{
   using System.Collections.Generic;

   using Cognex.Designer.ProjectConverter.DataContracts.Core;
   using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
   using Cognex.Designer.ProjectConverter.DataContracts.Core.Tags;
   using Cognex.Designer.ProjectConverter.DataContracts.Core.Tags.Internal;

   public class MemoryTagService : IApplicationService, ICustomSerializable
   {
      private MemoryTagState[] m_memoryTags;
      /// <summary>
      /// Created empty with each instance; Extensions returns this same dictionary, so entries
      /// added through it stay in the service.
      /// </summary>
      private IDictionary<string, DataStateDictionary> m_subModules = new Dictionary<string, DataStateDictionary>();

      public void Load(ProtoProjectFile file)
      {
         this.m_memoryTags = file.LoadObject<MemoryTagState[]>("MemoryTags");
      }

      public void Save(JsonProjectFile file)
      {
         file.SaveObject(this, "MemoryTags");
      }

      [SubContent]
      public MemoryTagState[] MemoryTags
      {
         get { return this.m_memoryTags; }
      }

      public IDictionary<string, DataStateDictionary> Extensions
      {
         get { return this.m_subModules; }
      }

      /// <summary>
      /// Because this is an explicit implementation, it can only be called through an
      /// ICustomSerializable reference.
      /// </summary>
      object ICustomSerializable.ToSerializableObject()
      {
         return new ProjectContent("MemoryTags", "memoryTagList", this);
      }
   }
}

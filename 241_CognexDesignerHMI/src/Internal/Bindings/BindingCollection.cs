/*
 * Keeps at most one binding descriptor per bound property name and switches the live bindings of
 * all stored descriptors on or off together. Adding under a name already present first removes the
 * old entry, which disables its binding, so the replaced binding stops updating before the new one
 * is stored.
 */
namespace Cognex.Designer.HMI.Internal.Bindings
{
   using System.Collections.Generic;
   using System.Linq;

   using Cognex.Designer.Core.Bindings;

   public class BindingCollection
   {
      /// <summary>
      /// Keyed by BoundPropertyName with the default string comparer, so lookups are
      /// case-sensitive.
      /// </summary>
      private readonly Dictionary<string, BindingDescriptor> bindings;
      private bool enabled;

      public BindingCollection()
      {
         this.bindings = new Dictionary<string, BindingDescriptor>();
      }

      public bool Enabled
      {
         get
         {
            return this.enabled;
         }

         set
         {
            this.enabled = value;

            // Pushes the new state to each descriptor whose Binding is not null; descriptors added
            // later keep whatever state their binding already has.
            this.SetEnabledImpl();
         }
      }

      public void Add(BindingDescriptor descriptor)
      {
         if (this.bindings.ContainsKey(descriptor.BoundPropertyName))
         {
            this.Remove(descriptor.BoundPropertyName);
         }

         this.bindings.Add(descriptor.BoundPropertyName, descriptor);
      }

      public BindingDescriptor GetBinding(string bindingName)
      {
         // A null or empty name returns null instead of reaching the dictionary.
         if (string.IsNullOrEmpty(bindingName))
         {
            return null;
         }

         if (!this.bindings.ContainsKey(bindingName))
         {
            return null;
         }

         return this.bindings[bindingName];
      }

      public void Remove(string name)
      {
         if (!this.bindings.ContainsKey(name))
         {
            return;
         }

         var descriptor = this.bindings[name];
         if (descriptor.Binding != null)
         {
            descriptor.Binding.Enabled = false;
         }

         this.bindings.Remove(name);
      }

      public BindingDescriptor[] ToDescriptorArray()
      {
         return this.bindings.Values.ToArray();
      }

      private void SetEnabledImpl()
      {
         foreach (var v in this.bindings.Values)
         {
            if (v.Binding != null)
            {
               v.Binding.Enabled = this.enabled;
            }
         }
      }
   }
}

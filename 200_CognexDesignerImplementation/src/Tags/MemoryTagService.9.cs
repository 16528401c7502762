/*
 * Holds memory tags as child components of a project service and links each one to the host's
 * register and tag list. The container's add hooks check the tag's name, subscribe to its property
 * changes and set its parent. The register hook connects the tag and publishes it to the host.
 * Removal undoes the subscription and the connection, and drops the host tag. OnStart creates a
 * fresh PersistentTagDB, while OnStop discards it and clears every child.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Legacy.Interfaces;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;

namespace Cognex.Designer.Implementation.Tags
{
    [TypeName("MemoryTagService")]
    [Layer(ApplicationLayer.Component, -500000d)]
    [AutoImport(ConflictResolution.UpdateExisting)]
    public class MemoryTagService : ProjectComponentContainerService, IMemoryTagService
    {
        public event EventHandler TagsModified;

        /// <summary>
        /// Runs every MemoryTag child through extension.AppliesTo and keeps matches in child order;
        /// returns an empty array when none match.
        /// </summary>
        public IMemoryTag[] GetExtensionTags(TagExtension extension)
        {
            var retList = new List<IMemoryTag>();
            var arr = GetAll<MemoryTag>();
            for (var i = 0; i < arr.Length; i++)
            {
                var tag = arr[i];
                if (extension.AppliesTo(tag))
                    retList.Add(tag);
            }

            return retList.ToArray();
        }

        internal PersistentTagDB TagDB { get; private set; }

        protected override void OnAddingChild(IProjectComponent component)
        {
            string fullyQualifiedName = null;
            // A non-empty name filled in by ref means the add throws, with that name appended to
            // the message, before the base add runs.
            ObjectRegister.IsFullyQualifiedNameValid(component.Name, ref fullyQualifiedName);
            if (!string.IsNullOrEmpty(fullyQualifiedName))
                throw new ArgumentException(Strings.DesignerCoreTagsMemoryTagServiceObjectNameAlreadyExist + fullyQualifiedName, "component");
            
            base.OnAddingChild(component);
        }

        protected override void OnAddChild(IProjectComponent component)
        {
            base.OnAddChild(component);

            var tag = (MemoryTag)component;
            // This handler lets Name and Value edits raise TagsModified; OnRemoveChild detaches
            // the same handler.
            tag.PropertyChanged += OnTagPropertyChanged;
            tag.SetParent(this);
        }

        protected override void OnRegisterChild(IProjectComponent component)
        {
            var tag = (MemoryTag)component;
            tag.Connect();

            // Only a tag without a Handle is registered, added to Host.Tags and published, so a
            // tag that already has one is connected but not registered again.
            if (tag != null && tag.Handle == null)
            {
                Host.Register.RegisterComponent(tag, component.Name);
                Host.Tags.AddTag(tag);
                ObjectPublisher.PublishAll(tag);
            }
        }

        protected override void OnRemoveChild(IProjectComponent component)
        {
            var tag = (MemoryTag)component;
            tag.PropertyChanged -= OnTagPropertyChanged;
            tag.Disconnect();

            var register = Host.Register;
            // When Host.Register is null, appComponent stays null and Host.Tags is left untouched.
            var appComponent = register?.GetComponent(tag.Name);
            if (appComponent != null)
                Host.Tags.RemoveTag(tag.Name);

            base.OnRemoveChild(component);
        }

        protected override string GetServiceName()
        {
            return "MemoryTagService";
        }

        protected override void OnStart()
        {
            TagDB = new PersistentTagDB();
            base.OnStart();
        }

        protected override void OnStop()
        {
            // TagDB is cleared only after base.OnStop has run, and the children are cleared last.
            base.OnStop();
            TagDB = null;
            ClearAll();
        }

        protected virtual void OnTagsModified(object sender, EventArgs e)
        {
            // Subscribers get the service and EventArgs.Empty, not the tag or its property-change
            // arguments.
            if(TagsModified != null)
                TagsModified(this, EventArgs.Empty);
        }

        private void OnTagPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to any other property raise no event.
            if (e.PropertyName == "Name" || e.PropertyName == "Value")
                OnTagsModified(this, e);
        }
    }
}

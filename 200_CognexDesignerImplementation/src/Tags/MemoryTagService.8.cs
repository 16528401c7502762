/*
 * Keeps the project's memory tags as child components and reports when any of them changes. Names
 * are checked before a tag is added, and each added tag has its property changes watched. A
 * registered tag is connected, then entered into the host register and tag list and published, and
 * removal undoes the watching, the connection and the tag-list entry. Starting the service creates
 * the persistent tag database, and stopping it drops the database and clears all children.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Utils.Database;

namespace Cognex.Designer.Implementation.Tags
{
    [TypeName("MemoryTagService")]
    [Layer(ApplicationLayer.Platform,-500000)]
    [AutoImport(ConflictResolution.Replace)]
    public class MemoryTagService : ProjectComponentContainerService, IMemoryTagService
    {
        /// <summary>
        /// Created in OnStart and set to null in OnStop, so TagDB returns null while the service is
        /// stopped.
        /// </summary>
        private PersistentTagDB _tagDB;

        public event EventHandler TagsModified;

        public IMemoryTag[] GetExtensionTags(TagExtension extension)
        {
            List<IMemoryTag>  list = new List<IMemoryTag>();

            // Every MemoryTag child is tested with extension.AppliesTo, and an empty array is
            // returned when none match.
            MemoryTag[] tags = GetAll<MemoryTag>();

            for (int i = 0; i < tags.Length; ++i)
            {
                MemoryTag tag = (MemoryTag) tags[i];

                if(!extension.AppliesTo(tag))
                    continue;

                list.Add(tag);
            }

            return list.ToArray();
        }

        internal PersistentTagDB TagDB
        {
            get {return _tagDB;}
        }

        protected override void OnAddingChild(IProjectComponent component)
        {
            string name = null;
            // A non-empty name after this call rejects the component before the base class adds
            // it.
            ObjectRegister.IsFullyQualifiedNameValid(component.Name, ref name);
            if(!string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("FullyQualifiedObjectName.NameNotValid" + name, "component");
            }

            base.OnAddingChild(component);
        }

        protected override void OnAddChild(IProjectComponent component)
        {
            base.OnAddChild(component);

            // Assumes every child is a MemoryTag, and any other component type throws
            // InvalidCastException here.
            var tag = (MemoryTag) component;

            tag.PropertyChanged += tag_PropertyChanged;

            tag.SetParent(this);
        }

        protected override void OnRegisterChild(IProjectComponent component)
        {
            var tag = (MemoryTag) component;

            tag.Connect();

            // Tags that already have a Handle are left alone, so they are not entered into the
            // register or tag list again.
            if (tag == null || tag.Handle != null)
                return;

            Host.Register.RegisterComponent(tag, component.Name);
            Host.Tags.AddTag(tag);

            ObjectPublisher.PublishAll(tag);
        }

        protected override void OnRemoveChild(IProjectComponent component)
        {
            MemoryTag tag = (MemoryTag) component;

            tag.PropertyChanged -= tag_PropertyChanged;

            tag.Disconnect();

            IRegister register = Host.Register;

            if (register != null)
            {
                // The tag is removed from Host.Tags only when the register exists and still holds
                // a component under that name.
                IApplicationComponent regComponent = register.GetComponent(tag.Name);

                if (regComponent != null)
                    Host.Tags.RemoveTag(tag.Name);
            }

            base.OnRemoveChild(component);
        }

        protected override string GetServiceName()
        {
            return "MemoryTagService";
        }

        protected override void OnStart()
        {
            _tagDB = new PersistentTagDB();
            base.OnStart();
        }

        protected override void OnStop()
        {
            // The base stop runs first, and then the database is dropped and the children are
            // cleared.
            base.OnStop();
            _tagDB = null;
            ClearAll();
        }

        protected virtual void OnTagsModified(object sender, EventArgs e)
        {
            // The handlers always get this service and EventArgs.Empty, not the arguments passed
            // in.
            if (TagsModified != null)
                TagsModified(this, EventArgs.Empty);
        }

        private void tag_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Model and Address changes raise TagsModified, and other property changes are
            // ignored.
            if (e.PropertyName == "Model" || e.PropertyName == "Address")
                OnTagsModified(this, e);
        }
    }
}

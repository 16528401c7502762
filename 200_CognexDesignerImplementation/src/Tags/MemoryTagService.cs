/*
 * Keeps memory tags as child project components and links each one to the tag manager and the
 * object register. Adding a tag first checks its name, then subscribes to its property changes
 * and, once the tag is registered, connects it and adds it to the manager. Removing a tag undoes
 * those steps in reverse before the base container drops it. Starting the service checks that
 * every tag's data type resolves and reports the tag count to telemetry. Changes to a tag's Value
 * or Quality are raised again as TagsModified.
 */
namespace Cognex.Designer.Implementation.Tags
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Tags;
    using Cognex.Designer.Core.Tags.Internal;
    using Cognex.Designer.Core.Tags.Internal.Extensions;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    [AutoImport(ConflictResolution.OverrideOrAllowAddition), TypeName("MemoryTagService"), Layer(ApplicationLayer.Service, -500000)]
    public class MemoryTagService : ProjectComponentContainerService, IMemoryTagService, IApplicationComponent, IProjectComponentContainer, IProjectComponent
    {
        private readonly ITagManager tagManager;
        private readonly IRegister register;
        private readonly ITelemetryService telemetry;
        private IPersistentTableStorage tagDb;
        public const string DisplayName = "System.Services.MemoryTags";

        public event EventHandler TagsModified;

        public IMemoryTag[] GetExtensionTags(TagExtension extension)
        {
            List<IMemoryTag> list = new List<IMemoryTag>();
            foreach (MemoryTag tag in base.GetAll<MemoryTag>())
            {
                if (extension.AppliesTo(tag))
                {
                    list.Add(tag);
                }
            }
            return list.ToArray();
        }

        protected override void OnAddingChild(IProjectComponent component)
        {
            string str = null;
            // The check reports a problem only through the ref text, not through its return value.
            // A non-empty text rejects the tag before the base container sees it, and that text is
            // appended to the error message.
            ObjectRegister.IsFullyQualifiedNameValid(component.Name, ref str);
            if (!string.IsNullOrEmpty(str))
            {
                throw new ArgumentException(Strings.TagImport_TagNameCannotLiteralBeAddress + str, "component");
            }
            base.OnAddingChild(component);
        }

        protected override void OnAddChild(IProjectComponent component)
        {
            base.OnAddChild(component);
            MemoryTag tag = (MemoryTag) component;
            // This handler forwards Value and Quality changes. The same method is passed when
            // unsubscribing in OnRemoveChild, which matches because delegate equality compares
            // target and method.
            tag.PropertyChanged += new PropertyChangedEventHandler(this.OnTagPropertyChanged);
            tag.SetParent(this);
        }

        protected override void OnRegisterChild(IProjectComponent component)
        {
            MemoryTag tag = (MemoryTag) component;
            tag.Connect();
            // Only a tag without a handle is registered and added with Persist, so a tag that
            // already has a handle is not added a second time.
            if (tag.Handle == null)
            {
                this.register.RegisterComponent(tag, component.Name);
                this.tagManager.AddTag(tag, TagCreationOption.Persist);
            }
        }

        protected override void OnRemoveChild(IProjectComponent component)
        {
            MemoryTag tag = (MemoryTag) component;
            tag.PropertyChanged -= new PropertyChangedEventHandler(this.OnTagPropertyChanged);
            tag.Disconnect();
            tag.UnpublishFunctions();
            if (this.register != null)
            {
                // The tag manager is asked to remove the tag only while the register still holds a
                // component under its name. A KeyNotFoundException is swallowed so
                // base.OnRemoveChild still runs.
                IApplicationComponent component2 = this.register.GetComponent(tag.Name);
                try
                {
                    if (component2 != null)
                    {
                        this.tagManager.RemoveTag(tag.Name);
                    }
                }
                catch (KeyNotFoundException)
                {
                }
            }
            base.OnRemoveChild(component);
        }

        protected override string GetServiceName() => 
            "System.Services.MemoryTags";

        protected override void OnStart()
        {
            base.OnStart();
            // Grouping by DataTypeId resolves each type name once. When a type such as one shared
            // by tags A and B fails to resolve, one startup error lists "A, B" with that type
            // name, and the remaining groups are still checked.
            foreach (IGrouping<string, MemoryTag> grouping in from tag in base.GetAll<MemoryTag>() group tag by tag.DataTypeId)
            {
                try
                {
                    SystemTypeResolver.TypeFromName(grouping.Key);
                }
                catch (Exception exception)
                {
                    SystemLog.LogStartupError(Strings.TagService_Service_InitializationError + string.Join(", ", from tag in grouping select tag.Name), exception, grouping.Key);
                }
            }
            if (this.telemetry.Enabled)
            {
                // The count comes from the tag manager's whole tag list, not from this container's
                // children.
                this.telemetry.Track(base.ServiceName + ".Initializing", null, new Dictionary<string, double> { { 
                    "MemoryTags.NumTags",
                    this.tagManager.Tags.Length
                } });
            }
        }

        protected override void OnStop()
        {
            base.OnStop();
            // After a stop, TagDB returns null.
            this.tagDb = null;
        }

        protected virtual void OnTagsModified(object sender, EventArgs e)
        {
            // The sender is always this service and the args are always empty, whatever the
            // original change was.
            this.TagsModified?.Invoke(this, EventArgs.Empty);
        }

        private void OnTagPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to any other property do not raise TagsModified.
            if ((e.PropertyName == "Value") || (e.PropertyName == "Quality"))
            {
                this.OnTagsModified(this, e);
            }
        }

        internal IPersistentTableStorage TagDB =>
            this.tagDb;
    }
}

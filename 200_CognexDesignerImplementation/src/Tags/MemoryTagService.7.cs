using System;
using System.Collections.Generic;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.PublicTypes;

using NLog;


namespace Cognex.Designer.Implementation.Tags
{
	[TypeName("MemoryTagService")]
    [Layer(ApplicationLayer.Service, -0x7A120)]
	[AutoImport(ConflictResolution.HighPriority)]
	public class MemoryTagService : ProjectComponentContainerService, IMemoryTagService
	{
		public event EventHandler TagsModified;

        private PersistentTagDB mTagDB;

        #region IMemoryTagService

        /// <summary>
        /// Gets all tags respecting the conditions specified by the extension
        /// </summary>
        public IMemoryTag[] GetExtensionTags(TagExtension extension)
        {
            List<IMemoryTag> lstTags = new List<IMemoryTag>();

            // Only children of type MemoryTag are tested against the extension; an empty service
            // returns an empty array.
            foreach (MemoryTag t in base.GetAll<MemoryTag>())
            {
                if (extension.AppliesTo(t))
                {
                    lstTags.Add(t);
                }
            }

            return lstTags.ToArray();
        }

        internal PersistentTagDB TagDB
        {
            get { return mTagDB; }
        }

        /// <summary>
        /// Validates the name of a tag before it is added to the MemoryTagService
        /// </summary>
        protected override void OnAddingChild(IProjectComponent component)
        {
            string errorMessage = null;

            // The return value is ignored; a non-empty errorMessage is what rejects the name, so a
            // validator that returns false without a message lets the tag through.
            ObjectRegister.IsFullyQualifiedNameValid(component.Name, out errorMessage);
            if (!string.IsNullOrEmpty(errorMessage))
                throw new ArgumentException(Host.TagsMessageService.MessageTagNameIsInvalid + errorMessage, "fullyQualifiedName");

            base.OnAddingChild(component);
        }

        /// <summary>
        /// Adds a tag to the MemoryTagService but does not publish it
        /// </summary>
        protected override void OnAddChild(IProjectComponent component)
        {
            base.OnAddChild(component);
            MemoryTag tt = (MemoryTag)component;
            tt.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Tag_PropertyChanged);
            tt.SetParent(this);
        }

        /// <summary>
        /// Adds a tag to the MemoryTagService and publishes it
        /// </summary>
        protected override void OnRegisterChild(IProjectComponent component)
        {
            MemoryTag tt = (MemoryTag)component;
            tt.Connect();

            // Only a tag whose Handle is still null after Connect is registered, added to
            // Host.Tags and published, so a tag that already has a handle is connected but not
            // registered a second time.
            if (tt.Handle == null)
            {
                Host.Register.RegisterComponent(tt, component.Name);
                Host.Tags.AddTag(tt);
                ObjectPublisher.PublishAll(tt);
            }
        }

        /// <summary>
        /// Removes the component from the service
        /// </summary>
        protected override void OnRemoveChild(IProjectComponent component)
        {
            MemoryTag tt = (MemoryTag)component;
            // Unsubscribing with a new delegate instance works because delegate removal matches on
            // target and method, not on instance.
            tt.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(Tag_PropertyChanged);
            tt.Disconnect();

            IRegister fr = Host.Register;
            // Host.Register may be null, for example during shutdown; the tag is then removed from
            // this service without touching Host.Tags.
            if (fr != null)
            {
                IApplicationComponent comp = fr.GetComponent(tt.Name) as IApplicationComponent;
                // Host.Tags.RemoveTag is only called when the name still resolves to an
                // application component in the register.
                if (comp != null)
                {
                    Host.Tags.RemoveTag(tt.Name);
                }
            }

            base.OnRemoveChild(component);
        }

	    #endregion

        #region IService

        /// <summary>
        /// Gets the name of the service
        /// </summary>
        /// <returns>The name of the service which is equivalent to fully qualified type name.</returns>
        protected override string GetServiceName()
        {
            return GetType().FullName;
        }

        /// <summary>
        /// Loads the MemoryTagService
        /// </summary>
        protected override void OnStart()
        {
            mTagDB = new PersistentTagDB();
            base.OnStart();
        }

        /// <summary>
        /// Closes the MemoryTagService
        /// </summary>
        protected override void OnStop()
        {
            // The base stop runs before the tag database is cleared and the children are removed,
            // so it still sees the live tags.
            base.OnStop();

            mTagDB = null;
            ClearAll();
        }

        #endregion

        #region events

        /// <summary>
        /// Event when tags are modified.
        /// </summary>
        protected virtual void OnTagsModified(object sender, EventArgs e)
        {
            if (TagsModified != null)
                TagsModified(this, EventArgs.Empty);
        }
        #endregion events

        #region private methods

        void Tag_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a rename raises TagsModified; other property changes on a tag raise nothing.
            if (e.PropertyName == PropertyNames.Name)
            {
                OnTagsModified(this, e);
            }
        }

        #endregion
    }
}

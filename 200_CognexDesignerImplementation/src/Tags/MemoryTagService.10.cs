/*
 * Holds a project's memory tags as child components and keeps them in step with the registrar and
 * the tag manager. A tag's name is checked before it is added; once added, the tag is watched for
 * property changes and given this service as parent. Registering connects the tag and, if it has
 * no handle yet, enters it in the registrar and tag manager; removing detaches, disconnects and
 * unregisters it. Description or DataType changes raise TagsModified, and starting a new project
 * makes sure the tags subdirectory exists.
 */
namespace Cognex.Designer.Implementation.Tags
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Project.Internal;
    using Cognex.Designer.Core.Tags;
    using Cognex.Designer.Core.Tags.Internal;
    using Cognex.Designer.Core.Tags.Internal.Extensions;
    
    [TypeName("MemoryTagService")]
    [Layer(ApplicationLayer.Implementation, -500000d)]
    [AutoImport(ConflictResolution.WarnAndSkip)]
    public partial class MemoryTagService
    : ProjectComponentContainerService, IMemoryTagService
    {
        #region " Events "
        public event EventHandler TagsModified;

        #endregion
        
        #region " Public Methods "

        /// <summary>
        /// Runs every MemoryTag child through extension.AppliesTo and returns the matches as a new
        /// array, which is empty when none match; extension must be non-null whenever at least one
        /// tag exists.
        /// </summary>
        public IMemoryTag[] GetExtensionTags(TagExtension extension)
        {
            List<IMemoryTag> extensionTags = new List<IMemoryTag>();
            MemoryTag[] tags = GetAll<MemoryTag>();
            foreach (MemoryTag tag in tags)
            {
                if (extension.AppliesTo(tag))
                {
                    extensionTags.Add(tag);
                }
            }

            return extensionTags.ToArray();
        }

        #endregion

        #region " Internal Properties "

        /// <summary>
        /// OnStop sets tagDB to null, so this returns null after the service stops.
        /// </summary>
        internal IPersistentTableStorage TagDB
        {
            get { return this.tagDB; }
        }

        #endregion

        #region " ProjectComponentContainerService overrides "

        protected override void OnAddingChild(IProjectComponent component)
        {
            string errorMessage = null;
            // Problems come back only through errorMessage; a non-empty message throws before
            // base.OnAddingChild runs, so the invalid tag is never added.
            ObjectRegister.IsFullyQualifiedNameValid(component.Name, ref errorMessage);
            if (!string.IsNullOrEmpty(errorMessage))
            {
                throw new System.ArgumentException("MemoryTag name " + errorMessage, "component");
            }

            base.OnAddingChild(component);   
        }

        protected override void OnAddChild(IProjectComponent component)
        {
            base.OnAddChild(component);

            // Any child that is not a MemoryTag throws InvalidCastException here.
            MemoryTag tag = (MemoryTag)component;
            // OnRemoveChild detaches this handler; a new delegate over the same method compares
            // equal, so the -= there removes it.
            tag.PropertyChanged += new PropertyChangedEventHandler(TagPropertyChanges);

            tag.SetParent(this);
        }

        protected override void OnRegisterChild(IProjectComponent component)
        {
            MemoryTag tag = (MemoryTag)component;
            tag.Connect();
            // Only tags whose Handle is null are registered under their name and added to the tag
            // manager, so a tag that already has a handle is connected but not registered again.
            if (tag != null && tag.Handle == null)
            {
                this.Registar.RegisterComponent(tag, component.Name);
                this.tagManager.AddTag(tag, TagCreationOption.None);
            }
        }

        protected override void OnRemoveChild(IProjectComponent component)
        {
            MemoryTag tag = (MemoryTag)component;

            tag.PropertyChanged -= new PropertyChangedEventHandler(TagPropertyChanges);

            tag.Disconnect();

            //Workaround: the service may have started to be removed or the
            //application is in the process of being shut down it could also
            //result in a callback to OnRemoveChild method becauae Dispose is 
            //called on Application Components and foreach e.g.
            //this.Registar=null => Invalid access to RegisterUpdated

            if (this.Registar != null)
            {
                IApplicationComponent obj = null;
                // The tag is removed from the tag manager only when the registrar still returns a
                // component for its name; a KeyNotFoundException from the manager is swallowed so
                // base.OnRemoveChild still runs.
                obj =this.Registar.GetComponent(tag.Name);
                
                try
                {
                    if (obj != null)
                    {
                        this.tagManager.RemoveTag(tag.Name);
                    }
                } 
                catch (KeyNotFoundException)
                {
                    //ignore this because we don't want to get an exception
                    //here just becauase the tag is not registered in the 
                    //mention to be removed but is for some reason not isn the 
                    //colle
                }
            }

            base.OnRemoveChild(component);
        }

        protected override string GetServiceName()
        {
            return "MemoryTag";
        }

        #endregion

        #region " Internal Methods "

        protected override void OnStart()
        {
            base.OnStart();
        }

        protected override void OnStop()
        {
            base.OnStop();

            // Dropping the storage reference after base.OnStop leaves TagDB null until it is set
            // again.
            this.tagDB = null;
        }

        #endregion

        protected virtual void OnTagsModified(object sender, EventArgs e)
        {
            // Subscribers always get this service as sender and EventArgs.Empty, whatever sender
            // and args were passed in.
            if(this.TagsModified != null)
            {
                this.TagsModified(this, EventArgs.Empty);
            }
        }

        protected override void OnNewProjectStarted()
        {
            base.OnNewProjectStarted();

            if (this.ProjectLocalStorage != null)
            {
                // The tags subdirectory is resolved against the project path and created if
                // missing; nothing happens when there is no ProjectLocalStorage.
                string tagPath = this.ProjectLocalStorage.GetAbsoluteProjectPath(Cognex.Designer.Core.GeneralConstants.TagsSubDirName);
                
                if (!Directory.Exists(tagPath))
                {
                    Directory.CreateDirectory(tagPath);
                }
            }
        }

        private void TagPropertyChanges(object c, PropertyChangedEventArgs e)
        {
            // Only these two property names raise TagsModified; changes to any other property do
            // not.
            if (e.PropertyName == "Description" ||
                e.PropertyName == "DataType")
            {
                OnTagsModified(this, e);
            }
        }
    }
}

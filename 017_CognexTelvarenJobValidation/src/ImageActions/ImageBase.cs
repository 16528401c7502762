/*
 * Base node of an image tree in which folders hold images and each node keeps one pass/fail entry
 * per variant. Each change to an image's variant entries is pushed to its parent through
 * UpdateParentVariant. That method works out the folder's entry from all of its children and
 * repeats the step one level up for as long as something changed. Paths come from the chain of
 * Parent links: GetUrl joins names down from the root and maps the root through the given
 * credentials. GetRelativePath leaves the root out, and FindImageFile asks the parent chain to
 * resolve a file.
 */
using System;
using System.Collections.Generic;
using Cognex.Telvaren.Net.Implementation;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.Exceptions;
using System.Xml.Serialization;
using Cognex.Telvaren.JobValidation.Properties;
using System.IO;
using Cognex.Telvaren.Common;

namespace Cognex.Telvaren.JobValidation.ImageActions
{
    /// <summary>
    /// Class serialized to send images across to the device.
    /// </summary>
    public abstract class ImageBase : ITelvarenReferencedAction
    {
        /// <summary>
        /// One ImageStatus per variant the node belongs to. Lookups return the first entry whose
        /// Variant matches exactly.
        /// </summary>
        private List<ImageStatus> _variants = new List<ImageStatus>();

        private string _name;
        private ImageFolder _parent;
        /// <summary>
        /// Starts true for each new node, and only ResetNew or the IsNew setter clears it.
        /// </summary>
        private bool mNew = true;
        private string _comment;

        public ImageBase()
        {
        }

        public ImageBase(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Returns the text describing the action.
        /// </summary>
        /// <param name="valService">The validation service to use.</param>
        public abstract string GetActionText(ITelvarenVisionValidationService valService);

        /// <summary>
        /// Returns the text describing the negated action.
        /// </summary>
        /// <param name="valService">The validation service to use.</param>
        public abstract string GetActionNotText(ITelvarenVisionValidationService valService);

        [XmlAttribute]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        /// <summary>
        /// The parent link is not serialized, so a deserialized node has no parent until one is
        /// set. Until then its paths and status changes cover only the node itself.
        /// </summary>
        [XmlIgnore]
        public ImageFolder Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        public virtual string Path
        {
            get { return GetPath(); }
        }

        public string RelativePath
        {
            get { return GetRelativePath(); }
        }

        public List<ImageStatus> Variants
        {
            get { return _variants; }
            set { _variants = value; }
        }

        /// <summary>
        /// Returns true if this image is valid for the specified variant.
        /// </summary>
        /// <param name="variant">The name of the variant.</param>
        /// <returns>True if this image is valid for the specified variant;
        /// false if it is disabled.</returns>
        public bool BelongsToVariant(string variant)
        {
            // Membership means having an entry at all, so an entry whose status is Unknown still
            // counts as belonging.
            bool belongsToVariant = (GetStatus(variant) != null);

            return belongsToVariant;
        }

        /// <summary>
        /// Adds an image to the specified variant
        /// </summary>
        /// <param name="variant">The name of the variant.</param>
        /// <param name="status"></param>
        public virtual void AddVariant(string variant, ImagePassFailStatus status)
        {
            // The entry is added without checking for one of the same name. A second add leaves a
            // duplicate, and GetStatus will never find that duplicate.
            InternalAddVariant(variant, status);

            UpdateParentVariant(variant);
        }

        private void InternalAddVariant(string variant, ImagePassFailStatus status)
        {
            _variants.Add(new ImageStatus(variant, status));
        }

        /// <summary>
        /// Removes the image to the specified variant.
        /// </summary>
        /// <param name="variant">The name of the variant.</param>
        public virtual void RemoveVariant(string variant)
        {
            InternalRemoveVariant(variant);

            // The parent is recomputed even when no entry was removed, which is harmless because
            // an unchanged result stops the upward pass.
            UpdateParentVariant(variant);
        }

        private void InternalRemoveVariant(string variant)
        {
            ImageStatus status = GetStatus(variant);
            if (status != null)
                _variants.Remove(status);
        }

        /// <summary>
        /// Renames the variant.
        /// </summary>
        /// <param name="oldName">The old variant name.</param>
        /// <param name="newName">The new variant name.</param>
        public void RenameVariant(string oldName, string newName)
        {
            // Renaming changes only this node's entry. Parents are not updated, so each node in
            // the tree has to be renamed on its own.
            ImageStatus status = GetStatus(oldName);
            if (status != null)
                status.Variant = newName;
        }

        /// <summary>
        /// Returns the pass/fail status of the image for the specified variant.
        /// </summary>
        /// <param name="variant"></param>
        /// <returns>The status for the specified variant.</returns>
        public ImagePassFailStatus GetVariantStatus(string variant)
        {
            // An image with no entry and an image whose entry is Unknown both return Unknown here,
            // so use BelongsToVariant to tell them apart.
            ImagePassFailStatus status = ImagePassFailStatus.Unknown;
            ImageStatus imageStatus = GetStatus(variant);
            if (imageStatus != null)
                status = imageStatus.Status;

            return status;
        }

        [XmlIgnore]
        public bool IsNew
        {
            get { return mNew; }
            set { mNew = value; }
        }

        /// <summary>
        /// Sets the status of this image for the specified variant.
        /// </summary>
        /// <param name="variant">The variant name.</param>
        /// <param name="status">The new status.</param>
        public void SetVariantStatus(string variant, ImagePassFailStatus status)
        {
            // The parent is updated only when the entry was added or its status actually changed,
            // which keeps repeated identical sets from walking the tree.
            bool wasChanged = InternalSetVariantStatus(variant, status);
            if (wasChanged)
                UpdateParentVariant(variant);
        }

        /// <summary>
        /// Updates this images's parent variant status for the specified variant.
        /// </summary>
        /// <param name="variant">The variant name.</param>
        public virtual void UpdateVariantStatus(string variant)
        {
            UpdateParentVariant(variant);
        }

        /// <summary>
        /// Finds the specified image.
        /// </summary>
        /// <param name="path">The path of the image.</param>
        /// <returns>The image if it exists; null otherwise.</returns>
        public virtual ImageBase FindByPath(string path)
        {
            ImageBase image = null;
            // Comparison uses the virtual Path, so a subclass with a fixed Path, such as
            // AcquireImage, matches on that value. The string comparison is ordinal and
            // case-sensitive.
            if (Path.Equals(path))
                image = this;

            return image;
        }

        /// <summary>
        /// Resets the new flag.
        /// </summary>
        public virtual void ResetNew()
        {
            mNew = false;
        }

        public virtual TelvarenValidationStatus Execute(ITelvarenVisionValidationService valService, ITelvarenUserCredentials userInfo)
        {
            // The base action cannot be run, so it always reports CannotEvaluate unless a subclass
            // overrides it.
            return TelvarenValidationStatus.CannotEvaluate;
        }

        TelvarenValidationActionType ITelvarenReferencedAction.ActionType
        {
            get { return TelvarenValidationActionType.Image; }
        }

        public virtual string GetTextFor(TelvarenValidationStatus expectedOutcome, ITelvarenVisionValidationService valService)
        {
            return this.Name;
        }

        internal virtual string FindImageFile(string originalFilePath, ITelvarenUserCredentials userInfo)
        {
            // Each node defers to its parent, so the lookup is decided by the topmost node's
            // override. A node with no parent just checks that the local file exists.
            if (this.Parent != null)
                return this.Parent.FindImageFile(originalFilePath, userInfo);

            return File.Exists(originalFilePath) ? originalFilePath : null;
        }

        internal virtual bool InternalSetVariantStatus(string variant, ImagePassFailStatus status)
        {
            bool wasChanged = false;

            ImageStatus status2 = GetStatus(variant);
            if (status2 != null)
            {
                // When the status is already the same, nothing is written and false is returned,
                // so no parent update follows.
                if (status2.Status != status)
                {
                    status2.Status = status;
                    wasChanged = true;
                }
            }
            else
            {
                // A missing entry is created with the given status and counts as a change.
                InternalAddVariant(variant, status);
                wasChanged = true;
            }
             
            return wasChanged;
        }

        private ImageStatus GetStatus(string variant)
        {
            ImageStatus status = null;

            foreach (ImageStatus var in _variants)
            {
                if (var.Variant.Equals(variant))
                {
                    status = var;
                    break;
                }
            } 

            return status;
        }

        private void UpdateParentVariant(string variant)
        {
            if (Parent != null)
            {
                bool someImagesBelong = false;
                bool someImagesFail = false;
                bool someImagesPass = false;

                // Every sibling under the parent, including this node, is scanned again, so the
                // folder's status always reflects all of its current children.
                foreach (ImageBase imageBase in Parent.Images)
                {
                    if (imageBase.BelongsToVariant(variant))
                    {
                        someImagesBelong = true;

                        //Pass or Fail otherwise stay to the initial value of false
                        switch (imageBase.GetVariantStatus(variant))
                        {
                            // Both counts as a pass and a fail, so a single Both child makes the
                            // folder Both.
                            case ImagePassFailStatus.Both:
                                someImagesPass = true;
                                someImagesFail = true;
                                break;
                            case ImagePassFailStatus.Pass:
                                someImagesPass = true;
                                break;
                            case ImagePassFailStatus.Fail:
                                someImagesFail = true;
                                break;
                        }
                    }
                }

                // The folder's status comes from its children. For example, one Pass child and one
                // Fail child give Both, and children that are only Unknown leave Unknown.
                ImagePassFailStatus folderStatus = ImagePassFailStatus.Unknown;

                if (someImagesPass && someImagesFail)
                    folderStatus = ImagePassFailStatus.Both;
                else if (someImagesPass)
                    folderStatus = ImagePassFailStatus.Pass;
                else if (someImagesFail)
                    folderStatus = ImagePassFailStatus.Fail;

                bool changed = false;

                // The folder gains the variant when its first child joins it.
                if (!Parent.BelongsToVariant(variant))
                {
                    if (someImagesBelong)
                    {
                        Parent.InternalAddVariant(variant, folderStatus);
                        changed = true;
                    }
                }
                else
                {
                    ImagePassFailStatus folderVariantStatus = Parent.GetVariantStatus(variant);

                    // The folder loses the variant when no child belongs to it any more.
                    if (!someImagesBelong)
                    {
                        Parent.InternalRemoveVariant(variant);
                        changed = true;
                    }

                    else if (folderVariantStatus != folderStatus)
                    {
                        ImageStatus variantStatus = Parent.GetStatus(variant);
                        if (variantStatus != null)
                            variantStatus.Status = folderStatus;
                        changed = true;
                    }
                }

                // The same step is repeated on the grandparent only when this folder changed, so
                // the upward pass stops at the first level whose result stays the same.
                if (changed)
                    Parent.UpdateParentVariant(variant);
            }
        }

        public virtual string GetUrl(ITelvarenUserCredentials userInfo)
        {
            string path;

            if (this.Parent != null)
            {
                // Built recursively from the root, so the result is the root's URL followed by
                // each name down to this node.
                path = TelvarenMappedFolder.Combine(this.Parent.GetUrl(userInfo), this.Name);
            }
            else if (userInfo == null)
            {
                // Without credentials the root's Name is used as it is, which is what GetPath and
                // Path rely on.
                return this.Name;
            }
            else
            {
                // With credentials the root's Name is resolved through a mapped folder, and only
                // the mapped path is kept after it is disposed.
                using (TelvarenMappedFolder rootFolder = new TelvarenMappedFolder(this.Name, userInfo))
                    path = rootFolder.MappedPath;
            }

            return path;
        }

        public virtual string GetPath()
        {
            return GetUrl(null);
        }

        public string GetRelativePath()
        {
            string path;

            if (this.Parent != null)
            {
                path = TelvarenMappedFolder.Combine(this.Parent.GetRelativePath(), this.Name);
            } 
            else
            {
                // The root adds nothing, so a child of the root has just its own Name as its
                // relative path.
                path = string.Empty;
            }

            return path;
        }
    }
}

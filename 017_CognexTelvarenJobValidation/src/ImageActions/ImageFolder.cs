using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.JobValidation.Properties;
using Cognex.Telvaren.Net.Implementation;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.Services;
using System.IO;

namespace Cognex.Telvaren.JobValidation.ImageActions
{
   /// <summary>
   /// Represents an <see cref="ImageBase">ImageBase</see> hierarchy, i.e. where a folder may itself contain more
   /// folders or <see cref="ImageAction">ImageAction</see>'s.
   /// </summary>
   public class ImageFolder : ImageBase, ICloneable
   {
      #region Private Members (6) 

      /// <summary>
      /// Only the root folder keeps a mapping here; child folders forward lookups to their parent,
      /// so this stays null below the root. It is reused across lookups until a file is missing or
      /// access throws.
      /// </summary>
      private TelvarenMappedFolder _mappedFolder;
      /// <summary>
      /// List of the contents of this folder.
      /// </summary>
      private readonly List<ImageBase> _images = new List<ImageBase>();

      #endregion Private Members 

      #region Constructors (2) 

      /// <summary>
      /// Build a new instance of this class
      /// </summary>
      public ImageFolder()
      {
      }

      /// <summary>
      /// Build a new instance of this class with the specified name
      /// </summary>
      /// <param name="name">The name of the new item</param>
      public ImageFolder(string name)
         : base(name)
      {
      }

      #endregion Constructors 

      #region Properties (5) 

      /// <summary>
      /// Gets the number of items in the folder
      /// </summary>
      public int Count
      {
         get
         {
            return _images.Count;
         }
      }

      /// <summary>
      /// Index into the images array.
      /// <exception cref="IndexOutOfRangeException">Thrown for an invalid index</exception>
      /// </summary>
      /// <param name="index">Index of the item to retrieve</param>
      /// <returns>The Image item</returns>
      public ImageBase this[int index]
      {
         get
         {
            return _images[index];
         }
      }

      /// <summary>
      /// Retrieve the contents of the folder by name.
      /// <remarks>This is a non-recursive retrieval, so only one level deep.</remarks>
      /// </summary>
      /// <param name="name">The name of the image base object to return.</param>
      /// <returns>The first image found with that name, null if not found</returns>
      public ImageBase this[string name]
      {
         get
         {
            ImageBase item = null;
            foreach (ImageBase ib in _images)
            {
               // Ordinal, case-sensitive match on the first hit. A null name finds nothing, but a
               // child with a null Name throws here.
               if (ib.Name.Equals(name))
               {
                  item = ib;
                  break;
               }
            }
            return item;
         }
      }

      /// <summary>
      /// Return a owned copy of all of the internal contents of the <see cref="ImageFolder">ImageFolder</see>.
      /// <remarks>
      /// This folder will only be shallow copied, that is, any subfolders will not
      /// have their contents copied, just their <see cref="ImageFolder.Name">Name</see>.
      /// <para>Also note that folders copies also implement the <see cref="ICloneable">ICloneable</see>
      /// interface, so you can always make a deep copy of the entire hierarchy if you'd like.</para>
      /// </remarks>
      /// </summary>
      public ImageBase[] Images
      {
         get
         {
            // A copy, so callers may add or remove while looping over the result without
            // disturbing the list.
            return _images.ToArray();
         }
         set
         {
            // Setting replaces the whole contents. Clear detaches the old children first, and each
            // new item goes through Add, so duplicates get renamed and items already present are
            // skipped.
            Clear();
            if (value != null)
            {
               foreach (ImageBase ib in value)
               {
                  Add(ib);
               }
            }
         }
      }

      #endregion Properties 

      #region Methods (43) 

      // Public Methods (29) 

      #region Method -  GetActionText ********************************************
      /// <summary>
      /// Retrieve the UI presentation of the check.
      /// </summary>
      /// <param name="valService">The valService to get the tag values from, if needed</param>
      /// <returns>The UI presentation of the check</returns>
      public override string GetActionText(ITelvarenVisionValidationService valService)
      {
         return Name;
      }
      #endregion Method -  GetActionText 

      #region Method -  GetActionNotText ****************************************
      /// <summary>
      /// Retrieve the UI presentation of the opposite of the check
      /// </summary>
      /// <param name="valService">The valService to get the tag values from, if needed</param>
      /// <returns>The UI presentation of the NOT of the check</returns>
      public override string GetActionNotText(ITelvarenVisionValidationService valService)
      {
         return Name;
      }
      #endregion Method -  GetActionNotText 

      /// <summary>
      /// Release any outstanding mapped folders.
      /// </summary>
      public void Disconnect()
      {
         if (_mappedFolder != null)
         {
            _mappedFolder.Dispose();
            _mappedFolder = null;
         }
      }

      #region Method -  AddVariant *************************************************
      /// <summary>
      /// Add a variant to this folder and all contained subitems.
      /// <exception cref="ArgumentNullException">If variant == null.</exception>
      /// </summary>
      /// <param name="variant">Name of the variant to add.</param>
      /// <param name="status">Initial status of the variant/image pair</param>
      public override void AddVariant(string variant, ImagePassFailStatus status)
      {
         base.AddVariant(variant, status);
         // Loops over a copy (Images), so a child that changes this folder's list during the call
         // cannot break the enumeration.
         foreach (ImageBase ib in Images)
         {
            ib.AddVariant(variant, status);
         }
      }
      #endregion Method -  AddVariant 

      #region Method -  RemoveVariant ***************************************************************
      /// <summary>
      /// Remove a variant from this folder and all contained subitems.
      /// <exception cref="ArgumentNullException">If variant == null.</exception>
      /// </summary>
      /// <param name="variant">Name of the variant to remove.</param>
      public override void RemoveVariant(string variant)
      {
         base.RemoveVariant(variant);
         foreach (ImageBase ib in Images)
         {
            ib.RemoveVariant(variant);
         }
      }
      #endregion Method -  RemoveVariant 

      #region Method -  FindByPath *******************************************************
      /// <summary>
      /// Retrieve the <see cref="ImageBase">ImageBase</see> specified by the
      /// given <see cref="ImageBase.Path">Path</see>.
      /// </summary>
      /// <param name="path">Path of the child node to look for in this heirarchy</param>
      /// <returns>The child node with that path, null if not found.</returns>
      public override ImageBase FindByPath(string path)
      {
         // Checks this node first, then searches each child depth-first, stopping at the first
         // match.
         ImageBase item = base.FindByPath(path);
         if (item == null)
         {
            foreach (ImageBase ib in _images)
            {
               item = ib.FindByPath(path);
               if (item != null)
               {
                  break;
               }
            }
         }
         return item;
      }
      #endregion Method -  FindByPath 

      #region Method -  ResetNew ******************************************************
      /// <summary>
      /// Reset the new status of all contained items.
      /// </summary>
      public override void ResetNew()
      {
         base.ResetNew();
         foreach (ImageBase ib in Images)
         {
            ib.ResetNew();
         }
      }
      #endregion Method -  ResetNew 

      #region Method -  UpdateVariantStatus *******************************************************
      /// <summary>
      /// Cause a pass/fail status update for all child images of this folder.
      /// </summary>
      /// <param name="variant">The name of the variant to check the status for.</param>
      public override void UpdateVariantStatus(string variant)
      {
         // The folder does not update its own status; only the children are updated, recursing
         // through subfolders.
         foreach (ImageBase ib in Images)
         {
            ib.UpdateVariantStatus(variant);
         }
      }
      #endregion Method -  UpdateVariantStatus 

      #region Method -  AddFolder ***********************************************
      /// <summary>
      /// Adds a subfolder with a unique name to this folder, and return the <see cref="ImageBase">ImageBase</see>
      /// it represents.
      /// </summary>
      /// <returns>The newly added folder, null if not added.</returns>
      public ImageBase AddFolder()
      {
         ImageFolder folder = null;
         // Returns null when NewFolder and NewFolder_1 to NewFolder_99 are all taken.
         string uniqueName = AdjustName(Properties.String.NewFolder);
         if (uniqueName != null)
         {
            folder = new ImageFolder(uniqueName);
            folder.Parent = this;
            _images.Add(folder);
         }
         return folder;
      }
      #endregion Method -  AddFolder 

      #region Method -  AddFolder ********************************************************
      /// <summary>
      /// Adds a subfolder with the specified name to this folder.
      /// </summary>
      /// <param name="name">The name of the folder to add</param>
      public void AddFolder(string name)
      {
         name = AdjustName(name);
         if (name != null)
         {
            ImageFolder folder = new ImageFolder(name);
            folder.Parent = this;
            _images.Add(folder);
         }
      }
      #endregion Method -  AddFolder 

      #region Method -  Add ******************************************************
      /// <summary>
      /// Add an object to the folder.
      /// </summary>
      /// <param name="imageBase">The image base object to add</param>
      public void Add(ImageBase imageBase)
      {
         // If the same instance is added twice, the second call is ignored, and the name is left
         // unchanged.
         if (!_images.Contains(imageBase))
         {
            string uniqueName = AdjustName(imageBase.Name);
            if (uniqueName != null)
            {
               // The name is set while Parent is still the old one, so a name rule in the base
               // class sees the old parent, not this folder.
               imageBase.Name = uniqueName;
               imageBase.Parent = this;
               _images.Add(imageBase);
            }
         }
      }
      #endregion Method -  Add 

      #region Method -  Insert *******************************************
      /// <summary>
      /// Insert an image action at the specified index.
      /// </summary>
      /// <param name="index">The index to insert at.</param>
      /// <param name="imageBase">The object to insert.</param>
      public void Insert(int index, ImageBase imageBase)
      {
         if (!_images.Contains(imageBase))
         {
            string uniqueName = AdjustName(imageBase.Name);
            if (uniqueName != null)
            {
               imageBase.Name = uniqueName;
               imageBase.Parent = this;
               // The index is taken as it is, so a value outside 0..Count throws from List.Insert.
               // This happens after the item has already been renamed and reparented.
               _images.Insert(index, imageBase);
            }
         }
      }
      #endregion Method -  Insert 

      #region Method - IndexOf *****************************************
      /// <summary>
      /// Gets the index of the item.
      /// </summary>
      /// <param name="imageBase">The object to find</param>
      /// <returns>The object's index within the folder, -1 if not found.</returns>
      public int IndexOf(ImageFolder imageBase)
      {
         return _images.IndexOf(imageBase);
      }
      #endregion Method - IndexOf 

      #region Method -  Remove *********************************************
      /// <summary>
      /// Remove an object to the folder.
      /// </summary>
      /// <param name="imageBase">The object to remove</param>
      /// <returns>True if the object was removed, false otherwise.</returns>
      public bool Remove(ImageBase imageBase)
      {
         bool removed = false;
         if (_images.Contains(imageBase))
         {
            // Parent is cleared before removal so the item does not point back at this folder.
            imageBase.Parent = null;
            removed = _images.Remove(imageBase);
         }
         return removed;
      }
      #endregion Method -  Remove 

      #region Method -  RemoveAt *********************
      /// <summary>
      /// Remove an object from the folder at the specified index.
      /// </summary>
      /// <param name="index">The index to remove the object at.</param>
      public void RemoveAt(int index)
      {
         // An index outside the list throws here.
         ImageBase imageBase = _images[index];
         if (imageBase != null)
         {
            Remove(imageBase);
         }
      }
      #endregion Method -  RemoveAt 

      #region Method -  Clear ***********************************************
      /// <summary>
      /// Remove all objects from this folder, but not from subfolders.
      /// </summary>
      public void Clear()
      {
         // Works on a snapshot, because Remove changes _images during the loop.
         foreach (ImageBase ib in _images.ToArray())
         {
            Remove(ib);
         }
      }
      #endregion Method -  Clear 

      #region Method -  Execute ******************************************************
      /// <summary>
      /// Actually execute the action, based on the current state of the machine,
      /// to calculate the current value of the check.
      /// </summary>
      /// <param name="valService">The valService to pull tag values from.</param>
      /// <param name="userInfo">UserInfo to access network if needed</param>
      /// <returns>True if the check passed, false if not.</returns>
      public override TelvarenValidationStatus Execute(ITelvarenVisionValidationService valService, ITelvarenUserCredentials userInfo)
      {
         // There is no specifc action to execute, rather we would try to run all the
         // images in the folder, but that is already handled.
         return TelvarenValidationStatus.Unknown;
      }
      #endregion Method -  Execute 

      // Internal Methods (1) 

      #region Method -  InternalSetVariantStatus **************************************
      /// <summary>
      /// Sets the status of the selected variant to the
      /// specified value.
      /// <exception cref="ArgumentException">If an unknown variant is passed in.
      /// <para><see cref="TelvarenVariantKeeper.IsValidVariantName">TelvarenVariantKeeper.IsValidVariantName</see></para>
      /// </exception>
      /// </summary>
      /// <param name="variant">Name of the variant to set.</param>
      /// <param name="status">Status to set the variant to.</param>
      /// <returns>True if a change occurs, false otherwise.</returns>
      internal override bool InternalSetVariantStatus(string variant, ImagePassFailStatus status)
      {
         // Children are updated only when this folder's own status actually changed. If the folder
         // already had that status, children that differ are left as they are.
         bool changed = base.InternalSetVariantStatus(variant, status);
         if (changed)
         {
            foreach (ImageBase ib in Images)
            {
               ib.InternalSetVariantStatus(variant, status);
            }
         }
         return changed;
      }
      #endregion Method -  InternalSetVariantStatus 

      #region Method -  ContainsVariant **********************************************************
      /// <summary>
      /// Determines if the specified variant is contained within the folder or its subfolders.
      /// </summary>
      /// <param name="variantName">The name of the variant to look for.</param>
      /// <returns>True if the variant is contained, false otherwise.</returns>
      public bool ContainsVariant(string variantName)
      {
         bool contains = false;
         foreach (ImageBase ib in _images)
         {
            // Depth-first search that stops at the first child which belongs to the variant. A
            // subfolder is searched only when it does not itself belong to the variant.
            if (ib.BelongsToVariant(variantName))
            {
               contains = true;
            }
            else if (ib is ImageFolder)
            {
               contains = (ib as ImageFolder).ContainsVariant(variantName);
            }
            if (contains)
            {
               break;
            }
         }
         return contains;
      }
      #endregion Method -  ContainsVariant 

      /// <summary>
      /// Clone this object into a new instance.
      /// </summary>
      /// <returns>A copy of this folder, with new internal images and nested folders.</returns>
      #region Method -  Clone ***********************************************************
      object ICloneable.Clone()
      {
         ImageFolder newFolder = new ImageFolder(Name);
         ImageBase newImage;
         foreach (ImageBase image in _images)
         {
            if (image is ImageFolder)
            {
               // Subfolders are cloned recursively. Other items are rebuilt by their type alone
               // (UnknownImageAction or ImageAction), so only name, comment and variants carry
               // over.
               newImage = (image as ICloneable).Clone() as ImageBase;
            }
            else if (image is UnknownImageAction)
            {
               newImage = new UnknownImageAction();
            }
            else
            {
               newImage = new ImageAction();
            }
            newImage.Name = image.Name;
            newImage.Comment = image.Comment;
            // Variants are assigned and then added again from the same list. What this leaves
            // depends on how ImageBase handles a variant that is already present.
            newImage.Variants = image.Variants;
            foreach (ImageStatus var in image.Variants)
            {
               newImage.AddVariant(var.Variant, var.Status);
            }
            // Add may rename a clone to keep names unique, but the source names are already unique
            // within one folder.
            newFolder.Add(newImage);
         }
         return newFolder;
      }
      #endregion Method -  Clone 

      #region Method -  FindImageFile ***************************************************
      /// <summary>
      /// Locates and attempts to load the image pointed to by the <see cref="ImageBase.Path">Path</see> property.
      /// </summary>
      /// <param name="originalFilePath">Original file path of the image to retrieve</param>
      /// <param name="userInfo">UserInfo to access network if needed</param>
      /// <returns>The full url path to the found image.</returns>
      internal override string FindImageFile(string originalFilePath, ITelvarenUserCredentials userInfo)
      {
         // Only the root resolves files. Its Name is treated as the base path of every stored
         // image path.
         if (Parent != null)
         {
            return Parent.FindImageFile(originalFilePath, userInfo);
         }

         // Make sure the passed path contains one of our paths.
         string testPath = (originalFilePath.StartsWith(Name, StringComparison.OrdinalIgnoreCase))
            ? Name
            : string.Empty;

         // Remove everything except the bit after the \\sensor\program\part part of our name
         string relativePath = originalFilePath.Substring(testPath.Length);
         string imagePath = relativePath.TrimStart(new char[] { '\\', '/' });
         string result = null;
         if (_mappedFolder != null)
         {
            try
            {
               // Try the mapping already held first, to avoid setting up a new one for each image.
               using (TelvarenMappedFile file = new TelvarenMappedFile(_mappedFolder, imagePath))
               {
                  if (file.Exists)
                  {
                     result = _mappedFolder.Combine(imagePath);
                  }
                  else
                  {
                     // A missing file or an error drops the mapping, so it is rebuilt below.
                     Disconnect();
                  }
               }
            }
            catch (Exception)
            {
               Disconnect();
            }
         }
         if (result == null)
         {
            // Remap from the root path with the given credentials. A null MappedPath means the
            // mapping failed.
            _mappedFolder = new TelvarenMappedFolder(testPath, userInfo);
            if (_mappedFolder.MappedPath != null)
            {
               string filePath = _mappedFolder.Combine(imagePath);
               using (TelvarenMappedFile file = new TelvarenMappedFile(filePath))
               {
                  if (file.Exists)
                  {
                     result = filePath;
                  }
               }
            }
            if (result == null)
            {
               // The share failed, so fall back to USB and then internal storage. Each is searched
               // recursively for the same relative path.
               _mappedFolder.Dispose();
               _mappedFolder = null;

               // OK, one last grab at the truck, we're just not going to be this accomodating
               // with the program finding their own images if they use absolute paths next time!!!
               IEnvironmentService envService = TelvarenPlatformServices.GetService<IEnvironmentService>();
               if (envService != null)
               {
                  string usbRoot = envService.GetUSBRootPath();
                  if (!string.IsNullOrEmpty(usbRoot))
                  {
                     // First look for one execatly where we expect it, then try recursive
                     string filePath = CheckLocalPath(
                        usbRoot,
                        imagePath,
                        userInfo);
                     if (!string.IsNullOrEmpty(filePath))
                     {
                        // CheckLocalPath returns the directory that holds imagePath. It is mapped
                        // again and kept for later lookups.
                        _mappedFolder = new TelvarenMappedFolder(
                           filePath,
                           userInfo);
                        result = _mappedFolder.Combine(imagePath);
                     }
                  }
                  if (result == null)
                  {
                     string internalRootPath = envService.GetInternalRootPath();
                     if (!string.IsNullOrEmpty(internalRootPath))
                     {
                        string filePath = CheckLocalPath(
                           internalRootPath,
                           imagePath,
                           userInfo);
                        if (!string.IsNullOrEmpty(filePath))
                        {
                           _mappedFolder = new TelvarenMappedFolder(
                              filePath,
                              userInfo);
                           result = _mappedFolder.Combine(imagePath);
                        }
                     }
                  }
               }
            }
         }
         if (result == null)
         {
            // Ensures no stale mapping is left behind when nothing was found.
            _mappedFolder = null;
         }
         return result;
      }
      #endregion Method -  FindImageFile ***************************************************

      #region Method -  AdjustName *******************************************************
      /// <summary>
      /// Adjust the specified that to be unique within the this folder's list of tests.
      /// </summary>
      /// <param name="baseName">Test name to add.</param>
      /// <returns>Unique test name derived from the test name passed in.</returns>
      private string AdjustName(string baseName)
      {
         string testName = baseName;
         bool tryAgain = true;
         // At most 100 tries: baseName, then baseName_1 up to baseName_99. Returns null if every
         // one is taken.
         for (int count = 0; count < 100 && tryAgain != false; count++)
         {
            tryAgain = false;
            if (count > 0)
            {
               // Example: if "A" and "A_1" exist, the result is "A_2". A suffix is not checked
               // against "A_1_1"-style names.
               testName = string.Format("{0}_{1}", baseName, count);
            }
            foreach (ImageBase ib in _images)
            {
               // A child with a null Name throws here.
               if (ib.Name.Equals(testName))
               {
                  tryAgain = true;
                  break;
               }
            }
         }
         if (tryAgain)
         {
            testName = null;
         }
         return testName;
      }
      #endregion Method -  AdjustName 

      #region Method -  CheckLocalPath *********************************************
      /// <summary>
      /// Tries to find the path we expect on our installed usb drive.
      /// </summary>
      /// <param name="basePath">The base path to check in</param>
      /// <param name="relativePath">Relative path to check for in it</param>
      /// <param name="userInfo">UserInfo to access network if needed</param>
      /// <returns>The mapped point if found, otherwise null.</returns>
      [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
      private string CheckLocalPath(
         string basePath,
         string relativePath,
         ITelvarenUserCredentials userInfo)
      {
         string result = null;
         using (TelvarenMappedFolder potentialLocalData = new TelvarenMappedFolder(
            basePath,
            userInfo))
         {
            if (potentialLocalData.MappedPath != null)
            {

               using (TelvarenMappedFile file = new TelvarenMappedFile(
                  potentialLocalData,
                  relativePath))
               {
                  if (file.Exists)
                  {
                     // Returns the base directory where the relative path exists, not the file
                     // path.
                     result = basePath;
                  }
               }

               if (result == null)
               {
                  // Depth-first search over every subfolder. On a large drive this can be slow.
                  string[] localFolders = potentialLocalData.GetFolders();
                  foreach (string localFolder in localFolders)
                  {
                     result = CheckLocalPath(
                        localFolder,
                        relativePath,
                        userInfo);

                     if (!string.IsNullOrEmpty(result))
                     {
                        break;
                     }
                  }
               }
            }
         }
         return result;
      }
      #endregion Method -  CheckLocalPath 

      #endregion Methods 
   }
}

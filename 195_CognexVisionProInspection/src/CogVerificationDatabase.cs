using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.Serialization;
using Cognex.VisionPro.Database;
using Cognex.VisionPro.ImageFile;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Inspection.Resources;

namespace Cognex.VisionPro.Inspection
{
    /// <summary>
    /// The verification database object is an interface used for 
    /// programming applications to fetch, replace, and record 
    /// verification data like images, run parameters and run inputs, 
    /// and expected run outputs. 
    /// </summary>
    [Serializable]
    public class CogVerificationDatabase : CogSerializableObjectBase, IEnumerable<CogVerificationData>
    {
        /// <summary>
        /// Every operation goes through this one database, which is set only by the public
        /// constructor.
        /// </summary>
        private ICogDatabase mDatabase;		// the physical database to talk to
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="database">the physical database</param>
        /// <exception cref="ArgumentNullException">When any parameter is null</exception>
        public CogVerificationDatabase(ICogDatabase database)
        {
            // A null database is refused at once, so later calls need no null check on it.
            if (database == null)
            {
                throw new ArgumentNullException("database");
            }
            mDatabase = database;
        }

        /// <summary>
        /// Constructor designed to be called only during deserialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected CogVerificationDatabase(SerializationInfo info, StreamingContext context) :base(info, context)
        {
        }


        /// <summary>
        /// Gets the underlying database
        /// </summary>
        public ICogDatabase Database
        {
            get { return mDatabase; }
        }

        /// <summary>
        /// Adds a verification data to the database.  If the data already exists in the database (based on key), it will be overwritten
        /// </summary>
        /// <param name="newData">the data to add to the database</param>
        public void Add(CogVerificationData newData)
        {
            // Ensure that connected
            CheckConnected();

            // fire the pre-Add event
            OnAdding(newData);

            // do the actual add
            mDatabase.Add(newData.Record);

            // fire the post-Add event
            OnAdded(newData);
        }

        /// <summary>
        /// Removes a verification data from the database
        /// </summary>
        /// <param name="key">the key for the data being removed</param>
        /// <exception cref="ArgumentException">If the verification data does not exist in the database</exception>
        public void Remove(string key)
        {
            // Ensure that connected
            CheckConnected();

            // fire the pre-Remove event
            OnRemoving(key);

            // do the actual remove
            mDatabase.Remove(key);

            // fire the post-Remove event
            OnRemoved(key);
        }

        /// <summary>
        /// Replaces a verification data already in the database
        /// </summary>
        /// <param name="replacementData">the data already in the database to replace</param>
        /// <exception cref="ArgumentException">If the verification data does not exist in the database</exception>
        public void Replace(CogVerificationData replacementData)
        {
            // Ensure that connected
            CheckConnected();

            // fire the pre-Replace event
            OnReplacing(replacementData);

            // do the actual replace
            mDatabase.Replace(replacementData.Record);

            // fire the post-Replace event
            OnReplaced(replacementData);
        }

        /// <summary>
        /// Fetches a verification data from the database
        /// </summary>
        /// <param name="key">the key for the data to fetch</param>
        /// <returns>the verification data fetched from the database</returns>
        /// <exception cref="ArgumentException">If the verification data does not exist in the database</exception>
        public CogVerificationData Fetch(string key)
        {
            // Ensure that connected
            CheckConnected();

            // do the actual fetch
            return new CogVerificationData(mDatabase.Fetch(key));
        }

        /// <summary>
        /// Fetches a verification data from the database
        /// </summary>
        /// <param name="index">the index for the data to fetch</param>
        /// <returns>the verification data fetched from the database</returns>
        /// <exception cref="ArgumentException">If the verification data does not exist in the database</exception>
        public CogVerificationData Fetch(Int32 index)
        {
            // Ensure that connected
            CheckConnected();

            // do the actual fetch
            return new CogVerificationData(mDatabase.Fetch(index));
        }

        /// <summary>
        /// Add an image file to the database as a new verification data
        /// </summary>
        /// <param name="imageFilename">the full filename path of the image to add to the database</param>
        /// <param name="referenceImage">whether the added image should be a reference image (true) or a literal image (false)</param>
        /// <param name="defaultSimpleResult">Simple result for defaults</param>
        /// <returns>The keys for the new verification datas</returns>
        /// <exception cref="ArgumentException">If the image file does not exist</exception>
        public string[] AddImage(
            string imageFilename,
            Boolean referenceImage,
            CogVerificationSimpleResultConstants defaultSimpleResult
        )
        {
            return AddImage(imageFilename, referenceImage, 
                defaultSimpleResult, null);
        }

        /// <summary>
        /// Add an image file to the database as a new verification data
        /// </summary>
        /// <param name="imageFilename">the full filename path of the image to add to the database</param>
        /// <param name="referenceImage">whether the added image should be a reference image (true) or a literal image (false)</param>
        /// <param name="defaultSimpleResult">Simple result for defaults</param>
        /// <param name="defaultGrade">Grade for defaults</param>
        /// <returns>The keys for the new verification datas</returns>
        /// <exception cref="ArgumentException">If the image file does not exist</exception>
        public string[] AddImage(
            string imageFilename, 
            Boolean referenceImage, 
            CogVerificationSimpleResultConstants defaultSimpleResult,
            string defaultGrade
            )
        {
            CheckConnected();
                
            List<string> keys = new List<string>();

            // first check the filename
            if (imageFilename == null)
            {
                throw new ArgumentNullException("imageFilename");
            }
            if (File.Exists(imageFilename) == false)
            {
                throw new ArgumentException(CogLocalizer.FormatString(typeof(CogResourceKeys), "RkVerificationDatabase_ImageNotFound", imageFilename));
            }

            // now create and setup the image file tool
            CogImageFileTool imageFileTool = new CogImageFileTool();
            // The file is opened read-only once and every frame is read from this one open tool.
            imageFileTool.Operator.Open(imageFilename, CogImageFileModeConstants.Read);
            try
            {

            // loop through all the images in the image file, adding each one
            for (int i = 0; i < imageFileTool.Operator.Count; ++i)
            {
                // request cleanup 
                System.GC.Collect();

                // run the image file tool and get the result
                imageFileTool.Run();
                ICogImage image = imageFileTool.OutputImage;

                // add the image
                string key = AddImage(image, imageFilename, imageFilename, referenceImage,
                    defaultSimpleResult, defaultGrade, i);
                // The keys follow frame order, so keys[i] belongs to frame i of this file.
                keys.Add(key);
            }

            }
            finally
            {
                imageFileTool.Operator.Close();
            }
            
            // A file with no frames returns an empty array and adds nothing.
            return keys.ToArray();
        }

        /// <summary>
        /// Fetches all image files from a directory and adds them to the database as new verification datas
        /// </summary>
        /// <param name="imageDirectory">the directory where the images are located.  
        /// Note that ALL image files in the directory will be added to the database</param>
        /// <param name="referenceImages">whether the added images should be reference images (true) or a literal image (false)</param>
        /// <param name="defaultSimpleResult">Simple result for defaults</param>
        /// <returns>The keys for the new verification datas</returns>
        /// <exception cref="ArgumentException">If the directory does not exist or has no image files</exception>
        public string[] AddImages(
            string imageDirectory, 
            Boolean referenceImages, 
            CogVerificationSimpleResultConstants defaultSimpleResult
            )
        {
            return AddImages(imageDirectory, referenceImages, defaultSimpleResult, null);
        }

        /// <summary>
        /// Fetches all image files from a directory and adds them to the database as new verification datas
        /// </summary>
        /// <param name="imageDirectory">the directory where the images are located.  
        /// Note that ALL image files in the directory will be added to the database</param>
        /// <param name="referenceImages">whether the added images should be reference images (true) or a literal image (false)</param>
        /// <param name="defaultSimpleResult">Simple result for defaults</param>
        /// <param name="defaultGrade">Grade for defaults</param>
        /// <returns>The keys for the new verification datas</returns>
        /// <exception cref="ArgumentException">If the directory does not exist or has no image files</exception>
        public string[] AddImages(
            string imageDirectory,
            Boolean referenceImages,
            CogVerificationSimpleResultConstants defaultSimpleResult,
            string defaultGrade
            )
        {
            CheckConnected();

            // first validate the directory
            if (imageDirectory == null)
            {
                throw new ArgumentNullException("imageDirectory");
            }
            if (Directory.Exists(imageDirectory) == false)
            {
                throw new ArgumentException(CogLocalizer.FormatString(typeof(CogResourceKeys), "RkVerificationDatabase_DirectoryNotFound", imageDirectory));
            }
            List<string> keys = new List<string>();

            // fetch all the image files
            string[] images = Directory.GetFiles(imageDirectory);

            // add each of them
            foreach (string image in images)
            {
                // Every file in the folder is handed to the image-file path without a filter, and
                // subfolders are not searched.
                string[] returnedKeys = AddImage(image, referenceImages, defaultSimpleResult, defaultGrade);
                // The keys of all files are joined in the order GetFiles returns them, one key per
                // frame.
                keys.AddRange(returnedKeys);
            }

            // return 
            return keys.ToArray();
        }

        /// <summary>
        /// Adds the listed image files to the database as new verification datas
        /// </summary>
        /// <param name="images">the image files</param>
        /// <param name="referenceImages">whether the added images should be reference images (true) or literal images (false)</param>
        /// <param name="defaultSimpleResult">Simple result for defaults</param>
        /// <returns>The keys for the new verification datas</returns>
        /// <exception cref="ArgumentException">If any of the image files do not exist</exception>
        public string[] AddImages(
            string[] images, 
            Boolean referenceImages, 
            CogVerificationSimpleResultConstants defaultSimpleResult
            )
        {
            return AddImages(images, referenceImages, defaultSimpleResult, null);
        }

        /// <summary>
        /// Adds the listed image files to the database as new verification datas
        /// </summary>
        /// <param name="images">the image files</param>
        /// <param name="referenceImages">whether the added images should be reference images (true) or literal images (false)</param>
        /// <param name="defaultSimpleResult">Simple result for defaults</param>
        /// <param name="defaultGrade">Grade for defaults</param>
        /// <returns>The keys for the new verification datas</returns>
        /// <exception cref="ArgumentException">If any of the image files do not exist</exception>
        public string[] AddImages(
            string[] images,
            Boolean referenceImages,
            CogVerificationSimpleResultConstants defaultSimpleResult,
            string defaultGrade
            )
        {
            CheckConnected();

            // first validate the image list
            if (images == null)
            {
                throw new ArgumentNullException("images");
            }
            // An empty list is refused as well as a null one.
            if (images.Length == 0)
            {
                throw new ArgumentNullException("images");
            }
            List<string> keys = new List<string>();

            // add each of them
            foreach (string image in images)
            {
                // The names are taken in the order given, and a missing file stops the batch with
                // the earlier files already added.
                string[] returnedKeys = AddImage(image, referenceImages, defaultSimpleResult, defaultGrade);
                keys.AddRange(returnedKeys);
            }

            // return 
            return keys.ToArray();
        }

        // private helper function
        // adds a new image to the database
        private string AddImage(
            ICogImage image,
            string imageFilename,
            string defaultKey,
            Boolean referenceImage,
            CogVerificationSimpleResultConstants defaultSimpleResult,
            string defaultGrade,
            int imageIndex
            )
        {
            // check image
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }
            if (defaultKey == null)
            {
                throw new ArgumentNullException("defaultKey");
            }

            // Try to create an unique key name using the image filename
            bool success = false;
            // Keys come from the file name without its extension, so "C:\img\part.bmp" starts as
            // "part" and "C:\img\part.tif" competes for the same key.
            string key = Path.GetFileNameWithoutExtension(defaultKey);
            // The check treats the database Name as a folder holding one "<key>.rec" file per
            // record, so uniqueness is tested only against files already on disk there.
            string testKeyFilename = this.mDatabase.Name + @"\" + key + ".rec";

            // Suffixes count up from 1 while the base name's file exists: "part", then "part1",
            // "part2" and so on, until one is free.
            int extraFileNameNumber = 1;
            while (success == false)
            {
                if (File.Exists(testKeyFilename))
                {
                    // The suffix is always appended to the original base name, so a clash gives
                    // "part2" after "part1", never "part12".
                    key = Path.GetFileNameWithoutExtension(defaultKey) + extraFileNameNumber.ToString();
                    testKeyFilename = this.mDatabase.Name + @"\" + key + ".rec";
                    extraFileNameNumber++;
                }
                else
                {
                    success = true;
                }

                // After 1,000,000 taken names the search gives up, so this loop always ends even
                // when the folder is full of similar names.
                if (extraFileNameNumber > 1000000)
                {
                    throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkVerificationDatabase_CannotCreateUniqueKey"));
                }
            }


            // ok, go ahead and load up the new verification data class object
            // with defaults
            CogVerificationData data = new CogVerificationData(key);
            // A new record's Name is its key, so two images from one multi-image file get
            // different Names such as "part" and "part1".
            data.Attributes.Name.Value = key;
            data.Attributes.Description.Value = String.Empty;
            data.Attributes.Version.Value = CogFieldNameConstants.RecordVersion_1_0;
            // A literal image stores the bitmap itself in the record, and the file name and frame
            // index are not kept.
            if (referenceImage == false)
            {
                data.Params.Inputs.InputImage.Value = image;
            }
            else // referenceImage == true
            {
                // A reference record needs a file path, so the in-memory image overloads, which
                // pass null here, must always ask for literal images.
                if (imageFilename == null)
                {
                    throw new ArgumentNullException("imageFilename");
                }

                // The full path is stored so the reference does not depend on the working
                // directory when it is read back later.
                string indexFileName = System.IO.Path.GetFullPath(imageFilename);
                // The reference replaces the InputImage sub-record under the inputs record, so the
                // entry keeps the name the rest of the record expects.
                ICogRecord inputRecord = data.Params.Inputs.Record;

                // get rid of the literal image record stored already
                if (inputRecord.SubRecords.ContainsKey(CogFieldNameConstants.InputImage))
                {
                    // Any literal image taken from this record is dropped here; only the path and
                    // frame index remain.
                    inputRecord.SubRecords.Remove(CogFieldNameConstants.InputImage);
                }

                // put the image reference in place of the literal image record
                CogImageReferenceRecord imageFileRecord = new CogImageReferenceRecord(
                    CogFieldNameConstants.InputImage,
                    typeof(ICogImage),
                    CogRecordUsageConstants.Default,
                    true,
                    indexFileName,
                    imageIndex,
                    CogFieldNameConstants.InputImage);
                // The stored imageIndex picks the frame inside a multi-image file, so reading the
                // reference back yields the same image the loop read.
                inputRecord.SubRecords.Add(imageFileRecord);
            }
            data.Params.ExpectedRunStatus.SimpleResult.Value = defaultSimpleResult;
            // Both a null and an empty grade are stored as null, so an empty string is never saved
            // as a grade.
            if (!String.IsNullOrEmpty(defaultGrade))
            {
                data.Params.ExpectedOutputs.Grade.Value = defaultGrade;

            }
            else
            {
                data.Params.ExpectedOutputs.Grade.Value = null;
            }

            // Add the data
            Add(data);

            // and return the key
            return key;
        }

        /// <summary>
        /// Adds an image to the database as a literal image, i.e. storing
        /// the image bitmap within the database itself
        /// </summary>
        /// <param name="image">the image to be added</param>
        /// <param name="defaultSimpleResult">Simple result for defaults</param>
        /// <returns>the new key generated for the image</returns>
        /// <exception cref="ArgumentNullException">if image is null</exception>
        public string AddImage(
            ICogImage image, 
            CogVerificationSimpleResultConstants defaultSimpleResult)
        {
            return AddImage(image, defaultSimpleResult, null);
        }

        /// <summary>
        /// Adds an image to the database as a literal image, i.e. storing
        /// the image bitmap within the database itself
        /// </summary>
        /// <param name="image">the image to be added</param>
        /// <param name="defaultSimpleResult">Simple result for defaults</param>
        /// <param name="defaultGrade">Grade for defaults</param>
        /// <returns>the new key generated for the image</returns>
        /// <exception cref="ArgumentNullException">if image is null</exception>
        public string AddImage(
            ICogImage image,
            CogVerificationSimpleResultConstants defaultSimpleResult,
            string defaultGrade

            )
        {
            // In-memory images have no file name, so "CogImage" is the base key, giving
            // "CogImage", "CogImage1" and so on.
            string key = AddImage(image, null, "CogImage", false, defaultSimpleResult, defaultGrade, 0);
            return key;
        }


        /// <summary>
        /// Adds a collection of images to the database as literal images, i.e. storing
        /// the image bitmaps within the database itself.  This function is faster than 
        /// looping through a collection of images and adding them one at a time.
        /// </summary>
        /// <param name="images">the images to be added</param>
        /// <param name="defaultSimpleResult">Simple result for defaults</param>
        /// <returns>the new keys generated for the images</returns>
        /// <exception cref="ArgumentNullException">if image is null</exception>
        public string[] AddImage(  
            ICogImage[] images,
            CogVerificationSimpleResultConstants defaultSimpleResult)
        {
            return this.AddImage(images, defaultSimpleResult, null);
        }

        
        
        /// <summary>
        /// Adds a collection of images to the database as literal images, i.e. storing
        /// the image bitmaps within the database itself.  This function is faster than 
        /// looping through a collection of images and adding them one at a time.
        /// </summary>
        /// <param name="images">the images to be added</param>
        /// <param name="defaultSimpleResult">Simple result for defaults</param>
        /// <param name="defaultGrade">Grade for defaults</param>
        /// <returns>the new keys generated for the images</returns>
        /// <exception cref="ArgumentNullException">if image is null</exception>
        public string[] AddImage(
            ICogImage[] images,
            CogVerificationSimpleResultConstants defaultSimpleResult,
            string defaultGrade
            )
        {
            // Collect the keys as we go
            List<String> keys = new List<string>();

            // add each of the images individually
            foreach (ICogImage image in images)
            {
                // Each image goes through the same single-image path, so all the uniqueness and
                // default rules apply one image at a time.
                string key = AddImage(image, null, "CogImage", false, defaultSimpleResult, defaultGrade, 0);
                keys.Add(key);
            }

            // Keys are returned in the same order as the input images.
            return keys.ToArray();
        }



        /// <summary>
        /// Gets the annotation categories from the database
        /// </summary>
        /// <returns>the annotation categories</returns>
        public CogVerificationAnnotationCategory[] GetAnnotationCategories()
        {
            // Ensure that connected
            CheckConnected();

            // Get the metadata as a string, but if we get an empty string
            // then there is no metadata associated with the database, so
            // write the default metadata and then read that
            string xmlMetadata = mDatabase.Metadata;
            // An empty metadata string counts as a fresh database, and even this read call writes
            // the default metadata back to the database.
            if (xmlMetadata == String.Empty)
            {
                // The defaults hold version "1.0", one "Defect" category in red, no grades and
                // zeroed statistics.
                xmlMetadata = WriteNewMetadata();
            }

            // parse the string for our data
            string xmlVersion;
            List<CogVerificationAnnotationCategory> annotationCategories = new List<CogVerificationAnnotationCategory>();
            List<String> grades = new List<string>();
            CogVerificationStatistics statistics = new CogVerificationStatistics();
            // The out parameters replace the lists created above; only what the parser returns is
            // used.
            ParseXMLMetadata(xmlMetadata, out xmlVersion, out annotationCategories, out grades, out statistics);

            // return the specific requested data from the XML metadata
            return annotationCategories.ToArray();
        }


        /// <summary>
        /// Sets a new annotation category onto the existing ones in the database
        /// </summary>
        /// <param name="newAnnotationCategory">the annotation category to set</param>
        /// <exception cref="ArgumentException">If the annotation category is null, or there already exists an annotation category with the same name </exception>
        public void AddAnnotationCategory(CogVerificationAnnotationCategory newAnnotationCategory)
        {
            // Ensure that connected
            CheckConnected();

            // Validate 
            if (newAnnotationCategory == null)
            {
                throw new ArgumentNullException("newAnnotationCategory");
            }

            // Get the metadata as a string, but if we get an empty string
            // then there is no metadata associated with the database, so
            // write the default metadata and then read that
            string xmlMetadata = mDatabase.Metadata;
            // Adding to an empty database first writes the defaults, so the new category is added
            // next to "Defect".
            if (xmlMetadata == String.Empty)
            {
                xmlMetadata = WriteNewMetadata();
            }

            // parse the string for our data
            string xmlVersion;
            List<CogVerificationAnnotationCategory> annotationCategories;
            List<String> grades;
            CogVerificationStatistics statistics = new CogVerificationStatistics();
            // Every change reads all parts of the metadata and writes all of them back, so any XML
            // elements the parser does not know are lost on the next write.
            ParseXMLMetadata(xmlMetadata, out xmlVersion, out annotationCategories, out grades, out statistics);

            // validate that no other annotation category has the same name
            foreach (CogVerificationAnnotationCategory category in annotationCategories)
            {
                // A stored category without a name blocks every further add until it is removed.
                if (category.Name == null)
                {
                    throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkVerificationDatabase_AnnotationNameNull"));
                }
                // Names are compared exactly, so "Defect" and "defect" count as two different
                // categories.
                if (category.Name == newAnnotationCategory.Name)
                {
                    throw new ArgumentException(CogLocalizer.FormatString(typeof(CogResourceKeys), "RkVerificationDatabase_AnnotationNameNotUnique", category.Name));
                }
            }

            // add the new annotation category to the list
            annotationCategories.Add(newAnnotationCategory);

            // now create a new xml metadata string from ALL of the data objects
            string xmlMetadataOut = CreateXMLMetadata(xmlVersion, annotationCategories, grades, statistics);

            // write it out to the database
            mDatabase.Metadata = xmlMetadataOut;

            // fire the added event
            OnAddedAnnotationCategory(newAnnotationCategory);
        }


        /// <summary>
        /// Removes an annotation category from the database
        /// </summary>
        /// <param name="annotationCategoryToRemove">the name of the annotation category to remove</param>
        /// <exception cref="ArgumentException">If the annotation category does not exist in the database</exception>
        public void RemoveAnnotationCategory(string annotationCategoryToRemove)
        {
            // Ensure that connected
            CheckConnected();

            // Validate 
            if (annotationCategoryToRemove == null)
            {
                throw new ArgumentNullException("annotationCategoryToRemove");
            }

            // Get the metadata as a string, but if we get an empty string
            // then there is no metadata associated with the database, so
            // write the default metadata and then read that
            string xmlMetadata = mDatabase.Metadata;
            if (xmlMetadata == String.Empty)
            {
                xmlMetadata = WriteNewMetadata();
            }

            // parse the string for our data
            string xmlVersion;
            List<CogVerificationAnnotationCategory> annotationCategories = new List<CogVerificationAnnotationCategory>();
            List<String> grades = new List<string>();
            CogVerificationStatistics statistics = new CogVerificationStatistics();
            ParseXMLMetadata(xmlMetadata, out xmlVersion, out annotationCategories, out grades, out statistics);

            // create a new list and copy everything over but the removed item
            bool foundIt = false;
            CogVerificationAnnotationCategory removedCategory = null;
            List<CogVerificationAnnotationCategory> annotationCategories2 = new List<CogVerificationAnnotationCategory>();
            foreach (CogVerificationAnnotationCategory category in annotationCategories)
            {
                // Every category with this name is dropped; if there are duplicates, the event
                // reports the last one found.
                if (category.Name == annotationCategoryToRemove)
                {
                    foundIt = true;
                    removedCategory = category;
                }
                else
                {
                    annotationCategories2.Add(category);
                }
            }
            // Nothing is written when the name is missing, so the stored metadata stays as it was.
            if (foundIt == false)
            {
                throw new ArgumentException(CogLocalizer.FormatString(typeof(CogResourceKeys), "RkVerificationDatabase_AnnotationNameNotFound", annotationCategoryToRemove));
            }

            // now create a new xml metadata string from ALL of the data objects
            string xmlMetadataOut = CreateXMLMetadata(xmlVersion, annotationCategories2, grades, statistics);

            // write it out to the database
            mDatabase.Metadata = xmlMetadataOut;

            // fire the removed event
            OnRemovedAnnotationCategory(removedCategory);
        }

        /// <summary>
        /// Gets the possible grades from the database
        /// </summary>
        /// <returns>the grades</returns>
        public string[] GetGrades()
        {
            // Ensure that connected
            CheckConnected();

            // Get the metadata as a string, but if we get an empty string
            // then there is no metadata associated with the database, so
            // write the default metadata and then read that
            string xmlMetadata = mDatabase.Metadata;
            // Reading the grades of an empty database writes the default metadata, which holds no
            // grades.
            if (xmlMetadata == String.Empty)
            {
                xmlMetadata = WriteNewMetadata();
            }

            // parse the string for our data
            string xmlVersion;
            List<CogVerificationAnnotationCategory> annotationCategories = new List<CogVerificationAnnotationCategory>();
            List<String> grades = new List<string>();
            CogVerificationStatistics statistics = new CogVerificationStatistics();
            ParseXMLMetadata(xmlMetadata, out xmlVersion, out annotationCategories, out grades, out statistics);

            // return the specific requested data from the XML metadata
            return grades.ToArray();

        }


        /// <summary>
        /// Adds a new possible grade to the database
        /// </summary>
        /// <param name="newGrade">the new grade to add</param>
        /// <exception cref="ArgumentException">The grade already exists in the database</exception>
        public void AddGrade(string newGrade)
        {
            // Ensure that connected
            CheckConnected();

            // Validate 
            if (newGrade == null)
            {
                throw new ArgumentNullException("newGrade");
            }

            // Get the metadata as a string, but if we get an empty string
            // then there is no metadata associated with the database, so
            // write the default metadata and then read that
            string xmlMetadata = mDatabase.Metadata;
            if (xmlMetadata == String.Empty)
            {
                xmlMetadata = WriteNewMetadata();
            }

            // parse the string for our data
            string xmlVersion;
            List<CogVerificationAnnotationCategory> annotationCategories;
            List<String> grades;
            CogVerificationStatistics statistics = new CogVerificationStatistics();
            ParseXMLMetadata(xmlMetadata, out xmlVersion, out annotationCategories, out grades, out statistics);

            // validate that no other grade has the same name
            foreach (string grade in grades)
            {
                // A stored null grade blocks every further add until it is removed.
                if (grade == null)
                {
                    throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkVerificationDatabase_GradeCannotBeNull"));
                }
                // Grades are compared exactly, so "A" and "a" can both be stored.
                if (grade == newGrade)
                {
                    throw new ArgumentException(CogLocalizer.FormatString(typeof(CogResourceKeys), "RkVerificationDatabase_GradeNotUnique", newGrade));
                }
            }
            // add the new grade to the list
            grades.Add(newGrade);

            // now create a new xml metadata string from ALL of the data objects
            string xmlMetadataOut = CreateXMLMetadata(xmlVersion, annotationCategories, grades, statistics);

            // write it out to the database
            mDatabase.Metadata = xmlMetadataOut;

            // fire the added event
            OnAddedGrade(newGrade);
        }


        /// <summary>
        /// Removes a grade from the database
        /// </summary>
        /// <param name="gradeToRemove">the name of the grade to remove</param>
        /// <exception cref="ArgumentException">If the grade does not exist in the database</exception>
        public void RemoveGrade(string gradeToRemove)
        {
            // Ensure that connected
            CheckConnected();

            // Validate 
            if (gradeToRemove == null)
            {
                throw new ArgumentNullException("gradeToRemove");
            }

            // Get the metadata as a string, but if we get an empty string
            // then there is no metadata associated with the database, so
            // write the default metadata and then read that
            string xmlMetadata = mDatabase.Metadata;
            if (xmlMetadata == String.Empty)
            {
                xmlMetadata = WriteNewMetadata();
            }

            // parse the string for our data
            string xmlVersion;
            List<CogVerificationAnnotationCategory> annotationCategories = new List<CogVerificationAnnotationCategory>();
            List<String> grades = new List<string>();
            CogVerificationStatistics statistics = new CogVerificationStatistics();
            ParseXMLMetadata(xmlMetadata, out xmlVersion, out annotationCategories, out grades, out statistics);

            // create a new list and copy everything over but the removed item
            bool foundIt = false;
            string removedGrade = null;
            List<string> grades2 = new List<String>();
            foreach (string grade in grades)
            {
                // Every copy of the grade is removed; the event gets the matching value.
                if (grade == gradeToRemove)
                {
                    foundIt = true;
                    removedGrade = grade;
                }
                else
                {
                    grades2.Add(grade);
                }
            }
            // A missing grade leaves the metadata untouched and throws.
            if (foundIt == false)
            {
                throw new ArgumentException(CogLocalizer.FormatString(typeof(CogResourceKeys), "RkVerificationDatabase_GradeNotFound", gradeToRemove));
            }

            // now create a new xml metadata string from ALL of the data objects
            string xmlMetadataOut = CreateXMLMetadata(xmlVersion, annotationCategories, grades2, statistics);

            // write it out to the database
            mDatabase.Metadata = xmlMetadataOut;

            // fire the removed event
            OnRemovedGrade(removedGrade);
        }

        /// <summary>
        /// Gets the statistics stored in the database
        /// </summary>
        /// <returns>the statistics</returns>
        public CogVerificationStatistics GetStatistics()
        {
            // Ensure that connected
            CheckConnected();

            // Get the metadata as a string, but if we get an empty string
            // then there is no metadata associated with the database, so
            // write the default metadata and then read that
            string xmlMetadata = mDatabase.Metadata;
            if (xmlMetadata == String.Empty)
            {
                xmlMetadata = WriteNewMetadata();
            }

            // parse the string for our data
            string xmlVersion;
            List<CogVerificationAnnotationCategory> annotationCategories = new List<CogVerificationAnnotationCategory>();
            List<String> grades = new List<string>();
            CogVerificationStatistics statistics = new CogVerificationStatistics();
            // Statistics entries that are missing or cannot be parsed keep the defaults of a new
            // CogVerificationStatistics.
            ParseXMLMetadata(xmlMetadata, out xmlVersion, out annotationCategories, out grades, out statistics);

            // return the specific requested data from the XML metadata
            return statistics;

        }

        /// <summary>
        /// Sets the statistics to be stored in the database
        /// </summary>
        /// <param name="newStatistics">the statistics to write</param>
        public void SetStatistics(CogVerificationStatistics newStatistics)
        {
            // Ensure that connected
            CheckConnected();

            // Get the metadata as a string, but if we get an empty string
            // then there is no metadata associated with the database, so
            // write the default metadata and then read that
            string xmlMetadata = mDatabase.Metadata;
            if (xmlMetadata == String.Empty)
            {
                xmlMetadata = WriteNewMetadata();
            }

            // parse the string for our data
            string xmlVersion;
            List<CogVerificationAnnotationCategory> annotationCategories;
            List<String> grades;
            CogVerificationStatistics statistics = new CogVerificationStatistics();
            // The stored statistics are parsed only so that the version, categories and grades can
            // be kept; the statistics are then replaced in full by newStatistics.
            ParseXMLMetadata(xmlMetadata, out xmlVersion, out annotationCategories, out grades, out statistics);

            // create a new xml metadata string from ALL of the data objects
            string xmlMetadataOut = CreateXMLMetadata(xmlVersion, annotationCategories, grades, newStatistics);

            // write it out to the database
            mDatabase.Metadata = xmlMetadataOut;

            // fire the event
            OnStatisticsSet();
        }

        /// <summary>
        /// Connects to the database
        /// </summary>
        public void Connect()
        {
            mDatabase.Connect();
        }


        /// <summary>
        /// Disconnects from the database
        /// </summary>
        public void Disconnect()
        {
            mDatabase.Disconnect();
        }


        /// <summary>
        /// Removes all of the verification data from the database
        /// </summary>
        public void Clear()
        {
            // fire the pre-Clear event
            OnClearing();

            // do the actual clear
            mDatabase.Clear();

            // fire the post-Clear event
            OnCleared();
        }

        #region Event Handlers and Delegates
        /// <summary>
        /// The delegate used for all event handlers about when verification data is added to the database
        /// </summary>
        public delegate void CogVerificationAddEventHandler(object sender, CogVerificationDataEventArgs e);

        /// <summary>
        /// The event fired before verification data is added to the database
        /// </summary>
        public event CogVerificationAddEventHandler Adding;

        /// <summary>
        /// The event fired after verification data is added to the database
        /// </summary>
        public event CogVerificationAddEventHandler Added;

        /// <summary>
        /// The delegate used for all event handlers about when verification data is removed from the database
        /// </summary>
        public delegate void CogVerificationRemoveEventHandler(object sender, CogVerificationKeyEventArgs e);
        /// <summary>
        /// The event fired before verification data is removed from the database
        /// </summary>
        public event CogVerificationRemoveEventHandler Removing;

        /// <summary>
        /// The event fired after verification data is removed from the database
        /// </summary>
        public event CogVerificationRemoveEventHandler Removed;

        /// <summary>
        /// The delegate used for all event handlers about when verification data is replaced from the database
        /// </summary>
        public delegate void CogVerificationReplaceEventHandler(object sender, CogVerificationDataEventArgs e);
        /// <summary>
        /// The event fired before verification data is replaced from the database
        /// </summary>
        public event CogVerificationReplaceEventHandler Replacing;

        /// <summary>
        /// The event fired after verification data is replaced in the database
        /// </summary>
        public event CogVerificationReplaceEventHandler Replaced;

        /// <summary>
        /// The event fired before the database is cleared
        /// </summary>
        public event EventHandler Clearing;

        /// <summary>
        /// The event fired after the database is cleared
        /// </summary>
        public event EventHandler Cleared;

        /// <summary>
        /// The delegate used for all event handlers about when annotation categories are added to the database
        /// </summary>
        public delegate void CogVerificationAnnotationCategoryEventHandler(object sender, CogVerificationAnnotationCategoryEventArgs e);

        /// <summary>
        /// The event fired after the annotation category is added to the database
        /// </summary>
        public event CogVerificationAnnotationCategoryEventHandler AddedAnnotationCategory;

        /// <summary>
        /// The event fired after the annotation category is removed from the database
        /// </summary>
        public event CogVerificationAnnotationCategoryEventHandler RemovedAnnotationCategory;

        /// <summary>
        /// The delegate used for all event handlers about when grades are added to the database
        /// </summary>
        public delegate void CogVerificationGradeEventHandler(object sender, CogVerificationGradeEventArgs e);

        /// <summary>
        /// The event fired after the grade is added to the database
        /// </summary>
        public event CogVerificationGradeEventHandler AddedGrade;

        /// <summary>
        /// The event fired after the grade is removed from the database
        /// </summary>
        public event CogVerificationGradeEventHandler RemovedGrade;

        /// <summary>
        /// The event fired after the statistics is set to the database
        /// </summary>
        public event EventHandler StatisticsSet;

        /// <summary>
        /// Fires the pre-Adding event
        /// </summary>
        /// <param name="data">the data being added</param>
        protected virtual void OnAdding(CogVerificationData data)
        {
            // The Adding handlers run before the record is stored, so an exception from a handler
            // stops the add.
            if (Adding != null)
            {
                Adding(this, new CogVerificationDataEventArgs(data));
            }
        }

        /// <summary>
        /// Fires the post-Adding event
        /// </summary>
        /// <param name="data">the data that was added</param>
        protected virtual void OnAdded(CogVerificationData data)
        {
            if (Added != null)
            {
                Added(this, new CogVerificationDataEventArgs(data));
            }
        }

        /// <summary>
        /// Fires the pre-Removing event
        /// </summary>
        /// <param name="key">the key of data to be removed</param>
        protected virtual void OnRemoving(string key)
        {
            // The Removing handlers run before the delete, so an exception from a handler stops
            // the removal.
            if (Removing != null)
            {
                Removing(this, new CogVerificationKeyEventArgs(key));
            }
        }

        /// <summary>
        /// Fires the post-Removing event
        /// </summary>
        /// <param name="key">the key of data that was removed</param>
        protected virtual void OnRemoved(string key)
        {
            if (Removed != null)
            {
                Removed(this, new CogVerificationKeyEventArgs(key));
            }
        }

        /// <summary>
        /// Fires the pre-Replacing event
        /// </summary>
        /// <param name="data">the verification data being replaced</param>
        protected virtual void OnReplacing(CogVerificationData data)
        {
            // The Replacing handlers run before the write, so an exception from a handler stops
            // the replace.
            if (Replacing != null)
            {
                Replacing(this, new CogVerificationDataEventArgs(data));
            }
        }

        /// <summary>
        /// Fires the post-Replacing event
        /// </summary>
        /// <param name="data">the verification data that was replaced</param>
        protected virtual void OnReplaced(CogVerificationData data)
        {
            if (Replaced != null)
            {
                Replaced(this, new CogVerificationDataEventArgs(data));
            }
        }

        /// <summary>
        /// Fires the pre-Clearing event
        /// </summary>
        protected virtual void OnClearing()
        {
            // The Clearing handlers run before the clear, so an exception from a handler stops it.
            if (Clearing != null)
            {
                Clearing(this, new EventArgs());
            }
        }

        /// <summary>
        /// Fires the post-Clearing event
        /// </summary>
        protected virtual void OnCleared()
        {
            if (Cleared != null)
            {
                Cleared(this, new EventArgs());
            }
        }

        /// <summary>
        /// Fires the post-AddedAnnotationCategory event
        /// </summary>
        /// <param name="category">the category that was added</param>
        protected virtual void OnAddedAnnotationCategory(CogVerificationAnnotationCategory category)
        {
            if (AddedAnnotationCategory != null)
            {
                AddedAnnotationCategory(this, new CogVerificationAnnotationCategoryEventArgs(category));
            }
        }

        /// <summary>
        /// Fires the post-RemovedAnnotationCategory event
        /// </summary>
        /// <param name="category">the category that was removed</param>
        protected virtual void OnRemovedAnnotationCategory(CogVerificationAnnotationCategory category)
        {
            if (RemovedAnnotationCategory != null)
            {
                RemovedAnnotationCategory(this, new CogVerificationAnnotationCategoryEventArgs(category));
            }
        }

        /// <summary>
        /// Fires the post-AddedGrade event
        /// </summary>
        /// <param name="grade">the grade that was added</param>
        protected virtual void OnAddedGrade(string grade)
        {
            if (AddedGrade != null)
            {
                AddedGrade(this, new CogVerificationGradeEventArgs(grade));
            }
        }

        /// <summary>
        /// Fires the post-RemovedGrade event
        /// </summary>
        /// <param name="grade">the grade that was removed</param>
        protected virtual void OnRemovedGrade(string grade)
        {
            if (RemovedGrade != null)
            {
                RemovedGrade(this, new CogVerificationGradeEventArgs(grade));
            }
        }

        /// <summary>
        /// Fires the post-StatisticsSet event
        /// </summary>
        protected virtual void OnStatisticsSet()
        {
            if (StatisticsSet != null)
            {
                StatisticsSet(this, new EventArgs());
            }
        }

        #endregion

        #region Private Helper Functions

        // checks to see if the database is connected
        private void CheckConnected()
        {
            // Every read and write path checks the connection first and throws
            // InvalidOperationException while the database is disconnected.
            if (mDatabase.Connected == false)
            {
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkVerificationDatabase_CannotAccessUnlessConnected"));
            }
        }



        // Parses the XML metadata string into its component parts and resturns them
        private void ParseXMLMetadata(string metadata, 
            out string version,
            out List<CogVerificationAnnotationCategory> annotationCategories,
            out List<string> stringGrades,
            out CogVerificationStatistics verificationStatistics)
        {

            //
            // Parse for the elements
            //
            version = null;
            // The reader reads only the given string; a null string fails here, before any parsing
            // is done.
            StringReader stringReader = new StringReader(metadata);
            System.Xml.XmlTextReader xmlReader = new XmlTextReader(stringReader);
            // DTDs are skipped and no resolver is set, so parsing never loads any outside entity
            // or file.
            xmlReader.DtdProcessing = DtdProcessing.Ignore;
            xmlReader.XmlResolver = null;

            // local variables 
            bool inAnnotations = false;
            bool inGrades = false;
            bool inVersion = false;
            bool inStatistics = false;
            List<CogVerificationAnnotationCategory> annotationCategories2 = new List<CogVerificationAnnotationCategory>();
            List<string> grades2 = new List<string>();
            CogVerificationStatistics statistics = new CogVerificationStatistics();

            // process the XML
            try
            {
                while (xmlReader.Read()) 
                {
                    switch (xmlReader.NodeType)
                    {
                        case XmlNodeType.Element:
                            // Mode notification elements
                            if (xmlReader.Name == "Annotations")
                            {
                                inAnnotations = true;
                            }
                            else if (xmlReader.Name == "Grades")
                            {
                                inGrades = true;
                            }
                            // Annotation Category information
                            else if (xmlReader.Name == "Category")
                            {
                                // Category elements outside Annotations are ignored.
                                if (inAnnotations == true)
                                {
                                    // A missing name attribute gives a category whose name is
                                    // null, which later makes AddAnnotationCategory refuse every
                                    // add.
                                    string name = xmlReader.GetAttribute("name");
                                    // The color is read back by enum name, ignoring case, which
                                    // matches how the writer stores category.Color; a missing or
                                    // unknown color throws and the parse stops.
                                    CogColorConstants color = (CogColorConstants)Enum.Parse(typeof(CogColorConstants), xmlReader.GetAttribute("color"), true);

                                    CogVerificationAnnotationCategory category = new CogVerificationAnnotationCategory(name, color);
                                    annotationCategories2.Add(category);
                                }
                            }
                            // Grade information
                            else if (xmlReader.Name == "Grade")
                            {
                                // Grade elements outside Grades are ignored, and a missing name
                                // attribute adds a null grade.
                                if (inGrades == true)
                                {
                                    string name = xmlReader.GetAttribute("name");
                                    grades2.Add(name);
                                }
                            }
                                // all statistics
                            else if (inStatistics == true && xmlReader.Name == "TotalCount")
                            {
                                string countString = xmlReader.GetAttribute("value");
                                int value;
                                // A value that is missing or does not parse leaves the default
                                // count in place.
                                if (int.TryParse(countString, out value) == false)
                                {
                                    value = 0;
                                }
                                else
                                {
                                    statistics.TotalCount = value;
                                }
                            }
                            else if (inStatistics == true && xmlReader.Name == "MatchesCount")
                            {
                                string countString = xmlReader.GetAttribute("value");
                                int value;
                                if (int.TryParse(countString, out value) == false)
                                {
                                    value = 0;
                                }
                                else
                                {
                                    statistics.MatchesCount = value;
                                }
                            }
                            else if (inStatistics == true && xmlReader.Name == "MismatchesCount")
                            {
                                string countString = xmlReader.GetAttribute("value");
                                int value;
                                if (int.TryParse(countString, out value) == false)
                                {
                                    value = 0;
                                }
                                else
                                {
                                    statistics.MismatchesCount = value;
                                }
                            }
                            else if (inStatistics == true && xmlReader.Name == "TrueAcceptCount")
                            {
                                string countString = xmlReader.GetAttribute("value");
                                int value;
                                if (int.TryParse(countString, out value) == false)
                                {
                                    value = 0;
                                }
                                else
                                {
                                    statistics.TrueAcceptCount = value;
                                }
                            }
                            else if (inStatistics == true && xmlReader.Name == "TrueRejectCount")
                            {
                                string countString = xmlReader.GetAttribute("value");
                                int value;
                                if (int.TryParse(countString, out value) == false)
                                {
                                    value = 0;
                                }
                                else
                                {
                                    statistics.TrueRejectCount = value;
                                }
                            }
                            else if (inStatistics == true && xmlReader.Name == "FalseAcceptCount")
                            {
                                string countString = xmlReader.GetAttribute("value");
                                int value;
                                if (int.TryParse(countString, out value) == false)
                                {
                                    value = 0;
                                }
                                else
                                {
                                    statistics.FalseAcceptCount = value;
                                }
                            }
                            else if (inStatistics == true && xmlReader.Name == "FalseRejectCount")
                            {
                                string countString = xmlReader.GetAttribute("value");
                                int value;
                                if (int.TryParse(countString, out value) == false)
                                {
                                    value = 0;
                                }
                                else
                                {
                                    statistics.FalseRejectCount = value;
                                }
                            }
                            else if (inStatistics == true && xmlReader.Name == "UnknownCount")
                            {
                                string countString = xmlReader.GetAttribute("value");
                                int value;
                                if (int.TryParse(countString, out value) == false)
                                {
                                    value = 0;
                                }
                                else
                                {
                                    statistics.UnknownCount = value;
                                }
                            }
                            else if (inStatistics == true && xmlReader.Name == "UndefinedCount")
                            {
                                string countString = xmlReader.GetAttribute("value");
                                int value;
                                if (int.TryParse(countString, out value) == false)
                                {
                                    value = 0;
                                }
                                else
                                {
                                    statistics.UndefinedCount = value;
                                }
                            }
                            else if (inStatistics == true && xmlReader.Name == "StartTime")
                            {
                                string countString = xmlReader.GetAttribute("value");
                                DateTime value;
                                // The time text is parsed with the current culture and the writer
                                // formats it with the current culture too, so the text reads back
                                // correctly only under the culture that wrote it.
                                if (DateTime.TryParse(countString, out value) == false)
                                {
                                    value = DateTime.MinValue;
                                }
                                else
                                {
                                    statistics.StartTime = value;
                                }
                            }
                            else if (inStatistics == true && xmlReader.Name == "StopTime")
                            {
                                string countString = xmlReader.GetAttribute("value");
                                DateTime value;
                                if (DateTime.TryParse(countString, out value) == false)
                                {
                                    value = DateTime.MinValue;
                                }
                                else
                                {
                                    statistics.StopTime = value;
                                }
                            }
                            else if (inStatistics == true && xmlReader.Name == "TotalTime")
                            {
                                string countString = xmlReader.GetAttribute("value");
                                TimeSpan value;
                                // TotalTime uses the TimeSpan text form written by the writer;
                                // text that does not parse leaves the default.
                                if (TimeSpan.TryParse(countString, out value) == false)
                                {
                                    value = TimeSpan.MinValue;
                                }
                                else
                                {
                                    statistics.TotalTime = value;
                                }
                            }
                            else if (xmlReader.Name == "Version")
                            {
                                // The Version element is checked only after the Category, Grade
                                // and statistics names, which cannot clash since all the names
                                // differ.
                                inVersion = true;
                            }
                            else if (xmlReader.Name == "Statistics")
                            {
                                inStatistics = true;
                            }
                            break;
                        case XmlNodeType.Text:
                            // this is the data for the current node
                            if (inVersion)
                            {
                                version = xmlReader.Value;
                            }
                            break;

                        // End tags clear the flags, so any element that comes after a section is
                        // not read as part of it.
                        case XmlNodeType.EndElement:
                            if (xmlReader.Name == "Annotations")
                            {
                                inAnnotations = false;
                            }
                            if (xmlReader.Name == "Grades")
                            {
                                inGrades = false;
                            }
                            else if (xmlReader.Name == "Version")
                            {
                                inVersion = false;
                            }
                            else if (xmlReader.Name == "Statistics")
                            {
                                inStatistics = false;
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The reader, and with it the string reader, is closed whether the parse ends
                // normally or throws.
                if (xmlReader != null)
                {
                    xmlReader.Close();
                }
            }

            // assign out variables
            annotationCategories = annotationCategories2;
            stringGrades = grades2;
            verificationStatistics = statistics;

        }


        // creates an xml metadata string based upon the input parameters
        private string CreateXMLMetadata(
            string version, 
            List<CogVerificationAnnotationCategory> categories, 
            List<string> grades,
            CogVerificationStatistics statistics)
        {
            // build up a big string from the four values and return it
            string xmlMetadata = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>" + Environment.NewLine;
            xmlMetadata += "<VerificationDatabase>" + Environment.NewLine;

            // A null version writes an empty Version element, and that reads back as a null
            // version.
            xmlMetadata += "  <Version>" + version + "</Version>" + Environment.NewLine;

            xmlMetadata += "  <Annotations>" + Environment.NewLine;
            foreach (CogVerificationAnnotationCategory category in categories)
            {
                // Names are escaped so quotes, ampersands and angle brackets inside a name cannot
                // break the attribute; Escape turns a null name into null, so it is written as an
                // empty value.
                xmlMetadata += "    <Category name=\"" + System.Security.SecurityElement.Escape(category.Name) + "\" color=\"" + category.Color + "\" />" + Environment.NewLine;
            }
            xmlMetadata += "  </Annotations>" + Environment.NewLine;

            xmlMetadata += "  <Grades>" + Environment.NewLine;
            foreach (string grade in grades)
            {
                xmlMetadata += "    <Grade name=\"" + System.Security.SecurityElement.Escape(grade) + "\" />" + Environment.NewLine;
            }
            xmlMetadata += "  </Grades>" + Environment.NewLine;

            xmlMetadata += "  <Statistics>" + Environment.NewLine;
            // With null statistics only the empty Statistics element is written.
            if (statistics != null)
            {
                xmlMetadata += "    <TotalCount value=\"" + statistics.TotalCount + "\" />" + Environment.NewLine;
                xmlMetadata += "    <MatchesCount value=\"" + statistics.MatchesCount + "\" />" + Environment.NewLine;
                xmlMetadata += "    <MismatchesCount value=\"" + statistics.MismatchesCount + "\" />" + Environment.NewLine;
                xmlMetadata += "    <TrueAcceptCount value=\"" + statistics.TrueAcceptCount + "\" />" + Environment.NewLine;
                xmlMetadata += "    <TrueRejectCount value=\"" + statistics.TrueRejectCount + "\" />" + Environment.NewLine;
                xmlMetadata += "    <FalseAcceptCount value=\"" + statistics.FalseAcceptCount + "\" />" + Environment.NewLine;
                xmlMetadata += "    <FalseRejectCount value=\"" + statistics.FalseRejectCount + "\" />" + Environment.NewLine;
                xmlMetadata += "    <UnknownCount value=\"" + statistics.UnknownCount + "\" />" + Environment.NewLine;
                xmlMetadata += "    <UndefinedCount value=\"" + statistics.UndefinedCount + "\" />" + Environment.NewLine;
                // DateTime and TimeSpan are written with their default ToString, so the current
                // culture sets the format the parser later reads.
                xmlMetadata += "    <StartTime value=\"" + statistics.StartTime + "\" />" + Environment.NewLine;
                xmlMetadata += "    <StopTime value=\"" + statistics.StopTime + "\" />" + Environment.NewLine;
                xmlMetadata += "    <TotalTime value=\"" + statistics.TotalTime + "\" />" + Environment.NewLine;
            }
            xmlMetadata += "  </Statistics>" + Environment.NewLine;

            xmlMetadata += "</VerificationDatabase>" + Environment.NewLine;

            return xmlMetadata;
        }


        // writes new empty meta data when called
        private string WriteNewMetadata()
        {
            // create the new version
            List<CogVerificationAnnotationCategory> annotationCategories = new List<CogVerificationAnnotationCategory>();
            List<String> grades = new List<string>();
            // "Defect" in red is the only category a fresh database starts with.
            annotationCategories.Add(new CogVerificationAnnotationCategory("Defect", CogColorConstants.Red));
            CogVerificationStatistics statistics = new CogVerificationStatistics();
            // Version "1.0" is what every database gets on its first metadata access.
            string xmlMetadata = this.CreateXMLMetadata("1.0", annotationCategories, grades, statistics);
            
            // write it out to the database
            mDatabase.Metadata = xmlMetadata;

            // and by returning the new one, we don't have to recreate it from scratch
            return xmlMetadata;
        }

        #endregion
        #region IEnumerable<CogVerificationData> Members

        /// <summary>
        /// Gets an enumerator for this object for foreach loops
        /// </summary>
        /// <returns>an enumerator for this object</returns>
        /// <exception cref="InvalidOperationException">if the underlying database is not connected</exception>
        public IEnumerator<CogVerificationData> GetEnumerator()
        {
            // The connection is checked only when the enumerator is made, not on each step of the
            // loop.
            CheckConnected();

            CogVerificationDatabaseEnumerator enumerator =
              new CogVerificationDatabaseEnumerator(this);

            return enumerator;
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Gets an enumerator for this object for foreach loops
        /// </summary>
        /// <returns>an enumerator for this object</returns>
        /// <exception cref="InvalidOperationException">if the underlying database is not connected</exception>
        IEnumerator IEnumerable.GetEnumerator()
        {
            CheckConnected();

            CogVerificationDatabaseEnumerator enumerator =
              new CogVerificationDatabaseEnumerator(this);

            return enumerator;
        }

        #endregion


        /// <summary>
        /// An enumerator for verification data in the underlying database
        /// </summary>
        private class CogVerificationDatabaseEnumerator : IDisposable, IEnumerator<CogVerificationData>
        {
            bool mDisposed;
            CogVerificationDatabase mDatabase;
            /// <summary>
            /// -1 places the enumerator before the first key, so MoveNext must be called before
            /// Current.
            /// </summary>
            int mIndex = -1;
            int mCachedCount = -1;
            string[] mCachedKeys;

            /// <summary>
            /// Constructor for the enumerator
            /// </summary>
            /// <param name="database">The underlying verification database</param>
            public CogVerificationDatabaseEnumerator(CogVerificationDatabase database)
            {
                this.mDatabase = database;
                // The keys are read once, so records added during the loop are not visited; a key
                // removed during the loop makes Fetch throw when that step is reached.
                this.mCachedKeys = database.Database.GetKeys();
                this.mCachedCount = this.mCachedKeys.Length;
            }

            /// <summary>
            /// Moves the index to the next verification data object in the enumeration.
            /// </summary>
            /// <returns>True if there are more elements, False if there are no elements left in the enumeration.</returns>
            public virtual bool MoveNext()
            {
                CheckDisposed();

                // With 3 cached keys, MoveNext returns true for indices 0, 1 and 2, then false,
                // and the index stays at 2.
                if (this.mIndex < this.mCachedCount - 1)
                {
                    mIndex++;
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Resets the index to the beginning of the enumeration.
            /// </summary>
            public virtual void Reset()
            {
                CheckDisposed();
                // Reset reuses the cached keys and does not read the keys again.
                mIndex = -1;
            }

            /// <summary>
            /// Gets the verification data at the current index in the enumeration.
            /// </summary>
            public virtual CogVerificationData Current
            {
                get
                {
                    CheckDisposed();
                    // Each read of Current fetches the record again and wraps it in a new object,
                    // so two reads give two different objects.
                    return mDatabase.Fetch(this.mCachedKeys[mIndex]);
                }
            }

            object IEnumerator.Current
            {
                get
                {
                    CheckDisposed();
                    return this.mDatabase.Fetch(this.mCachedKeys[mIndex]);
                }
            }

            #region IDisposable Members

            /// <summary>
            /// Releases all the resources used by this CogVerificationDatabaseEnumerator.
            /// </summary>
            public void Dispose()
            {
                Dispose(true);
                // SuppressFinalize is harmless here, since this class has no finalizer to skip.
                System.GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Protected implementation of Dispose pattern.
            /// </summary>
            /// <param name="bDisposing">Whether the dispose is being called from the Dispose method</param>
            /// <remarks>If disposing equals true, the method has been called directly
            /// or indirectly by a user's code. Managed and unmanaged resources
            /// can be disposed. If disposing equals false, the method has been called
            /// by the runtime from inside the finalizer and you should not reference
            /// other objects. Only unmanaged resources can be disposed.
            /// </remarks>
            protected virtual void Dispose(bool bDisposing)
            {
                // Dispose only sets the flag; after it, MoveNext, Reset and Current always throw
                // ObjectDisposedException.
                if (!mDisposed) mDisposed = true;
            }

            void CheckDisposed()
            {
                if (mDisposed) throw new ObjectDisposedException("CogVerificationDatabaseEnumerator");
            }

            #endregion

        }
    }
}

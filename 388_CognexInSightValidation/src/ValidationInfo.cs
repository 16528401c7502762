/*
 * Holds a validation configuration: a tree of setup actions, a tree of test assertions and a
 * collection of image folders. It turns this into XML and back, stored in a file or under the
 * "VALD" key of an In-Sight job tag. The setup and test trees raise rename, add and remove events.
 * The handler for each event walks every ImageResults in every image folder and makes the same
 * change at the same path. This keeps the per-image setup task trees and expected result trees
 * shaped like their definitions. Execute runs each enabled folder against a sensor, using the
 * current setup and tests, and returns the outcomes in a new collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Cognex.InSight.Validation.Assertions;
using Cognex.InSight.Validation.SetupActions;

namespace Cognex.InSight.Validation
{
    /// <summary>
    /// Carries a node's new name and the path it had before the rename. The handlers look up
    /// OldPath in the result trees, because that path no longer exists in the renamed definition
    /// tree.
    /// </summary>
    public class ValidationNameChangedArgs
    {
        String mName;
        String mOldPath;

        public ValidationNameChangedArgs(String name, String oldPath)
        {
            mName = name;
            mOldPath = oldPath;
        }

        public String Name
        {
            get { return mName; }
        }

        public String OldPath
        {
            get { return mOldPath; }
        }
    }

    public delegate void ValidationNameChangedHandler(object sender, ValidationNameChangedArgs e);

    /// <summary>
    /// Describes a new node by its name, the path of its parent and whether it is a folder. The
    /// handlers use these to build a matching node of the right kind.
    /// </summary>
    public class ValidationChildAddedArgs
    {
        String mName;
        String mParentPath;
        Boolean mFolder;

        public ValidationChildAddedArgs(String name, String parentPath, Boolean folder)
        {
            mName = name;
            mParentPath = parentPath;
            mFolder = folder;
        }

        public String Name
        {
            get { return mName; }
        }

        public String ParentPath
        {
            get { return mParentPath; }
        }

        public Boolean Folder
        {
            get { return mFolder; }
        }
     }

    public delegate void ValidationChildAddedHandler(object sender, ValidationChildAddedArgs e);

    /// <summary>
    /// Describes a removed node. The handlers use only OldPath to find and remove the matching
    /// result node.
    /// </summary>
    public class ValidationChildRemovedArgs
    {
        String mName;
        String mOldPath;

        public ValidationChildRemovedArgs(String name, String oldPath)
        {
            mName = name;
            mOldPath = oldPath;
        }

        public String Name
        {
            get { return mName; }
        }

        public String OldPath
        {
            get { return mOldPath; }
        }
    }

    public delegate void ValidationChildRemovedHandler(object sender, ValidationChildRemovedArgs e);

    /// <summary>
    /// ValidationInfo is the root node for the Validation settings. It contains references to the
    /// two main sections: Setup and Test.
    /// </summary>
    public class ValidationInfo
    {           
        /// <summary>
        /// ValidationInfo holds validation data for a set of InSight jobs.  It holds
        /// a list of SetupActions that all InSight jobs should test, and then a Test
        /// expression per job.
        /// </summary>
        public ValidationInfo()
        {
            // Both trees are assigned through their property setters rather than the fields, so
            // the event handlers get attached right away. An XmlSerializer also calls this
            // constructor, and then replaces these defaults through the same setters.
            SetupActions = new SetupActionFolder("Setup");
            Tests = new AssertionFolder("Tests");
        }

        public SetupActionFolder SetupActions
        {
            get
            {
                return mSetup;
            }
            set
            {
                // Handlers are removed from the old tree first, so it stops changing this object's
                // results once replaced. A newly built delegate still removes the earlier one,
                // because delegates compare equal when they share the same target and method.
                if (mSetup != null)
                {
                    mSetup.NameChanged -= new ValidationNameChangedHandler(mSetup_AssertionNameChanged);
                    mSetup.ChildAdded -= new ValidationChildAddedHandler(mSetup_ChildAdded);
                    mSetup.ChildRemoved -= new ValidationChildRemovedHandler(mSetup_ChildRemoved);
                }
                mSetup = value;
                if (mSetup != null)
                {
                    mSetup.NameChanged += new ValidationNameChangedHandler(mSetup_AssertionNameChanged);
                    mSetup.ChildAdded += new ValidationChildAddedHandler(mSetup_ChildAdded);
                    mSetup.ChildRemoved += new ValidationChildRemovedHandler(mSetup_ChildRemoved);
                }
            }
        }

        /// <summary>
        /// Renames the matching setup task in each image result so that later path lookups still
        /// find it. Results with no node at the old path are skipped.
        /// </summary>
        void mSetup_AssertionNameChanged(object sender, ValidationNameChangedArgs e)
        {
            foreach (ImageFolder folder in ImageFolders)
            {
                foreach (ImageResults results in folder.ImageResults)
                {
                    SetupTaskBase result = results.SetupTask.FindByPath(e.OldPath);
                    if (result != null)
                    {
                        result.Name = e.Name;
                    }
                }
            }
        }

        /// <summary>
        /// The new node is appended at the end of the parent's Tasks. If the parent path is not
        /// found, or it names a plain task rather than a folder, that result gets no new node.
        /// </summary>
        void mSetup_ChildAdded(object sender, ValidationChildAddedArgs e)
        {
            foreach (ImageFolder folder in ImageFolders)
            {
                foreach (ImageResults results in folder.ImageResults)
                {
                    SetupTaskFolder parentFolder = results.SetupTask.FindByPath(e.ParentPath) as SetupTaskFolder;
                    if (parentFolder != null)
                    {
                        if (e.Folder)
                        {
                            SetupTaskFolder newFolder = new SetupTaskFolder(e.Name);
                            parentFolder.Tasks.Add(newFolder);
                        }
                        else
                        {
                            SetupTask newAssertion = new SetupTask(e.Name);
                            parentFolder.Tasks.Add(newAssertion);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A node with no Parent, such as the root, is found but left in place.
        /// </summary>
        void mSetup_ChildRemoved(object sender, ValidationChildRemovedArgs e)
        {
            foreach (ImageFolder folder in ImageFolders)
            {
                foreach (ImageResults results in folder.ImageResults)
                {
                    SetupTaskBase result = results.SetupTask.FindByPath(e.OldPath);
                    if (result != null)
                    {
                        SetupTaskFolder parent = result.Parent;
                        if (parent != null)
                        {
                            parent.Tasks.Remove(result);
                        }
                    }
                }
            }
        }

        public AssertionFolder Tests
        {
            get
            {
                return mTests;
            }
            set
            {
                if (mTests != null)
                {
                    mTests.NameChanged -= new ValidationNameChangedHandler(mTests_AssertionNameChanged);
                    mTests.ChildAdded -= new ValidationChildAddedHandler(mTests_ChildAdded);
                    mTests.ChildRemoved -= new ValidationChildRemovedHandler(mTests_ChildRemoved);
                }
                mTests = value;
                if (mTests != null)
                {
                    mTests.NameChanged += new ValidationNameChangedHandler(mTests_AssertionNameChanged);
                    mTests.ChildAdded += new ValidationChildAddedHandler(mTests_ChildAdded);
                    mTests.ChildRemoved += new ValidationChildRemovedHandler(mTests_ChildRemoved);
                }
            }
        }

        /// <summary>
        /// Mirrors a test rename into ExpectedResults, just as the setup handler does for setup
        /// tasks.
        /// </summary>
        void mTests_AssertionNameChanged(object sender, ValidationNameChangedArgs e)
        {
            foreach (ImageFolder folder in ImageFolders)
            {
                foreach (ImageResults results in folder.ImageResults)
                {
                    AssertionResultBase result = results.ExpectedResults.FindByPath(e.OldPath);
                    if (result != null)
                    {
                        result.Name = e.Name;
                    }
                }
            }
        }

        /// <summary>
        /// A folder event adds an AssertionResultFolder and any other event adds a leaf
        /// AssertionResult, appended to the parent's Results.
        /// </summary>
        void mTests_ChildAdded(object sender, ValidationChildAddedArgs e)
        {
            foreach (ImageFolder folder in ImageFolders)
            {
                foreach (ImageResults results in folder.ImageResults)
                {
                    AssertionResultFolder parentFolder = results.ExpectedResults.FindByPath(e.ParentPath) as AssertionResultFolder;
                    if (parentFolder != null)
                    {
                        if (e.Folder)
                        {
                            AssertionResultFolder newFolder = new AssertionResultFolder(e.Name);
                            parentFolder.Results.Add(newFolder);
                        }
                        else
                        {
                            AssertionResult newAssertion = new AssertionResult(e.Name);
                            parentFolder.Results.Add(newAssertion);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes the result at the old path from its parent; a root result with no parent stays.
        /// </summary>
        void mTests_ChildRemoved(object sender, ValidationChildRemovedArgs e)
        {
            foreach (ImageFolder folder in ImageFolders)
            {
                foreach (ImageResults results in folder.ImageResults)
                {
                    AssertionResultBase result = results.ExpectedResults.FindByPath(e.OldPath);
                    if (result != null)
                    {
                        AssertionResultFolder parent = result.Parent;
                        if (parent != null)
                        {
                            parent.Results.Remove(result);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The collection is created on first access and owned by this object. The property has no
        /// setter, so XmlSerializer fills it by calling Add on the collection this getter returns.
        /// </summary>
        public ImageFolderCollection ImageFolders
        {
            get
            {
                if ( mFolders == null )
                {
                    mFolders = new ImageFolderCollection(this);
                }
                return mFolders;
            }
        }

        /// <summary>
        /// Write this out to a file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public void Write(String fileName)
        {
            // Writes the same XML that ToString produces, replacing any existing file.
            using (StreamWriter streamWriter = new StreamWriter(fileName))
            {
                streamWriter.Write(this.ToString());
            }
        }

        /// <summary>
        /// Write this to the given InSight.
        /// </summary>
        /// <param name="insight">The InSight to write the job file to.</param>
        public void Write(SolmetorInSight insight)
        {
            Write(insight, this);
        }

        /// <summary>
        /// Write validation info out to an InSight.
        /// </summary>
        /// <param name="insight">Insight to send data to.</param>
        /// <param name="validationInfo">Validation info to send. Null will erase the 
        /// ValidationInfo portion of the job tag.</param>
        public static void Write(SolmetorInSight insight, ValidationInfo validationInfo)
        {
            // NotSupportedException is thrown only after the internal client has been fetched.
            Cognex.InSight.Internal.SolmetorIspClient intIns = insight.GetInternalIsp();
            if (!insight.Sensor.ProcessorConstants.IsJobTagSupported)
                throw new NotSupportedException("This In-Sight system does not support job tags.");

            // The existing tag is cloned, or a new one is created if the sensor has none. Only the
            // "VALD" entry is changed, so the tag's other entries are sent back unchanged. Editing
            // a clone leaves the handler's current JobTag untouched until the new tag is sent.
            Cognex.InSight.Internal.SolmetorJobTag curTag = (intIns.TagHandler.JobTag == null) ? new Cognex.InSight.Internal.SolmetorJobTag() : (Cognex.InSight.Internal.SolmetorJobTag)((Cognex.InSight.Internal.SolmetorDictionary)intIns.TagHandler.JobTag).Clone();
            // Set the Validation field.
            if (validationInfo != null)
            {
                curTag["VALD"] = validationInfo.ToString();
            }
            else
            {
                curTag.Remove("VALD");
            }
            // Sends the whole tag, not just the "VALD" entry.
            intIns.TagHandler.SendTagAndGetNewResults(curTag);
        }

        /// <summary>
        /// Read validation info from an InSight.
        /// </summary>
        /// <param name="insight">The InSight to read the file from.</param>
        /// <returns>A new ValidationInfo.</returns>
        public static ValidationInfo Read(SolmetorInSight insight)
        {
            ValidationInfo val = null;
            try
            {
                // A disconnected sensor, a system without job tags, a missing job tag or a missing
                // "VALD" entry all leave val null. Any exception during reading or deserializing
                // is caught and also leaves val null. Every one of these cases ends in a fresh
                // default object.
                if (insight.State != SolmetorInSightState.NotConnected)
                {
                    Cognex.InSight.Internal.SolmetorIspClient intIns = insight.GetInternalIsp();
                    if (insight.Sensor.ProcessorConstants.IsJobTagSupported && intIns.TagHandler.JobTag != null)
                    {
                        String validationString = ((Cognex.InSight.Internal.SolmetorDictionary)intIns.TagHandler.JobTag)["VALD"] as String;
                        if (validationString != null)
                        {
                            XmlSerializer serializer = new XmlSerializer(typeof(ValidationInfo));
                            StringReader sr = new StringReader(validationString);
                            // Unknown XML elements are passed to Load_UnknownElement instead of
                            // being rejected.
                            serializer.UnknownElement += new XmlElementEventHandler(Load_UnknownElement);
                            val = (ValidationInfo)serializer.Deserialize(sr);
                            sr.Close();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            if (val == null)
            {
                val = new ValidationInfo();
            }
            else
            {
                // Each deserialized folder's ValidationInfo is set back to val, linking it to the
                // object that now holds it.
                foreach (ImageFolder imageFolder in val.ImageFolders)
                {
                    imageFolder.ValidationInfo = val;
                }
            }
            // The caller always gets at least one image folder. For example, an empty "VALD"
            // configuration comes back with one folder added by ImageFolders.Add.
            if (val.ImageFolders.Count == 0)
            {
                val.ImageFolders.Add();
            }
            return val;
        }


        /// <summary>
        /// Read this validation info from a file.
        /// </summary>
        /// <param name="fileName">The name of the file to read.</param>
        /// <returns>A ValidationInfo read from the given file.</returns>
        public static ValidationInfo Read(String fileName)
        {
            // Any failure, such as a missing file or malformed XML, is caught and produces a
            // default object. Unlike the sensor overload, this one does not relink the folders or
            // add a default folder.
            ValidationInfo ret = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ValidationInfo));
                using (StreamReader sr = new StreamReader(fileName))
                {
                    serializer.UnknownElement += new XmlElementEventHandler(Load_UnknownElement);
                    ret = (ValidationInfo)serializer.Deserialize(sr);
                }
            }
            catch (Exception)
            {
                // Empty catch...
            }

            if (ret == null)
            {
                ret = new ValidationInfo();
            }
            return ret;
        }

        /// <summary>
        /// Handle a file with additional data. For example, if a new version of the
        /// program adds additional data, this keeps this program from crashing when
        /// it tries to read the newer file.
        /// </summary>
        /// <param name="sender">This ValidationInfo.</param>
        /// <param name="e">A collection of element data.</param>
        private static void Load_UnknownElement(object sender, XmlElementEventArgs e)
        {
            // This handler is static because it is attached to each serializer. It acts only on
            // unknown elements met directly on a ValidationInfo; elements unknown inside nested
            // types are ignored here.
            ValidationInfo me = e.ObjectBeingDeserialized as ValidationInfo;
            if (me != null)
            {
                me.LoadUnknownElement(e.Element);
            }
        }

        /// <summary>
        /// The element is discarded, so unknown data read in is not written back out by ToString.
        /// </summary>
        private void LoadUnknownElement(XmlElement element)
        {
            // Nothing.
        }

        /// <summary>
        /// Serializes this into a format the InSight can store within the job tag.
        /// </summary>
        /// <returns>This in string format.</returns>
        public override string ToString()
        {
            // Produces the XML string used by both Write paths and by the "VALD" job tag entry.
            XmlSerializer serializer = new XmlSerializer(typeof(ValidationInfo));
            StringWriter sw = new StringWriter();
            serializer.Serialize(sw, this);
            return sw.ToString();
        }

        public ImageFolderCollection Execute(SolmetorInSight insight)
        {
            // The results go into a new collection, so ImageFolders itself is not replaced. If no
            // folder is enabled, the returned collection is empty.
            ImageFolderCollection results = new ImageFolderCollection(this);
            foreach (ImageFolder imageFolder in ImageFolders)
            {
                if (imageFolder.Enabled)
                {
                    // Each folder runs with the current SetupActions and Tests and returns a new
                    // folder that holds its outcomes.
                    ImageFolder newFolder = imageFolder.Execute(insight, SetupActions, Tests);
                    results.Add(newFolder);
                }
            }
            return results;
        }


        /// <summary>
        /// Backing fields for the two definition trees; they should be assigned only through their
        /// properties so the event wiring stays consistent.
        /// </summary>
        SetupActionFolder mSetup;
        AssertionFolder mTests;

        ImageFolderCollection mFolders;

        public const String AcquiredImage = ".Acquired.";

        /// <summary>
        /// This is the job tag key under which the serialized XML is stored.
        /// </summary>
        const String ValidationKey = "VALD";
    }
}

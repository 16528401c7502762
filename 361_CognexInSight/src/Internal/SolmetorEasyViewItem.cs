#region Using Directives

using System;
using System.Text;

using Cognex.Telvaren.UserInterface;

#endregion

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Standard items bind to a cell path; Label items have no binding and only show a caption.
    /// </summary>
    public enum EasyViewItemType
    {
        Standard,
        Label
    }

    #region SolmetorEasyViewItem
    public class SolmetorEasyViewItem
    {
        /// <summary>
        /// A label has no cell behind it, so its location is invalid and it is never editable.
        /// </summary>
        public static SolmetorEasyViewItem CreateLabel()
        {
            return new SolmetorEasyViewItem
            { DataType = Strings.Label(), Location = SolmetorCellLocation.Invalid, ItemType = EasyViewItemType.Label, ReadOnly = true, Editable = false, Name = Strings.Label(), Caption = Strings.Label() };
        }

        #region Member Variables

        // The Name of this EasyView element.
        private string mName = string.Empty;
        // If this item is read-only.  Default is False (easyview items are editable).
        private bool mReadOnly = false;
        // The DataType for this EasyView item.
        private string mDataType;
        // Whether this easyview element is editable.
        private bool mEditable;
        // The Cell Location for this EasyView element.
        private SolmetorCellLocation mLocation;
        // The Caption for this EasyView element.
        private string mCaption = string.Empty;
        // The Element Type for this EasyView element.
        private EasyViewItemType mType;

        #endregion

        #region Property Definitions

        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        public bool ReadOnly
        {
            get { return mReadOnly; }
            set { mReadOnly = value; }
        }

        public string DataType
        {
            get { return mDataType; }
            set { mDataType = value; }
        }

        public bool Editable
        {
            get { return mEditable; }
            set { mEditable = value; }
        }

        public SolmetorCellLocation Location
        {
            get { return mLocation; }
            set { mLocation = value; }
        }

        public string Caption
        {
            get { return mCaption; }
            set { mCaption = value; }
        }

        public EasyViewItemType ItemType
        {
            get { return mType; }
            set { mType = value; }
        }

        #endregion

        /// <summary>
        /// Remove any namespaces added to CVC elements.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private static string RemoveNamespace(string path)
        {
            // Only leading namespaces are removed, so "System.Tools.Blob.Score"
            // becomes "Blob.Score". This reverses AddNamespace.
            string result = path;
            if( result.StartsWith("System.", StringComparison.Ordinal) )
            {
                result = result.Substring("System.".Length);
            }
            if( result.StartsWith("Tools.", StringComparison.Ordinal) )
            {
                result = result.Substring("Tools.".Length);
            }
            return result;
        }

        /// <summary>
        /// Add namespaces to elements which will be added to the CVC File
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private static string AddNamespace(string name)
        {
            // Names that start with "Job." get only "System.", so "Job.Name" becomes
            // "System.Job.Name". Any other name also gets "Tools.", so "Blob.Score" becomes
            // "System.Tools.Blob.Score".
            StringBuilder sb = new StringBuilder("System.");
            if( name.IndexOf("Job.") != 0 )
            {
                sb.Append("Tools.");
            }
            sb.Append(name);
            return sb.ToString();
        }

        /// <summary>
        /// Construct a SolmetorEasyViewItem from a TelvarenUIPropertyView.
        /// </summary>
        /// <param name="telvarenItem"></param>
        /// <returns></returns>
        public static SolmetorEasyViewItem FromTelvarenUIPropertyView(TelvarenUIPropertyView telvarenItem)
        {
            SolmetorEasyViewItem easyItem = new SolmetorEasyViewItem();
            string telvarenPath = string.Empty;

            TelvarenUIBinding telvarenPathBinding;
            // A view with no "Content" binding has nothing to point at a cell, so it comes back as
            // a label.
            if( telvarenItem.Bindings.TryGetValue("Content", out telvarenPathBinding) == true )
            {
                telvarenPath = telvarenPathBinding.Path;
                easyItem.ItemType = EasyViewItemType.Standard;
                // The namespaces are stripped here and put back by AddNamespace in
                // ToTelvarenUIPropertyView, so the short name is what round-trips.
                easyItem.Name = RemoveNamespace(telvarenPath);
                easyItem.Editable = !telvarenItem.IsReadOnly;
            }
            else
            {
                // This replaces the item built above. The caption set below still overrides the
                // label's default caption.
                easyItem = SolmetorEasyViewItem.CreateLabel();
            }                
            
            // Set the Caption
            easyItem.Caption = telvarenItem.Caption;
            return easyItem;
        }

        /// <summary>
        /// Create a TelvarenUIPropertyView from a SolmetorEasyViewItem.
        /// </summary>
        /// <param name="easyItem"></param>
        /// <returns></returns>
        public static TelvarenUIPropertyView ToTelvarenUIPropertyView(SolmetorEasyViewItem easyItem)
        {
            TelvarenUIPropertyView telvarenItem = new TelvarenUIPropertyView();
            telvarenItem.Caption = easyItem.Caption;

            // Labels get no binding, so converting them back yields a view without "Content",
            // which FromTelvarenUIPropertyView again reads as a label.
            if (easyItem.ItemType == EasyViewItemType.Standard)
            {
                // Set the Bindings/Data Type to the easyView.Name
                telvarenItem.Bindings["Content"] = new TelvarenUIBinding(AddNamespace(easyItem.Name));
                telvarenItem.IsReadOnly = !easyItem.Editable;
            }
            return telvarenItem;
        }

        public override int GetHashCode()
        {
            return Location.GetHashCode();
        }
    }
    #endregion
}

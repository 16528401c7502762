/*
 * Defines TreeNode subtypes that carry an IO support type fixed at construction, plus a device
 * name and index that reject invalid values. The constructors mirror TreeNode's base constructors
 * and add the type. CogIOSerialNode fixes that type to SerialDevice.
 */
using System;
using System.Windows.Forms;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    using Resources = Cognex.VisionPro.QuickBuild.Controls.Resources;

    internal partial class CogIOTreeNode : System.Windows.Forms.TreeNode
    {
        /// <summary>
        /// Assigned only by the constructors, since SupportType has no setter.
        /// </summary>
        private CogIOSupportType _type;
        private int _index;
        private string _name;

        public CogIOSupportType SupportType
        {
            get { return _type; }
        }

        /// <summary>
        /// Rejects null with ArgumentNullException and the empty string with ArgumentException. The
        /// name stays null until it is first set.
        /// </summary>
        public string DeviceName
        {
            get { return _name; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), Resources.CogResourceKeys.RkCogIOTreeNodeDeviceName));
                if (value == string.Empty)
                    throw new ArgumentException(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), Resources.CogResourceKeys.RkCogIOTreeNodeEmpty));
                _name = value;
            }
        }
        /// <summary>
        /// Rejects negative values. Zero is allowed and is also the value until the setter is
        /// called.
        /// </summary>
        public int DeviceIndex
        {
            get { return _index; }
            set
            {
                if (value < 0)
                    throw new ArgumentException(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), Resources.CogResourceKeys.RkCogIOTreeBoardIndex));
                _index = value;
            }
        }

        public CogIOTreeNode(string text, int imageIndex, int selectedImageIndex, CogIOSupportType type)
            : base(text, imageIndex, selectedImageIndex)
        {
            _type = type;
        }
        public CogIOTreeNode(string text, CogIOSupportType type)
            : base(text)
        {
            _type = type;
        }
        public CogIOTreeNode(CogIOSupportType type)
            : base()
        {
            _type = type;
        }
        /// <summary>
        /// The child nodes go straight to the base TreeNode constructor.
        /// </summary>
        public CogIOTreeNode(string text, int imageIndex, int selectedImageIndex, CogIOTreeNode[] children, CogIOSupportType type)
            : base(text, imageIndex, selectedImageIndex, children)
        {
            _type = type;
        }
        public CogIOTreeNode(string text, CogIOTreeNode[] children, CogIOSupportType type)
            : base(text, children)
        {
            _type = type;
        }


    }


    /// <summary>
    /// Each constructor forwards to the matching base overload with SerialDevice as the type.
    /// </summary>
    internal class CogIOSerialNode : CogIOTreeNode
    {
        public CogIOSerialNode(string text, int imageIndex, int selectedImageIndex, CogIOTreeNode[] children)
            : base(text, imageIndex, selectedImageIndex, children, CogIOSupportType.SerialDevice)
        {
        }
        public CogIOSerialNode(string text, int imageIndex, int selectedImageIndex)
            : base(text, imageIndex, selectedImageIndex, CogIOSupportType.SerialDevice)
        {
        }
        public CogIOSerialNode(string text, CogIOTreeNode[] children)
            : base(text, children, CogIOSupportType.SerialDevice)
        {
        }
        public CogIOSerialNode(string text)
            : base(text, CogIOSupportType.SerialDevice)
        {
        }
        public CogIOSerialNode()
            : base(CogIOSupportType.SerialDevice)
        {
        }
    }
}

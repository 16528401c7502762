using System.ComponentModel;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// Shows the images and graphics of a record and of its sub-records, one at a time, chosen
    /// with a drop-down.
    /// </summary>
    [ToolboxItem(true)]
    public class CogRecordsDisplay : CogRecordsDisplayBase
    {
        /// <summary>
        /// The record whose (sub-)records are shown; null shows nothing.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ICogRecord Subject
        {
            get { return base.Subject; }
            set { base.Subject = value; }
        }
    }
}

namespace Cognex.InSight.Controls.Internal
{
    /// <summary>
    /// One entry in the file-location drop-down list.
    /// </summary>
    public class FileLocationItem
    {
        /// <summary>
        /// The text displayed in the control.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Index of the image of the icon to display in the control,
        /// corresponds to the index in the Images collection of the control.
        /// </summary>
        public int ImageIndex { get; set; }

        /// <summary>
        /// The indent level.  A higher indent is meant to be more visually indented from
        /// the left hand side of the ComboBox.
        /// </summary>
        public int Indent { get; set; }

        ///<summary>
        /// An application-defined value associated with the control.
        ///</summary>
        public object Tag { get; set; }

        /// <summary>
        /// Shallow copy: the new item shares the same Tag object.
        /// </summary>
        internal FileLocationItem Clone()
        {
            return new FileLocationItem
                {
                    ImageIndex = ImageIndex,
                    Indent = Indent,
                    Tag = Tag,
                    Text = Text
                };
        }

        /// <summary>
        /// Returns a string representation for this object.
        /// </summary>
        /// <returns> String representation for this object.</returns>
        public override string ToString()
        {
            return Text;
        }
    }
}

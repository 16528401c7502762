namespace Cognex.Designer.VisionPro.Common.Web
{
    /// <summary>
    /// A classification holding information about text and a possible URL.
    /// </summary>
    public class EditGraphicInfo
    {
        /// <summary>
        /// Creates a new instance of <see cref="EditGraphicInfo"/> with the <see cref="Text"/> and
        /// <see cref="Url"/> properties empty.
        /// </summary>
        public EditGraphicInfo() { }
        /// <summary>
        /// Creates a new instance of <see cref="EditGraphicInfo"/> with the
        /// <see cref="Text"/> and <see cref="Url"/> properties set to the given value.
        /// </summary>
        public EditGraphicInfo(string text) 
        {
            // One string fills both properties, so plain text also serves as its own link target.
            Text = Url = text;
        }

        /// <summary>
        /// Gets or sets the text for this graphic.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets the URL for this graphic.
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// Provides a string representation of this classification.
        /// </summary>
        /// <returns>The <see cref="Text"/> property of this graphic.</returns>
        public override string ToString()
        {
            // Never returns null, even when Text is unset, as after the parameterless constructor.
            return Text ?? string.Empty;
        }
    }
}

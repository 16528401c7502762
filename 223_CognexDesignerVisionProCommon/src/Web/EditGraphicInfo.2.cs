/*
 * Pairs a display text with a URL, and ToString yields the text.
 */
using System;

namespace Cognex.Designer.VisionPro.Common.Web
{
    public class EditGraphicInfo
    {
        public EditGraphicInfo()
        {
        }
        /// <summary>
        /// Both properties start from the same string.
        /// </summary>
        public EditGraphicInfo(string text)
        {
            Text = text;
            Url = text;
        }

        public String Text
        {
            get
            {
                return filename;
            }
            set
            {
                filename = value;
            }
        }

        public String Url
        {
            get
            {
                return url;
            }
            set
            {
                url = value;
            }
        }

        public override string ToString()
        {
            // Yields an empty string rather than null when Text is unset.
            return Text ?? String.Empty;
        }

        private String filename;
        private String url;
    }
}

using Cognex.Designer.WebHMI;
using Cognex.Designer.WebHMI.Controls;
using System;
using System.Windows;
using System.Collections.Generic;
using Cognex.Designer.Core.Expressions;

namespace Cognex.Designer.InSight.Tags
{
    /// <summary>
    /// Represents a view tag provided by a cell.
    /// </summary>
    public class InSightViewTag : Internal.InSightTag, Cognex.Designer.Core.Internal.IZoneProvider
    {
        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="register">The register of application components.</param>
        /// <param name="creator">The web element creator.</param>
        /// <param name="spreadsheetContainer">The container of the data</param>
        /// <param name="name">The name of the tag.</param>
        /// <param name="isCreatedFromInputPointCloud">Is Created From Input Point Cloud.</param>
        public InSightViewTag(
            Cognex.Designer.Core.Internal.IRegister register,
            IWebElementCreator creator,
            ISpreadsheetContainer spreadsheetContainer,
            string name,
            bool isCreatedFromInputPointCloud)
            : base(register, creator, spreadsheetContainer, name, null)
        {
            IsCreatedFromInputPointCloud = isCreatedFromInputPointCloud;
        }

        /// <inheritdoc cref="InSightTag.GetDataType"/>
        protected override Type GetDataType()
        {
            return typeof(Cognex.Designer.Remote.View.View);
        }

        /// <inheritdoc cref="InSightTag.GetIsReadOnly"/>
        protected override bool GetIsReadOnly()
        {
            return true;
        }

        /// <inheritdoc cref="InSightTag.Create(Cognex.Designer.WebHMI.Controls.WebPage,System.Windows.Point,bool)"/>
        public override WebElement[] Create(
            WebPage page,
            Point position,
            bool addCaption)
        {
            List<WebElement> controls = new List<WebElement>();

            string name = Name;
            // The "_OriginalView" suffix is dropped from the caption only, e.g.
            // "Image_OriginalView" is captioned "Image"; the handle used for naming and binding is
            // unchanged.
            if (Name.EndsWith("_OriginalView"))
            {
                name = Name.Substring(0, Name.Length - "_OriginalView".Length);
            }

            var captionLabel = CreateLabel(page, position, name);

            if (captionLabel != null)
            {
                controls.Add(captionLabel);

                // The caption sits above the image, so the display starts below it by the caption
                // height.
                position.Y += captionLabel.Height;
            }

            CjsControlBaseProxy display;
            // Views created from an input point cloud need the 3D display; all other views use the
            // 2D display.
            if (IsCreatedFromInputPointCloud)
            {
                display = this.Create<CjsDisplay3DProxy>(page, position);
            }
            else
            {
                display = this.Create<CjsDisplayProxy>(page, position);
            }

            if (display != null)
            {
                GetUniqueControlName(page, display, this.Handle.ShortName);

                // Display size is fixed at 640 by 480 regardless of the image; the caption width
                // below is taken from this, so it must be set first.
                display.Width = 640;
                display.Height = 480;

                var data = new ExpressionData
                {
                    Expression = "%Handle.<" + Handle.Name + ">.Value%"
                };

                display.AddBinding("Value", data);

                // The caption is restyled only when both it and the display exist, stretched to
                // the display width and centred so it reads as a title bar with a fixed
                // background.
                if (captionLabel != null)
                {
                    captionLabel.Width = display.Width;
                    captionLabel.BackgroundColor = new CjsColor(0xFF, 0x00, 0x00, 0x00);
                    captionLabel.TextAlignment = CjsTextAlignment.Center;
                }

                controls.Add(display);
            }

            // Load after every control is configured so the caption's final width and style are
            // what get loaded.
            foreach (WebElement element in controls)
            {
                LoadControl(page, element);
            }

            return controls.ToArray();
        }

        /// <summary>
        /// Gets the zone of the tag.
        /// </summary>
        public override string Zone { get { return "InSight"; } }

        /// <summary>
        /// Gets or sets a value indicating whether is created from input point cloud.
        /// </summary>
        public bool IsCreatedFromInputPointCloud { set; get; }
    }
}

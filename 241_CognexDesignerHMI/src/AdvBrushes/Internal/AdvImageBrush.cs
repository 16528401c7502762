/*
 * Wraps an ImageBrush so its settings can be edited, bound and serialized as plain properties. The
 * wrapper holds its own copy of the brush plus a field for each setting. Getters read the fields.
 * Setters update the field and, only when the value changed, queue the matching change on the
 * brush's dispatcher. The image is kept as a name and loaded through ImageCache, and cloning
 * builds a new wrapper from the current brush and reapplies the field values.
 */
using System.Windows.Media;
using System.Runtime.Serialization;
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.Resources;

namespace Cognex.Designer.HMI.AdvBrushes.Internal
{
    using Resources = Cognex.Designer.HMI.Properties.Resources;

    /// <summary>
    /// Only the six DataMember properties are serialized; the wrapped brush itself is not.
    /// </summary>
    [DataContract(Name = "AdvImageBrush")]
    public class AdvImageBrush : BrushBase
    {
        private readonly ImageBrush m_brush;

        private AlignmentX m_alignmentX;
        private AlignmentY m_alignmentY;
        private string m_image;
        private double m_opacity;
        private Stretch m_stretch;
        private TileMode m_tileMode;

        public AdvImageBrush() : this(null) { /* Do Nothing */ }

        public AdvImageBrush(ImageBrush brush)
        {
            // Cloning means later setters change only this wrapper's copy and never the caller's
            // brush; a null argument gives a default ImageBrush.
            m_brush = brush != null ? brush.Clone() : new ImageBrush();
            // The fields mirror the brush so getters can answer without touching the brush.
            // m_image stays null because the brush offers only an image source, not a name.
            m_alignmentX = m_brush.AlignmentX;
            m_alignmentY = m_brush.AlignmentY;
            m_opacity = m_brush.Opacity;
            m_stretch = m_brush.Stretch;
            m_tileMode = m_brush.TileMode;
        }

        [DataMember]
        [Editable(EditableType.None)]
        [Bindable]
        [DisplayName(typeof(Resources), "AlignmentX")]
        [Category(typeof(Resources), "Appearance")]
        public AlignmentX AlignmentX
        {
            get { return m_alignmentX; }
            set
            {
                if (SetBackingField(ref m_alignmentX, value))
                {
                    // BeginInvoke queues the assignment and returns at once. The getter therefore
                    // shows the new value immediately, while the brush changes later on its
                    // dispatcher. The lambda captures value, not the field.
                    m_brush.Dispatcher.BeginInvoke((System.Action)(() => m_brush.AlignmentX = value));
                }
            }
        }

        [DataMember]
        [Editable(EditableType.None)]
        [Bindable]
        [DisplayName(typeof(Resources), "AlignmentY")]
        [Category(typeof(Resources), "Appearance")]
        public AlignmentY AlignmentY
        {
            get { return m_alignmentY; }
            set
            {
                if (SetBackingField(ref m_alignmentY, value))
                {
                    m_brush.Dispatcher.BeginInvoke((System.Action)(() => m_brush.AlignmentY = value));
                }
            }
        }

        [DataMember]
        [Editable(EditableType.None)]
        [Bindable]
        [DisplayName(typeof(Resources), "ImageSource")]
        [Category(typeof(Resources), "Appearance")]
        [TypeEditor("Default", "Resource", typeof(ImageResourceComponent))]
        public string Image
        {
            get { return m_image; }
            set
            {
                if (SetBackingField(ref m_image, value))
                {
                    // The image is loaded on the caller's thread, and only the loaded source is
                    // handed to the dispatcher. The name kept in m_image is what gets serialized.
                    var imageSource = ImageCache.LoadImage(m_image);
                    m_brush.Dispatcher.BeginInvoke((System.Action)(() => m_brush.ImageSource = imageSource));
                }
            }
        }

        [DataMember]
        [Editable(EditableType.None)]
        [Bindable]
        [DisplayName(typeof(Resources), "Opacity")]
        [Category(typeof(Resources), "Appearance")]
        public double Opacity
        {
            get { return m_opacity; }
            set
            {
                if (SetBackingField(ref m_opacity, value))
                {
                    m_brush.Dispatcher.BeginInvoke((System.Action)(() => m_brush.Opacity = value));
                }
            }
        }

        [DataMember]
        [Editable(EditableType.None)]
        [Bindable]
        [DisplayName(typeof(Resources), "Stretch")]
        [Category(typeof(Resources), "Appearance")]
        public Stretch Stretch
        {
            get { return m_stretch; }
            set
            {
                if (SetBackingField(ref m_stretch, value))
                {
                    m_brush.Dispatcher.BeginInvoke((System.Action)(() => m_brush.Stretch = value));
                }
            }
        }

        [DataMember]
        [Editable(EditableType.None)]
        [Bindable]
        [DisplayName(typeof(Resources), "TileMode")]
        [Category(typeof(Resources), "Appearance")]
        public TileMode TileMode
        {
            get { return m_tileMode; }
            set
            {
                if (SetBackingField(ref m_tileMode, value))
                {
                    m_brush.Dispatcher.BeginInvoke((System.Action)(() => m_brush.TileMode = value));
                }
            }
        }

        protected override BrushBase CreateClone()
        {
            // The constructor copies the brush and its settings but not Image. Setting the fields
            // afterwards keeps changes still queued on the dispatcher; Image copies the name and,
            // when it is not null, reloads the image into the copy.
            var clone = new AdvImageBrush(m_brush)
                {
                    AlignmentX = m_alignmentX,
                    AlignmentY = m_alignmentY,
                    Image = m_image,
                    Opacity = m_opacity,
                    Stretch = m_stretch,
                    TileMode = m_tileMode
                };
            return clone;
        }

        /// <summary>
        /// Returns the wrapped copy itself, not a clone. Changes made directly to it affect this
        /// wrapper's brush but are not reflected in its fields.
        /// </summary>
        protected override Brush GetInternalBrush()
        {
            return m_brush;
        }

        protected override string GetName()
        {
            // The name comes from the Resources class rather than from the brush, so it is the
            // same for every instance.
            return Resources.ImageBrush;
        }
    }
}

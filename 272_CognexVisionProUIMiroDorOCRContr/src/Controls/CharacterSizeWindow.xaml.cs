/*
 * A dialog for picking a character size on a cropped image. It shows the cropped image with a
 * blue, interactive rectangle centred on it, and the rectangle's size is kept in step with the
 * CharacterWidth and CharacterHeight properties in both directions. A change to either property
 * resizes the rectangle, and dragging the rectangle writes its rounded size back into the
 * properties. On closing, it can ask the user to confirm, unless OK was pressed.
 */
using CancelEventArgs = System.ComponentModel.CancelEventArgs;
using System;
using System.ComponentModel;
using System.Windows;
using MivaNix;
using Cognex.VisionProUI.Controls.Internal.Converters;
using MivaNix.ImageProcessing;
using Cognex.VisionProUI.MiroDor.OCR.Controls.Properties;

namespace Cognex.VisionProUI.MiroDor.OCR.Controls.Controls
{
    public partial class CharacterSizeWindow
    {
        private static readonly AffineTransform _affineTransform = new AffineTransform();
        private readonly Rectangle _rectangle = new Rectangle();
        /// <summary>
        /// Default is 10. It binds two-way by default, so a size the user drags shows up in the
        /// bound source. Any change is pushed into the rectangle's width.
        /// </summary>
        public static DependencyProperty CharacterWidthProperty = DependencyProperty.Register(nameof(CharacterWidth), typeof(int), typeof(CharacterSizeWindow), new FrameworkPropertyMetadata(10, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnCharacterWidthChanged) );
        public static DependencyProperty CharacterHeightProperty = DependencyProperty.Register( nameof(CharacterHeight), typeof(int), typeof(CharacterSizeWindow), new FrameworkPropertyMetadata(20, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnCharacterHeightChanged) );
        private readonly bool _cancelRequiresConfirmation;
        public int CharacterWidth
        {
            get => (int)GetValue( CharacterWidthProperty );
            set => SetValue( CharacterWidthProperty, value );
        }

        public int CharacterHeight
        {
            get => (int)GetValue( CharacterHeightProperty );
            set => SetValue( CharacterHeightProperty, value );
        }

        private static void OnCharacterHeightChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The guard skips non-window targets and unchanged values before the new value is
            // copied into the graphic.
            if (e.NewValue == e.OldValue || !( d is CharacterSizeWindow window ))
                return;
            window._rectangle.Height = (int) e.NewValue;
        }

        private static void OnCharacterWidthChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == e.OldValue || !( d is CharacterSizeWindow window ))
                return;
            window._rectangle.Width = (int) e.NewValue;
        }

        /// <summary>
        /// Runs only InitializeComponent. The public constructor chains to it before any setup.
        /// </summary>
        protected CharacterSizeWindow()
        {
            InitializeComponent();
        }

        public CharacterSizeWindow(IImage image, IRegion region, RegionModeConstants regionMode, bool cancelRequiresConfirmation, Size initialSize)
            : this()
        {
            if( DesignerProperties.GetIsInDesignMode( this ) )
                return;

            // With no image the method stops here. No graphic is set up, no Closing handler is
            // attached, the confirmation flag stays false, and the sizes keep their defaults of 10
            // by 20.
            if( image == null )
                return;

            var croppedImage = ImageRegionConverter.GetCroppedImage( image, region, regionMode );
            // The rectangle below uses the same space name, so its coordinates are read in the
            // same space as this cropped image.
            croppedImage.SelectedSpaceName = "#";
            // This is the centre of the crop. For example, a 200 by 100 crop gives a rectangle
            // centre of (100, 50).
            var halfWidth = croppedImage.Width / 2.0;
            var halfHeight = croppedImage.Height / 2.0;

            // The casts truncate, so a width of 12.7 becomes 12. Each assignment fires the change
            // callback, which already sets the rectangle's width or height.
            CharacterWidth = (int)initialSize.Width;
            CharacterHeight = (int)initialSize.Height;

            // These are the degrees of freedom the user may drag: size, aspect ratio, symmetric
            // resize, centre in X and Y, rotation and scaling.
            _rectangle.GraphicDOFEnable = RectangleDOFConstants.MinAdjust |
                                          RectangleDOFConstants.AspectRatioAdjust | RectangleDOFConstants.SymmetricAdjust |
                                          RectangleDOFConstants.CenterY | RectangleDOFConstants.Orientation |
                                          RectangleDOFConstants.Scaling | RectangleDOFConstants.CenterX;
            _rectangle.Interactive = true;
            _rectangle.Color = ColorConstants.Blue;
            _rectangle.SelectedSpaceName = "#";

            _rectangle.SetCenterWidthHeight( halfWidth, halfHeight, CharacterWidth, CharacterHeight);
            _rectangle.Changed += _rectangle_Changed;

            // The record tree is: display root, then the image record, then a record holding the
            // graphic collection. This places the rectangle over the cropped image.
            var imageRecord = new Record( "Image", typeof( IImage ), RecordUsageConstants.Display, false, croppedImage, "Image" );

            displayControl.Record = new Record
            {
                Annotation = "CharacterSize",
                RecordKey = "CharacterSize",
                ContentMutable = false,
                RecordUsage = RecordUsageConstants.Display
            };

            // The null-conditional add means that if the root has no SubRecords collection, the
            // image is not attached and nothing is displayed.
            displayControl.Record.SubRecords?.Add( imageRecord );

            var graphics = new GraphicCollection { _rectangle };
            var characterSizeRecord = new Record( "CharacterSizeRecord", typeof( GraphicCollection ), RecordUsageConstants.Display, false, graphics, "CharacterSizeRecord" );

            imageRecord.SubRecords?.Add( characterSizeRecord );

            // The flag is set only after all setup, so the early returns above leave confirmation
            // off.
            _cancelRequiresConfirmation = cancelRequiresConfirmation;
            this.Closing += CharacterSizeWindow_Closing;
        }

        private void CharacterSizeWindow_Closing(object sender, CancelEventArgs e)
        {
            // The prompt is skipped when confirmation is off or OK set DialogResult to true.
            // Cancel (false) and closing from the window frame (null) both reach the prompt.
            if( !_cancelRequiresConfirmation || DialogResult == true )
                return;

            // Answering No sets Cancel, which keeps the window open.
            if( MessageBox.Show( Properties.Resources.CharacterWindow_Cancel_Question,
                                 Properties.Resources.CharacterWindow_Cancel_Title, MessageBoxButton.YesNo, MessageBoxImage.Question ) == MessageBoxResult.No )
                e.Cancel = true;
        }

        private void _rectangle_Changed( object sender, ChangedEventArgs e )
        {
            if (!(sender is Rectangle _))
                return;

            // Either a resize or a general modification updates the sizes. Math.Round with no mode
            // rounds halves to even, so 12.6 becomes 13 and 12.5 becomes 12.
            if( ( e.StateFlags & StateFlags.GraphicResized ) == StateFlags.GraphicResized ||
                ( e.StateFlags & StateFlags.GraphicModified ) == StateFlags.GraphicModified )
            {
                CharacterWidth = (int)Math.Round( _rectangle.Width, 0 );
                CharacterHeight = (int)Math.Round( _rectangle.Height, 0 );
            }
        }

        private void CancelButtonClick( object sender, RoutedEventArgs e )
        {
            // Setting DialogResult on a modal window closes it, which runs the Closing handler and
            // its prompt.
            DialogResult = false;
        }

        private void OkButtonClick( object sender, RoutedEventArgs e )
        {
            // A true result makes the Closing handler skip the confirmation prompt.
            DialogResult = true;
        }
    }
}

using Cognex.InSight.Internal;

using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;

using System.Windows.Forms;
using System.Drawing;
using System;

namespace Cognex.Telvaren.InSight.Controls.OCV
{
    using OcrMaxResults = Cognex.InSight.Internal.OcrMaxFont.OcrMaxResults;
    /// <summary>
    /// Control used to train OCR/OCV characters
    /// </summary>
    internal sealed class OcrCharacterTrainerControl : TelvarenGroupBox
    {
        /// <summary>
        /// Used to display the image of the character being trained
        /// </summary>
        internal class ResultImageControl : TelvarenControl
        {
            /// <summary>
            /// Image being displayed
            /// </summary>
            public TelvarenImage Image { get; set; }

            /// <summary>
            /// Source buffer for the tile. Image is a scaled copy of it, built lazily and thrown
            /// away whenever the size or visibility makes it stale.
            /// </summary>
            public ISolmetorImageBuffer ResultImage { get; set; }

            /// <summary>
            /// Paint the image onto the control
            /// </summary>
            /// <param name="surface">Surface to draw on</param>
            protected override void OnPaint(ITelvarenSurface surface)
            {
                if (Image == null)
                {
                    // Rebuilt on the first paint after the cached image has been cleared, scaled
                    // to the control's current Width and Height.
                    Image = new TelvarenImage(TelvarenOcvUtilities.ScaleImageToFit(ResultImage, Width, Height));
                }
                surface.DrawImage(Image, new TelvarenRectangleF(Size), new TelvarenRectangleF(Size));
            }

            protected override void OnResize(EventArgs e)
            {
                base.OnResize(e);

                // A new size makes the scaled image wrong, so it is dropped and rebuilt at the
                // next paint.
                DisposeImage();
            }

            protected override void OnVisibleChanged(EventArgs e)
            {
                base.OnVisibleChanged(e);

                if (!Visible)
                {
                    // Hidden tiles release their image memory. The image is rebuilt if the tile is
                    // painted again.
                    DisposeImage();
                }
            }

            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);

                DisposeImage();
            }

            public void DisposeImage()
            {
                if (Image != null)
                {
                    Image.Dispose();
                }
                Image = null;
            }


        }

        private static readonly TelvarenBorder IndentBorder = new TelvarenBorder(TelvarenBorderShape.Rectangle, TelvarenBorderEffect.Indent, 3, 1, 0, true);
        private static readonly TelvarenBorder EmptyBorder = new TelvarenBorder(TelvarenBorderShape.Rectangle, TelvarenBorderEffect.None, 0, 0, 0, false);
        private static readonly Size LabelCharSize = new Size(30, 30);
        private static readonly Font LabelFont = new Font("Arial", 15, FontStyle.Bold);
        /// <summary>
        /// Two character labels plus two gaps: 2*30 + 2*8 = 76 pixels.
        /// </summary>
        private static readonly int TotalLabelsWidth = 2*LabelCharSize.Width + 2*8;
        private static readonly TelvarenDecoration LabelDecoration = new TelvarenDecoration(false, Color.Transparent, 0);
        private const int VGap = 4;
        private const int HGap = 8;

        private readonly ResultImageControl _imgCharacter = new ResultImageControl();  //Image captured for the character
        private readonly TelvarenGroupBox _grpLabels = new TelvarenGroupBox();                   //Groupbox holding the result and trained label
        private readonly TelvarenLabel _lblCharResult = new TelvarenLabel();                     //Result of the OCR for the character
        private readonly TelvarenLabel _lblCharTrain = new TelvarenLabel();                      //label to be trained

        private int _charImageHeight;                           //Height of the image of the character

        private readonly OcrMaxResults.CharacterResult _result; //Character result of the OCR job
        private bool _selected;                                 //Flag that indicates if this character is selected

        /// <summary>
        /// Ctr
        /// </summary>
        /// <param name="result">Object used to initialize this control</param>
        public OcrCharacterTrainerControl(OcrMaxResults.CharacterResult result)
        {
            _result = result;
            BackColor = Color.Transparent;
            ForeColor = Color.Transparent;
            Border = IndentBorder;

            InitCharImage();
            InitLabels();
        }

        /// <summary>
        /// Propagate a click from children to the parent
        /// </summary>
        /// <param name="sender">Object raising the event</param>
        /// <param name="e">Ignored</param>
        private void PropagateClick(object sender, EventArgs e)
        {
            // Only mouse clicks are forwarded, because a position is needed to translate the click
            // into this control's coordinates.
            if (!(e is MouseEventArgs)) return;  //Propagate only Mouse events

            var child = sender as Control;
            var childPoint = new Point((e as MouseEventArgs).X, (e as MouseEventArgs).Y);
            // Adds each ancestor's offset until this control is reached. For example, a click at
            // (5,5) in a label at (4,4) inside the group at (3,40) becomes (12,49).
            while (child != this && child != null) //Transform on the child point into coordinates of the parent
            {
                childPoint.X += child.Location.X;
                childPoint.Y += child.Location.Y;
                child = child.Parent;
            }
            
            // Clicks that map outside this control's bounds are dropped.
            if ((new Rectangle(0, 0, Width, Height)).Contains(childPoint))//The child is inside the parent
            {
                OnClick(new MouseEventArgs((e as MouseEventArgs).Button, 1, childPoint.X, childPoint.Y, 0));
            }
        }

        /// <summary>
        /// Initialize the character result image
        /// </summary>
        private void InitCharImage()
        {
            _imgCharacter.Location = new Point(Border.TotalSize, Border.TotalSize);
            _imgCharacter.Click += PropagateClick;
            // A blank primary character gets no image. OnResize then gives the image a width of 0.
            _imgCharacter.ResultImage = _result.PrimaryCharacter != ' ' ? _result.OutputImage : null;
            Controls.Add(_imgCharacter);
        }

        /// <summary>
        /// Initialize the labels
        /// </summary>
        private void InitLabels()
        {
            _grpLabels.BackColor = Color.Transparent;
            _grpLabels.ForeColor = Color.Transparent;
            _grpLabels.Border = EmptyBorder;
            _grpLabels.Left = Border.TotalSize;
            _grpLabels.Height = LabelCharSize.Height + 2 * VGap;
            // Width here is only a starting value; OnResize sets the final widths.
            _grpLabels.Width = Width;
            _grpLabels.Controls.Add(_lblCharResult);
            _grpLabels.Controls.Add(_lblCharTrain);
            _grpLabels.Click += PropagateClick;
            InitResultLabel();
            InitInputLabel();
            Controls.Add(_grpLabels);
        }

        /// <summary>
        /// Initialize the label displaying the trained character
        /// </summary>
        private void InitInputLabel()
        {
            _lblCharTrain.Border = IndentBorder;
            _lblCharTrain.BackColor = Color.LightGray;
            _lblCharTrain.ForeColor = Color.Black;
            _lblCharTrain.Size = LabelCharSize;
            _lblCharTrain.Font = LabelFont;
            _lblCharTrain.TextDecoration = LabelDecoration;
            _lblCharTrain.TextAlign = TelvarenAlignment.MiddleCenter;
            _lblCharTrain.Top = VGap;
            _lblCharTrain.Click += PropagateClick;
        }

        /// <summary>
        /// Initialize the label displaying the result of the OCR
        /// </summary>
        private void InitResultLabel()
        {
            _lblCharResult.Border = IndentBorder;
            _lblCharResult.BackColor = Color.Gray;
            _lblCharResult.ForeColor = Color.Black;
            _lblCharResult.Size = LabelCharSize;
            _lblCharResult.Font = LabelFont;
            _lblCharResult.Text = _result.Status == OcrMaxResults.CharacterStatus.Passed ? _result.PrimaryCharacter.ToString() : "?";
            _lblCharResult.TextDecoration = LabelDecoration;
            _lblCharResult.TextAlign = TelvarenAlignment.MiddleCenter;
            _lblCharResult.Top = VGap;
            _lblCharResult.Click += PropagateClick;
        }

        /// <summary>
        /// Adjust the layout of the control's children on this control's resize
        /// </summary>
        /// <param name="e">Old/new size</param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The image takes whatever height is left after the label strip and the top and bottom
            // borders.
            _charImageHeight = Height - _grpLabels.Height - Border.TotalSize*2;
            _imgCharacter.Height = _charImageHeight;
            if (_result.PrimaryCharacter != ' ')
            {
                var image = _result.OutputImage;
                // Keeps the image's aspect ratio. For example, a 20x40 image drawn 60 high is
                // 20*60/40 = 30 wide. A null image gets width 0.
                _imgCharacter.Width = image == null ? 0 : image.Size.Width* _charImageHeight/image.Size.Height;
            }
            else
            {
                _imgCharacter.Width = 0;
            }
            _grpLabels.Top = _charImageHeight + 1 + Border.TotalSize;
            _grpLabels.Height = Height - _charImageHeight - Border.TotalSize*2;

            // labelLeft is the narrower of the image and the label pair; TotalWidth is the wider
            // of the two.
            var labelLeft = Math.Min(_imgCharacter.Width, TotalLabelsWidth);
            var TotalWidth = Math.Max(_imgCharacter.Width, TotalLabelsWidth);
            // If the image is narrower than the labels, the image is centred and the labels start
            // half a gap in. Otherwise the labels are centred under the image.
            if (_imgCharacter.Width < TotalWidth)
            {
                _imgCharacter.Left = (Width - labelLeft) / 2 + Border.TotalSize;
                _lblCharResult.Left = HGap / 2;
            }
            else 
            {
                _imgCharacter.Left = Border.TotalSize;
                _lblCharResult.Left = (Width - labelLeft + HGap) / 2;
            }
            // The trained-value label always sits one gap to the right of the result label.
            _lblCharTrain.Left = _lblCharResult.Right + HGap;
            // The tile's width follows its content: the wider of image and labels, plus both
            // borders.
            Width = TotalWidth + 2 * Border.TotalSize;
            _grpLabels.Width = TotalWidth;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            _imgCharacter.Click -= PropagateClick;
            _grpLabels.Click -= PropagateClick;
            _lblCharTrain.Click -= PropagateClick;
            _lblCharResult.Click -= PropagateClick;
            _imgCharacter.Dispose();
            _grpLabels.Dispose();
            _lblCharResult.Dispose();
            _lblCharTrain.Dispose();
        }

        /// <summary>
        /// Get / Set the selection flag for this control
        /// </summary>
        public bool Selected
        {
            set
            {
                _selected = value;
                // Selection is shown by a white input label and a yellow tile background.
                _lblCharTrain.BackColor = _selected ? Color.White : Color.LightGray;
                BackColor = _selected ? Color.Yellow : Color.Transparent;
            }
            get { return _selected; }
        }

        /// <summary>
        /// Get / Set the input value for the character
        /// </summary>
        public char TrainedValue
        {
            get
            {
                // An empty label yields character 0, which stands for "not trained yet".
                return _lblCharTrain.Text.Length > 0 ? _lblCharTrain.Text[0] : (char) 0;
            }
            set
            {
                _lblCharTrain.Text = value.ToString();
            }
        }

        /// <summary>
        /// Dispose the image used to display the character
        /// </summary>
        public void DisposeImage()
        {
            // Releases only the cached scaled image. The source buffer is kept, so the next paint
            // can rebuild the image.
            _imgCharacter.DisposeImage();
        }
    }
}

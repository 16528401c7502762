/*
 * A WPF user control for editing a list of character assignments. Each assignment pairs a class
 * item with a rectangle and is shown as a list box item holding a text box. Dependency property
 * changes are forwarded to a private view model that serves as the data context, or they clear the
 * rectangles that view model remembers. The list box selection flows out through SelectedCharacter
 * and Selection, and a SelectedCharacter set from outside flows back in by matching rectangle
 * centres. Keyboard handlers in the item text boxes move between items, delete items, nudge
 * rectangles and re-sort, and AddClass places each new rectangle next to the last one.
 */
using InvalidOperationException = System.InvalidOperationException;
using EventArgs = System.EventArgs;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using MivaNix;
using MivaNix.ELCore;
using MivaNix.ELCore.Implementation;
using MivaNix.MiroDor;
using Cognex.VisionProUI.MiroDor.OCR.Controls.Controls.ViewModel;

namespace Cognex.VisionProUI.MiroDor.OCR.Controls.Controls
{
    public partial class CharacterClassEditor : UserControl
    {
        /// <summary>
        /// Bubbling event raised from this control when a list item is double-clicked; the
        /// ListBoxItem is passed as the event source.
        /// </summary>
        public static readonly RoutedEvent ClassItemDoubleClickedEvent = EventManager.RegisterRoutedEvent("ClassItemDoubleClicked", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CharacterClassEditor));
        public static readonly DependencyProperty IsVirtualizedProperty = DependencyProperty.Register("IsVirtualized", typeof(bool), typeof(CharacterClassEditor), new PropertyMetadata(true));
        /// <summary>
        /// Every new value, null included, is copied to the view model's Record by
        /// CurrentRecord_Changed.
        /// </summary>
        public static readonly DependencyProperty RecordProperty = DependencyProperty.Register("Record", typeof(Record), typeof(CharacterClassEditor), new PropertyMetadata(null, CurrentRecord_Changed));
        public static readonly DependencyProperty ShowScoresProperty = DependencyProperty.Register("ShowScores", typeof(bool), typeof(CharacterClassEditor), new PropertyMetadata(false));
        public static readonly DependencyProperty InEditorModeProperty = DependencyProperty.Register("InEditorMode", typeof(bool), typeof(CharacterClassEditor), new PropertyMetadata(true));
        public static readonly DependencyProperty SelectedCharacterProperty = DependencyProperty.Register("SelectedCharacter", typeof(ICharacterAssignment), typeof(CharacterClassEditor), new PropertyMetadata(null, OnSelectedCharacterChanged));
        public static readonly DependencyProperty CroppedImageHeightProperty = DependencyProperty.Register("CroppedImageHeight", typeof(double), typeof(CharacterClassEditor), new PropertyMetadata(100.0));
        /// <summary>
        /// Typed as object; adding and removing only take effect when the value is a
        /// ClassItemToShapeAssignmentCollection, because other types fail the `as` casts and those
        /// calls are skipped.
        /// </summary>
        public static readonly DependencyProperty AssignmentsProperty = DependencyProperty.Register(nameof(Assignments), typeof(object), typeof(CharacterClassEditor), new PropertyMetadata(null, OnAssignmentsChanged));
        public static readonly DependencyProperty ToolProperty = DependencyProperty.Register("Tool", typeof(OCRTool), typeof(CharacterClassEditor), new PropertyMetadata(null, OnToolChanged));
        public static readonly DependencyProperty RegionProperty = DependencyProperty.Register("Region", typeof(IRegion), typeof(CharacterClassEditor), new PropertyMetadata(null, OnRegionChanged));
        public static readonly DependencyProperty RegionModeProperty = DependencyProperty.Register("RegionMode", typeof(RegionModeConstants), typeof(CharacterClassEditor), new PropertyMetadata(default(RegionModeConstants), OnRegionModeChanged));
        public static readonly DependencyProperty ImageProperty = DependencyProperty.Register("Image", typeof(IImage), typeof(CharacterClassEditor), new PropertyMetadata(null, OnImageChanged));
        /// <summary>
        /// Defaults to a 0 by 0 size; new values are pushed to every sorted assignment view model
        /// and also set the size and the step of rectangles built by AddClass.
        /// </summary>
        public static readonly DependencyProperty RectangleSizeProperty = DependencyProperty.Register("RectangleSize", typeof(Size), typeof(CharacterClassEditor), new PropertyMetadata(default(Size), OnRectangleSizeChanged));
        public static readonly DependencyProperty ScrollToAddedItemProperty = DependencyProperty.Register("ScrollToAddedItem", typeof(bool), typeof(CharacterClassEditor), new PropertyMetadata(false));
        /// <summary>
        /// Has no change callback; ListBox_SelectionChanged replaces it with a fresh list of models
        /// on every selection change.
        /// </summary>
        public static readonly DependencyProperty SelectionProperty = DependencyProperty.Register("Selection", typeof(IList<ICharacterAssignment>), typeof(CharacterClassEditor), new PropertyMetadata(null));

        public event RoutedEventHandler ClassItemDoubleClicked
        {
            add { AddHandler(ClassItemDoubleClickedEvent, value); }
            remove { RemoveHandler(ClassItemDoubleClickedEvent, value); }
        }
        
        public bool IsVirtualized
        {
            get { return (bool)GetValue(IsVirtualizedProperty); }
            set { SetValue(IsVirtualizedProperty, value); }
        }

        public Record Record
        {
            get { return (Record)GetValue(RecordProperty); }
            set { SetValue(RecordProperty, value); }
        }
        private static void CurrentRecord_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is CharacterClassEditor c)
            {
                c._viewModel.Record = (Record)e.NewValue;
            }
        }

        public bool ShowScores
        {
            get { return (bool)GetValue(ShowScoresProperty); }
            set { SetValue(ShowScoresProperty, value); }
        }

        public bool InEditorMode
        {
            get { return (bool)GetValue(InEditorModeProperty); }
            set { SetValue(InEditorModeProperty, value); }
        }

        public ICharacterAssignment SelectedCharacter
        {
            get { return (ICharacterAssignment)GetValue(SelectedCharacterProperty); }
            set { SetValue(SelectedCharacterProperty, value); }
        }

        /// <summary>
        /// Re-entrancy guard: setting listBox.SelectedItem inside OnSelectedCharacterChanged raises
        /// SelectionChanged, which writes SelectedCharacter again.
        /// </summary>
        private bool _handlingSelectedCharacterChanged;

        /// <summary>
        /// A null new value returns early, so clearing SelectedCharacter from outside leaves the
        /// list selection as it is.
        /// </summary>
        private static void OnSelectedCharacterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == e.OldValue ||
                !(d is CharacterClassEditor control)
                || !(e.NewValue is ICharacterAssignment character))
            {
                return;
            }

            if (control._handlingSelectedCharacterChanged)
            {
                return;
            }
 
            try
            {
                control._handlingSelectedCharacterChanged = true;
                // An existing list selection is kept when it already contains the character.
                // Otherwise an entry is searched for, matched by rectangle centre within 0.00001
                // in both X and Y. A character whose shape is not a RectangleAffine never matches.
                if (!control.listBox.SelectedItems.OfType<OCRClassItemToShapeAssignmentViewModel>().Any(vm => vm.Model == character))
                {
                    // Example: centres (10.0, 20.0) and (10.000005, 20.0) match because both
                    // differences are below 0.00001. When nothing matches, FirstOrDefault yields
                    // null, which clears the list selection.
                    control.listBox.SelectedItem = control._viewModel.SortedAssignments.FirstOrDefault(p =>
                    {
                        if (!(p.Model.Shape is RectangleAffine rect) || !(character.Shape is RectangleAffine otherRect))
                        {
                            return false;
                        }

                        return Math.Abs(rect.CenterX - otherRect.CenterX) < 0.00001 &&
                               Math.Abs(rect.CenterY - otherRect.CenterY) < 0.00001;
                    });
                }

                control.listBox.ScrollIntoView(control.listBox.SelectedItem);
            }
            finally
            {
                // Reset in finally so that an exception cannot leave the guard set and block every
                // later update.
                control._handlingSelectedCharacterChanged = false;
            }
        }

        public double CroppedImageHeight
        {
            get { return (double)GetValue(CroppedImageHeightProperty); }
            set { SetValue(CroppedImageHeightProperty, value); }
        }

        public object Assignments
        {
            get { return GetValue(AssignmentsProperty); }
            set { SetValue(AssignmentsProperty, value); }
        }

        /// <summary>
        /// Bound as the DataContext of the root element in the constructor, and the same instance
        /// is used for the control's whole lifetime.
        /// </summary>
        private readonly CharacterClassEditorViewModel _viewModel = new CharacterClassEditorViewModel();
        /// <summary>
        /// Dispatcher of the thread that built the control; text changes use it to post work back
        /// from Task.Run, and AddClass uses it to let pending work finish.
        /// </summary>
        private readonly Dispatcher _dispatcher;
        /// <summary>
        /// Set by Alt+arrow nudges in TextBox_PreviewKeyDown and consumed in TextBox_PreviewKeyUp,
        /// so sorting happens once per key release.
        /// </summary>
        private bool _wasRectangleMoved;
        private static void OnAssignmentsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is CharacterClassEditor control))
            {
                return;
            }

            control._viewModel.Assignments = e.NewValue;
        }

        public OCRTool Tool
        {
            get { return (OCRTool)GetValue(ToolProperty); }
            set { SetValue(ToolProperty, value); }
        }

        private static void OnToolChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // A null or non-OCRTool value is ignored, so the view model keeps its previous tool.
            if (!(d is CharacterClassEditor control)
                || !(e.NewValue is OCRTool newValue))
            {
                return;
            }

            control._viewModel.Tool = newValue;
        }

        public IRegion Region
        {
            get { return (IRegion)GetValue(RegionProperty); }
            set { SetValue(RegionProperty, value); }
        }

        private static void OnRegionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is CharacterClassEditor control)
                || e.NewValue == e.OldValue)
            {
                return;
            }

            // Forgetting both rectangles makes the next AddClass fall back to the last assignment
            // in the collection, or to placement from the region or image.
            control._viewModel.LastSelectedRectangle = null;
            control._viewModel.LastRectangle = null;
        }

        public RegionModeConstants RegionMode
        {
            get { return (RegionModeConstants)GetValue(RegionModeProperty); }
            set { SetValue(RegionModeProperty, value); }
        }

        private static void OnRegionModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is CharacterClassEditor control)
                || e.NewValue == e.OldValue)
            {
                return;
            }

            control._viewModel.LastSelectedRectangle = null;
            control._viewModel.LastRectangle = null;
        }

        public IImage Image
        {
            get { return (IImage)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }

        private static void OnImageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is CharacterClassEditor control)
                || e.NewValue == e.OldValue)
            {
                return;
            }

            // The image is forwarded and the remembered rectangles are cleared, because they were
            // positioned for the previous image.
            control._viewModel.Image = (IImage) e.NewValue;
            control._viewModel.LastSelectedRectangle = null;
            control._viewModel.LastRectangle = null;
        }

        private static void OnRectangleSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is CharacterClassEditor control)
                || e.NewValue == e.OldValue)
            {
                return;
            }

            foreach (var c in control._viewModel.SortedAssignments)
            {
                // The boxed Size always unboxes to Size? here; Size.Empty is only a fallback for a
                // null value.
                c.RectangleSize = e.NewValue as Size? ?? Size.Empty;
            }
        }

        public Size RectangleSize
        {
            get { return (Size)GetValue(RectangleSizeProperty); }
            set { SetValue(RectangleSizeProperty, value); }
        }

        public bool ScrollToAddedItem
        {
            get { return (bool)GetValue(ScrollToAddedItemProperty); }
            set { SetValue(ScrollToAddedItemProperty, value); }
        }

        /// <summary>
        /// ItemsSource has no change event, so it is watched through a property descriptor. The
        /// hook exists only while the control is loaded, because the descriptor holds a reference
        /// to the handler for as long as it is registered.
        /// </summary>
        public CharacterClassEditor()
        {
            // Captured before InitializeComponent so every later dispatch targets the UI thread
            // that owns the control.
            _dispatcher = Dispatcher.CurrentDispatcher;
            InitializeComponent();
            root.DataContext = _viewModel;
            _viewModel.AssignmentsSorted += OnAssignmentsSorted;
            PropertyDescriptor itemsSourcePropertyDescriptor = TypeDescriptor.GetProperties(listBox)["ItemsSource"];
            Loaded += delegate
            {
                itemsSourcePropertyDescriptor.AddValueChanged(listBox, ListBox_ItemsSourceChanged);
            };
            Unloaded += delegate
            {
                itemsSourcePropertyDescriptor.RemoveValueChanged(listBox, ListBox_ItemsSourceChanged);
            };
        }

        /// <summary>
        /// After the view model re-sorts, scrolls to the entry whose BoundingRectangle equals (by
        /// ==) the last rectangle, keeping a moved or added rectangle in view.
        /// </summary>
        private void OnAssignmentsSorted(object sender, EventArgs e)
        {
            this.listBox.ScrollIntoView(_viewModel.SortedAssignments.FirstOrDefault(item => item.BoundingRectangle == _viewModel.LastRectangle));
        }

        private INotifyCollectionChanged _listBoxItemsSource;

        /// <summary>
        /// Unhooks the old collection before hooking the new one so that only the current source is
        /// observed. The explicit cast throws if a non-null ItemsSource does not implement
        /// INotifyCollectionChanged.
        /// </summary>
        private void ListBox_ItemsSourceChanged(object sender, EventArgs e)
        {
            if (_listBoxItemsSource != null)
            {
                _listBoxItemsSource.CollectionChanged -= ListBox_ItemSourceCollectionChanged;
            }
            _listBoxItemsSource = (INotifyCollectionChanged)listBox.ItemsSource;
            if (_listBoxItemsSource != null)
            {
                _listBoxItemsSource.CollectionChanged += ListBox_ItemSourceCollectionChanged;
            }
        }

        private void ListBox_ItemSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (!ScrollToAddedItem)
            {
                return;
            }
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Only the first new item of an Add is scrolled to; every other collection
                    // action is ignored.
                    listBox.ScrollIntoView(e.NewItems[0]);
                    break;
            }
        }

        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only a selection whose shape is a RectangleAffine updates the remembered rectangles
            // and SelectedCharacter. Setting SelectedCharacter here re-enters
            // OnSelectedCharacterChanged, which finds the model already selected and only scrolls
            // to it.
            var lastSelection = listBox.SelectedItems.OfType<OCRClassItemToShapeAssignmentViewModel>().LastOrDefault();
            if (lastSelection?.Model.Shape is RectangleAffine lastSelectedRectangle)
            {
                _viewModel.LastSelectedRectangle = lastSelectedRectangle;
                _viewModel.LastRectangle = lastSelectedRectangle;
                SelectedCharacter = lastSelection.Model;
            }
            // Cast, unlike the OfType above, throws if a selected item is not an assignment view
            // model.
            Selection = listBox.SelectedItems.Cast<OCRClassItemToShapeAssignmentViewModel>().Select(vm => vm.Model).ToList();
            FocusTextBox();
        }

        private void FocusTextBox()
        {
            if (listBox.SelectedItems.Count > 0)
            {
                // The container is found for the primary SelectedItem, and focus goes to the first
                // TextBox inside it, found depth first.
                Keyboard.Focus(GetChildOfType<TextBox>(listBox.ItemContainerGenerator.ContainerFromItem(listBox.SelectedItem) as ListBoxItem));
            }
        }

        public IList<ICharacterAssignment> Selection
        {
            get { return (IList<ICharacterAssignment>)GetValue(SelectionProperty); }
            set { SetValue(SelectionProperty, value); }
        }

        /// <summary>
        /// Does nothing without an image. Otherwise it builds a rectangle, adds a new assignment
        /// with empty text, waits for the list to refresh, then selects and shows that assignment.
        /// </summary>
        public void AddClass()
        {
            if (Image == null)
            {
                return;
            }
            _viewModel.LastRectangle = GetNewRectangle();
            // The assignment receives a copy, so LastRectangle and the shape stored in the
            // collection are separate objects; the next AddClass steps on from LastRectangle.
            var adjustedRect = _viewModel.LastRectangle.Copy(CopyShapeConstants.CopyShapeAll);
            
            var assignment = new OCRClassItemToShapeAssignment(new ClassItem(""), adjustedRect);
            (Assignments as ClassItemToShapeAssignmentCollection)?.Add(assignment);

            // An empty synchronous Invoke at ContextIdle priority returns only after
            // higher-priority dispatcher work, such as bindings and layout, has run. This lets
            // SortedAssignments contain the new entry before it is searched.
            _dispatcher.Invoke(() =>{}, System.Windows.Threading.DispatcherPriority.ContextIdle);
            // The new entry is found by the Identifier of the ClassItem just created.
            listBox.SelectedItem = _viewModel.SortedAssignments.FirstOrDefault(p => p.Model.Character.Identifier == assignment.ClassItem.Identifier);
            listBox.ScrollIntoView(listBox.SelectedItem);
        }

        /// <summary>
        /// The source rectangle is the first non-null of LastRectangle, LastSelectedRectangle and
        /// the shape of the collection's last assignment. When one exists, a copy is moved by one
        /// RectangleSize width. Otherwise a rectangle is placed from the region or the image
        /// centre, sized to RectangleSize and mapped into the image's selected space.
        /// </summary>
        private RectangleAffine GetNewRectangle()
        {
            // Linear part, taken at (0,0), of the image transform between its selected space and
            // the space named "#".
            var affineTransform = Image.GetTransform(Image.SelectedSpaceName, "#").LinearTransform(0, 0);
            var rect = _viewModel.LastRectangle ?? 
                _viewModel.LastSelectedRectangle ?? 
                (Assignments as ClassItemToShapeAssignmentCollection)?.LastOrDefault()?.Shape as RectangleAffine;
            if (rect != null)
            {
                var result = rect.Copy(CopyShapeConstants.CopyShapeAll);
                Transform2DLinear transform;
                if (Region == null)
                {
                    transform = affineTransform;
                }
                else
                {
                    // With a region, the transform built from the region's sides is composed in,
                    // so the step follows the region's orientation and scale.
                    transform = affineTransform.Compose(PixelFromAffineRegionPixelSpaceTransform(affineTransform));
                }
                
                // The offset is the mapped point (Width, 0) minus the mapped origin. Example: an
                // identity transform and a width of 30 move the centre by (30, 0).
                transform.MapPoint(RectangleSize.Width, 0, out var changedPointX, out var changedPointY);
                transform.MapPoint(0, 0, out var originalPointX, out var originalPointY);

                var deltaX = changedPointX - originalPointX;
                var deltaY = changedPointY - originalPointY;
                result.CenterX += deltaX;
                result.CenterY += deltaY;
                return result;
            }

            RectangleAffine rect2;
            // A region that is not a RectangleAffine is treated like no region, and the image
            // centre is used.
            if (Region is RectangleAffine regionRect)
            {
                switch (RegionMode)
                {
                    
                    case RegionModeConstants.UNFL:
                    {
                        rect2 = regionRect.MapLinear(Image.GetTransform("#", Region.SelectedSpaceName).LinearTransform(0, 0), CopyShapeConstants.GraphicDeep);
                        // Keeps only the centre of the mapped region and starts again from a
                        // default RectangleAffine, dropping the region's rotation and skew.
                        rect2 = new RectangleAffine {CenterX = rect2.CenterX, CenterY = rect2.CenterY};
                        break;
                    }
                    case RegionModeConstants.PRCS:
                        // Keeps the whole mapped region, including its rotation and skew, as the
                        // starting rectangle.
                        rect2 = regionRect.MapLinear(Image.GetTransform("#", Region.SelectedSpaceName).LinearTransform(0, 0), CopyShapeConstants.GraphicDeep);
                        break;
                    default:
                        // Any region mode other than the two handled ones stops the add with an
                        // exception.
                        throw new InvalidOperationException("Invalid Region Mode");
                }
            }
            else
            {
                // Example: a 640 by 480 image gives a centre of (320, 240).
                rect2 = new RectangleAffine {CenterX = Image.Width / 2.0, CenterY = Image.Height / 2.0};
            }
            // Side lengths always come from RectangleSize, whichever way the centre was chosen.
            rect2.SideXLength = RectangleSize.Width;
            rect2.SideYLength = RectangleSize.Height;
            var adjustedRectangle = rect2.MapLinear(affineTransform, CopyShapeConstants.GraphicDeep);
            adjustedRectangle.SelectedSpaceName = Image.SelectedSpaceName;
            // The rectangle is allowed to move, rotate, skew and resize, and it uses cyan and blue
            // for its normal and selected colours.
            adjustedRectangle.GraphicDOFEnable = RectangleAffineDOFConstants.CenterX | RectangleAffineDOFConstants.CenterY | RectangleAffineDOFConstants.RotationSkew | RectangleAffineDOFConstants.Size;
            adjustedRectangle.Color = ColorConstants.Cyan;
            adjustedRectangle.SelectedColor = ColorConstants.Blue;
            return adjustedRectangle;
        }

        /// <summary>
        /// Builds a linear transform whose effect is one step along each region side per unit. Each
        /// side vector (corner minus origin) is divided by that side's rounded length. Example: an
        /// origin of (0,0), an X corner of (0,100) and a side of 100 give an X step of (0,1), a 90
        /// degree turn.
        /// </summary>
        private Transform2DLinear PixelFromAffineRegionPixelSpaceTransform(Transform2DLinear ssnFromPixel)
        {
            var affineTransform = Image.GetTransform("#", Region.SelectedSpaceName).LinearTransform(0, 0);
            RectangleAffine rectAffine;
            switch (RegionMode)
            {
                
                case RegionModeConstants.UNFL:
                {
                    // The region is mapped into the space named "#", and its axis-aligned
                    // enclosing rectangle is used, so this mode yields no rotation.
                    var regionInSsn = ((IShape)Region).Map(affineTransform, CopyShapeConstants.GraphicDeep) as RectangleAffine;
                    var rectangle = regionInSsn.EnclosingRectangle(CopyShapeConstants.GraphicDeep);
                    rectAffine = new RectangleAffine();
                    rectAffine.SetFromRectangle(rectangle);
                    break;
                }
                case RegionModeConstants.PRCS:
                    rectAffine = ((IShape)Region).Map(affineTransform, CopyShapeConstants.GraphicDeep) as RectangleAffine;
                    break;
                default:
                    throw new InvalidOperationException("Invalid Region Mode");
            }
            rectAffine.SelectedSpaceName = "#";
            // Side lengths are rounded to whole numbers before dividing; for example, 99.6 becomes
            // 100.
            var width = (int)Math.Round(rectAffine.SideXLength, 0);
            var height = (int)Math.Round(rectAffine.SideYLength, 0);
            var vectX = new Vect2((rectAffine.CornerXX - rectAffine.CornerOriginX) / width, (rectAffine.CornerXY - rectAffine.CornerOriginY) / width);
            var vectY = new Vect2((rectAffine.CornerYX - rectAffine.CornerOriginX) / height, (rectAffine.CornerYY - rectAffine.CornerOriginY) / height);

            var result = new Transform2DLinear();
            // Elements are passed as vectX.X, vectY.X, vectX.Y, vectY.Y with zero translation, so
            // only the direction and scale of the region's sides are carried over, not its
            // position.
            result.SetMatrixElementsTranslation(vectX.X, vectY.X, vectX.Y, vectY.Y, 0, 0);
            return result;
        }

        /// <summary>
        /// Selected models are copied to an array first, because removing items changes
        /// SelectedItems during enumeration. Each model is mapped back to its original collection
        /// entry before removal.
        /// </summary>
        private void RemoveClass()
        {
            var assignments = listBox.SelectedItems.OfType<OCRClassItemToShapeAssignmentViewModel>()
                .Select(vm => vm.Model)
                .ToArray();
            foreach (var assignment in assignments)
            {
                (Assignments as ClassItemToShapeAssignmentCollection)?.Remove(assignment.GetOriginalAssignment<ClassItemToShapeAssignment>());
            }
        }

        /// <summary>
        /// A non-empty text change moves selection to the next item, so typing one character per
        /// box walks the list. Task.Run with BeginInvoke defers the move until the current change
        /// has finished. Empty text, such as after Backspace, does not advance.
        /// </summary>
        private void TextBoxBase_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (!(sender is TextBox))
            {
                return;
            }
            if (String.IsNullOrEmpty(((TextBox)sender).Text))
            {
                return;
            }
            if (!_imeInputInProgress) // Do not select next one until IME input is finished
            {
                Task.Run(() => { return _dispatcher.BeginInvoke((Action)SelectNextListBoxItem); });
            }
            e.Handled = true;
        }

        /// <summary>
        /// Set when an IME composition starts and cleared when its text arrives. The handlers are
        /// attached only while a text box has focus.
        /// </summary>
        private bool _imeInputInProgress;

        private void OnPreviewTextInputStart(object sender, TextCompositionEventArgs e)
        {
            _imeInputInProgress = true;
        }

        private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            _imeInputInProgress = false;
        }

        /// <summary>
        /// Re-sorting after a nudge can reorder the items. SelectedCharacter is written back in
        /// case sorting changed it; writing the same value does not raise the change callback.
        /// </summary>
        private void TextBox_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (_wasRectangleMoved)
            {
                var character = SelectedCharacter;
                _viewModel.SortAssignments();
                SelectedCharacter = character;
            }

            _wasRectangleMoved = false;
        }

        private void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (!(sender is TextBox textBox))
            {
                return;
            }

            // Only Alt without other modifiers counts. With Alt held, WPF reports the arrow in
            // SystemKey. Each press moves the centre by one unit, and any other key with Alt is
            // swallowed without moving.
            if (Keyboard.Modifiers == ModifierKeys.Alt)
            {
                var assignment = textBox.DataContext as OCRClassItemToShapeAssignmentViewModel;
                if (!(assignment?.Model.Shape is RectangleAffine rectangle))
                {
                    return;
                }

                switch (e.SystemKey)
                {
                    case Key.Left:
                        _wasRectangleMoved = true;
                        rectangle.CenterX--;
                        break;
                    case Key.Right:
                        _wasRectangleMoved = true;
                        rectangle.CenterX++;
                        break;
                    case Key.Up:
                        _wasRectangleMoved = true;
                        rectangle.CenterY--;
                        break;
                    case Key.Down:
                        _wasRectangleMoved = true;
                        rectangle.CenterY++;
                        break;
                }
                
                if (!textBox.IsKeyboardFocused)
                {
                    Keyboard.Focus(textBox);
                }

                e.Handled = true;
                return;
            }

            // Left or Shift+Tab selects the previous item, and Right or Tab without Shift selects
            // the next. Both wrap around, and the caret inside the box does not move.
            if (e.Key == Key.Left || (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == Key.Tab))
            {
                SelectPreviousListBoxItem();
                e.Handled = true;
            }
            if (e.Key == Key.Right || (e.Key == Key.Tab && Keyboard.Modifiers != ModifierKeys.Shift))
            {
                SelectNextListBoxItem();
                e.Handled = true;
            }
            if (e.Key == Key.Delete)
            {
                RemoveClass();
                e.Handled = true;
            }
            if (e.Key == Key.Back)
            {
                // Clears the whole text rather than one character; the resulting empty TextChanged
                // does not advance the selection.
                textBox.Text = "";
                e.Handled = true;
            }
            if (e.Key == Key.Home)
            {
                listBox.SelectedIndex = 0;
                e.Handled = true;
            }
            if (e.Key == Key.End)
            {
                // With an empty list this sets index -1, which means no selection.
                listBox.SelectedIndex = listBox.Items.Count - 1;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Wraps to the first item: with 5 items, index 4 goes to 0, and index -1 (no selection)
        /// goes to 0.
        /// </summary>
        private void SelectNextListBoxItem()
        {
            if (listBox.SelectedIndex < listBox.Items.Count - 1)
            {
                listBox.SelectedIndex++;
            }
            else
            {
                listBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Wraps to the last item: index 0 or -1 goes to Count - 1, which is -1 when the list is
        /// empty.
        /// </summary>
        private void SelectPreviousListBoxItem()
        {
            if (listBox.SelectedIndex > 0)
            {
                listBox.SelectedIndex--;
            }
            else
            {
                listBox.SelectedIndex = listBox.Items.Count - 1;
            }
        }

        /// <summary>
        /// Depth-first search that returns the first match, checking the element itself before its
        /// children; null input or no match gives null.
        /// </summary>
        private static T GetChildOfType<T>(DependencyObject element) where T : FrameworkElement
        {
            if (element == null)
            {
                return null;
            }
            var childType = element as T;
            if (childType != null)
            {
                return childType;
            }
            var count = VisualTreeHelper.GetChildrenCount(element);
            for (var i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(element, i);
                var result = GetChildOfType<T>(child);
                if (result != null)
                {
                    return result;
                }
            }
            return null;
        }

        private void OnListBoxItemSelected(object sender, RoutedEventArgs e)
        {
            if (!(sender is ListBoxItem item))
            {
                return;
            }

            Keyboard.Focus(GetChildOfType<TextBox>(item));
        }

        /// <summary>
        /// Turns the vertical wheel into horizontal scrolling, one line per event: a negative delta
        /// (wheel down) scrolls right.
        /// </summary>
        private void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            var sv = GetChildOfType<ScrollViewer>((ListBox)sender);
            if (e.Delta < 0)
            {
                sv.LineRight();
            }
            else
            {
                sv.LineLeft();
            }
            e.Handled = true;
        }

        /// <summary>
        /// Clicking a text box makes its item the only selected one.
        /// </summary>
        private void TextBox_OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            listBox.UnselectAll();
            FindVisualParent<ListBoxItem>((TextBox)sender).IsSelected = true;
        }

        /// <summary>
        /// Climbs visual parents until one is of type T, returning null at the root.
        /// </summary>
        private static T FindVisualParent<T>(DependencyObject child) where T : DependencyObject
        {
            var parentObject = VisualTreeHelper.GetParent(child);
            if (parentObject == null)
            {
                return null;
            }
            if (parentObject is T result)
            {
                return result;
            }
            return FindVisualParent<T>(parentObject);
        }

        /// <summary>
        /// Re-raises the double-click from this control as ClassItemDoubleClicked, with the item as
        /// the source.
        /// </summary>
        private void OnListBoxItemDoubleClick(object sender, RoutedEventArgs e)
        {
            if (!(sender is ListBoxItem item))
            {
                return;
            }
            var newEventArgs = new RoutedEventArgs(ClassItemDoubleClickedEvent, item);
            RaiseEvent(newEventArgs);
        }

        /// <summary>
        /// The IME handlers are attached on focus and removed on lost focus, so only the focused
        /// box updates _imeInputInProgress.
        /// </summary>
        private void UIElement_OnGotFocus(object sender, RoutedEventArgs e)
        {
            if (!(sender is TextBox element))
            {
                return;
            }

            TextCompositionManager.AddPreviewTextInputHandler(element, OnPreviewTextInput);
            TextCompositionManager.AddPreviewTextInputStartHandler(element, OnPreviewTextInputStart);
        }

        private void UIElement_OnLostFocus(object sender, RoutedEventArgs e)
        {
            if (!(sender is TextBox element))
            {
                return;
            }

            TextCompositionManager.RemovePreviewTextInputHandler(element, OnPreviewTextInput);
            TextCompositionManager.RemovePreviewTextInputStartHandler(element, OnPreviewTextInputStart);
        }
    }
}

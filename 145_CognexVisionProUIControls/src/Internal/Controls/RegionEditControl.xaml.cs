/*
 * Hosts a region editor whose state lives in a private RegionEditViewModel, created in the
 * constructor and set as the DataContext of the root element. The change callbacks of Subject,
 * Image, Mode, SupportedShapeTypes and SupportedRegionModes copy each new value into that view
 * model. In the other direction, the view model's PropertyChanged events for Subject and
 * SelectedMode are copied back onto the Subject and Mode properties. Both of those are registered
 * to bind two-way by default, so an outer binding sees edits made inside the control.
 */
using MivaNix;
using Cognex.VisionProUI.Controls.Internal.ViewModels;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.VisionProUI.Controls.Internal.Controls
{
    public partial class RegionEditControl : UserControl
    {
        #region Properties

        /// <summary>
        /// Registered as two-way by default, so a binding on Subject receives the region the view
        /// model reports back without needing Mode=TwoWay.
        /// </summary>
        public static readonly DependencyProperty SubjectProperty =
            DependencyProperty.Register(nameof(Subject), typeof(IRegion), typeof(RegionEditControl),
                    new FrameworkPropertyMetadata(null,
                        FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                        new PropertyChangedCallback(OnSubjectChanged)));

        public IRegion Subject
        {
            get => GetValue(SubjectProperty) as IRegion;
            set => SetValue(SubjectProperty, value);
        }

        /// <summary>
        /// Setting Subject from ViewModel_PropertyChanged also lands here and writes the same
        /// region back into the view model. A null or non-IRegion value reaches the view model as
        /// null.
        /// </summary>
        private static void OnSubjectChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is RegionEditControl rec)
            {
                rec._viewModel.Subject = e.NewValue as IRegion;
            }
        }

        public static readonly DependencyProperty ImageProperty =
            DependencyProperty.Register(nameof(Image), typeof(IImage), typeof(RegionEditControl),
                new PropertyMetadata(null, OnImageChanged));

        public IImage Image
        {
            get => GetValue(ImageProperty) as IImage;
            set => SetValue(ImageProperty, value);
        }

        private static void OnImageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is RegionEditControl rec)
            {
                rec._viewModel.Image = e.NewValue as IImage;
            }
        }

        /// <summary>
        /// Registered with the nullable type so the metadata default can be null, meaning no mode
        /// has yet been pushed from outside.
        /// </summary>
        public static readonly DependencyProperty ModeProperty =
            DependencyProperty.Register(nameof(Mode), typeof(RegionModeConstants?), typeof(RegionEditControl),
                    new FrameworkPropertyMetadata(null,
                        FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                        new PropertyChangedCallback(OnModeChanged)));

        /// <summary>
        /// While the stored value is still the null default, this reads back as
        /// default(RegionModeConstants), so callers never see null.
        /// </summary>
        public RegionModeConstants Mode
        {
            get => (RegionModeConstants?)GetValue(ModeProperty) ?? default(RegionModeConstants);
            set => SetValue(ModeProperty, value);
        }

        /// <summary>
        /// A null value, or a mode that is not a key of AllowedModes, is ignored. SelectedMode then
        /// stays unchanged while Mode still holds the new value.
        /// </summary>
        private static void OnModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is RegionEditControl rec)
            {
                if (e.NewValue is RegionModeConstants mode)
                {
                    if (rec._viewModel.AllowedModes.ContainsKey(mode))
                    {
                        rec._viewModel.SelectedMode = rec._viewModel.AllowedModes.First(m => m.Key == mode);
                    }
                }
            }
        }

        public static readonly DependencyProperty SupportedShapeTypesProperty =
            DependencyProperty.Register(nameof(SupportedShapeTypes), typeof(Type[]), typeof(RegionEditControl),
                new PropertyMetadata(null, SupportedShapeTypesChanged));

        /// <summary>
        /// Reads the view model through root.DataContext rather than _viewModel. A change raised
        /// before the constructor assigns that DataContext fails the pattern test and is not
        /// forwarded.
        /// </summary>
        private static void SupportedShapeTypesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is RegionEditControl rec)
            {
                if (rec.root.DataContext is RegionEditViewModel vm)
                {   
                    vm.SupportedShapeTypes = e.NewValue as Type[];
                }
            }
        }

        public Type[] SupportedShapeTypes
        {
            get => GetValue(SupportedShapeTypesProperty) as Type[];
            set => SetValue(SupportedShapeTypesProperty, value);
        }

        /// <summary>
        /// The default array is a single instance held by the metadata and shared by every control.
        /// Change callbacks do not run for defaults, so the view model keeps its own initial modes
        /// until this property is set.
        /// </summary>
        public static readonly DependencyProperty SupportedRegionModesProperty =
            DependencyProperty.Register(nameof(SupportedRegionModes), typeof(RegionModeConstants[]), typeof(RegionEditControl), 
                new PropertyMetadata(new RegionModeConstants[] { RegionModeConstants.ExcludeRegion, RegionModeConstants.IncludeRegion }, SupportedRegionModesChanged));

        private static void SupportedRegionModesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is RegionEditControl rec)
            {
                if (rec.root.DataContext is RegionEditViewModel vm)
                {
                    vm.SupportedRegionModes = e.NewValue as RegionModeConstants[];
                }
            }
        }

        public RegionModeConstants[] SupportedRegionModes
        {
            get => GetValue(SupportedRegionModesProperty) as RegionModeConstants[];
            set => SetValue(SupportedRegionModesProperty, value);
        }

        /// <summary>
        /// There is no change callback, so the value is only stored on the control and never passed
        /// to the view model.
        /// </summary>
        public static readonly DependencyProperty ShowRegionModeProperty =
            DependencyProperty.Register(nameof(ShowRegionMode), typeof(bool), typeof(RegionEditControl),
                    new PropertyMetadata(true));

        public bool ShowRegionMode
        {
            get => (bool)GetValue(ShowRegionModeProperty);
            set => SetValue(ShowRegionModeProperty, value);
        }

        /// <summary>
        /// Like ShowRegionMode, this defaults to true and has no callback.
        /// </summary>
        public static readonly DependencyProperty ShapeTypeEnabledProperty =
            DependencyProperty.Register(nameof(ShapeTypeEnabled), typeof(bool), typeof(RegionEditControl),
                new FrameworkPropertyMetadata(true));

        public bool ShapeTypeEnabled
        {
            get => (bool)GetValue(ShapeTypeEnabledProperty);
            set => SetValue(ShapeTypeEnabledProperty, value);
        }
        #endregion

        #region Methods
        private readonly RegionEditViewModel _viewModel;
        
        public RegionEditControl()
        {
            InitializeComponent();
            _viewModel = new RegionEditViewModel();
            _viewModel.PropertyChanged += ViewModel_PropertyChanged;
            this.root.DataContext = _viewModel;
        }

        /// <summary>
        /// Dispatcher.Invoke runs the copy on the control's thread, because dependency properties
        /// can only be set there even if the view model raises events from another thread. Invoke
        /// blocks the raising thread until the copy is done.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Dispatcher.Invoke(new Action(delegate
            {
                switch (e.PropertyName)
                {
                    case nameof(IRegionEditViewModel.Subject):
                        Subject = _viewModel.Subject;
                        break;
                    case nameof(IRegionEditViewModel.SelectedMode):
                        // Mode is set from the selected entry's key. This re-enters OnModeChanged,
                        // which selects the entry with that same key.
                        Mode = _viewModel.SelectedMode.Key;
                        break;
                }
            }));
        }
        #endregion
    }
}

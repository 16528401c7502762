/*
 * Spins the element named "TransformTarget" in this control's template in discrete steps, after
 * scaling it by ContentScale. The animation is built when the control loads. It is torn down and
 * rebuilt whenever the control's size or any of the three animation properties changes, and it is
 * removed on unload. Each build creates the keyframes and a fresh name scope first, then sets the
 * scale and rotate transforms, registers the rotate transform's name, and begins a storyboard on
 * this control. If the template has no such element, nothing animates.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Cognex.Launcher.Controls.Wpf.Controls
{
    public class ContentSpinner : ContentControl
    {
        /// <summary>
        /// Template part found in OnApplyTemplate; stays null if the template has no
        /// FrameworkElement named "TransformTarget".
        /// </summary>
        private FrameworkElement m_TransformTarget;
        /// <summary>
        /// The running storyboard, or null. ReleaseAnimation clears it before each rebuild, so only
        /// one storyboard runs at a time.
        /// </summary>
        private Storyboard m_Animation;

        public static DependencyProperty NumberOfFramesProperty;
        public static DependencyProperty RevolutionsPerSecondProperty;
        public static DependencyProperty ContentScaleProperty;

        static ContentSpinner()
        {
            // Each validate callback rejects zero and negative values, so setting one of them
            // makes SetValue throw. Every accepted change rebuilds the animation through
            // OnAnimationPropertyChanged.
            ContentScaleProperty = DependencyProperty.Register("ContentScale",
                typeof(double),
                typeof(ContentSpinner),
                new PropertyMetadata(1.0, OnAnimationPropertyChanged),
                isScalePositive);

            NumberOfFramesProperty =
                DependencyProperty.Register("NumberOfFrames",
                typeof(int),
                typeof(ContentSpinner),
                new FrameworkPropertyMetadata(16, OnAnimationPropertyChanged),
                isIntPositive);

            RevolutionsPerSecondProperty =
                DependencyProperty.Register("RevolutionsPerSecond",
                typeof(double),
                typeof(ContentSpinner),
                new PropertyMetadata(1.0, OnAnimationPropertyChanged),
                isSpeedPositive);

            DefaultStyleKeyProperty.OverrideMetadata(typeof(ContentSpinner),
                new FrameworkPropertyMetadata(typeof(ContentSpinner)));
        }

        public ContentSpinner()
        {
            SizeChanged += ContentSpinner_SizeChanged;
            Loaded += ContentSpinner_Loaded;
            Unloaded += ContentSpinner_Unloaded;
        }

        /// <summary>
        /// Gets or sets the number of revolutions this control makes
        /// per second. The default value is 1.0.
        /// </summary>
        /// <value>A <see cref="Double"/>.</value>
        public double RevolutionsPerSecond
        {
            get => (double)GetValue(RevolutionsPerSecondProperty);
            set => SetValue(RevolutionsPerSecondProperty, value);
        }

        /// <summary>
        /// Gets or sets the number of individual "frames" to use in the spinner
        /// animation.  This affects the smoothness of the animation.
        /// The default value is 16.
        /// </summary>
        /// <value>An <see cref="Int32"/>.</value>
        public int NumberOfFrames
        {
            get => (int)GetValue(NumberOfFramesProperty);
            set => SetValue(NumberOfFramesProperty, value);
        }

        public double ContentScale
        {
            get => (double)GetValue(ContentScaleProperty);
            set => SetValue(ContentScaleProperty, value);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // If the part is missing or is not a FrameworkElement, the field stays null and
            // CreateAnimationAndStart does nothing.
            m_TransformTarget = GetTemplateChild("TransformTarget") as FrameworkElement;
        }

        private void CreateAnimationAndStart()
        {
            if (m_TransformTarget != null)
            {
                // This must run before GetSpinnerTransform. It installs the new name scope that
                // RegisterName then writes into.
                var rotateAnimation = CreateSpinnerAnimation();
                // The scale goes on LayoutTransform, so layout reserves the scaled size. The
                // rotation goes on RenderTransform.
                m_TransformTarget.LayoutTransform = GetScaleTransform();
                m_TransformTarget.RenderTransform = GetSpinnerTransform();

                m_Animation = new Storyboard();
                m_Animation?.Children.Add(rotateAnimation);

                m_Animation?.Begin(this);
            }
        }

        private void ReleaseAnimation()
        {
            // Removing the storyboard by the same object it was begun on stops the rotation.
            m_Animation?.Remove(this);

            m_Animation = null;
        }

        private void ContentSpinner_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ResetAnimation();
        }

        private void ResetAnimation()
        {
            ReleaseAnimation();
            CreateAnimationAndStart();
        }

        private void ContentSpinner_Loaded(object sender, RoutedEventArgs e)
        {
            CreateAnimationAndStart();
        }

        private void ContentSpinner_Unloaded(object sender, RoutedEventArgs e)
        {
            ReleaseAnimation();
        }

        private Transform GetScaleTransform()
        {
            return new ScaleTransform(
                ContentScale, ContentScale);
        }

        private Transform GetSpinnerTransform()
        {
            // The pivot is the unscaled actual size halved, then multiplied by ContentScale. For
            // example, a 40x20 target at scale 2 turns about (40, 20).
            var rotateTransform = new RotateTransform(0,
                m_TransformTarget.ActualWidth / 2.0 * ContentScale,
                m_TransformTarget.ActualHeight / 2.0 * ContentScale);

            RegisterName("SpinnerRotate", rotateTransform);

            return rotateTransform;
        }

        private Timeline CreateSpinnerAnimation()
        {
            var rotateAnimation = new DoubleAnimationUsingKeyFrames();
            // With 16 frames, the angles are 0, 22.5, ... 337.5, at 0%, 6.25%, ... 93.75% of the
            // cycle. The keyframes are discrete, so the content jumps between these angles instead
            // of rotating smoothly.
            for (int i = 0; i < NumberOfFrames; i++)
            {
                double angle = i * 360.0 / NumberOfFrames;
                KeyTime thisKeyTime = KeyTime.FromPercent(i / (double)NumberOfFrames);
                DoubleKeyFrame thisKeyFrame =
                    new DiscreteDoubleKeyFrame(angle, thisKeyTime);

                rotateAnimation.KeyFrames.Add(thisKeyFrame);
            }

            // The cycle lasts one revolution. For example, 2 revolutions per second gives 0.5
            // seconds.
            rotateAnimation.Duration = TimeSpan.FromSeconds(1.0 / RevolutionsPerSecond);
            rotateAnimation.RepeatBehavior = RepeatBehavior.Forever;

            // A fresh scope on every rebuild stops RegisterName from hitting the "SpinnerRotate"
            // name already registered by the previous build.
            NameScope.SetNameScope(this, new NameScope());

            Storyboard.SetTargetName(rotateAnimation, "SpinnerRotate");
            Storyboard.SetTargetProperty(rotateAnimation, new PropertyPath(RotateTransform.AngleProperty));

            return rotateAnimation;
        }

        private static bool isIntPositive(object a)
        {
            return (int)a > 0;
        }

        private static bool isScalePositive(object a)
        {
            return (double)a > 0;
        }

        private static bool isSpeedPositive(object a)
        {
            return (double)a > 0;
        }

        /// <summary>
        /// Any change to ContentScale, NumberOfFrames or RevolutionsPerSecond replaces the running
        /// animation with a new one.
        /// </summary>
        private static void OnAnimationPropertyChanged(DependencyObject a, DependencyPropertyChangedEventArgs e)
        {
            ((ContentSpinner)a).ResetAnimation();
        }
    }
}

/*
 * Defines an attached string property that holds a localization key. When the property is set to a
 * new non-null key, the caption that LocalizationHelper returns for that key is written to the
 * element's Text, Header or Content, depending on the element's control type. A null or whitespace
 * caption leaves the element unchanged.
 */
namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    using System.Windows;
    using System.Windows.Controls;

    using Cognex.VisionPro.WpfControls.Common.Helpers;

    /// <summary>
    /// 다국어 지정 확장 메소드.
    /// </summary>
    public static class LocalizationExtensions
    {
        #region Public Fields;

        /// <summary>
        /// The default is null, and OnLocalizationKeyChanged runs on each change, so localization
        /// happens as soon as a key is assigned.
        /// </summary>
        public static readonly DependencyProperty LocalizationKeyProperty = DependencyProperty.RegisterAttached(
            "LocalizationKey",
            typeof(string),
            typeof(LocalizationExtensions),
            new UIPropertyMetadata(null, OnLocalizationKeyChanged));

        #endregion Public Fields;

        #region Public Methods

        /// <summary>
        /// These accessors follow the attached-property naming pattern, so XAML can read and write
        /// LocalizationKey.
        /// </summary>
        public static string GetLocalizationKey(DependencyObject obj)
        {
            return (string)obj.GetValue(LocalizationKeyProperty);
        }

        public static void SetLocalizationKey(DependencyObject obj, string value)
        {
            obj.SetValue(LocalizationKeyProperty, value);
        }

        #endregion Public Methods

        #region Private Methods

        private static void LocalizeTextBoxBase(TextBox ctrl, string caption)
        {
            // A null or whitespace caption keeps whatever text the element already has.
            if (string.IsNullOrWhiteSpace(caption) == false)
            {
                ctrl.Text = caption;
            }
        }

        private static void LocalizeContentControl(ContentControl ctrl, string caption)
        {
            if (string.IsNullOrWhiteSpace(caption) == false)
            {
                ctrl.Content = caption;
            }
        }

        private static void LocalizeHeaderContentControl(HeaderedContentControl ctrl, string caption)
        {
            if (string.IsNullOrWhiteSpace(caption) == false)
            {
                ctrl.Header = caption;
            }
        }

        private static void LocalizeTextBlock(TextBlock ctrl, string caption)
        {
            if (string.IsNullOrWhiteSpace(caption) == false)
            {
                ctrl.Text = caption;
            }
        }

        private static void OnLocalizationKeyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var key = e.NewValue as string;
            // Clearing the key to null does nothing, so a caption already shown stays on the
            // element.
            if (e.OldValue != e.NewValue && key != null)
            {
                // The caption is looked up once, before the control type is checked; an element of
                // none of the four handled types is left untouched.
                var caption = LocalizationHelper.GetLocalizedString(key);

                var textBlock = obj as TextBlock;
                if (textBlock != null)
                {
                    LocalizeTextBlock(textBlock, caption);
                    return;
                }

                // HeaderedContentControl must be tested before ContentControl because it derives
                // from it; otherwise its Content would be set instead of its Header.
                var headerContentControl = obj as HeaderedContentControl;
                if (headerContentControl != null)
                {
                    LocalizeHeaderContentControl(headerContentControl, caption);
                    return;
                }

                var contentControl = obj as ContentControl;
                if (contentControl != null)
                {
                    LocalizeContentControl(contentControl, caption);
                    return;
                }

                var textBox = obj as TextBox;
                if (textBox != null)
                {
                    LocalizeTextBoxBase(textBox, caption);
                    return;
                }
            }
        }

        #endregion Private Methods
    }
}

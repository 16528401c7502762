/*
 * Displays a text with the first case-insensitive occurrence of a search string set apart. It does
 * this by splitting the text across three elements from the control's markup: FirstPart, FoundPart
 * and EndPart. A change to either Text or SearchText triggers a callback that splits again, using
 * the new value and the current value of the other property.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.Scripting.CSharp.IDE.Internal.TypeSelectorControl
{
    public partial class SearchTextBlock : UserControl
    {
        /// <summary>
        /// The default is an empty string. The callback pairs the new search value with the current
        /// Text.
        /// </summary>
        public static readonly DependencyProperty SearchTextProperty = DependencyProperty.Register(nameof(SearchText), typeof(string), typeof(SearchTextBlock), new PropertyMetadata((object)"", (PropertyChangedCallback)delegate (DependencyObject a, DependencyPropertyChangedEventArgs c)
        {
            // The != here compares the two values as object references.
            if (c.NewValue != c.OldValue && a is SearchTextBlock textBlock)
            {
                textBlock.SetText(textBlock.Text, c.NewValue as string);
            }
        }));

        /// <summary>
        /// The default is null, which SetText treats as empty.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(nameof(Text), typeof(string), typeof(SearchTextBlock), new PropertyMetadata((object)null, (PropertyChangedCallback)delegate (DependencyObject a, DependencyPropertyChangedEventArgs c)
        {
            if (c.NewValue != c.OldValue && a is SearchTextBlock textBlock)
            {
                textBlock.SetText(c.NewValue as string, textBlock.SearchText);
            }
        }));

        public string SearchText
        {
            get
            {
                return (string)GetValue(SearchTextProperty);
            }
            set
            {
                SetValue(SearchTextProperty, value);
            }
        }

        public string Text
        {
            get
            {
                return (string)GetValue(TextProperty);
            }
            set
            {
                SetValue(TextProperty, value);
            }
        }

        public SearchTextBlock()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null inputs become empty strings. For example, fullText "ListView" with searchText
        /// "view" finds index 4, giving FirstPart "List", FoundPart "View" and EndPart "". An empty
        /// search matches at index 0, so the whole text lands in EndPart.
        /// </summary>
        private void SetText(string fullText, string searchText)
        {
            if (fullText == null)
            {
                fullText = "";
            }
            if (searchText == null)
            {
                searchText = "";
            }
            // When there is no match, the whole text goes into FirstPart and the other two parts
            // are cleared.
            if (fullText.IndexOf(searchText, StringComparison.InvariantCultureIgnoreCase) < 0)
            {
                FirstPart.Text = fullText;
                FoundPart.Text = "";
                EndPart.Text = "";
                return;
            }
            // Only the first occurrence is set apart; any later ones stay inside EndPart.
            int num = fullText.IndexOf(searchText, StringComparison.InvariantCultureIgnoreCase);
            FirstPart.Text = fullText.Substring(0, num);
            // The found text is cut from fullText, so it keeps the original casing rather than the
            // search string's casing.
            FoundPart.Text = fullText.Substring(num, searchText.Length);
            EndPart.Text = fullText.Substring(num + searchText.Length);
        }
    }
}

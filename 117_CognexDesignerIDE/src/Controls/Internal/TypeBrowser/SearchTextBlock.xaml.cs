/*
 * Splits a displayed string into three pieces around the first case-insensitive match of a search
 * string, so the match can be shown apart from the rest. Whenever Text or SearchText changes, its
 * callback passes the new value and the other property's current value to Start_Search. That
 * method writes the pieces into the FirstPart, FoundPart and EndPart text elements, so they stay
 * in step whichever property changes.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Controls.Internal.TypeBrowser
{
    public partial class SearchTextBlock : UserControl
    {
        public static readonly DependencyProperty SearchTextProperty = DependencyProperty.Register("SearchText", typeof(string),
            typeof(SearchTextBlock), new PropertyMetadata("", SearchText_PropertyChanged));

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string),
            typeof(SearchTextBlock), new PropertyMetadata(Text_PropertyChanged));

        public SearchTextBlock()
        {
            this.InitializeComponent();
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

        /// <summary>
        /// Re-splits the new text against the current SearchText.
        /// </summary>
        private static void Text_PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != e.OldValue)
            {
                SearchTextBlock searchTextBlock = d as SearchTextBlock;
                if (searchTextBlock != null)
                    searchTextBlock.Start_Search(e.NewValue as string, searchTextBlock.SearchText);
            }
        }

        /// <summary>
        /// Null inputs become empty strings. An empty search string matches at index 0, so the
        /// whole text goes into EndPart and the other two parts are empty.
        /// </summary>
        private void Start_Search(string FirstString, string Search_String)
        {
            if (FirstString == null)
                FirstString = String.Empty;
            if (Search_String == null)
                Search_String = String.Empty;

            if (FirstString.IndexOf(Search_String, StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                // For example, text "ListBox" and search "box" give index 4, so FirstPart is
                // "List", FoundPart is "Box" in the text's own casing, and EndPart is empty.
                int index = FirstString.IndexOf(Search_String, StringComparison.InvariantCultureIgnoreCase);
                this.FirstPart.Text = FirstString.Substring(0, index);
                this.FoundPart.Text = FirstString.Substring(index, Search_String.Length);
                this.EndPart.Text = FirstString.Substring(index + Search_String.Length);
            }
            else
            {
                // With no match, the whole text goes into FirstPart and the other two parts are
                // cleared.
                this.FirstPart.Text = FirstString;
                this.FoundPart.Text = "";
                this.EndPart.Text = "";
            }
        }

        /// <summary>
        /// Re-splits the current Text against the new search string.
        /// </summary>
        private static void SearchText_PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != e.OldValue)
            {
                SearchTextBlock searchTextBlock = d as SearchTextBlock;
                if (searchTextBlock != null)
                    searchTextBlock.Start_Search(searchTextBlock.Text, e.NewValue as string);
            }
        }
    }
}

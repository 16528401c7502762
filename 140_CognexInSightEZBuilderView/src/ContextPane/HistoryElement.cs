/*
 * Pairs a help URL with a display title. Equals and GetHashCode use only Url and compare it
 * case-sensitively, while both CompareTo overloads compare Url ignoring case.
 */
using System;
using Cognex.Explorer.InSight.EZBuilderView.Internal;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    public class HistoryElement: IComparable, IComparable<string>, ICloneable
    {
        public string Url;

        public string Title = string.Empty;

        public HistoryElement()
            : base()
        {
        }

        public HistoryElement(string url, string title)
        {
            this.Url = url;
            this.Title = title;
        }

        /// <summary>
        /// Title is ignored, so two elements with the same Url but different titles are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is HistoryElement))
            {
                return false;
            }
            return (Url == ((HistoryElement)obj).Url);
        }

        public override int GetHashCode()
        {
            return Url.GetHashCode();
        }

        #region IComparable Members

        public int CompareTo(object obj)
        {
            // Any object that is not a HistoryElement, including null, makes this element sort
            // first.
            if (!(obj is HistoryElement)) return -1;
            return String.Compare(Url, ((HistoryElement)obj).Url, true);
        }

        #endregion

        #region IComparable<string> Members

        public int CompareTo(string other)
        {
            return String.Compare(Url, other, true);
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Copies both fields into a new element, which therefore equals this one.
        /// </summary>
        public object Clone()
        {
            return new HistoryElement(this.Url, this.Title);
        }

        #endregion
    }
}

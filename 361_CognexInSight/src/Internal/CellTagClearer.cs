using System;
using System.Collections.Generic;
using Cognex.InSight.Cell;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Can clear all or only the content of cell tags.
    /// </summary>
    internal class CellTagClearer
    {
        /// <summary>
        /// Clears the content and format properties of cell tags.
        /// </summary>
        /// <param name="ispClient">Connection to Insight to use to clear the tags.</param>
        /// <param name="cellRange">Cell range to clear the tags in.</param>
        /// <param name="tags">Cell tags to clear. If null then all cell tags in the Insight results will be used.</param>
        public static SolmetorCellTagCollection ClearAllAndSendTags(SolmetorIspClient ispClient, SolmetorCellRange cellRange, SolmetorCellTagCollection tags)
        {
            // With null tags, the tags are taken from the current results. If those are also
            // unavailable, only EasyView items are cleared and null is returned.
            if (tags == null)
            {
                tags = TagsFromResults(ispClient, cellRange);
            }

            SolmetorEasyViewHelper.ClearEasyViewItems(cellRange, ispClient);

            if (tags != null)
            {
                ClearAndSendTags(ispClient, tags, ClearAll);
            }
            
            return tags;
        }

        /// <summary>
        /// Clears the content but not the formatting of cell tags.
        /// </summary>
        /// <param name="ispClient">Connection to Insight to use to clear the tags.</param>
        /// <param name="cellRange">Cell range to clear the tags in.</param>
        /// <param name="tags">Cell tags to clear. If null then all cell tags in the Insight results will be used.</param>
        public static SolmetorCellTagCollection ClearContentAndSendTags(SolmetorIspClient ispClient, SolmetorCellRange cellRange, SolmetorCellTagCollection tags)
        {
            if (tags == null)
            {
                tags = TagsFromResults(ispClient, cellRange);
            }

            SolmetorEasyViewHelper.ClearEasyViewItems(cellRange, ispClient);

            if (tags != null)
            {
                ClearAndSendTags(ispClient, tags, ClearContent);
            }

            return tags;
        }

        private static void ClearContentFromTag(SolmetorCellTag tag)
        {
            List<string> elementsToRemove = new List<string>();
            // Keys are collected first and removed afterwards, because the tag cannot be changed
            // while it is being enumerated.
            foreach (System.Collections.DictionaryEntry element in tag)
            {
                var key = (string) element.Key;
                if (key.StartsWith("content:"))
                {
                    elementsToRemove.Add(key);
                }
            }
            foreach (string key in elementsToRemove)
            {
                tag.Remove(key);
            }
        }

        private static void RemoveImageFromTag(SolmetorCellTag tag)
        {
            SolmetorCellFormat format = SolmetorCellFormat.FromTag(tag);
            if (format != null)
            {
                format.SetPicture(null);
            }
        }

        private static SolmetorCellTagCollection TagsFromResults(SolmetorIspClient ispClient, SolmetorCellRange cellRange)
        {
            if ((ispClient.Results == null) || (ispClient.Results.CellTags == null))
            {
                return null;
            }

            return ispClient.Results.CellTags.ExtractCellTags(cellRange, false);
        }

        private static void ClearContent(SolmetorCellTag tag)
        {
            ClearContentFromTag(tag);
            RemoveImageFromTag(tag);
        }

        private static void ClearAll(SolmetorCellTag tag)
        {
            // Clears format, comment, EasyTag and privilege entries as well as content keys.
            SolmetorCellFormat.ToTag(tag, null);
            SolmetorComment.ToTag(tag, null);
            SolmetorEasyTag.ToTag(tag, null);
            SolmetorUserDefinedPrivilegeTag.ToTag(tag, null);
            ClearContentFromTag(tag);
        }

        private static void ClearAndSendTags(SolmetorIspClient ispClient, SolmetorCellTagCollection tags, Action<SolmetorCellTag> clearAction)
        {
            foreach (SolmetorCellTag tag in tags)
            {
                clearAction(tag);
            }

            try
            {
                // A locked sensor is not treated as an error; the tags are then left cleared only
                // on the client side.
                ispClient.TagHandler.SendTagsAndGetNewResults(null, null, tags, null, null, false);
            }
            catch (SolmetorInSightLockedException)
            {
                // Just ignore that the cell formats couldn't be cleared.
                // - Just like in the case for a non-editable range, it don't need to be an exception for the insight.
            }
        }
    }
}

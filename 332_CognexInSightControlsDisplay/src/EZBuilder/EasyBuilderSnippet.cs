using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Analysis;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Cognex.InSight.Controls.Display.EZBuilder {
    /// <summary>
    /// Represents a child of <see cref="EasyBuilderSystem"/> which is based on the association
    /// of a <see cref="SolmetorCellRange"/>.
    /// </summary>
    public class EasyBuilderSnippet : IDisposable {
        /// <summary>
        /// A 1x1 image buffer exists only to give text measurement a drawing surface, shared by all
        /// snippets.
        /// </summary>
        private static readonly ISolmetorImageBuffer sImageBuffer;

        static EasyBuilderSnippet() {
            sImageBuffer = SolmetorImageBuffer.CreateNew(new Size(1, 1), SolmetorPixelFormat.Format32bppRgb);
        }

        protected static SizeF MeasureString(string text) {
            return sImageBuffer.MeasureString(text);
        }

        protected EasyBuilderSystem mEasyBuilderSystem;
        private SolmetorCellRange mCellRange;

        /// <summary>
        /// Used at the start of SetControlEnableStates implementations to determine if the current user has edit job
        /// permission in order to disable any user interface components that can alter the result tags.
        /// </summary>
        protected bool HasInsightEditJobPermission { get; private set; }

        /// <summary>
        /// Returns whether the instance has been disposed.
        /// </summary>
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Initializes a new instance with the specified <see cref="EasyBuilderSystem" /> instance and visual cells
        /// (as denoted by the <see cref="SolmetorCellRange" />). CellTags are excluded from this range. Throws an exception
        /// if the parent <see cref="EasyBuilderSystem" /> is null.
        /// </summary>
        internal EasyBuilderSnippet(EasyBuilderSystem ezSystem, SolmetorCellRange cellRange) {
            mEasyBuilderSystem = ezSystem;
            mCellRange = cellRange;

            // The permission is read once at construction, so a later change of user is not
            // reflected in this instance.
            HasInsightEditJobPermission = mEasyBuilderSystem.InSight.ConnectedUser.HasModifyPermission("IS.EDITJOB");
        }

        /// <summary>
        /// Used to dispose derived class instances when the base Dispose method is called.
        /// </summary>
        protected virtual void DisposeInternal() {
        }

        /// <summary>
        /// Disposes the instance, removing the reference to the parent system.
        /// </summary>
        public void Dispose() {
            // Subscribers are notified while the parent system is still set, so they can still use
            // it.
            OnDisposing(EventArgs.Empty);

            DisposeInternal();

            // After this, members that use the system throw, except CellGraphics, which returns an
            // empty sequence.
            mEasyBuilderSystem = null;
            IsDisposed = true;
        }

        /// <summary>
        /// The e argument is ignored; subscribers always receive EventArgs.Empty.
        /// </summary>
        protected void OnDisposing(EventArgs e) {
            if (Disposing != null) {
                Disposing(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// This event is raised when the <see cref="Dispose()"/> method is called.
        /// </summary>
        public event EventHandler Disposing;

        /// <summary>
        /// Returns the <see cref="SolmetorCellRange"/> structure that identifies the cells that make up this snippet.
        /// </summary>
        public SolmetorCellRange CellRange {
            get { return mCellRange; }
        }

        /// <summary>
        /// Returns a value indicating whether the snippet contains the specified <see cref="SolmetorCellLocation"/>.
        /// </summary>
        public bool Contains(SolmetorCellLocation location) {
            return mCellRange.Contains(location);
        }

        /// <summary>
        /// Calculates the list of cells which depend on the given cell (recursively gathering up the
        /// dependents for the dependents) - tracing back all the "cell" references.
        /// </summary>
        public List<SolmetorCellLocation> GetDependentCells() {
            return GetDependentCells(true);
        }

        /// <summary>
        /// Calculates the list of cells which depend on the given cell - tracing back all the "cell" references.
        /// </summary>
        public List<SolmetorCellLocation> GetDependentCells(bool recursive) {
            // The analyzer is validated first so the reference info read below reflects the
            // current cell contents.
            mEasyBuilderSystem.Analyzer.Validate();

            List<SolmetorCellLocation> finalList = new List<SolmetorCellLocation>();
            List<SolmetorCellLocation> searchList = new List<SolmetorCellLocation>();

            // SolmetorCellLocation is copied by value into the loop variable, so stepping it leaves
            // CellRange unchanged. Every cell in the range is visited row by row.
            for (SolmetorCellLocation location = CellRange.Location;
                 location.Row <= CellRange.LastRow;
                 ++location.Row) {
                 for (location.Column = CellRange.Column;
                      location.Column <= CellRange.LastColumn;
                      ++location.Column) {
                      SolmetorCellReferenceInfo referenceInfo = mEasyBuilderSystem.Analyzer.GetCellReferenceInfo(location);
                      if (referenceInfo != null) {
                          foreach (SolmetorCellReference reference in referenceInfo.Dependents) {
                              // The Contains check keeps each cell once in the result and also
                              // stops cycles from being searched again; the list lookup makes this
                              // cost grow with the square of the number of cells.
                              if (finalList.Contains(reference.CellLocation) == false) {
                                  finalList.Add(reference.CellLocation);
                                  searchList.Add(reference.CellLocation);
                              }
                          }
                      }
                  }
            }

            // When not recursive, only the direct dependents of the snippet's own cells are
            // returned.
            if (recursive) {
                GetDependentCells(finalList, searchList);
            }

            return finalList;
        }

        private void GetDependentCells(List<SolmetorCellLocation> finalList, List<SolmetorCellLocation> searchList) {
            // innerSearchList is shared across the outer loop and is never cleared, so later
            // iterations recurse with earlier finds again. The Contains check keeps the result
            // free of duplicates anyway.
            List<SolmetorCellLocation> innerSearchList = new List<SolmetorCellLocation>();
            foreach (SolmetorCellLocation location in searchList) {
                SolmetorCellReferenceInfo referenceInfo = mEasyBuilderSystem.Analyzer.GetCellReferenceInfo(location);
                      if (referenceInfo != null) {
                          foreach (SolmetorCellReference reference in referenceInfo.Dependents) {
                              if (finalList.Contains(reference.CellLocation) == false) {
                                  finalList.Add(reference.CellLocation);
                                  innerSearchList.Add(reference.CellLocation);
                              }
                          }
                          if (innerSearchList.Count > 0) {
                              GetDependentCells(finalList, innerSearchList);
                          }
                      }
            }
        }


        /// <summary>
        /// Calculates the list of cells which provides values to a cell - tracing back all the "cell" references.
        /// </summary>
        public List<SolmetorCellLocation> GetPrecedentCells() {
            mEasyBuilderSystem.Analyzer.Validate();

            List<SolmetorCellLocation> finalList = new List<SolmetorCellLocation>();
            List<SolmetorCellLocation> searchList = new List<SolmetorCellLocation>();

            for (SolmetorCellLocation location = CellRange.Location;
                 location.Row <= CellRange.LastRow;
                 ++location.Row) {
                 for (location.Column = CellRange.Column;
                      location.Column <= CellRange.LastColumn;
                      ++location.Column) {
                      SolmetorCellReferenceInfo referenceInfo = mEasyBuilderSystem.Analyzer.GetCellReferenceInfo(location);
                      if (referenceInfo != null) {
                          foreach (SolmetorCellReference reference in referenceInfo.Precedents) {
                              // A precedent can be a whole range; every cell in it is added, for
                              // example a 2x3 reference adds 6 locations.
                              for (SolmetorCellLocation innerLocation = reference.ReferencedRange.Location;
                                   innerLocation.Row <= reference.ReferencedRange.LastRow;
                                   ++innerLocation.Row) {
                                   for (innerLocation.Column = reference.ReferencedRange.Column;
                                        innerLocation.Column <= reference.ReferencedRange.LastColumn;
                                        ++innerLocation.Column) {
                                         if (finalList.Contains(innerLocation) == false) {
                                             finalList.Add(innerLocation);
                                             searchList.Add(innerLocation);
                                         }
                                   }
                              }
                          }
                      }
                  }
            }

            // Unlike dependents, precedents are always gathered recursively.
            GetPrecedentCells(finalList, searchList);
            return finalList;
        }

        private void GetPrecedentCells(List<SolmetorCellLocation> finalList, List<SolmetorCellLocation> searchList) {
            List<SolmetorCellLocation> innerSearchList = new List<SolmetorCellLocation>();
            foreach (SolmetorCellLocation location in searchList) {
                SolmetorCellReferenceInfo referenceInfo = mEasyBuilderSystem.Analyzer.GetCellReferenceInfo(location);
                      if (referenceInfo != null) {
                          foreach (SolmetorCellReference reference in referenceInfo.Precedents) {
                                  for (SolmetorCellLocation innerLocation = reference.ReferencedRange.Location;
                                       innerLocation.Row <= reference.ReferencedRange.LastRow;
                                       ++innerLocation.Row) {
                                       for (innerLocation.Column = reference.ReferencedRange.Column;
                                            innerLocation.Column <= reference.ReferencedRange.LastColumn;
                                            ++innerLocation.Column) {
                                             if (finalList.Contains(innerLocation) == false) {
                                                 finalList.Add(innerLocation);
                                                 innerSearchList.Add(innerLocation);
                                             }
                                       }
                                   }
                          }
                          if (innerSearchList.Count > 0) {
                              GetPrecedentCells(finalList, innerSearchList);
                          }
                      }
            }
        }

        /// <summary>
        /// Finds cell locations in this snippet that have a particular classification.
        /// </summary>
        public List<SolmetorCellLocation> FindAllTaggedLocations(string tag) {
            List<SolmetorCellLocation> locations = new List<SolmetorCellLocation>();

            // Without results there is nothing to search, so the list is empty.
            if (mEasyBuilderSystem.InSight.Results != null) {
                SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;
                for (SolmetorCellLocation location = CellRange.Location;
                     location.Row <= CellRange.LastRow; ++location.Row) {
                    for (location.Column = CellRange.Column; location.Column <= CellRange.LastColumn; ++location.Column) {
                        SolmetorEasyTag easyTag = GetCellEasyTag(location);
                        if ((easyTag != null) && easyTag.Contains(tag)) {
                            locations.Add(location);
                        }
                    }
                }
            }

            return locations;
        }

        /// <summary>
        /// Finds the first cell location in this snippet that has a particular classification.
        /// </summary>
        public SolmetorCellLocation FindTaggedLocation(string tag) {
            SolmetorCellLocation location = SolmetorCellLocation.Invalid;

            if (mEasyBuilderSystem.InSight.Results != null) {
                for (SolmetorCellLocation loc = CellRange.Location;
                     (loc.Row <= CellRange.LastRow) && (location.IsValid == false); ++loc.Row) {
                    for (loc.Column = CellRange.Column;
                         (loc.Column <= CellRange.LastColumn) && (location.IsValid == false); ++loc.Column) {
                        SolmetorEasyTag easyTag = GetCellEasyTag(loc);
                        if ((easyTag != null) && easyTag.Contains(tag)) {
                            location = loc;
                        }
                    }
                }
            }

            return location;
        }

        /// <summary>
        /// Returns the comment tag associated with the cell location.
        /// </summary>
        public static SolmetorComment GetCellComment(SolmetorInSight inSight, SolmetorCell cell) {
            return GetCellComment(inSight, cell.Location);
        }

        /// <summary>
        /// Returns the comment tag associated with the cell location.
        /// </summary>
        public static SolmetorComment GetCellComment(SolmetorInSight inSight, SolmetorCellLocation cellLocation) {
            SolmetorComment comment = null;
            // All cell tags are scanned and the last one covering the cell wins, not the first.
            // Null is returned when none matches.
            foreach (SolmetorCellTag tag in inSight.Results.CellTags) {
                if (tag.CellRange.Contains(cellLocation)) {
                    comment = SolmetorComment.FromTag(tag);
                }
            }
            return comment;
        }

        /// <summary>
        /// Returns the comment tag associated with the cell location.
        /// </summary>
        protected SolmetorComment GetCellComment(SolmetorCell cell) {
            return GetCellComment(mEasyBuilderSystem.InSight, cell);
        }

        /// <summary>
        /// Returns the comment tag associated with the cell location.
        /// </summary>
        protected SolmetorComment GetCellComment(SolmetorCellLocation cellLocation) {
            return GetCellComment(mEasyBuilderSystem.InSight, cellLocation);
        }

        /// <summary>
        /// Returns the text portion of the comment tag associated with the cell location or null;
        /// </summary>
        public static string GetCellCommentText(SolmetorInSight inSight, SolmetorCellLocation cellLocation) {
            SolmetorComment comment = GetCellComment(inSight, cellLocation);
            return (comment == null) ? null : comment.Text;
        }

        /// <summary>
        /// Returns the text portion of the comment tag associated with the cell location or null;
        /// </summary>
        public string GetCellCommentText(SolmetorCellLocation cellLocation) {
            return GetCellCommentText(mEasyBuilderSystem.InSight, cellLocation);
        }

        protected SolmetorEasyTag GetCellEasyTag(SolmetorCellLocation location) {
            return mEasyBuilderSystem.GetEasyTag(location);
        }

        /// <summary>
        /// Returns collection of <see cref="SolmetorGraphic"/> objects associated with this snippet.
        /// </summary>
        public IEnumerable<SolmetorGraphic> CellGraphics {
            get {
                IEnumerable<SolmetorGraphic> graphics = Enumerable.Empty<SolmetorGraphic>();
                if ((mEasyBuilderSystem != null) && (mEasyBuilderSystem.InSight != null)) {
                    SolmetorResultSet results = mEasyBuilderSystem.InSight.Results;
                    if (results != null) {
                        // The filter is deferred and reads CellRange each time the sequence is
                        // enumerated.
                        graphics = results.Graphics.Cast<SolmetorGraphic>().Where(g => CellRange.Contains(g.CellLocation));
                    }
                }
                return graphics;
            }
        }
    }
}

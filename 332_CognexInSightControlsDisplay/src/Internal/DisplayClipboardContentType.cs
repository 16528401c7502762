/*
 * Reports which kinds of paste data the clipboard holds: text, spreadsheet cells with their range,
 * a bitmap, or a bitmap file. Each property getter calls Validate before returning its cached
 * field. Update recomputes all five values from the clipboard data object and raises OnChanged
 * only when at least one differs from the cache.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.Explorer.Framework;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal sealed class DisplayClipboardContentType : DynamicValueComputed
    {
        private readonly DisplayClipboardData mClipboardData;
        private readonly DisplayInSight mInSight;
        private bool mText;
        private bool mCellData;
        private bool mBitmap;
        private bool mBitmapFile;
        /// <summary>
        /// Starts as Empty so that, when no cell format is found, the comparison in Update sees no
        /// change.
        /// </summary>
        private SolmetorCellRange mCellRange = SolmetorCellRange.Empty;

        public DisplayClipboardContentType(DisplayClipboardData clipboardData, DisplayInSight inSight)
            : base(clipboardData, inSight)
        {
            mClipboardData = clipboardData;
            mInSight = inSight;
        }

        public bool Text
        {
            get { Validate(); return mText; }
        }
        public bool CellData
        {
            get { Validate(); return mCellData; }
        }
        public SolmetorCellRange CellRange
        {
            get { Validate(); return mCellRange; }
        }
        public bool Bitmap
        {
            get { Validate(); return mBitmap; }
        }
        public bool BitmapFile
        {
            get { Validate(); return mBitmapFile; }
        }
        /// <summary>
        /// Combines only the four flags; CellRange plays no part.
        /// </summary>
        public bool AnySupported
        {
            get {
                Validate();
                return mText || mCellData || mBitmap || mBitmapFile;
            }
        }

        protected override void Update()
        {
            // Results go into locals first and are compared with the fields at the end, so the
            // fields are never left half updated.
            bool text = false;
            bool cellData = false;
            bool bitmap = false;
            bool bitmapFile = false;
            SolmetorCellRange cellRange = SolmetorCellRange.Empty;

            IDataObject clipboardData = mClipboardData.Value;
            if (clipboardData != null)
            {
                // An empty or null UnicodeText string counts as no text.
                if (clipboardData.GetDataPresent(DataFormats.UnicodeText))
                {
                    string s = (string)clipboardData.GetData(DataFormats.UnicodeText);
                    text = !String.IsNullOrEmpty(s);
                }
                // Cell formats are tried in order: transferable, then cuttable (only when
                // mInSight.Value is non-null), then XML spreadsheet. Only the first format present
                // is used, even if reading it fails.
                if (clipboardData.GetDataPresent(typeof(SolmetorCellTransferable)))
                {
                    cellRange = SolmetorCellTransferable.GetCellRange();
                    cellData = true;
                }
                else if (clipboardData.GetDataPresent(typeof(SolmetorCellCuttable)) &&
                         mInSight.Value != null)
                {
                    // Looks the cuttable up by the connected sensor's remote address. A null
                    // result leaves cellData false, and the XML format is not tried.
                    SolmetorCellCuttable cuttable = SolmetorCellCuttable.FromClipboard(mInSight.Value.RemoteIPAddressString);
                    if (cuttable != null)
                    {
                        cellRange = cuttable.CellRange;
                        cellData = true;
                    }
                }
                else if (clipboardData.GetDataPresent(
                    XmlSpreadsheetClipboardFormat.Format))
                {
                    // A parse failure is logged and leaves cellData false and the range Empty.
                    try
                    {
                        IEnumerable<SpreadsheetCell> cells = XmlSpreadsheetClipboardFormat.GetCells();
                        System.Drawing.Size cellRangeSize = XmlSpreadsheetClipboardFormat.GetCellRangeSize(cells);
                        if (!cellRangeSize.IsEmpty)
                        {
                            cellData = true;
                            // The range is anchored at 0,0 and sized Height then Width, so a block
                            // 3 cells wide and 2 high gives (0, 0, 2, 3).
                            cellRange = new SolmetorCellRange(0, 0,
                                                         cellRangeSize.Height, cellRangeSize.Width);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionHelper.Log(ex, "Could not parse XmlSpreadsheet Data: {0}", ex);
                    }

                }
                // With autoConvert true, data that can be converted to a bitmap also counts.
                bitmap = clipboardData.GetDataPresent(DataFormats.Bitmap, true);
                if (clipboardData.GetDataPresent("FileNameW"))
                {
                    // Only the first dropped file name is checked. It is lowercased with the
                    // current culture, so "Photo.JPG" matches ".jpg"; any later files are ignored.
                    string[] files = (string[])clipboardData.GetData("FileNameW");
                    if (files != null &&
                        files.Length >= 1)
                    {
                        string fileName = files[0].ToLower(CultureInfo.CurrentCulture);
                        bitmapFile = fileName.EndsWith(".bmp") ||
                                     fileName.EndsWith(".gif") ||
                                     fileName.EndsWith(".jpg") ||
                                     fileName.EndsWith(".jpeg") ||
                                     fileName.EndsWith(".tif") ||
                                     fileName.EndsWith(".tiff");
                    }
                }
            }

            // Calling Update again on an unchanged clipboard raises no OnChanged.
            if (mText != text ||
                mCellData != cellData ||
                mBitmap != bitmap ||
                mBitmapFile != bitmapFile ||
                mCellRange != cellRange)
            {
                mText = text;
                mCellData = cellData;
                mCellRange = cellRange;
                mBitmap = bitmap;
                mBitmapFile = bitmapFile;
                OnChanged();
            }
        }
    }

}

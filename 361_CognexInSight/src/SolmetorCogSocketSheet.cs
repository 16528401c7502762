using System;
using System.Threading.Tasks;
using Cognex.InSight.Internal;
using Cognex.InSight.Remoting.Serialization;

namespace Cognex.InSight
{
    /// <summary>
    /// The job's spreadsheet on a sensor reached over its web socket (resource path
    /// "/job/app/sheet", as the tool resources "/job/app/sheet/cells/A0/tool/..." are named).
    /// Cell requests go to "cells/&lt;address&gt;/..."; the *AndRun methods run the sheet after
    /// the change.
    /// </summary>
    public class SolmetorCogSocketSheet
    {
        internal const string DefaultPath = "/job/app/sheet";

        private readonly SolmetorCogSocket mSocket;
        private readonly string mPath;
        private OcrMaxAutoTuneModelDataCache mAutoTuneModelDataCache;

        internal SolmetorCogSocketSheet(SolmetorCogSocket socket, string path)
        {
            mSocket = socket;
            mPath = path;
        }

        private string CellPath(SolmetorCellLocation location)
        {
            return mPath + "/cells/" + location.ToString();
        }

        public Task PutCellExpressionAsync(SolmetorCellLocation location, string expression)
        {
            return mSocket.PutAsync(CellPath(location) + "/expression", expression);
        }

        /// <summary>Sets the cell's expression and runs the sheet.</summary>
        public void PutCellExpressionAndRunSheet(SolmetorCellLocation location, string expression)
        {
            SolmetorCogSocket.Wait(PutCellExpressionAsync(location, expression));
            Run(true);
        }

        /// <summary>Runs the sheet once; with wait, returns when the run is done.</summary>
        public void Run(bool wait)
        {
            Task run = mSocket.PostAsync<object>(mPath + "/run", new object[0]);
            if (wait)
                SolmetorCogSocket.Wait(run);
        }

        /// <summary>Clears the cells of the range (expressions, names, styles).</summary>
        public Task ClearCellsAsync(SolmetorCellRange range)
        {
            return mSocket.PostAsync<object>(mPath + "/clearCells", new object[] { range.ToString() });
        }

        /// <summary>Clears the expressions of the range and runs the sheet.</summary>
        public void ClearCellsContentsAndRun(SolmetorCellRange range)
        {
            SolmetorCogSocket.Wait(mSocket.PostAsync<object>(mPath + "/clearCellsContents", new object[] { range.ToString() }));
            Run(true);
        }

        /// <summary>Sets the name and the input/output flags of the info's cell.</summary>
        public void SetCellInfo(SolmetorCellInfo info)
        {
            SolmetorCogSocket.Wait(mSocket.PutAsync(CellPath(info.Location) + "/info", info));
        }

        /// <summary>Removes the name and the input/output flags of the cell.</summary>
        public void ClearCellInfo(SolmetorCellLocation location)
        {
            SolmetorCogSocket.Wait(mSocket.PostAsync<object>(CellPath(location) + "/clearInfo", new object[0]));
        }

        public void SetCommentAndRunSheet(SolmetorCogCellResult cell, SolmetorCellComment comment)
        {
            SolmetorCogSocket.Wait(mSocket.PutAsync(CellPath(new SolmetorCellLocation(cell.Location)) + "/comment", comment.Text ?? string.Empty));
            Run(true);
        }

        /// <summary>The cells of the range (expressions, names, styles) as the sensor's clipboard data.</summary>
        public byte[] CopyCells(SolmetorCellRange range)
        {
            string data = SolmetorCogSocket.Wait(mSocket.PostAsync<string>(mPath + "/copyCells", new object[] { range.ToString() }));
            return data == null ? null : Convert.FromBase64String(data);
        }

        /// <summary>Pastes data of <see cref="CopyCells"/> into the range; adjustReferences moves relative references with the cells.</summary>
        public Task InternalPasteCellsAsync(SolmetorCellRange range, byte[] data, bool adjustReferences)
        {
            return mSocket.PostAsync<object>(mPath + "/pasteCells",
                new object[] { range.ToString(), data == null ? null : Convert.ToBase64String(data), adjustReferences });
        }

        /// <summary>The editable objects (edit controls, shapes) of a cell.</summary>
        public Task<SolmetorCogEditInfo[]> GetEditInfoAsync(SolmetorCellLocation location)
        {
            return mSocket.GetAsync<SolmetorCogEditInfo[]>(CellPath(location) + "/editInfo");
        }

        /// <summary>Opens an edit session of the editable object at url.</summary>
        public Task<SolmetorCogEditingObject> EditEditableObjectAsync(string url)
        {
            return mSocket.PostAsync<SolmetorCogEditingObject>(url + "/edit", new object[0]);
        }

        /// <summary>Gives the edit session at url its new value and runs the sheet.</summary>
        public void ApplyEditableObjectAndRunSheet(string url, object value)
        {
            SolmetorCogSocket.Wait(mSocket.PutAsync(url, value));
            Run(true);
        }
    
        /// <summary>The name of the job's current sheet on the sensor.</summary>
        public string Name
        {
            get { return SolmetorCogSocket.Wait(mSocket.GetAsync<string>(mPath + "/name")); }
        }

        /// <summary>The sensor's id of the current sheet (what the sheet is removed by).</summary>
        public string Id
        {
            get { return SolmetorCogSocket.Wait(mSocket.GetAsync<string>(mPath + "/id")); }
        }

        /// <summary>The name of the sheet block the sheet belongs to, as the sensor keeps it.</summary>
        public string SheetBlockName
        {
            get { return SolmetorCogSocket.Wait(mSocket.GetAsync<string>(mPath + "/blockName")); }
            set { SolmetorCogSocket.Wait(mSocket.PutAsync(mPath + "/blockName", value)); }
        }

        /// <summary>The same as <see cref="SheetBlockName"/>.</summary>
        public string BlockName
        {
            get { return SheetBlockName; }
            set { SheetBlockName = value; }
        }

        /// <summary>The OCRMax auto-tune model data of the sheet's tools, held for the session.</summary>
        public OcrMaxAutoTuneModelDataCache AutoTuneModelDataCache
        {
            get { return mAutoTuneModelDataCache ?? (mAutoTuneModelDataCache = new OcrMaxAutoTuneModelDataCache(mSocket, mPath)); }
        }

        /// <summary>The editable objects (edit controls, shapes, buttons) of the whole sheet.</summary>
        public Task<SolmetorCogEditInfo[]> GetEditInfosAsync()
        {
            return mSocket.GetAsync<SolmetorCogEditInfo[]>(mPath + "/editInfos");
        }

        /// <summary>Loads sheet data of <see cref="GetSheetData"/> into the sheet of the named block; runSheet runs it after.</summary>
        public void LoadSheet(string data, string blockName, bool runSheet)
        {
            UpdateBeforeSheetLoadAndRun(blockName);
            SolmetorCogSocket.Wait(mSocket.PutAsync(mPath + "/data", data));
            UpdateAfterSheetLoadedAndRan(runSheet);
        }

        /// <summary>Loads a sheet archive (a file of the sensor) into the sheet of the named block and runs it; wait returns when the run is done.</summary>
        public void LoadArchiveAndRunSheet(string archive, string blockName, bool wait)
        {
            UpdateBeforeSheetLoadAndRun(blockName);
            SolmetorCogSocket.Wait(mSocket.PostAsync<object>(mPath + "/loadArchive", new object[] { archive }));
            Run(wait);
        }

        /// <summary>The sheet's data (cells, names, styles) as the sensor saves it.</summary>
        public string GetSheetData()
        {
            return SolmetorCogSocket.Wait(mSocket.GetAsync<string>(mPath + "/data"));
        }

        /// <summary>Before a sheet is loaded: names the block the loaded sheet belongs to.</summary>
        public void UpdateBeforeSheetLoadAndRun(string blockName)
        {
            SheetBlockName = blockName;
        }

        /// <summary>After a sheet was loaded: the session's model data no longer belongs to it; runSheet runs it.</summary>
        public void UpdateAfterSheetLoadedAndRan(bool runSheet)
        {
            AutoTuneModelDataCache.Clear();
            if (runSheet)
                Run(true);
        }
    }
}

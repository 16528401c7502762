using System;
using Cognex.Designer.Core;

namespace Cognex.Designer.InSight.Services
{
    /// <summary>
    /// Interface to a service for spreadsheet data.
    /// </summary>
    public interface ISheetDataService
    {
        /// <summary>
        /// Get the spreadsheet data.
        /// </summary>
        /// <param name="cameraIndex">The index.</param>
        /// <param name="sheetName">Name of the spreadsheet.</param>
        /// <param name="encryptedPassword">The password (encrypted).</param>
        /// <returns>The data (encrypted)</returns>
        string GetEncryptedSheetData(int cameraIndex, string sheetName, string encryptedPassword);

        /// <summary>
        /// Set the spreadsheet.
        /// </summary>
        /// <param name="cameraIndex">Index of the camera.</param>
        /// <param name="sheetName">Name of the spreadsheet.</param>
        /// <param name="encryptedPassword">The password (encrypted).</param>
        /// <param name="encryptedData">The data (encrypted).</param>
        void SetEncryptedSheetData(int cameraIndex, string sheetName, string encryptedPassword, string encryptedData);
    }
}

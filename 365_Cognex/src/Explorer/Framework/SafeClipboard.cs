using System;
using System.Windows.Forms;
using Cognex.Explorer.Diagnostics;

namespace Cognex.Explorer.Framework
{
	/// <summary>
	/// Provides clipboard methods that exhibit more robust behavior than
	/// the standard <see cref="Clipboard"/> behavior.
	/// </summary>
	/// <remarks>The methods in the <see cref="Clipboard"/> class will
	/// sometimes throw exceptions when invoked.  This class provides methods
	/// that will not throw exceptions.  Instead, they will return false
	/// indicating failure.
	/// <para>An example of the Clipboard behavior that this class works around
	/// is when the same program is multiple threads that access the clipboard
	/// simultaneously.
	/// </para>
	/// </remarks>
	public static class SafeClipboard
	{
		/// <summary>
		/// Binds the private Clipboard.ConvertToDataFormats through reflection. If the lookup or
		/// binding fails, the error is logged, type initialization still succeeds, and
		/// sConvertToDataFormats stays null.
		/// </summary>
		static SafeClipboard()
		{
			try
			{
				var convertMethod = typeof(System.Windows.Forms.Clipboard).GetMethod("ConvertToDataFormats", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
				sConvertToDataFormats = (ConvertToDataFormatsDelegate)convertMethod.CreateDelegate(typeof(ConvertToDataFormatsDelegate));
			}
			catch (Exception ex)
			{
				IseExceptions.LogUnhandledException(ex);
				SolmetorTrace.LogError(ex, ".cctor");
			}
		}

		/// <summary>
		/// The signature must match the private framework method exactly, or CreateDelegate throws
		/// inside the static constructor.
		/// </summary>
		private delegate string ConvertToDataFormatsDelegate(TextDataFormat format);

		/// <summary>
		/// The static constructor assigns this once. It is null whenever the reflection bind
		/// failed.
		/// </summary>
		private static readonly ConvertToDataFormatsDelegate sConvertToDataFormats = null;

		/// <summary>
		/// Safely removes all data from the Clipboard.
		/// </summary>
		/// <returns>
		/// True if successful, false otherwise.
		/// </returns>
		public static bool Clear()
		{
			// Like every wrapper here, any failure is written both to the disk log and to the
			// trace, and the method returns false instead of throwing.
			try
			{
				System.Windows.Forms.Clipboard.Clear();
				return true;
			}
			catch (Exception ex)
			{
				IseExceptions.LogUnhandledException(ex);
				SolmetorTrace.LogError(ex, "Clear");
				return false;
			}
		}

		/// <summary>
		/// Safely determines whether data stored in the Clipboard is in the specified format.
		/// </summary>
		/// <param name="format">
		/// A <see cref="string"/> that specifies the format for which to check.  See the <see cref="DataFormats"/> class for valid <paramref name="format"/> values.
		/// </param>
		/// <returns>
		/// true to indicate the data is stored in the specified format type, false on failure.
		/// </returns>
		public static bool ContainsData(string format)
		{
			try
			{
				return System.Windows.Forms.Clipboard.ContainsData(format);
			}
			catch (Exception ex)
			{
				IseExceptions.LogUnhandledException(ex);
				SolmetorTrace.LogError(ex, "ContainsData");
				return false;
			}
		}

		/// <summary>
		/// Safely gets a data object that is currently on the Clipboard.
		/// </summary>
		/// <param name="data">The data object that is currently on the Clipboard.</param>
		/// <returns>
		/// true to indicate success, false otherwise.
		/// </returns>
		public static bool TryGetDataObject(out IDataObject data)
		{
			// Set before the try so that callers always see null when the method returns false.
			data = null;

			try
			{
				data = System.Windows.Forms.Clipboard.GetDataObject();
				return true;
			}
			catch (Exception ex)
			{
				IseExceptions.LogUnhandledException(ex);
				SolmetorTrace.LogError(ex, "TryGetDataObject");
				return false;
			}
		}

		/// <summary>
		/// Safely gets data from the Clipboard in the specified format.
		/// </summary>
		/// <param name="format">
		/// A <see cref="string"/> that specifies the format of the data to retrieve.
		/// See the <see cref="DataFormats"/> class for valid <paramref name="format"/> values.
		/// You can also retrieve a list of the formats that are currently available on the Clipboard
		/// by using the <see cref="IDataObject.GetFormats()"/>  method.
		/// </param>
		/// <param name="data">
		/// An <see cref="Object"/> that represents the data stored in the Clipboard in the specified format.
		/// </param>
		/// <returns>
		/// true to indicate success, false otherwise.
		/// </returns>
		public static bool TryGetData(string format, out object data)
		{
			// Set before the try so that callers always see null when the method returns false.
			data = null;
			try
			{
				data = System.Windows.Forms.Clipboard.GetData(format);
				return true;
			}
			catch (Exception ex)
			{
				IseExceptions.LogUnhandledException(ex);
				SolmetorTrace.LogError(ex, "TryGetData");
				return false;
			}
		}

		/// <summary>
		/// Safely retrieves data of the <see cref="DataFormats.Text"/> or <see cref="DataFormats.UnicodeText"/> format from the Clipboard.
		/// </summary>
		/// <param name="text">The <see cref="String"/> that is retrieved from the System Clipboard.</param>
		/// <returns>
		/// true to indicate success, false otherwise.
		/// </returns>
		public static bool TryGetText(out string text)
		{
			text = null;

			try
			{
				text = System.Windows.Forms.Clipboard.GetText();
				return true;
			}
			catch (Exception ex)
			{
				IseExceptions.LogUnhandledException(ex);
				SolmetorTrace.LogError(ex, "TryGetText");
				return false;
			}
		}

		/// <summary>
		/// Safely places text data in the Clipboard, specifying the format of the text data and its sensitivity.
		/// </summary>
		/// <param name="text">
		/// A <see cref="String"/> that specifies the text to put in the Clipboard.
		/// </param>
		/// <param name="format">
		/// One of the <see cref="TextDataFormat"/> values; one of the
		/// <see cref="TextDataFormat.Text"/>, <see cref="TextDataFormat.UnicodeText"/>,
		/// <see cref="TextDataFormat.Rtf"/>, or <see cref="TextDataFormat.Html"/> values.
		/// </param>
		/// <returns>
		/// true to indicate success, false otherwise.
		/// </returns>
		/// <remarks>
		/// The <see cref="TextDataFormat.Rtf"/> and <see cref="TextDataFormat.Html"/> values indicate sensitive data.
		/// </remarks>
		public static bool SetText(string text, TextDataFormat format = TextDataFormat.UnicodeText)
		{
			// Only ExternalException, which the clipboard raises when it cannot be opened, takes
			// the retry path. Any other exception from Clipboard.SetText is logged and returns false.
			try
			{
				System.Windows.Forms.Clipboard.SetText(text, format);
				return true;
			}
			catch (System.Runtime.InteropServices.ExternalException)
			{
				try
				{
					// The retry offers the text under a single format name, with no
					// auto-conversion. Passing false to SetDataObject means the data is not left
					// on the clipboard after the application exits.
					IDataObject dataObj = new DataObject();
					dataObj.SetData(ConvertToDataFormats(format), false, text);
					System.Windows.Forms.Clipboard.SetDataObject(dataObj, false);
					return true;
				}
				catch (Exception ex)
				{
					IseExceptions.LogUnhandledException(ex);
					SolmetorTrace.LogError(ex, "SetText");
					return false;
				}
			}
			catch (Exception ex)
			{
				IseExceptions.LogUnhandledException(ex);
				SolmetorTrace.LogError(ex, "SetText");
				return false;
			}
		}

		/// <summary>
		/// Safely places nonpersistent data on the Clipboard.
		/// </summary>
		/// <param name="data">
		/// An <see cref="Object"/> representing the data to place on the Clipboard.
		/// </param>
		/// <param name="keepAfterAppExit">
		/// true if the application is going to leave the Clipboard contents after this application exits; otherwise, false.
		/// </param>
		/// <returns>
		/// true to indicate success, false otherwise.
		/// </returns>
		public static bool SetDataObject(object data, bool keepAfterAppExit)
		{
			try
			{
				System.Windows.Forms.Clipboard.SetDataObject(data, keepAfterAppExit);
				return true;
			}
			catch (Exception ex)
			{
				IseExceptions.LogUnhandledException(ex);
				SolmetorTrace.LogError(ex, "SetDataObject");
				return false;
			}
		}

		/// <summary>
		/// Converts the specified <see cref="TextDataFormat"/> to a text data format.
		/// </summary>
		/// <param name="format">One of the <see cref="TextDataFormat"/> values.</param>
		/// <returns>A text data format string.</returns>
		public static string ConvertToDataFormats(TextDataFormat format)
		{
			try
			{
				// Returns null when the reflection bind failed. Only an exception thrown during
				// the call itself falls back to UnicodeText.
				return sConvertToDataFormats?.Invoke(format);
			}
			catch
			{
				return DataFormats.UnicodeText;
			}
		}
	}
}

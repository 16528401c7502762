/*
 * Offers two static calls that pass a MivaNix.Record to the native display library: one saves it
 * to an image file at a given width and height, the other returns a bitmap as an IntPtr. Each
 * converts the record to a native handle, calls the imported function and throws on a failed
 * status through ThrowIfError.
 */
using Rbbt = Cognex.Rbbt;
using System;

namespace MivaNix.Display.Private
{
	#region RbbtDisplayStatics Class Declaration
	public static class RbbtDisplayStatics
	{
		#region Statics Class Methods

		#region SaveRecordToImageFile
		public static void SaveRecordToImageFile(MivaNix.Record @record, string filePath, ImageFileFormatConstants format, int width, int height)
		{
			InteropSupport.MivaNix_Display_Private_RbbtDisplayStatics_SaveRecordToImageFile_0_MivaNix_Record_ref__1_const_std_string_ref__2_MivaNix_Display_ImageFileFormatConstants_3_int32_t_4_int32_t(Rbbt.Interop.Conversion.ToHandle(@record), filePath, format, width, height).ThrowIfError();
		}
		#endregion

		#region CreateRecordBitmap
		public static System.IntPtr CreateRecordBitmap(MivaNix.Record @record, int width, int height)
		{
			System.IntPtr _OutResult_;
			var error = InteropSupport.MivaNix_Display_Private_RbbtDisplayStatics_CreateRecordBitmap_0_MivaNix_Record_ref__1_int32_t_2_int32_t(Rbbt.Interop.Conversion.ToHandle(@record), width, height, out _OutResult_);
			// The out value is returned only after ThrowIfError, so a failed call surfaces as an
			// exception rather than as a returned handle.
			error.ThrowIfError();
			return _OutResult_;
		}
		#endregion
		#endregion
		private class InteropSupport 
		{
			#region Interop

			#region Interop Functions
			/// <summary>
			/// filePath is marshalled to native code as a UTF-8 string.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll")]
			public static extern Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayStatics_SaveRecordToImageFile_0_MivaNix_Record_ref__1_const_std_string_ref__2_MivaNix_Display_ImageFileFormatConstants_3_int32_t_4_int32_t(System.IntPtr @record, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string filePath, ImageFileFormatConstants format, int width, int height);

			[System.Runtime.InteropServices.DllImport("MivaNix.Display.MFC.ffi.dll")]
			public static extern Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayStatics_CreateRecordBitmap_0_MivaNix_Record_ref__1_int32_t_2_int32_t(System.IntPtr @record, int width, int height, out System.IntPtr _OutResult_);
			#endregion
			#endregion
		}
	}
	#endregion
}

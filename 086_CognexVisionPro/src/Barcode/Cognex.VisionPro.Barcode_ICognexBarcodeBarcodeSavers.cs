using System;
using System.Runtime.InteropServices;

using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;


#pragma warning disable 56504

namespace Cognex.VisionPro.Barcode
{
	#region ICogBarcodeResultDecoded

	/// <summary>
	/// Barcode decoded results.
	/// </summary>
	/// <CodeMetaData Title="Cognex.Vpro.ICogBarcodeResultDecoded" Version="1.1.0.0" />
	/// <remarks type="InheritInfo">
	/// Inheritable: No
	/// </remarks>
	[
		CogDocSummaryAttribute( "Barcode decoded results." ),
		CogDocRemarksAttribute( "this class is deprecated. Please use CogIDTool instead" ),
		Obsolete("Please use CogIDTool instead.", false), 
	]
	public interface ICogBarcodeResultDecoded
	{
		#region Valid
		/// <summary>
		/// 	<include file='CognexBarcode.merged.xml' path='//interface[@name="ICogBarcodeResultDecoded"]/function[@vbname="Valid"]/EVENTS' />
		/// 	<seealso cref="DecodeVerifyResult.Valid"/>
		/// </summary>
		[
			CogDocSummaryAttribute( "Whether or not the other decoded results properties (Symbology, PrintQuality, IdentifierCode, IdentifierModifier, String, RawByteArray) are valid." ),
			CogDocValueAttribute( "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultDecoded\"]/function[@vbname=\"Valid\"]/parameter[@retval=\"1\"]/CONTENT' />" ),
			CogDocRemarksAttribute( "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultDecoded\"]/function[@vbname=\"Valid\"]/CONTENT' />" ),
			CogDocExceptionAttribute( "Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultDecoded\"]/function[@vbname=\"Valid\"]/ERROR_HRESULTS' />" ),
			CogDocEventAttribute("Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultDecoded\"]/function[@vbname=\"Valid\"]/EVENTS' />"),
			CogFilterThresholdAttribute(CogFilterThresholdConstants.Escape),
		]
		bool Valid { [return: MarshalAs(UnmanagedType.U1)] get; }
		#endregion

		#region Symbology
		/// <summary>
		/// 	<include file='CognexBarcode.merged.xml' path='//interface[@name="ICogBarcodeResultDecoded"]/function[@vbname="Symbology"]/EVENTS' />
		/// 	<seealso cref="DecodeVerifyResult.Symbology"/>
		/// </summary>
		[
			CogDocSummaryAttribute( "The type of this symbol. May be Interleaved 2 of 5, " +
				"Code 39, Code 93, Code128, UPC/EAN, 4-State, POSTNET, PLANET, or RSS." ),
			CogDocValueAttribute( "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultDecoded\"]/function[@vbname=\"Symbology\"]/parameter[@retval=\"1\"]/CONTENT' />" ),
			CogDocRemarksAttribute( "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultDecoded\"]/function[@vbname=\"Symbology\"]/CONTENT' />" ),
			CogDocExceptionAttribute( "Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultDecoded\"]/function[@vbname=\"Symbology\"]/ERROR_HRESULTS' />" ),
			CogDocEventAttribute("Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultDecoded\"]/function[@vbname=\"Symbology\"]/EVENTS' />"),
			CogFilterThresholdAttribute(CogFilterThresholdConstants.Hide),
		]
		CogBarcodeSymbologyConstants Symbology { get; }
		#endregion

		#region SymbologySubtype
		/// <summary>
		/// 	<include file='CognexBarcode.merged.xml' path='//interface[@name="ICogBarcodeResultDecoded"]/function[@vbname="SymbologySubtype"]/EVENTS' />
		/// 	<seealso cref="DecodeVerifyResult.SymbologySubtype"/>
		/// </summary>
		[
            CogDocSummaryAttribute( "The actual type of this symbol. Valid for UPC/EAN, RSS and 4-State." +
	            "Always use with Symbology together to determine the actual type of the decoded symbol. " +
				"A Value 0 indicates that the symbology doesn't have different types." ),
			CogDocValueAttribute( "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultDecoded\"]/function[@vbname=\"SymbologySubtype\"]/parameter[@retval=\"1\"]/CONTENT' />" ),
			CogDocRemarksAttribute( "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultDecoded\"]/function[@vbname=\"SymbologySubtype\"]/CONTENT' />" ),
			CogDocExceptionAttribute( "Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultDecoded\"]/function[@vbname=\"SymbologySubtype\"]/ERROR_HRESULTS' />" ),
			CogDocEventAttribute("Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultDecoded\"]/function[@vbname=\"SymbologySubtype\"]/EVENTS' />"),
			CogFilterThresholdAttribute(CogFilterThresholdConstants.Hide),
		]
		int SymbologySubtype { get; }
		#endregion

		#region PrintQuality
		/// <summary>
		/// 	<include file='CognexBarcode.merged.xml' path='//interface[@name="ICogBarcodeResultDecoded"]/function[@vbname="PrintQuality"]/EVENTS' />
		/// 	<seealso cref="DecodeVerifyResult.PrintQuality"/>
		/// </summary>
		[
			CogDocSummaryAttribute( "Print quality, in range 0 (worst) to 100 (best), or -1 for not requested." ),
			CogDocValueAttribute( "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultDecoded\"]/function[@vbname=\"PrintQuality\"]/parameter[@retval=\"1\"]/CONTENT' />" ),
			CogDocRemarksAttribute( "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultDecoded\"]/function[@vbname=\"PrintQuality\"]/CONTENT' />" ),
			CogDocExceptionAttribute( "Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultDecoded\"]/function[@vbname=\"PrintQuality\"]/ERROR_HRESULTS' />" ),
			CogDocEventAttribute("Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultDecoded\"]/function[@vbname=\"PrintQuality\"]/EVENTS' />"),
			CogFilterThresholdAttribute(CogFilterThresholdConstants.Hide),
		]
		int PrintQuality { get; }
		#endregion

		#region IdentifierCode
		/// <summary>
		/// 	<include file='CognexBarcode.merged.xml' path='//interface[@name="ICogBarcodeResultDecoded"]/function[@vbname="IdentifierCode"]/EVENTS' />
		/// 	<seealso cref="DecodeVerifyResult.IdentifierCode"/>
		/// </summary>
		[
			CogDocSummaryAttribute( "ISO/IEC 15424:2000 symbol identifier code character. " +
				"A = Code 39, C = Code 128, E = UPC/EAN, I = Interleaved 2 of 5, " +
				"G = Code 93, e = RSS, X = other bar codes." ),
			CogDocValueAttribute( "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultDecoded\"]/function[@vbname=\"IdentifierCode\"]/parameter[@retval=\"1\"]/CONTENT' />" ),
			CogDocRemarksAttribute( "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultDecoded\"]/function[@vbname=\"IdentifierCode\"]/CONTENT' />" ),
			CogDocExceptionAttribute( "Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultDecoded\"]/function[@vbname=\"IdentifierCode\"]/ERROR_HRESULTS' />" ),
			CogDocEventAttribute("Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultDecoded\"]/function[@vbname=\"IdentifierCode\"]/EVENTS' />"),
			CogFilterThresholdAttribute(CogFilterThresholdConstants.Hide),
		]
		byte IdentifierCode { get; }
		#endregion

		#region IdentifierModifier
		/// <summary>
		/// 	<include file='CognexBarcode.merged.xml' path='//interface[@name="ICogBarcodeResultDecoded"]/function[@vbname="IdentifierModifier"]/EVENTS' />
		/// 	<seealso cref="DecodeVerifyResult.IdentifierModifier"/>
		/// </summary>
		[
			CogDocSummaryAttribute( "ISO/IEC 15424:2000 symbol identifier modifier character. " +
				"Useful in uniquely identifying the symbology." ),
			CogDocValueAttribute( "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultDecoded\"]/function[@vbname=\"IdentifierModifier\"]/parameter[@retval=\"1\"]/CONTENT' />" ),
			CogDocRemarksAttribute( "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultDecoded\"]/function[@vbname=\"IdentifierModifier\"]/CONTENT' />" ),
			CogDocExceptionAttribute( "Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultDecoded\"]/function[@vbname=\"IdentifierModifier\"]/ERROR_HRESULTS' />" ),
			CogDocEventAttribute("Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultDecoded\"]/function[@vbname=\"IdentifierModifier\"]/EVENTS' />"),
			CogFilterThresholdAttribute(CogFilterThresholdConstants.Hide),
		]
		byte IdentifierModifier { get; }
		#endregion

		#region String
		/// <summary>
		/// 	<include file='CognexBarcode.merged.xml' path='//interface[@name="ICogBarcodeResultDecoded"]/function[@vbname="String"]/EVENTS' />
		/// 	<seealso cref="DecodeVerifyResult.String"/>
		/// </summary>

		[
			CogDocSummaryAttribute( "The decoded data as a Unicode string." ),
			CogDocValueAttribute( "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultDecoded\"]/function[@vbname=\"String\"]/parameter[@retval=\"1\"]/CONTENT' />" ),
			CogDocRemarksAttribute( "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultDecoded\"]/function[@vbname=\"String\"]/CONTENT' />" ),
			CogDocExceptionAttribute( "Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultDecoded\"]/function[@vbname=\"String\"]/ERROR_HRESULTS' />" ),
			CogDocEventAttribute("Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultDecoded\"]/function[@vbname=\"String\"]/EVENTS' />"),
			CogFilterThresholdAttribute(CogFilterThresholdConstants.Escape),
		]
		string String { get; }
		#endregion
		#region GetRawByteArray
		/// <summary>
		/// 	<include file='CognexBarcode.merged.xml' path='//interface[@name="ICogBarcodeResultDecoded"]/function[@vbname="RawByteArray"]/EVENTS' />
		/// 	<seealso cref="DecodeVerifyResult.RawByteArray"/>
		/// </summary>

		[
			CogDocSummaryAttribute( "The decoded data as a raw array of bytes. No localization is performed." ),
			CogDocReturnsAttribute( "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultDecoded\"]/function[@vbname=\"RawByteArray\"]/parameter[@retval=\"1\"]/CONTENT' />" ),
			CogDocRemarksAttribute( "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultDecoded\"]/function[@vbname=\"RawByteArray\"]/CONTENT' />" ),
			CogDocExceptionAttribute( "Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultDecoded\"]/function[@vbname=\"RawByteArray\"]/ERROR_HRESULTS' />" ),
			CogDocEventAttribute("Txmog", "<include file='CognexBarcode.merged.xml' path='//interface[@name=\"ICogBarcodeResultDecoded\"]/function[@vbname=\"RawByteArray\"]/EVENTS' />"),
		]
		byte[] GetRawByteArray();
		#endregion
	}

	#endregion
}

#pragma warning restore 56504

using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.TwoDSymbol
{
	/// <include file="Cognex2DSymbol.merged.xml" path="//enum[@name=&quot;CogPDF417CurrentRecordConstants&quot;]/CONTENT" />
	[Flags]
	[CogDocSummary("Enumeration of data that can be provided in the Tool's CurrentRecord.")]
	[CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"CogPDF417CurrentRecordConstants\"]/CONTENT' />")]
	public enum CogPDF417CurrentRecordConstants 
	{
		/// <include file="Cognex2DSymbol.merged.xml" path="//enum[@name=&quot;CogPDF417CurrentRecordConstants&quot;]/constant[@name=&quot;cogPDF417CurrentRecordAll&quot;]/CONTENT" />
		[CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"CogPDF417CurrentRecordConstants\"]/constant[@name=\"cogPDF417CurrentRecordAll\"]/CONTENT' />")]
		[CogDocSummary("Include all possible records in the CurrentRecord.")]
		All               = -1,

		/// <include file="Cognex2DSymbol.merged.xml" path="//enum[@name=&quot;CogPDF417CurrentRecordConstants&quot;]/constant[@name=&quot;cogPDF417CurrentRecordNone&quot;]/CONTENT" />
		[CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"CogPDF417CurrentRecordConstants\"]/constant[@name=\"cogPDF417CurrentRecordNone\"]/CONTENT' />")]
		[CogDocSummary("Do not include any records in the CurrentRecord.")]
		None              =  0,

		/// <include file="Cognex2DSymbol.merged.xml" path="//enum[@name=&quot;CogPDF417CurrentRecordConstants&quot;]/constant[@name=&quot;cogPDF417CurrentRecordInputImage&quot;]/CONTENT" />
		[CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"CogPDF417CurrentRecordConstants\"]/constant[@name=\"cogPDF417CurrentRecordInputImage\"]/CONTENT' />")]
		[CogDocSummary("Include the input image in the CurrentRecord.")]
		InputImage        =  (1<<0),

		/// <include file="Cognex2DSymbol.merged.xml" path="//enum[@name=&quot;CogPDF417CurrentRecordConstants&quot;]/constant[@name=&quot;cogPDF417CurrentRecordRegion&quot;]/CONTENT" />
		[CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"CogPDF417CurrentRecordConstants\"]/constant[@name=\"cogPDF417CurrentRecordRegion\"]/CONTENT' />")]
		[CogDocSummary("Include the (interactive) region to be used for decoding in the CurrentRecord.")]
		Region            =  (1<<1)
	}

	/// <include file="Cognex2DSymbol.merged.xml" path="//enum[@name=&quot;CogPDF417LastRunRecordConstants&quot;]/CONTENT" />
	[Flags]
	[CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"CogPDF417LastRunRecordConstants\"]/CONTENT' />")]
	[CogDocSummary("Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.")]
	public enum CogPDF417LastRunRecordConstants 
	{ 
		/// <include file="Cognex2DSymbol.merged.xml" path="//enum[@name=&quot;CogPDF417LastRunRecordConstants&quot;]/constant[@name=&quot;cogPDF417LastRunRecordAll&quot;]/CONTENT" />
		[CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"CogPDF417LastRunRecordConstants\"]/constant[@name=\"cogPDF417LastRunRecordAll\"]/CONTENT' />")]
		All              = -1,

		/// <include file="Cognex2DSymbol.merged.xml" path="//enum[@name=&quot;CogPDF417LastRunRecordConstants&quot;]/constant[@name=&quot;cogPDF417LastRunRecordNone&quot;]/CONTENT" />
		[CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"CogPDF417LastRunRecordConstants\"]/constant[@name=\"cogPDF417LastRunRecordNone\"]/CONTENT' />")]
		None             =  0
	}

	/// <include file="Cognex2DSymbol.merged.xml" path="//enum[@name=&quot;CogPDF417LastRunRecordDiagConstants&quot;]/CONTENT" />
	[Flags]
	[CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"CogPDF417LastRunRecordDiagConstants\"]/CONTENT' />")]
	[CogDocSummary("Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.")]
	public enum CogPDF417LastRunRecordDiagConstants 
	{ 
		/// <include file="Cognex2DSymbol.merged.xml" path="//enum[@name=&quot;CogPDF417LastRunRecordDiagConstants&quot;]/constant[@name=&quot;cogPDF417LastRunRecordDiagAll&quot;]/CONTENT" />
		[CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"CogPDF417LastRunRecordDiagConstants\"]/constant[@name=\"cogPDF417LastRunRecordDiagAll\"]/CONTENT' />")]
		All                     = -1,

		/// <include file="Cognex2DSymbol.merged.xml" path="//enum[@name=&quot;CogPDF417LastRunRecordDiagConstants&quot;]/constant[@name=&quot;cogPDF417LastRunRecordDiagNone&quot;]/CONTENT" />
		[CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"CogPDF417LastRunRecordDiagConstants\"]/constant[@name=\"cogPDF417LastRunRecordDiagNone\"]/CONTENT' />")]
		None                    =  0,

		/// <include file="Cognex2DSymbol.merged.xml" path="//enum[@name=&quot;CogPDF417LastRunRecordDiagConstants&quot;]/constant[@name=&quot;cogPDF417LastRunRecordDiagInputImageByReference&quot;]/CONTENT" />
		[CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"CogPDF417LastRunRecordDiagConstants\"]/constant[@name=\"cogPDF417LastRunRecordDiagInputImageByReference\"]/CONTENT' />")]
		[CogDocSummary("Include a reference to the input image in the LastRunRecord.")]
		InputImageByReference   =  (1<<0),

		/// <include file="Cognex2DSymbol.merged.xml" path="//enum[@name=&quot;CogPDF417LastRunRecordDiagConstants&quot;]/constant[@name=&quot;cogPDF417LastRunRecordDiagInputImageDeepCopy&quot;]/CONTENT" />
		[CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"CogPDF417LastRunRecordDiagConstants\"]/constant[@name=\"cogPDF417LastRunRecordDiagInputImageDeepCopy\"]/CONTENT' />")]
		[CogDocSummary("Include a deep copy of the input image in the LastRunRecord.")]
		InputImageDeepCopy      =  (1<<2),

		/// <include file="Cognex2DSymbol.merged.xml" path="//enum[@name=&quot;CogPDF417LastRunRecordDiagConstants&quot;]/constant[@name=&quot;cogPDF417LastRunRecordDiagRegion&quot;]/CONTENT" />
		[CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"CogPDF417LastRunRecordDiagConstants\"]/constant[@name=\"cogPDF417LastRunRecordDiagRegion\"]/CONTENT' />")]
		[CogDocSummary("Include the region in the LastRunRecord.")]
		Region                  =  (1<<3),

		/// <include file="Cognex2DSymbol.merged.xml" path="//enum[@name=&quot;CogPDF417LastRunRecordDiagConstants&quot;]/constant[@name=&quot;cogPDF417LastRunRecordDiagTransformedRegionImage&quot;]/CONTENT" />
		[CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"CogPDF417LastRunRecordDiagConstants\"]/constant[@name=\"cogPDF417LastRunRecordDiagTransformedRegionImage\"]/CONTENT' />")]
		[CogDocSummary("Generate a record containing the pixels within the region of the InputImage.")]
		TransformedRegionImage  =  (1<<4)
	}
}

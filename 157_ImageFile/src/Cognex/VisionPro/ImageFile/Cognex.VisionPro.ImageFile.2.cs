/*
 * Declares the contracts for format-specific providers that open an image file, expose its records
 * as an indexed read-only collection, and change it with Append and Delete, plus the enumerations
 * those providers and their tools use. Two provider interfaces share one shape: one yields
 * ICogImage elements, the other IPellaRioData. A caller is expected to Open with a mode, read or
 * change records, then Close, with OpenMode reporting which of these states the provider is in.
 * Three flag enumerations select record contents, each pairing None = 0 with All = -1.
 */
namespace Cognex.VisionPro.ImageFile {
    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation.Internal;
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>Interface implemented by all objects that support a specific image file format.</summary>
    [CogDocSummaryAttribute("Interface implemented by all objects that support a specific image file format.")]
    [CogDocRemarksAttribute("<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvider" +
        "\"]/CONTENT\' />")]
    public interface ICogImageFileProvider : System.Collections.ICollection, ICogChangedEvent {
        
        /// <summary>
        /// Redeclares ICollection.Count with the same signature, which hides the base member. A
        /// single public Count property in an implementing class satisfies both declarations, but
        /// an explicit interface implementation would need one for each interface.
        /// </summary>
        int Count {
            get;
        }
        
        /// <summary>
        /// The U1 marshalling attribute makes the getter return its bool as a single byte when it
        /// is called across an interop boundary, rather than as the wider default boolean form. Any
        /// matching native or COM-side definition has to agree on that one-byte size.
        /// </summary>
        bool IsSynchronized {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
            get;
        }
        
        /// <summary>
        /// Redeclares ICollection.SyncRoot, the object callers lock on to serialize access to the
        /// collection. Nothing in this contract enforces that locking, so callers that share a
        /// provider across threads must take the lock themselves.
        /// </summary>
        object SyncRoot {
            get;
        }
        
        /// <summary>
        /// ICollection has no indexer, so this adds positional read access. There is no setter, so
        /// replacing an image in place is not part of the contract, and writes go through Append
        /// and Delete.
        /// </summary>
        ICogImage this[int index] {
            get;
        }
        
        /// <summary>
        /// Same signature as ICollection.CopyTo: array is the destination and index is the position
        /// in that array where the first copied element lands.
        /// </summary>
        void CopyTo(System.Array array, int index);
        
        [CogDocExceptionAttribute("Txmog", "<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"FileName\"]/ERROR_HRESULTS\' />")]
        [CogDocEventAttribute("Txmog", "<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"FileName\"]/EVENTS\' />")]
        [CogDocRemarksAttribute("<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"FileName\"]/CONTENT\' />")]
        [CogDocValueAttribute("<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"FileName\"]/parameter[@retval=\"1\"]/CONTENT\' />")]
        [CogDocSummaryAttribute("Name of last opened file.")]
        string FileName {
            get;
        }
        
        /// <summary>
        /// Read this before calling Append or Delete to learn whether a file is open and in which
        /// mode. Closed is the value to expect after Close or before any Open.
        /// </summary>
        [CogDocExceptionAttribute("Txmog", "<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"OpenMode\"]/ERROR_HRESULTS\' />")]
        [CogDocEventAttribute("Txmog", "<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"OpenMode\"]/EVENTS\' />")]
        [CogDocRemarksAttribute("<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"OpenMode\"]/CONTENT\' />")]
        [CogDocValueAttribute("<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"OpenMode\"]/parameter[@retval=\"1\"]/CONTENT\' />")]
        [CogDocSummaryAttribute("Mode in which the file was opened (or cogImageFile_Closed if no file open).")]
        CogImageFileModeConstants OpenMode {
            get;
        }
        
        /// <summary>
        /// Together with Description, this supplies the text a file dialog needs to build a filter
        /// entry. Splitting the string on ';' yields one file type per entry.
        /// </summary>
        [CogDocExceptionAttribute("Txmog", "<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"FileTypes\"]/ERROR_HRESULTS\' />")]
        [CogDocEventAttribute("Txmog", "<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"FileTypes\"]/EVENTS\' />")]
        [CogDocRemarksAttribute("<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"FileTypes\"]/CONTENT\' />")]
        [CogDocValueAttribute("<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"FileTypes\"]/parameter[@retval=\"1\"]/CONTENT\' />")]
        [CogDocSummaryAttribute("Semicolon separated list of file types that this provider can read or write.")]
        string FileTypes {
            get;
        }
        
        [CogDocExceptionAttribute("Txmog", "<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"Description\"]/ERROR_HRESULTS\' />")]
        [CogDocEventAttribute("Txmog", "<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"Description\"]/EVENTS\' />")]
        [CogDocRemarksAttribute("<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"Description\"]/CONTENT\' />")]
        [CogDocValueAttribute("<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"Description\"]/parameter[@retval=\"1\"]/CONTENT\' />")]
        [CogDocSummaryAttribute("Description of this file type to be used in a Common File Dialog.")]
        string Description {
            get;
        }
        
        /// <summary>
        /// The mode decides whether an existing file is read or updated, or a new file is created,
        /// as set out in CogImageFileModeConstants. Closed is a reported state, not a mode to open
        /// with.
        /// </summary>
        [CogDocExceptionAttribute("Txmog", "<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"Open\"]/ERROR_HRESULTS\' />")]
        [CogDocEventAttribute("Txmog", "<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"Open\"]/EVENTS\' />")]
        [CogDocRemarksAttribute("<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"Open\"]/CONTENT\' />")]
        [CogDocParamAttribute("fileName", "<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"Open\"]/parameter[@name=\"FileName\"]/CONTENT\' />")]
        [CogDocParamAttribute("mode", "<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"Open\"]/parameter[@name=\"Mode\"]/CONTENT\' />")]
        [CogDocReturnsAttribute("<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"Open\"]/parameter[@retval=\"1\"]/CONTENT\' />")]
        [CogDocSummaryAttribute("Open an image file using the given mode.")]
        void Open(string fileName, CogImageFileModeConstants mode);
        
        /// <summary>
        /// Ends the open session, after which OpenMode is expected to report Closed.
        /// </summary>
        [CogDocExceptionAttribute("Txmog", "<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"Close\"]/ERROR_HRESULTS\' />")]
        [CogDocEventAttribute("Txmog", "<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"Close\"]/EVENTS\' />")]
        [CogDocRemarksAttribute("<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"Close\"]/CONTENT\' />")]
        [CogDocReturnsAttribute("<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"Close\"]/parameter[@retval=\"1\"]/CONTENT\' />")]
        [CogDocSummaryAttribute("Close an open image file.")]
        void Close();
        
        /// <summary>
        /// Adds the image after the last one already in the file. If indices start at 0, a file
        /// holding 3 images gives the appended image index 3, and Count rises to 4.
        /// </summary>
        [CogDocExceptionAttribute("Txmog", "<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"Append\"]/ERROR_HRESULTS\' />")]
        [CogDocEventAttribute("Txmog", "<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"Append\"]/EVENTS\' />")]
        [CogDocRemarksAttribute("<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"Append\"]/CONTENT\' />")]
        [CogDocParamAttribute("newImage", "<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"Append\"]/parameter[@name=\"NewImage\"]/CONTENT\' />")]
        [CogDocReturnsAttribute("<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"Append\"]/parameter[@retval=\"1\"]/CONTENT\' />")]
        [CogDocSummaryAttribute("Append image to end of an open file.")]
        void Append(ICogImage newImage);
        
        /// <summary>
        /// Takes an array so that several images can be removed in one call. Passing all the
        /// indices together avoids having to work out how positions shift between separate
        /// single-index calls.
        /// </summary>
        [CogDocExceptionAttribute("Txmog", "<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"Delete\"]/ERROR_HRESULTS\' />")]
        [CogDocEventAttribute("Txmog", "<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"Delete\"]/EVENTS\' />")]
        [CogDocRemarksAttribute("<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"Delete\"]/CONTENT\' />")]
        [CogDocParamAttribute("imageIndices", "<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"Delete\"]/parameter[@name=\"ImageIndices\"]/CONTENT\' />")]
        [CogDocReturnsAttribute("<include file=\'CognexImageFile.merged.xml\' path=\'//interface[@name=\"ICogImageFileProvi" +
            "der\"]/function[@vbname=\"Delete\"]/parameter[@retval=\"1\"]/CONTENT\' />")]
        [CogDocSummaryAttribute("Delete the specified images from the current open file.")]
        void Delete(int[] imageIndices);
    }
    
    /// <summary>
    /// Counterpart of ICogImageFileProvider whose elements are IPellaRioData instead of ICogImage.
    /// Its members mirror that interface one for one, so a change to one contract usually needs the
    /// same change here. Because it derives from the generic ICollection, implementers must also
    /// supply Add, Remove, Clear, Contains and IsReadOnly alongside Append and Delete.
    /// </summary>
    public interface IPellaRioDataFileProvider : System.Collections.Generic.ICollection<IPellaRioData>, ICogChangedEvent {
        
        /// <summary>
        /// ICollection&lt;T&gt; also declares Count, so this redeclaration hides that member in the
        /// same way as in ICogImageFileProvider. ICollection&lt;T&gt; supplies CopyTo with a typed
        /// IPellaRioData array, which is why no untyped CopyTo appears here.
        /// </summary>
        int Count {
            get;
        }
        
        /// <summary>
        /// ICollection&lt;T&gt; has no IsSynchronized or SyncRoot, so unlike the image provider
        /// these two are new members rather than redeclarations. They keep the one-byte bool
        /// marshalling so that both providers present the same shape.
        /// </summary>
        bool IsSynchronized {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
            get;
        }
        
        object SyncRoot {
            get;
        }
        
        /// <summary>
        /// ICollection&lt;T&gt; offers no positional access, so this read-only indexer is the only
        /// way to fetch a record by position.
        /// </summary>
        IPellaRioData this[int index] {
            get;
        }
        
        string FileName {
            get;
        }
        
        CogImageFileModeConstants OpenMode {
            get;
        }
        
        string FileTypes {
            get;
        }
        
        string Description {
            get;
        }
        
        /// <summary>
        /// Shares CogImageFileModeConstants with the image provider, so mode handling stays
        /// identical across the two element types.
        /// </summary>
        void Open(string fileName, CogImageFileModeConstants mode);
        
        void Close();
        
        /// <summary>
        /// Declared alongside ICollection&lt;T&gt;.Add, so an implementer has two entry points for
        /// adding records and decides how they relate.
        /// </summary>
        void Append(IPellaRioData newImage);
        
        /// <summary>
        /// Sits beside ICollection&lt;T&gt;.Remove and Clear: this removes by position, while those
        /// remove by element or empty the whole collection.
        /// </summary>
        void Delete(int[] imageIndices);
    }
    
    /// <summary>
    /// As a Flags enum, values can be combined with bitwise OR and tested with AND. The All value
    /// of -1 has every bit set in two's complement, so for example (All &amp; InputImage) != 0 is
    /// true, and All also covers any bit added later.
    /// </summary>
    [CogDocSummaryAttribute("Enumeration of data that can be provided in the Tool\'s CurrentRecord.")]
    [CogDocRemarksAttribute("<include file=\'CognexImageFile.merged.xml\' path=\'//enum[@name=\"CogImageFileCurr" +
        "entRecordConstants\"]/CONTENT\' />")]
    [System.FlagsAttribute()]
    public enum CogImageFileCurrentRecordConstants {
        
        /// <summary>
        /// Zero sets no bits, so a test such as (value &amp; None) != 0 is never true; compare with
        /// None using equality instead.
        /// </summary>
        [CogDocRemarksAttribute("<include file=\'CognexImageFile.merged.xml\' path=\'//enum[@name=\"CogImageFileCurr" +
            "entRecordConstants\"]/constant[@name=\"cogImageFileCurrentRecordNone\"]/CONTENT\' />")]
        None = 0,
        
        /// <summary>
        /// A single bit. Further record options must take unused powers of two so that they combine
        /// with this one without overlapping.
        /// </summary>
        [CogDocRemarksAttribute("<include file=\'CognexImageFile.merged.xml\' path=\'//enum[@name=\"CogImageFileCurr" +
            "entRecordConstants\"]/constant[@name=\"cogImageFileCurrentRecordInputImage\"]/CONTENT" +
            "\' />")]
        InputImage = 1,
        
        /// <summary>
        /// All bits set. Code that lists the individual flags inside All would also see bits that
        /// have no named member.
        /// </summary>
        [CogDocRemarksAttribute("<include file=\'CognexImageFile.merged.xml\' path=\'//enum[@name=\"CogImageFileCurr" +
            "entRecordConstants\"]/constant[@name=\"cogImageFileCurrentRecordAll\"]/CONTENT\' />")]
        All = -1,
    }
    
    /// <summary>
    /// Follows the same None, single-bit, All pattern as the current-record enumeration, so it
    /// combines and is tested the same way.
    /// </summary>
    [CogDocSummaryAttribute("Enumeration of Non-Diagnostic data that can be provided in the Tool\'s LastRunRecord" +
        ".")]
    [CogDocRemarksAttribute("<include file=\'CognexImageFile.merged.xml\' path=\'//enum[@name=\"CogImageFileLastR" +
        "unRecordConstants\"]/CONTENT\' />")]
    [System.FlagsAttribute()]
    public enum CogImageFileLastRunRecordConstants {
        
        [CogDocRemarksAttribute("<include file=\'CognexImageFile.merged.xml\' path=\'//enum[@name=\"CogImageFileLastR" +
            "unRecordConstants\"]/constant[@name=\"cogImageFileLastRunRecordNone\"]/CONTENT\' />")]
        None = 0,
        
        /// <summary>
        /// A single bit, so OutputImage | InputImage-style combinations stay distinct if more
        /// options are added at other powers of two.
        /// </summary>
        [CogDocRemarksAttribute("<include file=\'CognexImageFile.merged.xml\' path=\'//enum[@name=\"CogImageFileLastR" +
            "unRecordConstants\"]/constant[@name=\"cogImageFileLastRunRecordOutputImage\"]/CONTENT" +
            "\' />")]
        OutputImage = 1,
        
        /// <summary>
        /// As with the other All values, -1 sets every bit, so masking with OutputImage gives a
        /// nonzero result.
        /// </summary>
        [CogDocRemarksAttribute("<include file=\'CognexImageFile.merged.xml\' path=\'//enum[@name=\"CogImageFileLastR" +
            "unRecordConstants\"]/constant[@name=\"cogImageFileLastRunRecordAll\"]/CONTENT\' />")]
        All = -1,
    }
    
    /// <summary>
    /// Only None and All are named, so in practice diagnostic output is either off or fully on. Any
    /// other nonzero value still counts as including the bits it sets.
    /// </summary>
    [CogDocSummaryAttribute("Enumeration of Diagnostic data that can be returned by the Tool\'s CreateLastRunReco" +
        "rd function.")]
    [CogDocRemarksAttribute("<include file=\'CognexImageFile.merged.xml\' path=\'//enum[@name=\"CogImageFileLastR" +
        "unRecordDiagConstants\"]/CONTENT\' />")]
    [System.FlagsAttribute()]
    public enum CogImageFileLastRunRecordDiagConstants {
        
        /// <summary>
        /// Zero selects no diagnostic data.
        /// </summary>
        [CogDocRemarksAttribute("<include file=\'CognexImageFile.merged.xml\' path=\'//enum[@name=\"CogImageFileLastR" +
            "unRecordDiagConstants\"]/constant[@name=\"cogImageFileLastRunRecordDiagNone\"]/CONTENT" +
            "\' />")]
        None = 0,
        
        /// <summary>
        /// Every bit set, so any diagnostic flag added later is already included.
        /// </summary>
        [CogDocRemarksAttribute("<include file=\'CognexImageFile.merged.xml\' path=\'//enum[@name=\"CogImageFileLastR" +
            "unRecordDiagConstants\"]/constant[@name=\"cogImageFileLastRunRecordDiagAll\"]/CONTENT" +
            "\' />")]
        All = -1,
    }
    
    /// <summary>
    /// A plain enum rather than a set of flags, so exactly one mode applies at a time and values
    /// must not be combined with OR.
    /// </summary>
    [CogDocSummaryAttribute("Enumeration of file open modes.")]
    [CogDocRemarksAttribute("<include file=\'CognexImageFile.merged.xml\' path=\'//enum[@name=\"CogImageFileMode" +
        "Constants\"]/CONTENT\' />")]
    public enum CogImageFileModeConstants {
        
        /// <summary>
        /// Values start at 1, so default(CogImageFileModeConstants) is 0, which matches no named
        /// member. A freshly zeroed field therefore does not read as Closed, and code that relies
        /// on Closed has to set it explicitly.
        /// </summary>
        [CogDocSummaryAttribute("Mode returned when no file is open - no valid to open in this mode.")]
        [CogDocRemarksAttribute("<include file=\'CognexImageFile.merged.xml\' path=\'//enum[@name=\"CogImageFileMode" +
            "Constants\"]/constant[@name=\"cogImageFileModeClosed\"]/CONTENT\' />")]
        Closed = 1,
        
        /// <summary>
        /// Reading only, so Append and Delete have no writable file behind them in this mode.
        /// </summary>
        [CogDocSummaryAttribute("Mode for opening an existing file for reading.")]
        [CogDocRemarksAttribute("<include file=\'CognexImageFile.merged.xml\' path=\'//enum[@name=\"CogImageFileMode" +
            "Constants\"]/constant[@name=\"cogImageFileModeRead\"]/CONTENT\' />")]
        Read = 2,
        
        /// <summary>
        /// Creates the file rather than opening an existing one. Unlike Update, it begins with no
        /// images already present.
        /// </summary>
        [CogDocSummaryAttribute("Mode for creating a new file for reading and writing.")]
        [CogDocRemarksAttribute("<include file=\'CognexImageFile.merged.xml\' path=\'//enum[@name=\"CogImageFileMode" +
            "Constants\"]/constant[@name=\"cogImageFileModeWrite\"]/CONTENT\' />")]
        Write = 3,
        
        /// <summary>
        /// Opens an existing file for both reading and writing, so its existing images remain
        /// readable through the indexer while Append and Delete change it.
        /// </summary>
        [CogDocSummaryAttribute("Mode for opening an existing file for reading and writing.")]
        [CogDocRemarksAttribute("<include file=\'CognexImageFile.merged.xml\' path=\'//enum[@name=\"CogImageFileMode" +
            "Constants\"]/constant[@name=\"cogImageFileModeUpdate\"]/CONTENT\' />")]
        Update = 4,
    }
}

/*
 * Keeps a lock-guarded list of link entries built from vision tool links and uses it to move data
 * into and out of a tool run. ValidatePrepare rebuilds the list from a link list, and creates a
 * data binding and proxy object for input-image and output-result links only when the named path
 * resolves to members. SetupInputImage then gives the input image to each input proxy. After the
 * run, CollectResults walks the entries and wraps each output value in records: these go into the
 * real-time record and into a user record that is created when first needed. RemoveAll disposes
 * each binding before dropping its entry.
 */
using System;
using System.Reflection;
using System.Collections;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.QuickBuild.Implementation;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
	public class CogVTLinkInternals
	{
		/// <summary>
		/// Creates the entry and appends it under the lock, so the returned entry is already in the
		/// list. Duplicate links are not checked and each call adds a new entry.
		/// </summary>
		public CogVTLinkInternal Add(CogVTLink link, CogDataBinding binding, CogProxyObject proxyObject)
		{
			lock(_linksLock)
			{
				CogVTLinkInternal vtLinkInternal = new CogVTLinkInternal(link, binding, proxyObject);
				_linkInternals.Add(vtLinkInternal);
				return vtLinkInternal;
			}
		}

		public int Count
		{
			get
			{
				return _linkInternals.Count;
			}
		}

		public CogVTLinkInternal LinkInternal(int index)
		{
			return (CogVTLinkInternal) _linkInternals[index];
		}

		/// <summary>
		/// Walks from the end so that removing an entry does not shift the indices still to visit.
		/// Entries added with a null binding are dropped without any disposal.
		/// </summary>
		public void RemoveAll()
		{
			lock(_linksLock)
			{
				for (int index = _linkInternals.Count - 1; index >= 0; --index)
				{
					CogVTLinkInternal linkInternal = (CogVTLinkInternal) _linkInternals[index];
					if (linkInternal.Binding != null)
					{
						linkInternal.Binding.Dispose();
					}
					_linkInternals.Remove(linkInternal);
				}
			}
		}

		/// <summary>
		/// Clears all entries first, so only entries from the latest link list remain. A link whose
		/// path resolves to no members, or whose lookup throws, is left out without any error.
		/// ToolsTogether needs both paths to resolve, and its binding joins the two tools directly
		/// with no proxy. The last-run-record and processed-image types always get an entry with a
		/// null binding and proxy, because CollectResults reads their values straight from the tool
		/// or the source job.
		/// </summary>
		public void ValidatePrepare(ArrayList vtLinks)
		{
			RemoveAll();

			int linksCount = vtLinks.Count;
			for (int j=0; j<linksCount; j++)
			{
				CogVTLink link = (CogVTLink) vtLinks[j];
				CogLinkTypeConstants type = link.Type;
				switch (type)
				{
				case CogLinkTypeConstants.InputImage:
					try
					{
						MemberInfo[] mis = CogToolTerminals.ConvertPathToMemberInfos(link.DestinationTool, link.DestinationTool.GetType(), link.DestinationPath);
						if (mis.Length > 0)
						{
							CogProxyObject proxyObject = new CogProxyObject();
							// Binding arguments run target first, then source, as in the two
							// bindings below: here the proxy's Input feeds the tool's destination
							// path.
							CogDataBinding binding = new CogDataBinding(link.DestinationTool, link.DestinationPath, proxyObject, "Input");
							Add(link, binding, proxyObject);
						}
					}
					catch (System.Exception)
					{
					}
					break;
				case CogLinkTypeConstants.OutputResult:
					try
					{
						MemberInfo[] mis = CogToolTerminals.ConvertPathToMemberInfos(link.SourceTool, link.SourceTool.GetType(), link.SourcePath);
						if (mis.Length > 0)
						{
							CogProxyObject proxyObject = new CogProxyObject();
							// Here the tool's source path feeds the proxy's Output, which
							// CollectResults reads after the run.
							CogDataBinding binding = new CogDataBinding(proxyObject, "Output", link.SourceTool, link.SourcePath);
							Add(link, binding, proxyObject);
						}
					}
					catch (System.Exception)
					{
					}
					break;
				case CogLinkTypeConstants.OutputLastRunRecords:
					Add(link, null, null);
					break;
				case CogLinkTypeConstants.OutputLastRunRecordsFromJob:
					Add(link, null, null);
					break;
				case CogLinkTypeConstants.OutputProcessedImage:
					Add(link, null, null);
					break;
				case CogLinkTypeConstants.OutputProcessedImageFromJob:
					Add(link, null, null);
					break;
				case CogLinkTypeConstants.ToolsTogether:
					bool sourceOk = false;
					try
					{
						MemberInfo[] mis = CogToolTerminals.ConvertPathToMemberInfos(link.SourceTool, link.SourceTool.GetType(), link.SourcePath);
						if (mis.Length > 0)
						{
							sourceOk = true;
						}
					}
					catch (System.Exception)
					{
						sourceOk = false;
					}

					bool destinationOk = false;
					try
					{
						MemberInfo[] mis = CogToolTerminals.ConvertPathToMemberInfos(link.DestinationTool, link.DestinationTool.GetType(), link.DestinationPath);
						if (mis.Length > 0)
						{
							destinationOk = true;
						}
					}
					catch (System.Exception)
					{
						destinationOk = false;
					}

					if (sourceOk && destinationOk)
					{
						CogDataBinding binding = new CogDataBinding(link.DestinationTool, link.DestinationPath, link.SourceTool, link.SourcePath);
						CogProxyObject proxyObject = null;
						Add(link, binding, proxyObject);
					}
					break;
				}
			}
		}

		/// <summary>
		/// userRecord stays null unless some entry targets the User queue. CreateResultRecords
		/// creates it on first need, and every later entry appends to that same record. Input-image
		/// and ToolsTogether entries add no records here.
		/// </summary>
		public void CollectResults(ICogRecord realTimeRecord, ICogTool tool, ICogImage inputImage, out ICogRecord userRecord)
		{
			userRecord = null;

			lock (_linksLock)
			{
				for (int index = 0; index < _linkInternals.Count; ++index)
				{
					CogVTLinkInternal linkInternal = (CogVTLinkInternal) _linkInternals[index];
					CogLinkTypeConstants type = linkInternal.Link.Type;
					switch (type)
					{
					case CogLinkTypeConstants.InputImage: // An individual input binding which transfers data to the connected tool
						continue;
					case CogLinkTypeConstants.ToolsTogether: // A binding between tools
						continue;
					case CogLinkTypeConstants.OutputResult:
						object result = linkInternal.ProxyObject.Output;
						// When the binding's last update failed, the record is still written, but
						// with a null value.
						if (linkInternal.Binding.UpdateException != null)
						{
							result = null;
						}
						userRecord = CreateResultRecords(linkInternal, realTimeRecord, result, userRecord, false);
						continue;
					case CogLinkTypeConstants.OutputLastRunRecords:
						// Passes true so that the last-run record is also nested as a subrecord of
						// the link's record.
						ICogRecord lrr = tool.CreateLastRunRecord();
						userRecord = CreateResultRecords(linkInternal, realTimeRecord, lrr, userRecord, true);
						continue;
					case CogLinkTypeConstants.OutputProcessedImage:
						userRecord = CreateResultRecords(linkInternal, realTimeRecord, inputImage, userRecord, false);
						continue;
					case CogLinkTypeConstants.OutputLastRunRecordsFromJob:
						ICogRecord lrr2 = linkInternal.Link.SourceJob.VisionTool.CreateLastRunRecord();
						userRecord = CreateResultRecords(linkInternal, realTimeRecord, lrr2, userRecord, true);
						continue;
					case CogLinkTypeConstants.OutputProcessedImageFromJob:
						ICogImage processedImage = linkInternal.Link.SourceJob.LastProcessedImage;
						userRecord = CreateResultRecords(linkInternal, realTimeRecord, processedImage, userRecord, false);
						continue;
					}
				}
			}
		}

		/// <summary>
		/// For each queue flag set in DestinationQueue, builds a record named after the link that
		/// holds the value, typed by the value's runtime type or null for a null value. For
		/// example, RealTime|User (3) adds one record to realTimeRecord and another to userRecord,
		/// while NotApplicable (0) adds none and returns userRecord unchanged.
		/// </summary>
		internal ICogRecord CreateResultRecords(CogVTLinkInternal iClass, ICogRecord realTimeRecord, object value, ICogRecord userRecord, bool alsoStoreInSubrecord)
		{
			Type type = null;
			if (value != null)
			{
				type = value.GetType();
			}

			if ((iClass.Link.DestinationQueue & CogDestinationQueueConstants.RealTime) != 0)
			{
				CogRecord rtRecord = new CogRecord(iClass.Link.LinkName, type, CogRecordUsageConstants.Input | CogRecordUsageConstants.Result, false, value, iClass.Link.LinkName);
				if (alsoStoreInSubrecord)
				{
					ICogRecord rval = value as ICogRecord;
					if (rval != null)
					{
						rtRecord.SubRecords.Add(rval);
					}
				}
				realTimeRecord.SubRecords.Add(rtRecord);
			}

			if ((iClass.Link.DestinationQueue & CogDestinationQueueConstants.User) != 0)
			{
				if (userRecord == null)
				{
					userRecord = new CogRecord("UserResult", null, CogRecordUsageConstants.Diagnostic, false, null, "UserResult");
				}

				CogRecord rtRecord = new CogRecord(iClass.Link.LinkName, type, CogRecordUsageConstants.Input | CogRecordUsageConstants.Result, false, value, iClass.Link.LinkName);
				if (alsoStoreInSubrecord)
				{
					ICogRecord rval = value as ICogRecord;
					if (rval != null)
					{
						rtRecord.SubRecords.Add(rval);
					}
				}
				userRecord.SubRecords.Add(rtRecord);
			}

			return userRecord;
		}

		/// <summary>
		/// Assigns the same image to every input proxy, and the bindings made in ValidatePrepare
		/// carry it on to each tool's destination path.
		/// </summary>
		public void SetupInputImage(object visionTool, ICogImage inputImage)
		{
			for (int index = _linkInternals.Count-1; index >= 0; --index)
			{
				CogVTLinkInternal linkInternal = (CogVTLinkInternal) _linkInternals[index];
				if (linkInternal.Link.Type == CogLinkTypeConstants.InputImage)
				{
					linkInternal.ProxyObject.Input = inputImage;
				}
			}
		}

		public CogVTLinkInternal InternalClass(int index)
		{
			CogVTLinkInternal vtLinkInternal = (CogVTLinkInternal) _linkInternals[index];
			return vtLinkInternal;
		}

		private System.Collections.ArrayList _linkInternals = new System.Collections.ArrayList();
		/// <summary>
		/// Held by Add, RemoveAll and CollectResults while they change or walk the list.
		/// </summary>
		private readonly Object _linksLock = new Object();
	}
}

/*
 * Collects static helpers for InSightToolBlock. Each one takes plain object arguments, casts them
 * to a single concrete type and makes exactly one member access or call. Callers can therefore
 * work with cameras, pins, cells, tags, the component register, hashtables, tasks, trace channels
 * and encryption providers without naming those types. Because the casts are direct, a wrong
 * argument type throws InvalidCastException, and a null argument usually fails with
 * NullReferenceException at the member access. PinLinkFilter holds a pin and its owning block and
 * tests sequence links against them. DelegateCache keeps one shared instance whose methods are
 * small projections and predicates over graphic info and named binary data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Cognex.Telvaren.Diagnostics;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.InSight.Services;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Remote;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.Controls.DataProviders;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Task = System.Threading.Tasks.Task;
namespace Cognex.Designer.InSight;

public partial class InSightToolBlock : ConfigurableBlock, IGetDevice, IRecipeContent, IApplicationComponent, INotifyProjectComponent, IProjectComponent, IProtectable, IEncryptable, ISharedResourceComponent
{
    /// <summary>
    /// NoInlining keeps every helper here as its own call frame, so the JIT does not merge it into
    /// callers and it stays visible on stack traces.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetGraphicName(object graphic)
    {
        // Casting a non-EditGraphicInfo argument throws InvalidCastException, and a null graphic
        // throws NullReferenceException when Name is read.
        return ((WebHMI.Controls.DataProviders.EditGraphicInfo)graphic).Name;
    }

    /// <summary>
    /// source and target are cast to string, so a null passes through to ConnectTo as a null
    /// string, while any non-string value throws at the cast.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ConnectGraphic(object graphic, object source, object target)
    {
        ((WebHMI.Controls.DataProviders.EditGraphicInfo)graphic).ConnectTo((string)source, (string)target);
    }

    /// <summary>
    /// Blocks the calling thread until the task ends, and a faulted or canceled task makes Wait
    /// throw AggregateException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void WaitForTask(object task)
    {
        ((Task)task).Wait();
    }

    /// <summary>
    /// Removal matches by delegate equality, so the handler must equal the one attached through
    /// AddStateChangedHandler or the camera keeps calling the old one.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void RemoveStateChangedHandler(object camera, object handler)
    {
        ((SolmetorInSight)camera).StateChanged -= (SolmetorStateChangedEventHandler)handler;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void DisconnectCamera(object camera)
    {
        ((SolmetorInSight)camera).Disconnect();
    }

    /// <summary>
    /// The handler must be a plain EventHandler, and a delegate of any other type fails the cast
    /// before subscribing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddResultsChangedHandler(object camera, object handler)
    {
        ((SolmetorInSight)camera).ResultsChanged += (EventHandler)handler;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddStateChangedHandler(object camera, object handler)
    {
        ((SolmetorInSight)camera).StateChanged += (SolmetorStateChangedEventHandler)handler;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void CompleteBlockLoading(object block)
    {
        ((InSightToolBlock)block).CompleteLoading();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetParentComponent(object component)
    {
        return ((IProjectComponent)component).Parent;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static NotifyCollectionChangedAction GetChangeAction(object args)
    {
        // The action tells callers whether NewItems holds anything: it is filled for Add, Replace
        // and Move.
        return ((NotifyCollectionChangedEventArgs)args).Action;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetNewItems(object args)
    {
        // For Remove and Reset changes NewItems is null, so GetCollectionCount and GetListItem
        // must not be called on it without a null check.
        return ((NotifyCollectionChangedEventArgs)args).NewItems;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetCollectionCount(object collection)
    {
        // Together with GetListItem this lets callers walk a NewItems list by index from 0 to
        // Count minus 1.
        return ((ICollection)collection).Count;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetListItem(object list, int index)
    {
        // The index must lie between 0 and Count minus 1, and outside that range the list's
        // indexer decides what is thrown.
        return ((IList)list)[index];
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetLinkSource2(object link)
    {
        return ((SequenceLink)link).Source;
    }

    /// <summary>
    /// Both message and exception are cast, so a non-string message or a non-Exception object
    /// throws before anything is logged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void LogBlockException(object logger, LogLevel level, object message, object exception)
    {
        ((ILogger)logger).LogException(level, (string)message, (Exception)exception);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void InvokeRegisterComplete(object component)
    {
        ((InSightToolBlock)component).OnRegisterComplete();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsSpreadsheetRunning(object device)
    {
        return ((ISpreadsheetExecutionDevice)device).IsRunning;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void CreateNewResult(object camera, bool first, bool second)
    {
        ((SolmetorInSight)camera).MakeNewResult(first, second);
    }

    /// <summary>
    /// The camera index is passed as an int, and the three text values are cast to string in the
    /// order given.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void StoreEncryptedSheetData(object service, int cameraIndex, object first, object second, object third)
    {
        ((ISheetDataService)service).SetEncryptedSheetData(cameraIndex, (string)first, (string)second, (string)third);
    }

    /// <summary>
    /// The flag is forwarded unchanged as the third argument of LoadArchiveAndRunSheet, after the
    /// two strings.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void LoadArchiveAndRun(object sheet, object first, object second, bool flag)
    {
        ((SolmetorCogSocketSheet)sheet).LoadArchiveAndRunSheet((string)first, (string)second, flag);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static AsyncVoidMethodBuilder CreateAsyncVoidBuilder()
    {
        // Create records the current SynchronizationContext and reports an operation start to it,
        // so exceptions from the async void body are posted to that context.
        return AsyncVoidMethodBuilder.Create();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetRunSheetText()
    {
        // The text comes from the strongly typed project resources and is returned as object, so
        // callers cast it back to string.
        return Properties.Resources.RunSheet;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetAutoTuneModelCache(object sheet)
    {
        return ((SolmetorCogSocketSheet)sheet).AutoTuneModelDataCache;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetSheetId2(object sheetInfo)
    {
        // Despite the helper's name, the value returned is the sheet info's SheetIndex.
        return ((Cognex.InSight.Internal.SolmetorSheetInfo)sheetInfo).SheetIndex;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void RenamePin(object pins, object oldName, object newName)
    {
        ((PinCollection)pins).Rename((string)oldName, (string)newName);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsResultSetEmpty(object results)
    {
        return ((SolmetorResultSet)results).IsEmpty;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsCellInput(object cell)
    {
        return ((SolmetorCell)cell).Input;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static Type GetCellPinDataType(object cell)
    {
        // PinDataType is called in static form on the cast cell, so a null cell reaches the
        // extension method instead of failing at the call site.
        return CellExtensions.PinDataType((SolmetorCell)cell);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsCellOutput(object cell)
    {
        return ((SolmetorCell)cell).Output;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetPinCount(object pins)
    {
        // GetPinCount and ToPinArray expect a List<Pin>, not a PinCollection, and passing the
        // wrong one fails the cast.
        return ((List<Pin>)pins).Count;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ToPinArray(object pins)
    {
        // ToArray copies the list into a new array, so later changes to the list do not reach it;
        // for example, three pins give an array of length 3.
        return ((List<Pin>)pins).ToArray();
    }

    /// <summary>
    /// items must be a Pin[] exactly, which is why a List&lt;Pin&gt; is turned into an array with
    /// ToPinArray before AddRange.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddPins(object pins, object items)
    {
        ((PinCollection)pins).AddRange((Pin[])items);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCellIsTag(object cell, bool value)
    {
        ((NamedCell)cell).IsTag = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void RemovePinByName(object pins, object name)
    {
        ((PinCollection)pins).Remove((string)name);
    }

    /// <summary>
    /// Index is set on the pin object itself, so every collection holding that pin sees the new
    /// value.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetPinIndex(object pin, int index)
    {
        ((Pin)pin).Index = index;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsCellNullOrEmpty(object cell)
    {
        // Casting null to SolmetorCell succeeds, so a null cell reaches IsNullOrEmpty rather than
        // throwing here.
        return SolmetorCell.IsNullOrEmpty((SolmetorCell)cell);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetNameCount(object names)
    {
        return ((List<string>)names).Count;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ToNameArray(object names)
    {
        // RemovePinNames needs a string[], so a List<string> of names goes through this copy
        // first.
        return ((List<string>)names).ToArray();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void RemovePinNames(object pins, object names)
    {
        ((PinCollection)pins).RemoveRange((string[])names);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object CreateNamedPin(object cell)
    {
        return ((NamedCell)cell).ConstructPin();
    }

    /// <summary>
    /// Clear empties the whole table, so every key stored with AddToTable is gone afterwards.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ClearTable(object table)
    {
        ((Hashtable)table).Clear();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void RegisterAppComponent(object register, object component, object name, object parent)
    {
        ((IRegister)register).RegisterComponent((IApplicationComponent)component, (string)name, (IApplicationComponent)parent);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetHostTags()
    {
        return Host.Tags;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddTag(object tagManager, object tag, TagCreationOption option)
    {
        ((ITagManager)tagManager).AddTag((ITag)tag, option);
    }

    /// <summary>
    /// Hashtable.Add throws ArgumentException when the key is already present and
    /// ArgumentNullException when the key is null, so an existing entry has to be removed first.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddToTable(object table, object key, object value)
    {
        ((Hashtable)table).Add(key, value);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetFromTable(object table, object key)
    {
        // A missing key returns null rather than throwing, so a null result cannot tell an absent
        // key from a stored null value.
        return ((Hashtable)table)[key];
    }

    /// <summary>
    /// Removing a key that is not present does nothing, but a null key throws
    /// ArgumentNullException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void RemoveFromTable(object table, object key)
    {
        ((Hashtable)table).Remove(key);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetComponentHandle2(object component)
    {
        return ((ApplicationComponent)component).Handle;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetHandlePointer(object handle)
    {
        // Together with GetComponentHandle2 this gives a component's handle as an int, read
        // through the handle's Ptr.
        return ((Handle)handle).Ptr;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetHostRegister()
    {
        return Host.Register;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void RemoveAppComponent(object register, object component)
    {
        ((IRegister)register).RemoveComponent((IApplicationComponent)component);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void LogError(object logger, object message)
    {
        ((ILogger)logger).Error((string)message);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void InitializeSheet(object camera)
    {
        ((SolmetorInSight)camera).InitSheet();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object FormatMessage(object format, object first, object second)
    {
        // The format may only refer to {0} and {1}, or string.Format throws FormatException; for
        // example, "{0} failed: {1}" with "Cam1" and "timeout" gives "Cam1 failed: timeout".
        return string.Format((string)format, first, second);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsTraceEnabled(object channel)
    {
        // Only the channel's Enabled flag is read, with no call to TraceFunction.
        return ((TelvarenTraceChannel)channel).Enabled;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object TraceFunctionCall(object channel, object functionName)
    {
        // The function name is cast to string, and the trace channel's return value is passed back
        // as object.
        return ((TelvarenTraceChannel)channel).TraceFunction((string)functionName);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void RemoveShutdownHandler(object application, object handler)
    {
        ((IHostApplication)application).ApplicationShuttingDown -= (EventHandler)handler;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void RemoveCollectionChangedHandler(object container, object handler)
    {
        ((ProjectComponentContainer)container).CollectionChanged -= (NotifyCollectionChangedEventHandler)handler;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool WaitForTaskWithTimeout(object task, int timeout)
    {
        // Returns false if the task has not finished within timeout milliseconds, for example
        // false after 5000 ms on a stuck task. A timeout of -1 waits without limit, and other
        // negative values throw ArgumentOutOfRangeException.
        return ((Task)task).Wait(timeout);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object CombineDelegates(object first, object second)
    {
        // If one argument is null the other is returned, two nulls give null, and delegates of
        // different types throw ArgumentException.
        return Delegate.Combine((Delegate)first, (Delegate)second);
    }

    /// <summary>
    /// Invoke on a null handler throws NullReferenceException, so callers must check for
    /// subscribers first.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void RaiseProtectionChanged(object handler, object sender, object args)
    {
        ((ProtectionChangedEventHandler)handler).Invoke(sender, (ProtectionChangedEventArgs)args);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool ValidateDecryptedData(object provider, object first, object second)
    {
        // Both values are cast to string before IsDecryptedDataValid is called, and a non-string
        // throws at the cast.
        return ((EncryptionProvider)provider).IsDecryptedDataValid((string)first, (string)second);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object DecryptSignedData(object provider, object first, object second)
    {
        return ((EncryptionProvider)provider).DecryptSigned((string)first, (string)second);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static SolmetorInSightState GetSolmetorState(object camera)
    {
        return ((SolmetorInSight)camera).State;
    }

    /// <summary>
    /// pin and Owner must both be set before MatchesLink is used; MatchesLink does not check either
    /// field for null.
    /// </summary>
    private sealed class PinLinkFilter
    {
        public Pin pin;

        public InSightToolBlock Owner;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool MatchesLink(SequenceLink link)
        {
            // A link matches only when its destination is this same Owner instance and its
            // DestinationPath equals the pin's name; for example, path "Exposure" matches a pin
            // named "Exposure" but not "exposure". A null destination fails the type pattern and
            // gives false.
            return GetLinkDestination(link) is InSightToolBlock block && ReferenceEquals(block, Owner) && AreStringsEqual(GetLinkDestinationPath(link), GetPinName(pin));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLinkDestination(object c)
        {
            return ((SequenceLink)c).Destination;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLinkDestinationPath(object c)
        {
            return ((SequenceLink)c).DestinationPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPinName(object c)
        {
            return ((Pin)c).Name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreStringsEqual(object c, object o)
        {
            // The == operator on strings compares values ordinally and case-sensitively, and two
            // nulls compare equal.
            return (string)c == (string)o;
        }
    }

    [Serializable]
    private sealed partial class DelegateCache
    {
        /// <summary>
        /// Assigned once by the static constructor, so every caller shares the same instance.
        /// </summary>
        public static readonly DelegateCache Instance;

        /// <summary>
        /// The static Func fields have no initializers, so each one stays null until something
        /// assigns it.
        /// </summary>
        public static Func<CjsButtonProxy, IEnumerable<WebHMI.Controls.DataProviders.EditGraphicInfo>> ClickCommandGraphics;

        public static Func<WebHMI.Controls.DataProviders.EditGraphicInfo, bool> IsGraphicConnected2;

        public static Func<WebHMI.Controls.DataProviders.EditGraphicInfo, string> GraphicName;

        public static Func<WebHMI.Controls.DataProviders.EditGraphicInfo, string> GraphicDisplayName;

        public static Func<WebHMI.Controls.DataProviders.EditGraphicInfo, WebHMI.Controls.DataProviders.EditGraphicInfo, (WebHMI.Controls.DataProviders.EditGraphicInfo, WebHMI.Controls.DataProviders.EditGraphicInfo)> GraphicPairCreator;

        public static Func<WebHMI.Controls.DataProviders.EditGraphicInfo, bool> IsGraphicSelectable;

        public static Func<WebHMI.Controls.DataProviders.EditGraphicInfo, WebHMI.Controls.DataProviders.EditGraphicInfo, (WebHMI.Controls.DataProviders.EditGraphicInfo, WebHMI.Controls.DataProviders.EditGraphicInfo)>
            GraphicPairCopier;

        public static Func<WebHMI.Controls.DataProviders.EditGraphicInfo, string> GraphicNameOfFirst;

        public static Func<WebHMI.Controls.DataProviders.EditGraphicInfo, string> GraphicNameOfSecond;

        public static Func<WebHMI.Controls.DataProviders.EditGraphicInfo, WebHMI.Controls.DataProviders.EditGraphicInfo, WebHMI.Controls.DataProviders.EditGraphicInfo> SelectSecondGraphic;

        public static Func<NamedBinaryData, string> BinaryDataName;

        public static Func<NamedBinaryData, byte[]> BinaryDataBytes;

        public static Func<KeyValuePair<string, byte[]>, NamedBinaryData> BinaryDataFromPair;

        public static Func<KeyValuePair<string, byte[]>, NamedBinaryData> BinaryDataFromPairCopy;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static DelegateCache()
        {
            Instance = new DelegateCache();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal IEnumerable<WebHMI.Controls.DataProviders.EditGraphicInfo> GetButtonGraphics(CjsButtonProxy button)
        {
            // OfType skips null values and any value that is not an WebHMI.Controls.DataProviders.EditGraphicInfo. The result is
            // lazy, so ParameterValues is read again on every enumeration.
            return Enumerable.OfType<WebHMI.Controls.DataProviders.EditGraphicInfo>(((IDictionary<string, object>)button.ClickCommand.ParameterValues).Values);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool IsUnconnected(WebHMI.Controls.DataProviders.EditGraphicInfo info)
        {
            // True for a graphic whose IsConnected is false, and a null info throws
            // NullReferenceException.
            return !info.IsConnected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string GetFirstGraphicName(WebHMI.Controls.DataProviders.EditGraphicInfo info1)
        {
            // The display name is cast to string, so a non-string result throws
            // InvalidCastException.
            return (string)GetDisplayName(info1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string GetSecondGraphicName(WebHMI.Controls.DataProviders.EditGraphicInfo info2)
        {
            return (string)GetDisplayName(info2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal (WebHMI.Controls.DataProviders.EditGraphicInfo, WebHMI.Controls.DataProviders.EditGraphicInfo) CreateGraphicPair(WebHMI.Controls.DataProviders.EditGraphicInfo first,
            WebHMI.Controls.DataProviders.EditGraphicInfo second)
        {
            // The tuple holds the two references as given, so the graphics are shared with the
            // caller and not copied.
            return new ValueTuple<WebHMI.Controls.DataProviders.EditGraphicInfo, WebHMI.Controls.DataProviders.EditGraphicInfo>(first, second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool IsGraphicRejected(WebHMI.Controls.DataProviders.EditGraphicInfo info)
        {
            // Goes through IsGraphicConnected rather than reading IsConnected directly as
            // IsUnconnected does.
            return !IsGraphicConnected(info);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal (WebHMI.Controls.DataProviders.EditGraphicInfo, WebHMI.Controls.DataProviders.EditGraphicInfo) CreateGraphicPairCopy(WebHMI.Controls.DataProviders.EditGraphicInfo first,
            WebHMI.Controls.DataProviders.EditGraphicInfo second)
        {
            // Builds the same tuple as CreateGraphicPair: first then second, holding the same
            // references.
            return new ValueTuple<WebHMI.Controls.DataProviders.EditGraphicInfo, WebHMI.Controls.DataProviders.EditGraphicInfo>(first, second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string GetGraphicDisplayName(WebHMI.Controls.DataProviders.EditGraphicInfo info1)
        {
            // Reads DisplayName straight from the graphic with no cast, unlike the helpers that go
            // through GetDisplayName.
            return info1.DisplayName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string GetSecondGraphicLabel(WebHMI.Controls.DataProviders.EditGraphicInfo info2)
        {
            return (string)GetDisplayName(info2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal WebHMI.Controls.DataProviders.EditGraphicInfo SelectSecondGraphicInstance(WebHMI.Controls.DataProviders.EditGraphicInfo first,
            WebHMI.Controls.DataProviders.EditGraphicInfo second)
        {
            // first is ignored, so on a duplicate key the later of two graphics wins.
            return second;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string GetBinaryDataName(NamedBinaryData c)
        {
            // A null entry throws NullReferenceException when Name is read.
            return c.Name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal byte[] GetBinaryDataBytes(NamedBinaryData c)
        {
            // The bytes come from two steps, GetData on the entry and then GetRawData on that
            // result, with the final value cast to byte[].
            return (byte[])GetRawData(GetData(c));
        }
    }
}

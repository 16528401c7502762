/*
 * Bridges registered web-view components to a segmenter tool adapter. Each registered wrapper gets
 * a message bridge on the channel "ToolCommunication". Incoming "ToolMessage" requests are
 * dispatched by action name to the adapter, and the result or an error object is serialized to
 * JSON and sent back as the reply to that message. In the other direction, adapter events are
 * pushed to every registered component as web actions. The adapter must be set through ToolAdapter
 * before messages arrive, since the handlers call it directly.
 */
namespace Cognex.Segmenter.Client.Tool
{
using System;
using Cognex.WebToolEditControl.Core;
using Cognex.WebCommunicationBridge.Core;
using Cognex.WebCommunicationBridge.Wpf;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cognex.Segmenter.Client.Tool.Interfaces;

public class SegmenterToolService : IToolService
{
    /// <summary>
    /// Keyed by WrapperId.ToString(); Register, Unregister, the event relays and the reply step all
    /// find components through this map.
    /// </summary>
    private readonly Dictionary<string, CommunicationRegistration> registrations = new Dictionary<string, CommunicationRegistration>();

    private ISegmenterToolAdapter toolAdapter;
    internal ISegmenterToolAdapter ToolAdapter
    {
        get => this.toolAdapter;
        set
        {
            // Detaching from the old adapter first stops it from still pushing events here and
            // keeps a reassigned adapter from being subscribed twice.
            if (this.toolAdapter != null)
            {
                this.toolAdapter.NewResult -= OnNewResult;
                this.toolAdapter.ClassesUpdated -= OnClassesUpdated;
            }
            this.toolAdapter = value;
            if (this.toolAdapter != null)
            {
                this.toolAdapter.NewResult += OnNewResult;
                this.toolAdapter.ClassesUpdated += OnClassesUpdated;
            }
        }
    }

    private void OnNewResult(object sender, NewResultArgs args)
    {
        foreach (CommunicationRegistration communicationRegistration in this.registrations.Values)
        {
            // Fire-and-forget via Forget: the web call is not awaited, so the handler returns
            // without waiting on any view.
            Cognex.WebToolEditControl.Core.TaskExtensions.Forget(communicationRegistration.Methods.CallWebActionAsync("triggerNewResults", args.toolId));
        }
    }
    private void OnClassesUpdated(object sender, ClassesUpdatedArgs args)
    {
        foreach (CommunicationRegistration communicationRegistration in this.registrations.Values)
        {
            // Same relay as OnNewResult, using the web action triggerClassesUpdated.
            Cognex.WebToolEditControl.Core.TaskExtensions.Forget(communicationRegistration.Methods.CallWebActionAsync("triggerClassesUpdated", args.toolId));
        }
    }

    public void Register(IComponentWrapper wrapper)
    {
        // A wrapper id may be registered only once; a second Register with the same id throws
        // rather than replacing the existing bridge.
        if (this.registrations.ContainsKey(wrapper.WrapperId.ToString()))
        {
            throw new Exception("ToolService: Component with the provided key already registered");
        }
        var webMethodBridge =
            new WebMethodBridge<WebEditControlMessage>(wrapper.Component.WebView,
                "ToolCommunication",
                msg => HandleToolMessageAsync(msg, wrapper.WrapperId.ToString()));

        CommunicationRegistration communicationRegistration = new CommunicationRegistration(wrapper, webMethodBridge);

        this.registrations.Add(wrapper.WrapperId.ToString(), communicationRegistration);
    }

    public void Unregister(IComponentWrapper component)
    {
        // Unregistering an unknown id does nothing.
        if (!this.registrations.ContainsKey(component.WrapperId.ToString()))
        {
            return;
        }
        // The bridge is disposed before the entry is removed; a reply still pending for this id is
        // then skipped, because the lookup before sending fails.
        this.registrations[component.WrapperId.ToString()].Methods.Dispose();
        this.registrations.Remove(component.WrapperId.ToString());
    }


    /// <summary>
    /// Shape of the JSON carried in a ToolMessage: the target tool, the action name and an
    /// action-specific payload, which Json.NET leaves as a JObject for object payloads or as a
    /// primitive value otherwise.
    /// </summary>
    internal class ToolMessageArgs
    {
        public string toolId;
        public string action;
        public object args;
    }

    internal class DeleteSampleParams
    {
        public string[] sampleIds { get; set; }
    }

    internal class MaskBitmap : IMaskBitmap
    {
        public byte[] byteArray { get; set; }
        public int row { get; set; }
        public int col { get; set; }
    }

    /// <summary>
    /// Outgoing mask form: byteArray holds the base64 text instead of raw bytes.
    /// </summary>
    internal class JsonFriendlyMaskBitmap
    {
        public JsonFriendlyMaskBitmap()
        { }

        public JsonFriendlyMaskBitmap(string byteArray, int row, int col)
        {
            this.byteArray = byteArray;
            this.row = row;
            this.col = col;
        }

        public string byteArray { get; set; }
        public int row { get; set; }
        public int col { get; set; }
    }

    /// <summary>
    /// Incoming payload of "label image"; Json.NET fills MaskBitmap.byteArray by decoding a base64
    /// string, the reverse of convertBitmapToJsonFriendlyFormat.
    /// </summary>
    internal class LabelingParams
    {
        public string sampleId { get; set; }
        public MaskBitmap labelImage { get; set; }
    }

    /// <summary>
    /// Payload of "update classes": the edited classes and the ids of classes to delete, passed to
    /// the adapter as arrays.
    /// </summary>
    internal class UpdateClasses
    {
        public SegmenterClass[] editedClasses { get; set; }
        public int[] deletedClassIDs { get; set; }
    }

    internal class SegmenterClass : ISegmenterClass
    {
        public int classID { get; set; }
        public string className { get; set; }
        public string classBackColor { get; set; }
    }

    /// <summary>
    /// Each action catches its own exceptions and replies with an errorMessage object, so the web
    /// view gets an answer even on failure. Actions with no result (label, skip, delete, update
    /// classes) reply with an empty string on success. Messages other than "ToolMessage", and
    /// failures outside the per-action blocks such as bad JSON in Args, are swallowed with no
    /// reply.
    /// </summary>
    private async Task HandleToolMessageAsync(WebEditControlMessage message, string wrapperId)
    {
        try
        {
            if (message.Message == "ToolMessage")
            {
                // A null Args becomes an empty string here, so deserialization is given text
                // rather than null.
                var args = JsonConvert.DeserializeObject<ToolMessageArgs>(message.Args?.ToString() ?? "");
                var jsonResponse = "";
                switch (args.action)
                {
                    case "get stats":
                        try
                        {
                            var stats = await this.ToolAdapter.GetStats(args.toolId);
                            jsonResponse = JsonConvert.SerializeObject(stats);
                        }
                        catch (Exception ex)
                        {
                            jsonResponse = JsonConvert.SerializeObject(new { errorMessage = ex.Message });
                        }
                        break;

                    case "get sample":
                        try
                        {
                            // The payload is used as the sample id only if it is a string; any
                            // other payload passes null to the adapter.
                            var sample = await this.ToolAdapter.GetSample(args.toolId, args.args as string);
                            var jsonFriendlyLabelImage = convertBitmapToJsonFriendlyFormat(sample.labelImage);
                            var result = new { id = sample.id, image = sample.image, labelImage = jsonFriendlyLabelImage };
                            jsonResponse = JsonConvert.SerializeObject(result);
                        }
                        catch (Exception ex)
                        {
                            jsonResponse = JsonConvert.SerializeObject(new { errorMessage = ex.Message });
                        }
                        break;

                    case "get samples":
                        try
                        {
                            // The payload is read as the image size through its text form, so 256
                            // or "256" both give 256; a null result from the adapter is sent as an
                            // empty list [].
                            var samples = await this.ToolAdapter.GetSamples(args.toolId, int.Parse(args.args.ToString()));
                            var sampleList = new List<object>();
                            if (samples != null)
                            {
                                foreach (ISegmenterSample sample in samples)
                                {
                                    var jsonFriendlyLabelImage = convertBitmapToJsonFriendlyFormat(sample.labelImage);
                                    var result = new { id = sample.id, image = sample.image, labelImage = jsonFriendlyLabelImage };
                                    sampleList.Add(result);
                                }
                            }
                            jsonResponse = JsonConvert.SerializeObject(sampleList);
                        }
                        catch (Exception ex)
                        {
                            jsonResponse = JsonConvert.SerializeObject(new { errorMessage = ex.Message });
                        }
                        break;

                    case "get current result":
                        try
                        {
                            var currentResult = await this.ToolAdapter.GetCurrentResult(args.toolId);
                            var jsonFriendlyLabelImage = convertBitmapToJsonFriendlyFormat(currentResult.overlayImage);
                            // The result's overlayImage is sent under the name labelImage.
                            var result = new { image = currentResult.image, labelImage = jsonFriendlyLabelImage, isTrained = currentResult.isTrained };
                            jsonResponse = JsonConvert.SerializeObject(result);
                        }
                        catch (Exception ex)
                        {
                            jsonResponse = JsonConvert.SerializeObject(new { errorMessage = ex.Message });
                        }
                        break;

                    case "label image":
                        try
                        {
                            // A payload that is not a JSON object yields null here, and the
                            // dereference that follows lands in this case's catch as an error
                            // reply.
                            var labelingParams = (args.args as JObject)?.ToObject<LabelingParams>();
                            await toolAdapter.LabelImage(args.toolId, labelingParams.sampleId, labelingParams.labelImage);
                        }
                        catch (Exception ex)
                        {
                            jsonResponse = JsonConvert.SerializeObject(new { errorMessage = ex.Message });
                        }
                        break;

                    case "skip labeling":
                        try
                        {
                            await toolAdapter.Skip(args.toolId);
                        }
                        catch (Exception ex)
                        {
                            jsonResponse = JsonConvert.SerializeObject(new { errorMessage = ex.Message });
                        }
                        break;

                    case "delete samples":
                        try
                        {
                            var deleteParams = (args.args as JObject)?.ToObject<DeleteSampleParams>();
                            await this.ToolAdapter.DeleteSamples(args.toolId, deleteParams.sampleIds);
                        }
                        catch (Exception ex)
                        {
                            jsonResponse = JsonConvert.SerializeObject(new { errorMessage = ex.Message });
                        }
                        break;

                    case "update classes":
                        try
                        {
                            var updateClasses = (args.args as JObject)?.ToObject<UpdateClasses>();
                            await this.ToolAdapter.UpdateClasses(args.toolId, updateClasses.editedClasses, updateClasses.deletedClassIDs);
                        }
                        catch (Exception ex)
                        {
                            jsonResponse = JsonConvert.SerializeObject(new { errorMessage = ex.Message });
                        }
                        break;

                    case "add class":
                        try
                        {
                            var addedClass = (args.args as JObject)?.ToObject<SegmenterClass>();
                            var newClassId = await this.ToolAdapter.AddClass(args.toolId, addedClass);
                            // The new id is sent as a bare JSON number, so 4 becomes the reply
                            // text 4.
                            jsonResponse = JsonConvert.SerializeObject(newClassId);
                        }
                        catch (Exception ex)
                        {
                            jsonResponse = JsonConvert.SerializeObject(new { errorMessage = ex.Message });
                        }
                        break;

                    case "get classes":
                        try
                        {
                            var classes = await this.ToolAdapter.GetClasses(args.toolId);
                            jsonResponse = JsonConvert.SerializeObject(classes);
                        }
                        catch (Exception ex)
                        {
                            jsonResponse = JsonConvert.SerializeObject(new { errorMessage = ex.Message });
                        }
                        break;

                    default:
                        // Serialized the same way as the other error replies.
                        jsonResponse = JsonConvert.SerializeObject(new { errorMessage = "unknown action" });
                        break;
                }

                // The component may have been unregistered while the adapter call was awaited; in
                // that case no reply is sent.
                if (this.registrations.ContainsKey(wrapperId))
                {
                    try
                    {
                        // Send failures are ignored, so a closed view cannot fault this handler.
                        await this.registrations[wrapperId].Methods.SendMessageProcessedAsync(message.MessageId, jsonResponse);
                    }
                    catch (Exception) { }
                }

            }
        }
        catch { }
    }

    private object convertBitmapToJsonFriendlyFormat(IMaskBitmap bitMap)
    {
        if (bitMap != null)
        {
            // Raw bytes become base64 text, so bytes 1, 2, 3 become "AQID", with row and col
            // copied unchanged.
            var jsonFriendlyFormat = new JsonFriendlyMaskBitmap(Convert.ToBase64String(bitMap.byteArray), bitMap.row, bitMap.col);
            return jsonFriendlyFormat;
        }
        else
        {
            // A missing mask is sent as null, so samples without a label still serialize.
            return null;
        }
    }
}
}

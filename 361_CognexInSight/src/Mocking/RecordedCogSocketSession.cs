/*
 * Records CogSocket request/response pairs, HTTP fetches and events into one session, and saves or
 * loads that session as a directory of one file per record plus a comma-separated manifest. All
 * record kinds are kept in their own typed lists and also merged into a single start-time-ordered
 * list, which sets the order of the saved files and the manifest rows. Save builds unique file
 * names first, writes the manifest from them, then writes each payload, and loading reads the
 * manifest back row by row to rebuild each record from its file. Records also arrive live through
 * the ICogSocketRecordHandler methods, which lock and skip records already appended.
 */
using Cognex.Extensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Cognex.InSight.Mocking
{
    internal class RecordedCogSocketSession : ICogSocketRecordHandler
    {
        public event RecordAppendedHandler Appended;

        public static readonly System.Text.RegularExpressions.Regex HttpMatcher = new System.Text.RegularExpressions.Regex(@"http:\/\/[\w|.|:]*",
            System.Text.RegularExpressions.RegexOptions.Compiled);

        /// <summary>
        /// Every record of all three kinds, kept sorted by StartTime; it drives Save, the manifest
        /// and the timestamp chosen by ImportJson.
        /// </summary>
        private readonly List<IRecord> _expectedOrder;
        /// <summary>
        /// Records appended so far, checked by the Handle methods so the same record object is not
        /// appended twice.
        /// </summary>
        private readonly HashSet<IRecord> _containedRecords;
        /// <summary>
        /// Guards the Handle methods and RemoveRecord against concurrent use.
        /// </summary>
        private readonly object Lock;

        private const string HttpErrorExtension = ".exception";
        private const string JsonFileExtension = ".recordjson";

        public delegate void RecordAppendedHandler(object sender, AppendedRecordEventArgs e);

        /// <summary>
        /// Each sequence is copied into a new list, and the merged order is built once here by
        /// sorting on StartTime.
        /// </summary>
        public RecordedCogSocketSession(IEnumerable<CogSocketRecord> cogSocketRecords, 
            IEnumerable<HttpRequestRecord> httpRequestRecords, IEnumerable<CogSocketEventRecord> eventRecords)
        {
            if (cogSocketRecords == null)
                throw new ArgumentNullException(nameof(cogSocketRecords));
            if (httpRequestRecords == null)
                throw new ArgumentNullException(nameof(httpRequestRecords));
            if (eventRecords == null)
                throw new ArgumentNullException(nameof(eventRecords));

            CogSocketRecords = cogSocketRecords.ToList();
            HttpRequestRecords = httpRequestRecords.ToList();
            EventRecords = eventRecords.ToList();
            this.Lock = new object();

            _expectedOrder = CogSocketRecords.Cast<IRecord>().Concat(HttpRequestRecords).Concat(EventRecords)
                .OrderBy(r => r.StartTime).ToList();
            _containedRecords = new HashSet<IRecord>();
        }

        public RecordedCogSocketSession() : 
            this(new List<CogSocketRecord>(), new List<HttpRequestRecord>(), new List<CogSocketEventRecord>())
        { }

        private Dictionary<IRecord, string> BuildFilenames()
        {
            var fileNames = new Dictionary<IRecord, string>();
            var uniqueFiles = new Dictionary<string, int>(StringComparer.CurrentCulture);

            foreach (IRecord record in _expectedOrder)
            {
                // Base64 keeps the name free of path separators, and the '/' of its alphabet is
                // swapped for '_'.
                var filename = HttpMatcher.Replace(record.Path, String.Empty);
                filename = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(filename)).Replace('/', '_');
                // The count before incrementing is the suffix, so the first use of a name gets 0.
                var nameCount = uniqueFiles.GetValueOrDefault(filename);

                var newKey = filename;
                filename += $@"@{nameCount}";
                uniqueFiles[newKey] = nameCount + 1;
                fileNames[record] = filename;
            }
            return fileNames;
        }

        public List<CogSocketRecord> CogSocketRecords { get; private set; }
        public List<HttpRequestRecord> HttpRequestRecords { get; private set; }
        public List<CogSocketEventRecord> EventRecords {get; set;}

        /// <summary>
        /// Writes this object's serializable public state, including the three record lists, as
        /// indented JSON.
        /// </summary>
        private void SaveSessionFile(string filePath)
        {
            if (filePath == null)
                throw new ArgumentNullException(nameof(filePath));
            var output = JsonConvert.SerializeObject(this, Formatting.Indented);
            File.WriteAllText(filePath, output);
        }

        /// <summary>
        /// Empties the typed lists and the merged order.
        /// </summary>
        public void Clear()
        {
            CogSocketRecords.Clear();
            HttpRequestRecords.Clear();
            EventRecords.Clear();
            _expectedOrder.Clear();
        }

        /// <summary>
        /// Replaces any existing directory at sessionPath, deleting all of its contents, and then
        /// writes the manifest and one payload file per record. The names come from a single
        /// BuildFilenames call, so the manifest and the files agree.
        /// </summary>
        public void Save(string sessionPath)
        {
            var fileNames = BuildFilenames();

            // create and populate the directory
            if (Directory.Exists(sessionPath))
                Directory.Delete(sessionPath, true);
            Directory.CreateDirectory(sessionPath);
            SaveManifest(sessionPath, fileNames);
            
            foreach (IRecord record in _expectedOrder)
            {
                var filePath = Path.Combine(sessionPath, fileNames[record]);

                HttpRequestRecord httpRecord = record as HttpRequestRecord;
                CogSocketRecord cogRecord = record as CogSocketRecord;
                CogSocketEventRecord eventRecord = record as CogSocketEventRecord;

                // The extension added by each save method must match the one FormatRecordSummary
                // writes into the manifest, because loading opens the file named in the manifest.
                if (httpRecord != null)
                    SaveHttpRecord(filePath, httpRecord);
                else if (cogRecord != null)
                    SaveCogRecord(filePath, cogRecord);
                else if (eventRecord != null)
                    SaveEventRecord(filePath, eventRecord);
                else
                    throw new ArgumentException("Record type not supported.");
            }
        }

        /// <summary>
        /// A payload starting with the bitmap signature "BM" is saved as .bmp, and anything else as
        /// .data.
        /// </summary>
        private string DetermineContentType(byte[] data)
        {
            string extension = ".data";
            if (data.Length >= 2 && data[0] == 'B' && data[1] == 'M')
                extension = ".bmp";
            return extension;
        }

        /// <summary>
        /// A record with Data is written as raw bytes. A record without Data is written as its
        /// exception message in a ".exception" file, which expects Exception to be set in that
        /// case.
        /// </summary>
        private void SaveHttpRecord(string filePath, HttpRequestRecord record)
        {
            if (record.Data != null)
            {
                filePath += DetermineContentType(record.Data);
                File.WriteAllBytes(filePath, record.Data);
            }
            else
            {
                filePath += HttpErrorExtension;
                File.WriteAllText(filePath, record.Exception.Message);
            }
        }

        /// <summary>
        /// Writes four sections in order: a "Request" line, the request JSON, a "Response" line and
        /// the response JSON. ParseJsonPayload depends on that layout. An empty request is stored
        /// as "{}" so it still parses on load.
        /// </summary>
        private static void SaveCogRecord(string filePath, CogSocketRecord record)
        {
            filePath += JsonFileExtension;
            var json = new List<string>()
            {
                "Request",
                string.IsNullOrEmpty(record.JsonRequest) ? "{}" : JObject.Parse(record.JsonRequest).ToString(),
                "Response",
                JObject.Parse(record.JsonResponse).ToString()
            };
            File.WriteAllLines(filePath, json);
        }

        private static void SaveEventRecord(string filePath, CogSocketEventRecord record)
        {
            filePath += JsonFileExtension;
            File.WriteAllText(filePath, JObject.Parse(record.Json).ToString());
        }

        /// <summary>
        /// The first line is a padded title row that loaders skip. Each later line is an unpadded
        /// row of six comma-separated fields in the merged order.
        /// </summary>
        private void SaveManifest(string directory, Dictionary<IRecord, string> fileNames)
        {
            var path = Path.Combine(directory, "Session_Manifest.data");
            // The interpolated string only turns the doubled braces into a plain format string,
            // which string.Format then fills with the padded column titles.
            var format = string.Format($"{{0,-10}} {{1,-15}} {{2,-20}} {{3,-15}} {{4,-15}} {{5}}",
                "Type,", "SubType,", "Url,", "Start,", "End,", "File");

            var titleBlock = new[] { format };
            var summaries = _expectedOrder.Select(r => FormatRecordSummary(r, fileNames));
            File.WriteAllLines(path, titleBlock.Concat(summaries));
        }

        private string FormatRecordSummary(IRecord record, Dictionary<IRecord, string> fileNames)
        {
            string output = "";
            string type = "";
            string subType = "";
            string cleanedPath = "";
            string start = "";
            string end = "";

            var fileName = fileNames[record];
            cleanedPath = fileName.Substring(0, fileName.LastIndexOf('@'));
            start = record.StartTime.ToString();
            end = record.EndTime.ToString();

            HttpRequestRecord httpRecord = record as HttpRequestRecord;
            CogSocketRecord cogRecord = record as CogSocketRecord;
            CogSocketEventRecord eventRecord = record as CogSocketEventRecord;

            if (httpRecord != null)
            {
                type = "HTTP";
                subType = httpRecord.Method.ToString();
                if (httpRecord.Data != null)
                    fileName += DetermineContentType(httpRecord.Data);
                else
                    fileName += HttpErrorExtension;
            }
            else if (cogRecord != null)
            {
                type = "CogSocket";
                subType = cogRecord.Type.ToString();
                fileName += JsonFileExtension;
            }
            else if (eventRecord != null)
            {
                type = "Event";
                subType = MessageTypes.Event.ToString();
                fileName += JsonFileExtension;
            }
            else
                throw new ArgumentException("Record type not supported.");

            // Commas separate the fields, which works because Base64 with '_', the enum names and
            // TimeSpan text contain no commas.
            output = $"{type},{subType},{cleanedPath},{start},{end},{fileName}";
            return output;
        }

        /// <summary>
        /// Builds a fresh session from a saved directory and reports each rebuilt record to worker,
        /// if one is given. A manifest row with an unknown type makes BuildRecord throw and stops
        /// the load.
        /// </summary>
        public static RecordedCogSocketSession LoadSavedSessionToNew(string sessionPath, IProgress<IRecord> worker = null)
        {
            var manifest = Path.Combine(sessionPath, "Session_Manifest.data");
            if (!File.Exists(manifest))
                throw new FileNotFoundException("Not a valid saved session: no manifest detected.");

            var cogSocketRecords = new List<CogSocketRecord>();
            var httpRequestRecords = new List<HttpRequestRecord>();
            var eventRecords = new List<CogSocketEventRecord>();

            // Skip(1) drops the title row written by SaveManifest.
            var records = File.ReadLines(manifest).Skip(1).Select(line => line.Split(','));
            foreach (var recordAttributes in records)
            {
                var record = BuildRecord(recordAttributes, sessionPath);
                if (record is CogSocketRecord)
                    cogSocketRecords.Add(record as CogSocketRecord);
                else if (record is HttpRequestRecord)
                    httpRequestRecords.Add(record as HttpRequestRecord);
                else if (record is CogSocketEventRecord)
                    eventRecords.Add(record as CogSocketEventRecord);

                if (worker != null)
                    worker.Report(record);
            }
            return new RecordedCogSocketSession(cogSocketRecords, httpRequestRecords, eventRecords);
        }

        /// <summary>
        /// Adds the saved records to this session through AppendRecordToSession, so Appended is
        /// raised once per record. Unlike the Handle methods, this path does not take Lock.
        /// </summary>
        public void LoadSavedSessionToExisting(string sessionPath)
        {
            var manifest = Path.Combine(sessionPath, "Session_Manifest.data");
            if (!File.Exists(manifest))
                throw new FileNotFoundException("Not a valid saved session: no manifest detected.");

            var records = File.ReadLines(manifest).Skip(1).Select(line => line.Split(','));
            foreach (var recordAttributes in records)
            {
                var record = BuildRecord(recordAttributes, sessionPath);
                this.AppendRecordToSession(record);
            }
        }

        /// <summary>
        /// Reads the six manifest fields by position, in the order FormatRecordSummary writes them,
        /// and rebuilds the record from the file named in the last field.
        /// </summary>
        private static IRecord BuildRecord(string[] recordAttributes, string directory)
        {
            IRecord record = null;

            var type = recordAttributes[0];
            var subtype = recordAttributes[1];
            // Turns '_' back into '/', which reverses the separator swap done in BuildFilenames,
            // then decodes the Base64 text back into the path.
            var urlPath = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(recordAttributes[2].Replace('_', '/')));
            // Start and end were written with TimeSpan.ToString, so TimeSpan.Parse reads them
            // back.
            var startTime = TimeSpan.Parse(recordAttributes[3]);
            var endTime = TimeSpan.Parse(recordAttributes[4]);
            var fileName = Path.Combine(directory, recordAttributes[5]);

            if (type == "CogSocket")
            {
                record = ParseJsonPayload(subtype, urlPath, startTime, fileName);
                var cogRecord = record as CogSocketRecord;
                cogRecord.Complete(endTime);
            }
            else if (type == "HTTP")
            {
                record = new HttpRequestRecord(urlPath, startTime, CogSocketRecorder.ResolveType(subtype));
                var httpRecord = record as HttpRequestRecord;
                httpRecord.Complete(endTime);

                // The ".exception" extension marks a failed HTTP fetch whose file holds only the
                // error message.
                if (Path.GetExtension(fileName) != HttpErrorExtension)
                    httpRecord.Data = File.ReadAllBytes(fileName);
                else
                    httpRecord.Exception = new Exception(File.ReadAllText(fileName));
            }
            else if (type == "Event")
            {
                record = new CogSocketEventRecord(urlPath, JObject.Parse(File.ReadAllText(fileName)).ToString());
                var eventRecord = record as CogSocketEventRecord;
                eventRecord.Complete(endTime);
            }
            else
                throw new ArgumentException("Record type not supported.");

            return record;
        }

        /// <summary>
        /// Skips the first "Request" line, then gathers lines into the request until a line that is
        /// exactly "Response", and gathers the rest into the response. The record id comes from the
        /// response's "id" and the path from the request's "path", so a request saved as "{}" gives
        /// a null path.
        /// </summary>
        private static CogSocketRecord ParseJsonPayload(string type, string path, TimeSpan start, string filePath)
        {
            var lines = File.ReadLines(filePath);
            CogSocketRecord record = null;
            var request = new System.Text.StringBuilder();
            var response = new System.Text.StringBuilder();

            var activeBuilder = true;
            foreach (var line in lines.Skip(1))
            {
                if (line == "Response")
                {
                    activeBuilder = false;
                    continue;
                }
                if (activeBuilder)
                    request.Append(line);
                else
                    response.Append(line);
            }

            var responseJson = JObject.Parse(response.ToString());
            var requestJson = JObject.Parse(request.ToString());

            var requestId = responseJson.Value<int>("id");
            record = new CogSocketRecord(requestId, CogSocketRecorder.ResolveType(type), 
                requestJson.Value<string>("path"), start);
            record.JsonRequest = requestJson.ToString();
            record.JsonResponse = responseJson.ToString();
            return record;
        }

        private static RecordedCogSocketSession LoadSessionFile(string filePath)
        {
            if (filePath == null)
                throw new ArgumentNullException(nameof(filePath));
            var contents = File.ReadAllText(filePath);
            return JsonConvert.DeserializeObject<RecordedCogSocketSession>(contents);
        }

        /// <summary>
        /// Adds the record to its typed list and to the sorted order, marks it as contained, then
        /// raises Appended. Any other record type throws before anything is changed.
        /// </summary>
        public void AppendRecordToSession(IRecord newRecord)
        {
            CogSocketRecord cogRecord = newRecord as CogSocketRecord;
            HttpRequestRecord httpRecord = newRecord as HttpRequestRecord;
            CogSocketEventRecord eventRecord = newRecord as CogSocketEventRecord;

            if (cogRecord != null)
                CogSocketRecords.Add(cogRecord);
            else if (httpRecord != null)
                HttpRequestRecords.Add(httpRecord);
            else if (eventRecord != null)
                EventRecords.Add(eventRecord);
            else
                throw new ArgumentException("Record type not supported.");

            BinaryInsert(newRecord);
            _containedRecords.Add(newRecord);

            OnAppended(new AppendedRecordEventArgs(newRecord));
        }

        private void OnAppended(AppendedRecordEventArgs e)
        {
            Appended?.Invoke(this, e);
        }

        /// <summary>
        /// BinarySearch returns the bitwise complement of the insertion point when no equal element
        /// exists, so ~newIndex keeps the list sorted. This depends on the default comparer for
        /// IRecord following the same StartTime order set up in the constructor.
        /// </summary>
        private void BinaryInsert(IRecord toInsert)
        {
            int newIndex = _expectedOrder.BinarySearch(toInsert);
            if (newIndex < 0)
                _expectedOrder.Insert(~newIndex, toInsert);
        }

        /// <summary>
        /// Accepts only a file whose extension is exactly ".json". Its "$type", "path" and "id"
        /// fields pick the kind of record to build and fill it in.
        /// </summary>
        public void ImportJson(string jsonFile)
        {
            if (Path.GetExtension(jsonFile) != ".json")
                throw new ArgumentException("Invalid output file.");

            var contents = File.ReadAllText(jsonFile);
            var json = JObject.Parse(contents);
            var type = json.Value<string>("$type");
            IRecord newRecord;

            var path = json.Value<string>("path");
            var addedId = json.Value<int>("id");
            // One second after the last record's start, or zero when the session is empty, so the
            // imported record sorts to the end of the order.
            TimeSpan timestamp = (_expectedOrder.Any() ? _expectedOrder.Last().StartTime.Add(new TimeSpan(0, 0, 1))
                                : new TimeSpan());
            string requestJson = "";
            string responseJson = "";

            // if it was exported as a response, make it a get request for the mock
            if (type == "resp")
            {
                type = "get";
                responseJson = contents;
            }
            else
                requestJson = contents;

            var messageType = CogSocketRecorder.ResolveType(type);
            // For an event, the whole file becomes the event JSON, and the timestamp and id are
            // not used.
            if (messageType == MessageTypes.Event)
            {
                newRecord = new CogSocketEventRecord(path, requestJson);
                // The record is added to its typed list by AppendRecordToSession below.
            }
            else
            {
                newRecord = new CogSocketRecord(addedId,
                    CogSocketRecorder.ResolveType(type), path, timestamp);
                var cogRecord = newRecord as CogSocketRecord;
                cogRecord.JsonRequest = requestJson;
                cogRecord.JsonResponse = responseJson;
            }
            this.AppendRecordToSession(newRecord);
        }

        /// <summary>
        /// Writes either the request or the response JSON of a record to a file named from its
        /// path, with '/' and ':' turned into '_'. For example, "/a/b" with giveRequest set gives
        /// "_a_b_request.json". With the default empty outputDirectory, Path.Combine leaves that
        /// bare name, which resolves against the current directory.
        /// </summary>
        public static void ExportCogJson(CogSocketRecord record, bool giveRequest, string outputDirectory = "")
        {
            var json = "";
            var path = record.Path.Replace("/", "_").Replace(":", "_");
            if (giveRequest)
            {
                json = record.JsonRequest;
                path += "_request.json";
                path = Path.Combine(outputDirectory, path);
            }
            else
            {
                json = record.JsonResponse;
                path += "_response.json";
                path = Path.Combine(outputDirectory, path);
            }
            File.WriteAllText(path, json);
        }

        /// <summary>
        /// Uses the same path-to-name mapping as ExportCogJson, with an "_event.json" suffix.
        /// </summary>
        public static void ExportEventJson(CogSocketEventRecord record, string outputDirectory = "")
        {
            var path = record.Path.Replace("/", "_").Replace(":", "_");
            path += "_event.json";
            File.WriteAllText(Path.Combine(outputDirectory, path), record.Json);
        }

#region ICogSocketRecordHandler

        void ICogSocketRecordHandler.Initialize(CogSocketRecorder recorder)
        {

        }

        /// <summary>
        /// The check and the append happen under one lock, so two threads cannot both append the
        /// same record.
        /// </summary>
        void ICogSocketRecordHandler.Handle(CogSocketRecord record)
        {
            lock (Lock)
            {
                if (_containedRecords.Contains(record) == false)
                {
                    this.AppendRecordToSession(record);
                }
            }
        }

        void ICogSocketRecordHandler.Handle(HttpRequestRecord record)
        {
            lock (Lock)
            {

                if (_containedRecords.Contains(record) == false)
                {
                    this.AppendRecordToSession(record);
                }
            }
        }

        void ICogSocketRecordHandler.Handle(CogSocketEventRecord record)
        {
            lock (Lock)
            {
                if (_containedRecords.Contains(record) == false)
                {
                    this.AppendRecordToSession(record);
                }
            }
        }

        /// <summary>
        /// Each typed list is asked to remove the cast record. For the lists of the other kinds the
        /// cast is null, so Remove finds nothing and those lists are left unchanged.
        /// </summary>
        public void RemoveRecord(IRecord record)
        {
            lock (Lock)
            {
                _containedRecords.Remove(record);
                _expectedOrder.Remove(record);
                this.CogSocketRecords.Remove(record as CogSocketRecord);
                this.HttpRequestRecords.Remove(record as HttpRequestRecord);
                this.EventRecords.Remove(record as CogSocketEventRecord);
            }
        }
#endregion
    }
}

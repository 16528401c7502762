/* Stands in for CogPlatform.dll, the display station's native platform library that parts 100 and 102 call
 * (DSSPDispatcherAPI, BackupServiceAPI, FeatureUpdateServiceAPI): the DSSP dispatcher is a plain HTTP/1.0 server on
 * 127.0.0.1 at the port the platform gives, serving the files of its root folder and handing the backup, restore and
 * feature requests to the services' callbacks, after the verify callback has accepted the request's user (HTTP Basic
 * authorization). Strings given to the callbacks are BSTRs, which the managed side frees.
 *
 *   GET  /                       the node name and the registered services
 *   GET  /features               the feature state: device id, support requirements, features
 *   POST /backup                 backup callback; answers the web path and "file crc" lines, or the error
 *   POST /restore?location=L&full=0|1
 *   POST /feature?location=L&name=N&id=I&version=V&zip=Z&crc=C&req=K=V;K=V&uploaded=U
 *   POST /feature/delete?id=I
 *   GET  /PATH                   the file PATH under the root folder ("..": 403)
 */
#define _GNU_SOURCE
#include <arpa/inet.h>
#include <netinet/in.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/stat.h>
#include <unistd.h>

typedef struct { unsigned char UserName[256]; unsigned char Password[256]; } DSSPCredentials;
typedef int (*VerifyFn)(void *service, DSSPCredentials credentials);
typedef int (*OperationFn)(void *service, void *operation);
typedef int (*DeleteFn)(void *service, void *operation, uint16_t *id);

typedef struct { char *text; size_t length, capacity; } Buffer;

static void Append(Buffer *b, const char *s)
{
    size_t n = strlen(s);
    if (b->length + n + 1 > b->capacity) {
        b->capacity = (b->length + n + 1) * 2;
        b->text = realloc(b->text, b->capacity);
    }
    memcpy(b->text + b->length, s, n + 1);
    b->length += n;
}

static char *Copy(const char *s) { return s ? strdup(s) : NULL; }

/* A BSTR of the UTF-8 text s: a 4-byte byte count, then UTF-16 code units and a zero; the pointer is to the units. */
static uint16_t *NewBstr(const char *s)
{
    if (s == NULL) return NULL;
    size_t n = strlen(s), count = 0;
    uint32_t *block = malloc(4 + (n + 1) * 4);
    uint16_t *units = (uint16_t *)(block + 1);
    for (size_t i = 0; i < n;) {
        unsigned char c = (unsigned char)s[i];
        uint32_t cp; int extra;
        if (c < 0x80) { cp = c; extra = 0; } else if ((c & 0xE0) == 0xC0) { cp = c & 0x1F; extra = 1; }
        else if ((c & 0xF0) == 0xE0) { cp = c & 0x0F; extra = 2; } else { cp = c & 0x07; extra = 3; }
        i++;
        for (int k = 0; k < extra && i < n; k++, i++) cp = (cp << 6) | ((unsigned char)s[i] & 0x3F);
        if (cp >= 0x10000) { cp -= 0x10000; units[count++] = 0xD800 | (cp >> 10); units[count++] = 0xDC00 | (cp & 0x3FF); }
        else units[count++] = (uint16_t)cp;
    }
    units[count] = 0;
    block[0] = (uint32_t)(count * 2);
    return units;
}

/* ---- services ---- */

typedef struct FileEntry { char *name, *crc; struct FileEntry *next; } FileEntry;

typedef struct {
    char *node, *systemType, *model, *deviceId;
    unsigned major, minor, revision;
    OperationFn backup, restore;
    VerifyFn verify;
} BackupService;

typedef struct { int done, success; char *error, *webPath; FileEntry *files; } BackupOperation;
typedef struct { uint16_t *location; int fullRestore; int done, success; char *error; } RestoreOperation;
typedef struct { uint16_t *location; int full; } RestoreOperationInfo;

typedef struct Requirement { char *name, *value; struct Requirement *next; } Requirement;
typedef struct Feature {
    char *name, *id, *version, *filePath, *fileCrc, *failureMessage;
    int restartRequired, removed, failure;
    Requirement *requirements;
    struct Feature *next;
} Feature;

typedef struct {
    char *node;
    OperationFn upsert;
    DeleteFn remove;
    VerifyFn verify;
    pthread_mutex_t lock;
    char *deviceId;
    Requirement *requirements;
    Feature *features;
} FeatureService;

typedef struct { uint16_t *location, *name, *id, *version, *zipPath, *zipCrc; int requirementCount; } FeatureOperationInfo;
typedef struct { uint16_t *name, *value; } SupportRequirement;
typedef struct {
    char *location, *name, *id, *version, *zipPath, *zipCrc, *uploaded;
    int requirementCount;
    char *requirementNames[32], *requirementValues[32];
    int done, success, noSpace;
    char *error;
} FeatureOperation;

static BackupService *g_backup;
static FeatureService *g_features;

void *CreateDSSPBackupService(const char *nodeName, const char *systemType, const char *model, const char *deviceId,
                              unsigned major, unsigned minor, unsigned revision, OperationFn backup, OperationFn restore, VerifyFn verify)
{
    BackupService *s = calloc(1, sizeof *s);
    s->node = Copy(nodeName); s->systemType = Copy(systemType); s->model = Copy(model); s->deviceId = Copy(deviceId);
    s->major = major; s->minor = minor; s->revision = revision;
    s->backup = backup; s->restore = restore; s->verify = verify;
    g_backup = s;
    return s;
}

void SetBackupWebPath(void *operation, const char *path)
{
    BackupOperation *op = operation;
    free(op->webPath);
    op->webPath = Copy(path);
}

void AddFileToBackup(void *operation, const char *fileName, const char *fileCrc)
{
    BackupOperation *op = operation;
    FileEntry *e = calloc(1, sizeof *e), **tail = &op->files;
    e->name = Copy(fileName); e->crc = Copy(fileCrc);
    while (*tail) tail = &(*tail)->next;
    *tail = e;
}

void ReturnBackupSuccess(void *operation) { BackupOperation *op = operation; op->done = 1; op->success = 1; }
void ReturnBackupErrorMsg(void *operation, const char *msg) { BackupOperation *op = operation; op->done = 1; op->success = 0; op->error = Copy(msg); }

void GetRestoreInformation(void *operation, RestoreOperationInfo *info)
{
    RestoreOperation *op = operation;
    info->location = op->location;   /* handed over once: the managed side frees it */
    op->location = NULL;
    info->full = op->fullRestore;
}

void ReturnRestoreSuccess(void *operation) { RestoreOperation *op = operation; op->done = 1; op->success = 1; }
void ReturnRestoreErrorMsg(void *operation, const char *msg) { RestoreOperation *op = operation; op->done = 1; op->success = 0; op->error = Copy(msg); }

void *CreateDSSPFeatureUpdateService(const char *nodeName, OperationFn upsert, DeleteFn remove, VerifyFn verify)
{
    FeatureService *s = calloc(1, sizeof *s);
    s->node = Copy(nodeName); s->upsert = upsert; s->remove = remove; s->verify = verify;
    pthread_mutex_init(&s->lock, NULL);
    g_features = s;
    return s;
}

static void FreeRequirements(Requirement *r)
{
    while (r) { Requirement *n = r->next; free(r->name); free(r->value); free(r); r = n; }
}

void StartFeatureStateChange(void *service) { pthread_mutex_lock(&((FeatureService *)service)->lock); }
void EndFeatureStateChange(void *service) { pthread_mutex_unlock(&((FeatureService *)service)->lock); }

void ClearFeatures(void *service)
{
    FeatureService *s = service;
    while (s->features) {
        Feature *f = s->features; s->features = f->next;
        free(f->name); free(f->id); free(f->version); free(f->filePath); free(f->fileCrc); free(f->failureMessage);
        FreeRequirements(f->requirements); free(f);
    }
}

void *AddFeatureToState(void *service, const char *name, const char *id, const char *version, const char *filePath,
                        const char *fileCrc, int restartRequired, int removed, int failure, const char *failureMessage)
{
    FeatureService *s = service;
    Feature *f = calloc(1, sizeof *f), **tail = &s->features;
    f->name = Copy(name); f->id = Copy(id); f->version = Copy(version); f->filePath = Copy(filePath);
    f->fileCrc = Copy(fileCrc); f->failureMessage = Copy(failureMessage);
    f->restartRequired = restartRequired; f->removed = removed; f->failure = failure;
    while (*tail) tail = &(*tail)->next;
    *tail = f;
    return f;
}

static void AddRequirement(Requirement **list, const char *key, const char *value)
{
    Requirement *r = calloc(1, sizeof *r);
    r->name = Copy(key); r->value = Copy(value);
    while (*list) list = &(*list)->next;
    *list = r;
}

void AddSupportRequirementToFeature(void *feature, const char *key, const char *value) { AddRequirement(&((Feature *)feature)->requirements, key, value); }
void AddSupportRequirement(void *service, const char *key, const char *value) { AddRequirement(&((FeatureService *)service)->requirements, key, value); }
void AddDeviceId(void *service, const char *id) { FeatureService *s = service; free(s->deviceId); s->deviceId = Copy(id); }

void GetFeatureOperationInfo(void *operation, FeatureOperationInfo *info)
{
    FeatureOperation *op = operation;
    info->location = NewBstr(op->location); info->name = NewBstr(op->name); info->id = NewBstr(op->id);
    info->version = NewBstr(op->version); info->zipPath = NewBstr(op->zipPath); info->zipCrc = NewBstr(op->zipCrc);
    info->requirementCount = op->requirementCount;
}

uint16_t *GetFeatureUploadedLocation(void *operation) { return NewBstr(((FeatureOperation *)operation)->uploaded); }

void GetFeatureSupportRequirement(void *operation, int index, SupportRequirement *info)
{
    FeatureOperation *op = operation;
    info->name = index < op->requirementCount ? NewBstr(op->requirementNames[index]) : NULL;
    info->value = index < op->requirementCount ? NewBstr(op->requirementValues[index]) : NULL;
}

void ReturnFeatureOp(void *operation, int success, int noSpace, const char *message)
{
    FeatureOperation *op = operation;
    op->done = 1; op->success = success; op->noSpace = noSpace; op->error = Copy(message);
}

/* ---- the dispatcher ---- */

static int g_listener = -1;
static pthread_t g_thread;
static char *g_computerName, *g_root;

static int HexValue(char c) { return c >= '0' && c <= '9' ? c - '0' : c >= 'a' && c <= 'f' ? c - 'a' + 10 : c >= 'A' && c <= 'F' ? c - 'A' + 10 : -1; }

/* The URL-decoded value of key in the query q (NULL when absent); the caller frees it. */
static char *Query(const char *q, const char *key)
{
    size_t k = strlen(key);
    for (const char *p = q; p && *p;) {
        const char *end = strchr(p, '&');
        if (!end) end = p + strlen(p);
        if ((size_t)(end - p) > k && strncmp(p, key, k) == 0 && p[k] == '=') {
            char *out = malloc(end - p), *o = out;
            for (const char *c = p + k + 1; c < end; c++) {
                if (*c == '+') *o++ = ' ';
                else if (*c == '%' && c + 2 < end + 1 && HexValue(c[1]) >= 0 && HexValue(c[2]) >= 0) { *o++ = (char)(HexValue(c[1]) * 16 + HexValue(c[2])); c += 2; }
                else *o++ = *c;
            }
            *o = 0;
            return out;
        }
        p = *end ? end + 1 : end;
    }
    return NULL;
}

static int Base64Value(char c)
{
    return c >= 'A' && c <= 'Z' ? c - 'A' : c >= 'a' && c <= 'z' ? c - 'a' + 26 : c >= '0' && c <= '9' ? c - '0' + 52 : c == '+' ? 62 : c == '/' ? 63 : -1;
}

/* The user and password of the request's "Authorization: Basic" header (empty when there is none). */
static DSSPCredentials Credentials(const char *headers)
{
    DSSPCredentials cred;
    memset(&cred, 0, sizeof cred);
    const char *h = strcasestr(headers, "\nAuthorization: Basic ");
    if (!h) return cred;
    h += strlen("\nAuthorization: Basic ");
    char decoded[600]; size_t n = 0; unsigned acc = 0; int bits = 0;
    for (; *h && *h != '\r' && *h != '\n' && n < sizeof decoded - 1; h++) {
        int v = Base64Value(*h);
        if (v < 0) continue;
        acc = (acc << 6) | v; bits += 6;
        if (bits >= 8) { bits -= 8; decoded[n++] = (char)((acc >> bits) & 0xFF); }
    }
    decoded[n] = 0;
    char *colon = strchr(decoded, ':');
    if (colon) *colon = 0;
    strncpy((char *)cred.UserName, decoded, 255);
    if (colon) strncpy((char *)cred.Password, colon + 1, 255);
    return cred;
}

static void Respond(int client, int status, const char *reason, const char *body, size_t length)
{
    char head[256];
    int n = snprintf(head, sizeof head, "HTTP/1.0 %d %s\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: %zu\r\nConnection: close\r\n\r\n", status, reason, length);
    send(client, head, n, MSG_NOSIGNAL);
    if (length) send(client, body, length, MSG_NOSIGNAL);
}

static void RespondText(int client, int status, const char *reason, const char *text) { Respond(client, status, reason, text, strlen(text)); }

static int Verified(VerifyFn verify, void *service, const char *headers)
{
    return verify != NULL && verify(service, Credentials(headers)) != 0;
}

static void ServeFile(int client, const char *path)
{
    if (!g_root || strstr(path, "..")) { RespondText(client, 403, "Forbidden", "forbidden\n"); return; }
    char full[4096];
    snprintf(full, sizeof full, "%s/%s", g_root, path + 1);
    for (char *c = full; *c; c++) if (*c == '\\') *c = '/';
    struct stat st;
    FILE *f = stat(full, &st) == 0 && S_ISREG(st.st_mode) ? fopen(full, "rb") : NULL;
    if (!f) { RespondText(client, 404, "Not Found", "not found\n"); return; }
    char *data = malloc(st.st_size + 1);
    size_t n = fread(data, 1, st.st_size, f);
    fclose(f);
    Respond(client, 200, "OK", data, n);
    free(data);
}

static void Handle(int client, char *request)
{
    char method[8] = "", target[2048] = "";
    sscanf(request, "%7s %2047s", method, target);
    char *query = strchr(target, '?');
    if (query) *query++ = 0;
    Buffer out = {0};

    if (strcmp(method, "GET") == 0 && strcmp(target, "/") == 0) {
        Append(&out, "DSSP dispatcher of "); Append(&out, g_computerName ? g_computerName : ""); Append(&out, "\n");
        if (g_backup) { Append(&out, "backup service: "); Append(&out, g_backup->node ? g_backup->node : ""); Append(&out, "\n"); }
        if (g_features) { Append(&out, "feature update service: "); Append(&out, g_features->node ? g_features->node : ""); Append(&out, "\n"); }
        RespondText(client, 200, "OK", out.text);
    } else if (strcmp(method, "GET") == 0 && strcmp(target, "/features") == 0 && g_features) {
        StartFeatureStateChange(g_features);
        Append(&out, "device "); Append(&out, g_features->deviceId ? g_features->deviceId : ""); Append(&out, "\n");
        for (Requirement *r = g_features->requirements; r; r = r->next) { Append(&out, "supports "); Append(&out, r->name); Append(&out, "="); Append(&out, r->value); Append(&out, "\n"); }
        for (Feature *f = g_features->features; f; f = f->next) {
            Append(&out, "feature "); Append(&out, f->id ? f->id : ""); Append(&out, " "); Append(&out, f->version ? f->version : "");
            Append(&out, " "); Append(&out, f->name ? f->name : ""); Append(&out, f->failure ? " failed" : ""); Append(&out, "\n");
        }
        EndFeatureStateChange(g_features);
        RespondText(client, 200, "OK", out.text);
    } else if (strcmp(method, "POST") == 0 && strcmp(target, "/backup") == 0 && g_backup) {
        if (!Verified(g_backup->verify, g_backup, request)) { RespondText(client, 401, "Unauthorized", "invalid user or password\n"); free(out.text); return; }
        BackupOperation op = {0};
        g_backup->backup(g_backup, &op);
        if (op.done && op.success) {
            Append(&out, op.webPath ? op.webPath : ""); Append(&out, "\n");
            for (FileEntry *e = op.files; e; e = e->next) { Append(&out, e->name); Append(&out, " "); Append(&out, e->crc); Append(&out, "\n"); }
            RespondText(client, 200, "OK", out.text);
        } else {
            RespondText(client, 500, "Backup Failed", op.error ? op.error : "backup failed");
        }
        while (op.files) { FileEntry *e = op.files; op.files = e->next; free(e->name); free(e->crc); free(e); }
        free(op.webPath); free(op.error);
    } else if (strcmp(method, "POST") == 0 && strcmp(target, "/restore") == 0 && g_backup) {
        if (!Verified(g_backup->verify, g_backup, request)) { RespondText(client, 401, "Unauthorized", "invalid user or password\n"); free(out.text); return; }
        char *location = Query(query, "location"), *full = Query(query, "full");
        RestoreOperation op = {0};
        op.location = NewBstr(location ? location : "");
        op.fullRestore = full && strcmp(full, "1") == 0;
        g_backup->restore(g_backup, &op);
        if (op.location) free(((uint32_t *)op.location) - 1);
        if (op.done && op.success) RespondText(client, 200, "OK", "restored\n");
        else RespondText(client, 500, "Restore Failed", op.error ? op.error : "restore failed");
        free(op.error); free(location); free(full);
    } else if (strcmp(method, "POST") == 0 && (strcmp(target, "/feature") == 0 || strcmp(target, "/feature/delete") == 0) && g_features) {
        if (!Verified(g_features->verify, g_features, request)) { RespondText(client, 401, "Unauthorized", "invalid user or password\n"); free(out.text); return; }
        FeatureOperation op = {0};
        if (strcmp(target, "/feature") == 0) {
            op.location = Query(query, "location"); op.name = Query(query, "name"); op.id = Query(query, "id");
            op.version = Query(query, "version"); op.zipPath = Query(query, "zip"); op.zipCrc = Query(query, "crc");
            op.uploaded = Query(query, "uploaded");
            char *reqs = Query(query, "req");
            for (char *save = NULL, *r = reqs ? strtok_r(reqs, ";", &save) : NULL; r && op.requirementCount < 32; r = strtok_r(NULL, ";", &save)) {
                char *eq = strchr(r, '=');
                if (!eq) continue;
                *eq = 0;
                op.requirementNames[op.requirementCount] = Copy(r);
                op.requirementValues[op.requirementCount++] = Copy(eq + 1);
            }
            free(reqs);
            g_features->upsert(g_features, &op);
        } else {
            char *id = Query(query, "id");
            g_features->remove(g_features, &op, NewBstr(id ? id : ""));
            free(id);
        }
        if (op.done && op.success) RespondText(client, 200, "OK", "done\n");
        else RespondText(client, op.noSpace ? 507 : 500, "Feature Failed", op.error ? op.error : "feature operation failed");
        free(op.location); free(op.name); free(op.id); free(op.version); free(op.zipPath); free(op.zipCrc); free(op.uploaded); free(op.error);
        for (int i = 0; i < op.requirementCount; i++) { free(op.requirementNames[i]); free(op.requirementValues[i]); }
    } else if (strcmp(method, "GET") == 0) {
        ServeFile(client, target);
    } else {
        RespondText(client, 400, "Bad Request", "bad request\n");
    }
    free(out.text);
}

static void *Dispatch(void *unused)
{
    (void)unused;
    for (;;) {
        int client = accept(g_listener, NULL, NULL);
        if (client < 0) break;
        char request[16384]; size_t n = 0;
        while (n < sizeof request - 1) {
            ssize_t r = recv(client, request + n, sizeof request - 1 - n, 0);
            if (r <= 0) break;
            n += r; request[n] = 0;
            if (strstr(request, "\r\n\r\n") || strstr(request, "\n\n")) break;
        }
        request[n] = 0;
        if (n > 0) Handle(client, request);
        close(client);
    }
    return NULL;
}

void StartDSSPDispatcher(const char *computerName, const char *rootDirectory, unsigned port)
{
    if (g_listener >= 0) return;
    free(g_computerName); free(g_root);
    g_computerName = Copy(computerName); g_root = Copy(rootDirectory);
    int s = socket(AF_INET, SOCK_STREAM, 0), one = 1;
    setsockopt(s, SOL_SOCKET, SO_REUSEADDR, &one, sizeof one);
    struct sockaddr_in a = {0};
    a.sin_family = AF_INET; a.sin_port = htons((uint16_t)port); a.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
    if (bind(s, (struct sockaddr *)&a, sizeof a) != 0 || listen(s, 8) != 0) { close(s); return; }
    g_listener = s;
    pthread_create(&g_thread, NULL, Dispatch, NULL);
}

void StopDSSPDispatcher(void)
{
    if (g_listener < 0) return;
    shutdown(g_listener, SHUT_RDWR);
    close(g_listener);
    pthread_join(g_thread, NULL);
    g_listener = -1;
}

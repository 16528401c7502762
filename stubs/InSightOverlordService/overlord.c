/* Stands in for the software controller's native library insight-overlord-service.dll, through which part 147's
 * ServiceApi supervises the camera controller's processes (a device's software, not rebuilt here), with its six entry
 * points only. It starts no process: OverlordStart keeps the configuration (a JSON object: its "Applications", each a
 * process with "Name" and "AutoStart", and its "portRegistry", port numbers by name) and the options it is handed and
 * runs until OverlordStop. While it runs, OverlordStatus lists the configuration's auto-started applications as
 * RUNNING ({"Name","State"} objects, ServiceApi's ProcessStatus[]) and OverlordPortRegistry answers the configuration's
 * "controller.NAME" ports as one JSON object; stopped, they answer [] and {}. OverlordGetConfig answers "overlordconfig",
 * the plainest configuration below with the $...$ placeholders that ServiceApi fills, and "sysinfo", the first option it
 * was started with where that is a JSON object, else this machine's type and system (uname). Every call answers 0 on
 * success. Built with gcc into libinsight-overlord-service.so; the library's Library.dll.config maps the name to it. */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/utsname.h>

/* The configuration the controller starts from: its core and its web services (which serve the folders of the web
 * services' config.json), and the ports they take. */
static const char PlainConfig[] =
    "{\n"
    "  \"Applications\": [\n"
    "    {\n"
    "      \"Name\": \"cdrtcore\",\n"
    "      \"Command\": \"insight-cdrtcore-main --interfaceIP \\\"$INTERFACE_IP$\\\" --version \\\"$ISVCE_VER$\\\"\",\n"
    "      \"WorkDir\": \"$CONFIGDIR_GNU$\",\n"
    "      \"AutoStart\": true,\n"
    "      \"AutoRestart\": true,\n"
    "      \"StartRetries\": 3,\n"
    "      \"StdoutLog\": \"\",\n"
    "      \"TraceLog\": \"\",\n"
    "      \"User\": \"\",\n"
    "      \"Depends\": []\n"
    "    },\n"
    "    {\n"
    "      \"Name\": \"webservices\",\n"
    "      \"Command\": \"websvc --http-server --ftp-server --config \\\"$CONFIGDIR_GNU$/config.json\\\"\",\n"
    "      \"WorkDir\": \"$PUBFSDIR_GNU$\",\n"
    "      \"AutoStart\": true,\n"
    "      \"AutoRestart\": true,\n"
    "      \"StartRetries\": 3,\n"
    "      \"StdoutLog\": \"\",\n"
    "      \"TraceLog\": \"\",\n"
    "      \"User\": \"\",\n"
    "      \"Depends\": [\"cdrtcore\"]\n"
    "    }\n"
    "  ],\n"
    "  \"portRegistry\": {\n"
    "    \"controller.http\": 80,\n"
    "    \"controller.https\": 443,\n"
    "    \"controller.ftp\": 21,\n"
    "    \"controller.trace\": 50010\n"
    "  }\n"
    "}\n";

#define MAX_ITEMS 64
#define MAX_NAME 256

static pthread_mutex_t Lock = PTHREAD_MUTEX_INITIALIZER;
static int Running;
static char *Config;
static char **Options;
static int OptionCount;
static char Processes[MAX_ITEMS][MAX_NAME];
static int ProcessCount;
static char PortNames[MAX_ITEMS][MAX_NAME];
static long Ports[MAX_ITEMS];
static int PortCount;

/* A JSON reader, as far as the configuration needs: each function reads one item at *p and moves past it; -1 on
 * text that is not JSON. */
static void SkipSpace(const char **p)
{
    while (**p == ' ' || **p == '\t' || **p == '\n' || **p == '\r')
        (*p)++;
}

/* A string, into out (UTF-8; cut at cap); out may be NULL to skip it. */
static int ReadString(const char **p, char *out, size_t cap)
{
    size_t n = 0;
    SkipSpace(p);
    if (**p != '"')
        return -1;
    (*p)++;
    while (**p != '"')
    {
        unsigned c = (unsigned char)**p;
        char buf[4];
        int len = 1;
        if (c == 0)
            return -1;
        (*p)++;
        buf[0] = (char)c;
        if (c == '\\')
        {
            c = (unsigned char)**p;
            (*p)++;
            switch (c)
            {
            case 'b': buf[0] = '\b'; break;
            case 'f': buf[0] = '\f'; break;
            case 'n': buf[0] = '\n'; break;
            case 'r': buf[0] = '\r'; break;
            case 't': buf[0] = '\t'; break;
            case '"': case '\\': case '/': buf[0] = (char)c; break;
            case 'u':
            {
                unsigned u;
                if (sscanf(*p, "%4x", &u) != 1 || strlen(*p) < 4)
                    return -1;
                *p += 4;
                if (u < 0x80)
                    buf[0] = (char)u;
                else if (u < 0x800)
                {
                    buf[0] = (char)(0xC0 | (u >> 6));
                    buf[1] = (char)(0x80 | (u & 0x3F));
                    len = 2;
                }
                else
                {
                    buf[0] = (char)(0xE0 | (u >> 12));
                    buf[1] = (char)(0x80 | ((u >> 6) & 0x3F));
                    buf[2] = (char)(0x80 | (u & 0x3F));
                    len = 3;
                }
                break;
            }
            default:
                return -1;
            }
        }
        for (int i = 0; i < len; i++)
            if (out && n + 1 < cap)
                out[n++] = buf[i];
    }
    (*p)++;
    if (out)
        out[n] = 0;
    return 0;
}

static int SkipValue(const char **p);

/* An object's members or an array's items, each handed to item (NULL skips them; key is NULL in an array). */
static int ReadContainer(const char **p, int (*item)(const char *key, const char **p, void *state), void *state)
{
    char open, close;
    SkipSpace(p);
    open = **p;
    if (open != '{' && open != '[')
        return -1;
    close = open == '{' ? '}' : ']';
    (*p)++;
    SkipSpace(p);
    if (**p == close)
    {
        (*p)++;
        return 0;
    }
    for (;;)
    {
        char key[MAX_NAME];
        if (open == '{')
        {
            if (ReadString(p, key, sizeof key) != 0)
                return -1;
            SkipSpace(p);
            if (**p != ':')
                return -1;
            (*p)++;
        }
        if ((item ? item(open == '{' ? key : NULL, p, state) : SkipValue(p)) != 0)
            return -1;
        SkipSpace(p);
        if (**p == close)
        {
            (*p)++;
            return 0;
        }
        if (**p != ',')
            return -1;
        (*p)++;
    }
}

static int SkipValue(const char **p)
{
    SkipSpace(p);
    switch (**p)
    {
    case '"':
        return ReadString(p, NULL, 0);
    case '{':
    case '[':
        return ReadContainer(p, NULL, NULL);
    case 't':
        return strncmp(*p, "true", 4) == 0 ? (*p += 4, 0) : -1;
    case 'f':
        return strncmp(*p, "false", 5) == 0 ? (*p += 5, 0) : -1;
    case 'n':
        return strncmp(*p, "null", 4) == 0 ? (*p += 4, 0) : -1;
    default:
    {
        char *end;
        strtod(*p, &end);
        if (end == *p)
            return -1;
        *p = end;
        return 0;
    }
    }
}

/* One application: its name, and whether it starts with the controller. */
struct Application
{
    char name[MAX_NAME];
    int autoStart;
};

static int ApplicationMember(const char *key, const char **p, void *state)
{
    struct Application *application = state;
    SkipSpace(p);
    if (strcmp(key, "Name") == 0 && **p == '"')
        return ReadString(p, application->name, sizeof application->name);
    if (strcmp(key, "AutoStart") == 0)
        application->autoStart = strncmp(*p, "true", 4) == 0;
    return SkipValue(p);
}

static int ApplicationItem(const char *key, const char **p, void *state)
{
    struct Application application = {"", 0};
    (void)key;
    (void)state;
    SkipSpace(p);
    if (**p != '{')
        return SkipValue(p);
    if (ReadContainer(p, ApplicationMember, &application) != 0)
        return -1;
    if (application.autoStart && application.name[0] && ProcessCount < MAX_ITEMS)
        strcpy(Processes[ProcessCount++], application.name);
    return 0;
}

static int PortItem(const char *key, const char **p, void *state)
{
    const char *start;
    char *end;
    long port;
    (void)state;
    SkipSpace(p);
    start = *p;
    if (SkipValue(p) != 0)
        return -1;
    port = strtol(start, &end, 10);
    if (strncmp(key, "controller.", 11) == 0 && end == *p && end != start && PortCount < MAX_ITEMS)
    {
        strcpy(PortNames[PortCount], key);
        Ports[PortCount++] = port;
    }
    return 0;
}

static int ConfigMember(const char *key, const char **p, void *state)
{
    (void)state;
    SkipSpace(p);
    if (strcmp(key, "Applications") == 0 && **p == '[')
        return ReadContainer(p, ApplicationItem, NULL);
    if (strcmp(key, "portRegistry") == 0 && **p == '{')
        return ReadContainer(p, PortItem, NULL);
    return SkipValue(p);
}

/* Writes text into the caller's buffer of size bytes; 1 where it does not fit. */
static int Answer(char *buffer, int size, const char *text)
{
    if (buffer == NULL || size <= 0 || strlen(text) >= (size_t)size)
        return 1;
    strcpy(buffer, text);
    return 0;
}

/* Appends a JSON string of text to out (of cap bytes). */
static void AppendString(char *out, size_t cap, const char *text)
{
    size_t n = strlen(out);
    if (n + 1 < cap)
        out[n++] = '"';
    for (; *text && n + 7 < cap; text++)
    {
        unsigned char c = (unsigned char)*text;
        if (c == '"' || c == '\\')
        {
            out[n++] = '\\';
            out[n++] = (char)c;
        }
        else if (c < 0x20)
            n += (size_t)sprintf(out + n, "\\u%04x", c);
        else
            out[n++] = (char)c;
    }
    if (n + 1 < cap)
        out[n++] = '"';
    out[n] = 0;
}

static void Clear(void)
{
    for (int i = 0; i < OptionCount; i++)
        free(Options[i]);
    free(Options);
    free(Config);
    Options = NULL;
    Config = NULL;
    OptionCount = ProcessCount = PortCount = Running = 0;
}

/* OverlordStart(configs, options, optSize): keeps the configuration and options and runs; 1 while it runs already,
 * -1 for a configuration that is not a JSON object. */
int OverlordStart(const char *configs, const char **options, int optSize)
{
    const char *p = configs;
    int result = 0;
    pthread_mutex_lock(&Lock);
    if (Running)
        result = 1;
    else
    {
        ProcessCount = PortCount = 0;
        if (p != NULL)
            SkipSpace(&p);
        if (p == NULL || *p != '{' || ReadContainer(&p, ConfigMember, NULL) != 0 || (SkipSpace(&p), *p != 0))
        {
            ProcessCount = PortCount = 0;
            result = -1;
        }
        else
        {
            Config = strdup(configs);
            Options = calloc(optSize > 0 ? (size_t)optSize : 1, sizeof(char *));
            for (OptionCount = 0; OptionCount < optSize; OptionCount++)
                Options[OptionCount] = strdup(options[OptionCount] ? options[OptionCount] : "");
            Running = 1;
        }
    }
    pthread_mutex_unlock(&Lock);
    return result;
}

/* OverlordStop(): ends what runs (and forgets its configuration); 1 where nothing runs. */
int OverlordStop(void)
{
    int result;
    pthread_mutex_lock(&Lock);
    result = Running ? 0 : 1;
    Clear();
    pthread_mutex_unlock(&Lock);
    return result;
}

/* OverlordIsRunning(): 1 while it runs, else 0. */
int OverlordIsRunning(void)
{
    int running;
    pthread_mutex_lock(&Lock);
    running = Running;
    pthread_mutex_unlock(&Lock);
    return running;
}

/* OverlordStatus(statusJson, size): the running processes, [{"Name":"…","State":"RUNNING"},…]. */
int OverlordStatus(char *statusJson, int size)
{
    size_t cap;
    char *text;
    int result;
    pthread_mutex_lock(&Lock);
    cap = (size_t)ProcessCount * (6 * MAX_NAME + 32) + 8;
    text = malloc(cap);
    strcpy(text, "[");
    for (int i = 0; i < ProcessCount; i++)
    {
        strcat(text, i ? ",{\"Name\":" : "{\"Name\":");
        AppendString(text, cap, Processes[i]);
        strcat(text, ",\"State\":\"RUNNING\"}");
    }
    strcat(text, "]");
    result = Answer(statusJson, size, text);
    pthread_mutex_unlock(&Lock);
    free(text);
    return result;
}

/* OverlordPortRegistry(portRegJson, size): the running configuration's controller ports, {"controller.NAME":PORT,…}. */
int OverlordPortRegistry(char *portRegJson, int size)
{
    size_t cap;
    char *text;
    int result;
    pthread_mutex_lock(&Lock);
    cap = (size_t)PortCount * (6 * MAX_NAME + 32) + 8;
    text = malloc(cap);
    strcpy(text, "{");
    for (int i = 0; i < PortCount; i++)
    {
        if (i)
            strcat(text, ",");
        AppendString(text, cap, PortNames[i]);
        sprintf(text + strlen(text), ":%ld", Ports[i]);
    }
    strcat(text, "}");
    result = Answer(portRegJson, size, text);
    pthread_mutex_unlock(&Lock);
    free(text);
    return result;
}

/* OverlordGetConfig(configName, configJson, size): "overlordconfig" or "sysinfo"; 1 for another name. */
int OverlordGetConfig(const char *configName, char *configJson, int size)
{
    int result = 1;
    if (configName == NULL)
        return 1;
    if (strcmp(configName, "overlordconfig") == 0)
        return Answer(configJson, size, PlainConfig);
    if (strcmp(configName, "sysinfo") == 0)
    {
        pthread_mutex_lock(&Lock);
        if (Running && OptionCount > 0 && Options[0][strspn(Options[0], " \t\r\n")] == '{')
            result = Answer(configJson, size, Options[0]);
        pthread_mutex_unlock(&Lock);
        if (result != 0)
        {
            struct utsname machine;
            char text[4 * sizeof machine.release + 64] = "{\"model\":";
            if (uname(&machine) != 0)
                return 1;
            AppendString(text, sizeof text, machine.machine);
            strcat(text, ",\"description\":");
            char description[3 * sizeof machine.release];
            snprintf(description, sizeof description, "%s %s", machine.sysname, machine.release);
            AppendString(text, sizeof text, description);
            strcat(text, "}");
            result = Answer(configJson, size, text);
        }
    }
    return result;
}

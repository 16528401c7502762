/* Stands in for the Windows ole32.dll call of part 106 (CreateVProTab): CoRegisterMessageFilter keeps the thread's one
   message filter (holding a reference to it, as COM does), hands back the one it replaces with its reference, and
   reports S_OK. CoCreateInstance stands in for the one COM class the library creates, the vision library's string
   dictionary (CogLocalizer, part 209, class CE8B6334-C7A0-11D3-BF42-006008BE1019, interface ICogDictionary): a plain
   object that keeps the language ID it is given; any other class is not registered. Mono calls CoCreateInstance from
   its own library, so it finds this one through LD_LIBRARY_PATH (the exe's folder). */
#include <stddef.h>
#include <stdlib.h>
#include <string.h>

typedef struct Unknown Unknown;
typedef struct
{
    int (*QueryInterface)(Unknown *self, const void *iid, void **object);
    unsigned (*AddRef)(Unknown *self);
    unsigned (*Release)(Unknown *self);
} UnknownVtbl;
struct Unknown
{
    const UnknownVtbl *vtbl;
};

static Unknown *filter;

int CoRegisterMessageFilter(Unknown *newFilter, Unknown **oldFilter)
{
    if (newFilter != NULL)
        newFilter->vtbl->AddRef(newFilter);
    if (oldFilter != NULL)
        *oldFilter = filter;
    else if (filter != NULL)
        filter->vtbl->Release(filter);
    filter = newFilter;
    return 0;
}

typedef struct
{
    unsigned int data1;
    unsigned short data2, data3;
    unsigned char data4[8];
} Guid;

static const Guid dictionaryClass = {0xCE8B6334, 0xC7A0, 0x11D3, {0xBF, 0x42, 0x00, 0x60, 0x08, 0xBE, 0x10, 0x19}};
static const Guid dictionaryInterface = {0x203D511E, 0x3982, 0x11D5, {0xBF, 0x9A, 0x00, 0x60, 0x08, 0xBE, 0x10, 0x19}};
static const Guid unknownInterface = {0x00000000, 0x0000, 0x0000, {0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46}};
static const Guid dispatchInterface = {0x00020400, 0x0000, 0x0000, {0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46}};

#define E_NOTIMPL ((int)0x80004001)
#define E_NOINTERFACE ((int)0x80004002)
#define E_POINTER ((int)0x80004003)
#define E_OUTOFMEMORY ((int)0x8007000E)
#define REGDB_E_CLASSNOTREG ((int)0x80040154)

/* ICogDictionary is a dual interface: IUnknown's and IDispatch's slots come first. */
typedef struct Dictionary Dictionary;
typedef struct
{
    int (*QueryInterface)(Dictionary *self, const Guid *iid, void **object);
    unsigned (*AddRef)(Dictionary *self);
    unsigned (*Release)(Dictionary *self);
    int (*GetTypeInfoCount)(Dictionary *self, unsigned *count);
    int (*GetTypeInfo)(Dictionary *self, unsigned index, unsigned lcid, void **info);
    int (*GetIDsOfNames)(Dictionary *self, const Guid *iid, void *names, unsigned count, unsigned lcid, int *ids);
    int (*Invoke)(Dictionary *self, int id, const Guid *iid, unsigned lcid, unsigned short flags, void *parameters, void *result, void *exception, unsigned *argumentError);
    int (*Init)(Dictionary *self, void *path, void *basename);
    int (*InitHmod)(Dictionary *self, void *module, void *basename);
    int (*GetLanguageAbbrev)(Dictionary *self, void **abbreviation);
    int (*GetLanguageID)(Dictionary *self, int *id);
    int (*PutLanguageID)(Dictionary *self, int id);
} DictionaryVtbl;
struct Dictionary
{
    const DictionaryVtbl *vtbl;
    unsigned references;
    int languageId;
};

static int DictionaryQueryInterface(Dictionary *self, const Guid *iid, void **object)
{
    if (object == NULL)
        return E_POINTER;
    if (memcmp(iid, &unknownInterface, sizeof(Guid)) != 0 && memcmp(iid, &dispatchInterface, sizeof(Guid)) != 0
        && memcmp(iid, &dictionaryInterface, sizeof(Guid)) != 0)
    {
        *object = NULL;
        return E_NOINTERFACE;
    }
    self->references++;
    *object = self;
    return 0;
}

static unsigned DictionaryAddRef(Dictionary *self)
{
    return ++self->references;
}

static unsigned DictionaryRelease(Dictionary *self)
{
    unsigned references = --self->references;
    if (references == 0)
        free(self);
    return references;
}

static int DictionaryGetTypeInfoCount(Dictionary *self, unsigned *count)
{
    *count = 0;
    return 0;
}

static int DictionaryGetTypeInfo(Dictionary *self, unsigned index, unsigned lcid, void **info)
{
    return E_NOTIMPL;
}

static int DictionaryGetIDsOfNames(Dictionary *self, const Guid *iid, void *names, unsigned count, unsigned lcid, int *ids)
{
    return E_NOTIMPL;
}

static int DictionaryInvoke(Dictionary *self, int id, const Guid *iid, unsigned lcid, unsigned short flags, void *parameters, void *result, void *exception, unsigned *argumentError)
{
    return E_NOTIMPL;
}

static int DictionaryInit(Dictionary *self, void *path, void *basename)
{
    return E_NOTIMPL;
}

static int DictionaryInitHmod(Dictionary *self, void *module, void *basename)
{
    return E_NOTIMPL;
}

static int DictionaryGetLanguageAbbrev(Dictionary *self, void **abbreviation)
{
    return E_NOTIMPL;
}

static int DictionaryGetLanguageID(Dictionary *self, int *id)
{
    *id = self->languageId;
    return 0;
}

static int DictionaryPutLanguageID(Dictionary *self, int id)
{
    self->languageId = id;
    return 0;
}

static const DictionaryVtbl dictionaryVtbl =
{
    DictionaryQueryInterface, DictionaryAddRef, DictionaryRelease, DictionaryGetTypeInfoCount, DictionaryGetTypeInfo,
    DictionaryGetIDsOfNames, DictionaryInvoke, DictionaryInit, DictionaryInitHmod, DictionaryGetLanguageAbbrev,
    DictionaryGetLanguageID, DictionaryPutLanguageID
};

int CoCreateInstance(const Guid *classId, void *outer, unsigned context, const Guid *iid, void **object)
{
    Dictionary *dictionary;
    int result;
    if (object == NULL)
        return E_POINTER;
    *object = NULL;
    if (memcmp(classId, &dictionaryClass, sizeof(Guid)) != 0)
        return REGDB_E_CLASSNOTREG;
    dictionary = calloc(1, sizeof(Dictionary));
    if (dictionary == NULL)
        return E_OUTOFMEMORY;
    dictionary->vtbl = &dictionaryVtbl;
    dictionary->references = 1;
    result = DictionaryQueryInterface(dictionary, iid, object);
    DictionaryRelease(dictionary);
    return result;
}

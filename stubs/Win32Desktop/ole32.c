/* Stands in for the Windows ole32.dll call of part 106 (CreateVProTab): CoRegisterMessageFilter keeps the thread's one
   message filter (holding a reference to it, as COM does), hands back the one it replaces with its reference, and
   reports S_OK. */
#include <stddef.h>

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

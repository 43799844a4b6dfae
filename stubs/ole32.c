/* Stand-in for COM activation (ole32.dll), which Linux lacks. Mono creates a ComImport class by
   calling CoCreateInstance; this library hands each such request to a factory that managed code
   sets, and answers REGDB_E_CLASSNOTREG while none is set. */
#include <stddef.h>

typedef int (*factory_t)(const void *clsid, void *outer, unsigned int context, const void *iid, void **object);

static factory_t factory;

void SetClassFactory(factory_t newFactory)
{
    factory = newFactory;
}

int CoCreateInstance(const void *clsid, void *outer, unsigned int context, const void *iid, void **object)
{
    if (factory == NULL) {
        *object = NULL;
        return (int)0x80040154; /* REGDB_E_CLASSNOTREG */
    }
    return factory(clsid, outer, context, iid, object);
}

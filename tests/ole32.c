/* Test stand-in for Windows' COM activation on Mono (Linux has no ole32).
   Every class id gives one object that offers IUnknown and nothing else,
   so casting it to any SDK type fails as it does where the SDK is missing. */
#include <string.h>
typedef struct { unsigned char b[16]; } guid;
static const guid iunknown = {{0,0,0,0, 0,0, 0,0, 0xC0,0,0,0,0,0,0,0x46}};
static int query(void *self, const guid *iid, void **obj)
{
    *obj = memcmp(iid, &iunknown, sizeof(guid)) == 0 ? self : 0;
    return *obj ? 0 : (int)0x80004002;
}
static unsigned int count(void *self) { return 1; }
static void *vtable[] = { (void *)query, (void *)count, (void *)count };
static void *unknown = vtable;
int CoCreateInstance(const void *clsid, void *outer, unsigned int ctx, const guid *iid, void **obj)
{
    return query(&unknown, iid, obj);
}

/* Stand-in for the Windows kernel32 loader functions, for Mono on Linux:
 * LoadLibrary, GetProcAddress and FreeLibrary over dlopen, dlsym and dlclose.
 * "Name.dll" is looked for as libName.so (found through LD_LIBRARY_PATH). */
#include <dlfcn.h>
#include <stdio.h>
#include <string.h>

void *LoadLibrary(const char *name)
{
    char path[4096];
    size_t len = strlen(name);
    if (len > 4 && strcasecmp(name + len - 4, ".dll") == 0)
        len -= 4;
    snprintf(path, sizeof path, "lib%.*s.so", (int)len, name);
    return dlopen(path, RTLD_NOW);
}

void *GetProcAddress(void *module, const char *name)
{
    return dlsym(module, name);
}

int FreeLibrary(void *module)
{
    return dlclose(module) == 0;
}

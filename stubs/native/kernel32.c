/* Stand-in for the Windows kernel32.dll LoadLibrary/GetProcAddress, mapped by <dllmap>.
   A path "dir\Name.dll" is opened with dlopen; when the file there is no shared library, the stand-in
   "libName.so" beside this library is opened instead (e.g. the OpenKneeboard C API stand-in). */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <string.h>
#include <stdio.h>
#include <stdlib.h>

void *LoadLibrary(const char *path)
{
    char file[4096], stub[4096];
    snprintf(file, sizeof file, "%s", path);
    for (char *c = file; *c; c++)
        if (*c == '\\')
            *c = '/';
    void *handle = dlopen(file, RTLD_NOW);
    if (handle != NULL)
        return handle;
    Dl_info self;
    if (!dladdr((void *)LoadLibrary, &self))
        return NULL;
    const char *base = strrchr(file, '/') ? strrchr(file, '/') + 1 : file;
    const char *dir = self.dli_fname;
    int dirLen = strrchr(dir, '/') ? (int)(strrchr(dir, '/') - dir) : 0;
    int nameLen = (int)strlen(base);
    if (nameLen > 4 && strcasecmp(base + nameLen - 4, ".dll") == 0)
        nameLen -= 4;
    snprintf(stub, sizeof stub, "%.*s/lib%.*s.so", dirLen, dir, nameLen, base);
    return dlopen(stub, RTLD_NOW);
}

void *LoadLibraryA(const char *path)
{
    return LoadLibrary(path);
}

void *GetProcAddress(void *module, const char *name)
{
    return module == NULL ? NULL : dlsym(module, name);
}

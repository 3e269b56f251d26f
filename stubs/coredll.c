/* Stand-in for coredll.dll, the Windows CE system library, for the two functions that
 * src/SatoPrint.cs takes from it. They keep their Win32 meaning, done with the system
 * loader: the library search path (LD_LIBRARY_PATH) plays the part of the Windows one. */
#include <dlfcn.h>
#include <stddef.h>

/* Loads the named library; its handle, or 0 when it cannot be loaded. */
void *LoadLibrary(const char *LibName)
{
    return LibName ? dlopen(LibName, RTLD_NOW) : NULL;
}

/* Releases a handle from LoadLibrary; non-zero on success, 0 on failure. */
int FreeLibrary(void *hLib)
{
    return hLib && dlclose(hLib) == 0;
}

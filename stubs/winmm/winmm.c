/* Stand-in for winmm.dll's PlaySound (the real one is Windows-only): it plays nothing, writes one
   line naming the file to standard error, and returns whether the file exists. Mono maps
   winmm.dll to this library (libwinmm.so beside the assemblies). */
#include <stdio.h>
#include <unistd.h>

int PlaySound(const char *fileName, int module, int flags)
{
    fprintf(stderr, "PlaySound: %s\n", fileName ? fileName : "(null)");
    return fileName != NULL && access(fileName, R_OK) == 0;
}

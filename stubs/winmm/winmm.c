/* Stand-in for the PlaySound function of Windows' winmm.dll, which src/Processors/Helpers/Sound.cs
 * calls. The real library can't be had under Mono on Linux; this one plays nothing: it writes one
 * line naming the file to standard error and returns whether the file exists. */
#include <stdio.h>
#include <unistd.h>

int PlaySound(const char *fileName, int handle, int mode)
{
    fprintf(stderr, "PlaySound: %s\n", fileName != NULL ? fileName : "(null)");
    return fileName != NULL && access(fileName, F_OK) == 0;
}

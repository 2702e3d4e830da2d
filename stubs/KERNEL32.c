/*
 * Stand-in for the one KERNEL32 call that UtileriaUUID makes, which Mono does not map:
 * SetCurrentDirectory changes the process's current directory; non-zero on success.
 */
#include <unistd.h>

int SetCurrentDirectory(const char *directorio)
{
    return chdir(directorio) == 0;
}

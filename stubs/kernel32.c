/* Stand-in for the two calls of Windows' kernel32.dll that Log uses to name threads; these
   machines run Linux. kernel32.targets builds it as libkernel32.dll.so, a name .NET tries for it. */
#define _GNU_SOURCE
#include <unistd.h>

unsigned int GetCurrentProcessId(void)
{
    return (unsigned int)getpid();
}

unsigned int GetCurrentThreadId(void)
{
    return (unsigned int)gettid();
}

/* Stand-in on Linux for the two kernel32.dll calls with which Log names threads. */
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

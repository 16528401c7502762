/* Stands in for the Windows desktop's kernel32.dll call of part 415 (WaferID): AttachConsole, with which the program
   attaches to the console of the command prompt that started it, so that its help text reaches that prompt. A program
   started from a terminal here writes to that terminal already, so attaching always succeeds (TRUE). Mono maps
   kernel32.dll to itself, so the program's WaferID.exe.config maps this entry to libkernel32.so. */
#include <stdint.h>
#include <string.h>
#include <time.h>
#include <sys/sysinfo.h>

int AttachConsole(int dwProcessId)
{
    return 1;
}

/* For the display station's framework (parts 007/379, TelvarenNativeMethods): its timer, QueryPerformanceCounter and
   QueryPerformanceFrequency (this machine's monotonic clock, in nanoseconds), and RtlMoveMemory (memmove). The
   library's Library.dll.config maps these entries of "Kernel32.dll" here. */

int QueryPerformanceFrequency(int64_t *lpFrequency)
{
    *lpFrequency = 1000000000LL;
    return 1;
}

int QueryPerformanceCounter(int64_t *lpPerformanceCount)
{
    struct timespec now;
    if (clock_gettime(CLOCK_MONOTONIC, &now) != 0)
        return 0;
    *lpPerformanceCount = (int64_t)now.tv_sec * 1000000000LL + now.tv_nsec;
    return 1;
}

void RtlMoveMemory(void *destination, const void *source, int length)
{
    if (length > 0)
        memmove(destination, source, (size_t)length);
}

/* GlobalMemoryStatus: this machine's memory (the framework's memory monitor reads it). */
typedef struct
{
    uint32_t dwLength, dwMemoryLoad, dwTotalPhys, dwAvailPhys, dwTotalPageFile, dwAvailPageFile, dwTotalVirtual, dwAvailVirtual;
} MEMORYSTATUS;

static uint32_t Clamp(uint64_t bytes)
{
    return bytes > UINT32_MAX ? UINT32_MAX : (uint32_t)bytes;
}

void GlobalMemoryStatus(MEMORYSTATUS *status)
{
    struct sysinfo info;
    sysinfo(&info);
    uint64_t total = (uint64_t)info.totalram * info.mem_unit, avail = (uint64_t)info.freeram * info.mem_unit;
    status->dwLength = sizeof(MEMORYSTATUS);
    status->dwMemoryLoad = total ? (uint32_t)(100 - avail * 100 / total) : 0;
    status->dwTotalPhys = Clamp(total);
    status->dwAvailPhys = Clamp(avail);
    status->dwTotalPageFile = Clamp((uint64_t)info.totalswap * info.mem_unit);
    status->dwAvailPageFile = Clamp((uint64_t)info.freeswap * info.mem_unit);
    status->dwTotalVirtual = Clamp(1ULL << 47);
    status->dwAvailVirtual = Clamp(1ULL << 47);
}

/* Stands in for the device's coredll.dll (Windows CE kernel calls that RegFix imports): RegFlushKey, the memory division
   between object store and program RAM, and GlobalMemoryStatus. The device's memory is modelled on this machine's own:
   its physical pages are split between the store and RAM, a quarter to the store at start.
   For part 452's VisionView (CEProgram) and the CE platform of part 101 also: the named mutex that keeps one copy
   running (CreateMutex/CloseHandle, a lock file in the temporary folder that one process at a time holds; a second
   copy gets the handle with error 183, ERROR_ALREADY_EXISTS), FindWindow/ShowWindow (no windows of other processes
   here to find: NULL and FALSE), and GetSystemInfo (this machine's processor and page size); and the framework's
   timer (QueryPerformanceCounter/QueryPerformanceFrequency: this machine's monotonic clock, in nanoseconds). */
#include <errno.h>
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <sys/file.h>
#include <sys/sysinfo.h>
#include <time.h>

#define ERROR_SUCCESS 0
#define ERROR_INVALID_HANDLE 6
#define SYSMEM_CHANGED 0
#define SYSMEM_FAILED 3

typedef struct
{
    int32_t dwLength, dwMemoryLoad, dwTotalPhys, dwAvailPhys, dwTotalPageFile, dwAvailPageFile, dwTotalVirtual, dwAvailVirtual;
} MEMORYSTATUS;

static uint32_t storePages;
static int divided;

static uint32_t TotalPages(void)
{
    return (uint32_t)sysconf(_SC_PHYS_PAGES);
}

static void Divide(void)
{
    if (!divided)
    {
        storePages = TotalPages() / 4;
        divided = 1;
    }
}

/* The four predefined hives (HKEY_CLASSES_ROOT .. HKEY_USERS) are the handles this stand-in knows. */
int RegFlushKey(uint32_t hKey)
{
    return hKey >= 0x80000000u && hKey <= 0x80000003u ? ERROR_SUCCESS : ERROR_INVALID_HANDLE;
}

int GetSystemMemoryDivision(uint32_t *lpdwStorePages, uint32_t *lpdwRamPages, uint32_t *lpdwPageSize)
{
    Divide();
    *lpdwStorePages = storePages;
    *lpdwRamPages = TotalPages() - storePages;
    *lpdwPageSize = (uint32_t)sysconf(_SC_PAGESIZE);
    return 1;
}

uint32_t SetSystemMemoryDivision(uint32_t dwStorePages)
{
    Divide();
    if (dwStorePages >= TotalPages())
        return SYSMEM_FAILED;
    storePages = dwStorePages;
    return SYSMEM_CHANGED;
}

static int32_t Clamp(uint64_t bytes)
{
    return bytes > INT32_MAX ? INT32_MAX : (int32_t)bytes;
}

void GlobalMemoryStatus(MEMORYSTATUS *status)
{
    struct sysinfo info;
    sysinfo(&info);
    uint64_t total = (uint64_t)info.totalram * info.mem_unit, avail = (uint64_t)info.freeram * info.mem_unit;
    /* Available memory counts the page cache the kernel gives back on demand (MemAvailable), not only unused pages. */
    FILE *meminfo = fopen("/proc/meminfo", "r");
    char line[256];
    unsigned long long kb;
    while (meminfo && fgets(line, sizeof line, meminfo))
        if (sscanf(line, "MemAvailable: %llu kB", &kb) == 1)
            avail = kb * 1024;
    if (meminfo)
        fclose(meminfo);
    status->dwLength = sizeof(MEMORYSTATUS);
    status->dwMemoryLoad = total ? (int32_t)(100 - avail * 100 / total) : 0;
    status->dwTotalPhys = Clamp(total);
    status->dwAvailPhys = Clamp(avail);
    status->dwTotalPageFile = Clamp((uint64_t)info.totalswap * info.mem_unit);
    status->dwAvailPageFile = Clamp((uint64_t)info.freeswap * info.mem_unit);
    status->dwTotalVirtual = INT32_MAX;
    status->dwAvailVirtual = INT32_MAX;
}

#define ERROR_ALREADY_EXISTS 183

void *CreateMutex(void *lpMutexAttributes, int bInitialOwner, const char *lpName)
{
    const char *dir = getenv("TMPDIR");
    char path[4096];
    snprintf(path, sizeof path, "%s/%s.mutex", dir && *dir ? dir : "/tmp", lpName ? lpName : "unnamed");
    for (char *c = path + strlen(dir && *dir ? dir : "/tmp") + 1; *c; c++)
        if (*c == '/' || *c == '\\') *c = '_';
    int fd = open(path, O_RDWR | O_CREAT | O_CLOEXEC, 0666);
    if (fd < 0)
        return NULL;
    errno = flock(fd, LOCK_EX | LOCK_NB) == 0 ? 0 : ERROR_ALREADY_EXISTS;
    return (void *)(intptr_t)(fd + 1);
}

int CloseHandle(void *hObject)
{
    int fd = (int)(intptr_t)hObject - 1;
    return fd >= 0 && close(fd) == 0;
}

void *FindWindow(const char *lpClassName, const char *lpWindowName)
{
    return NULL;
}

int ShowWindow(void *hWnd, int nCmdShow)
{
    return 0;
}

typedef struct
{
    uint16_t wProcessorArchitecture, wReserved;
    uint32_t dwPageSize, lpMinimumApplicationAddress, lpMaximumApplicationAddress, dwActiveProcessorMask,
        dwNumberOfProcessors, dwProcessorType, dwAllocationGranularity;
    uint16_t wProcessorLevel, wProcessorRevision;
} SYSTEM_INFO;

void GetSystemInfo(SYSTEM_INFO *info)
{
    memset(info, 0, sizeof *info);
#if defined(__x86_64__)
    info->wProcessorArchitecture = 9;   /* PROCESSOR_ARCHITECTURE_AMD64 */
#elif defined(__i386__)
    info->wProcessorArchitecture = 0;   /* PROCESSOR_ARCHITECTURE_INTEL */
#elif defined(__aarch64__)
    info->wProcessorArchitecture = 12;  /* PROCESSOR_ARCHITECTURE_ARM64 */
#elif defined(__arm__)
    info->wProcessorArchitecture = 5;   /* PROCESSOR_ARCHITECTURE_ARM */
#else
    info->wProcessorArchitecture = 0xFFFF;
#endif
    long cpus = sysconf(_SC_NPROCESSORS_ONLN);
    info->dwPageSize = (uint32_t)sysconf(_SC_PAGESIZE);
    info->dwAllocationGranularity = 65536;
    info->dwNumberOfProcessors = (uint32_t)cpus;
    info->dwActiveProcessorMask = cpus >= 32 ? 0xFFFFFFFFu : (1u << cpus) - 1;
    info->lpMinimumApplicationAddress = 0x10000;
    info->lpMaximumApplicationAddress = 0x7FFFFFFF;
}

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

/* LocalAlloc/LocalFree: the device's process heap lies in 32-bit address space, and its callers keep addresses in
   32-bit fields (part 101 reads the IP helper's records through IntPtr.ToInt32), so the memory is mapped below 2 GB.
   A block's size is kept in front of it for LocalFree. */
#include <sys/mman.h>
#define LMEM_ZEROINIT 0x40

void *LocalAlloc(uint32_t uFlags, uint32_t uBytes)
{
    size_t size = (size_t)uBytes + 16;
#ifdef MAP_32BIT
    void *block = mmap(NULL, size, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_32BIT, -1, 0);
#else
    void *block = mmap((void *)0x10000000, size, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS, -1, 0);
#endif
    if (block == MAP_FAILED)
        return NULL;
    if ((uintptr_t)block + size > INT32_MAX)
    {
        munmap(block, size);
        return NULL;
    }
    *(size_t *)block = size;   /* mmap gives zeroed pages, so LMEM_ZEROINIT holds whatever uFlags says */
    return (char *)block + 16;
}

void *LocalFree(void *hMem)
{
    if (hMem)
    {
        char *block = (char *)hMem - 16;
        munmap(block, *(size_t *)block);
    }
    return NULL;
}

/* Stands in for the device's coredll.dll (Windows CE kernel calls that RegFix imports): RegFlushKey, the memory division
   between object store and program RAM, and GlobalMemoryStatus. The device's memory is modelled on this machine's own:
   its physical pages are split between the store and RAM, a quarter to the store at start. */
#include <stdint.h>
#include <unistd.h>
#include <sys/sysinfo.h>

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
    status->dwLength = sizeof(MEMORYSTATUS);
    status->dwMemoryLoad = total ? (int32_t)(100 - avail * 100 / total) : 0;
    status->dwTotalPhys = Clamp(total);
    status->dwAvailPhys = Clamp(avail);
    status->dwTotalPageFile = Clamp((uint64_t)info.totalswap * info.mem_unit);
    status->dwAvailPageFile = Clamp((uint64_t)info.freeswap * info.mem_unit);
    status->dwTotalVirtual = INT32_MAX;
    status->dwAvailVirtual = INT32_MAX;
}

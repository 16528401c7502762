/* Stands in for the Windows desktop's IP helper library Iphlpapi.dll as the display station's framework (part 005,
   NativeMethods.Network) calls it: GetIpAddrTable lists this machine's IPv4 addresses as the MIB_IPADDRTABLE it
   fills on Windows: a 32-bit row count, then one 24-byte row per address (address, interface index, mask, broadcast
   flag, largest reassembly size, two 16-bit fields), addresses and masks in network byte order, the loopback among
   them, sorted by address when asked. A buffer that is missing or too small gets the size needed and
   ERROR_INSUFFICIENT_BUFFER. Built into libwiniphlpapi.so (the compact-framework stand-in of WinCEDevice holds
   libiphlpapi.so); the library's Library.dll.config maps "Iphlpapi.dll" to it. */
#include <arpa/inet.h>
#include <ifaddrs.h>
#include <net/if.h>
#include <netinet/in.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define ERROR_SUCCESS 0
#define ERROR_INVALID_PARAMETER 87
#define ERROR_INSUFFICIENT_BUFFER 122
#define MAX_ROWS 64

#pragma pack(push, 1)
typedef struct
{
    uint32_t dwAddr;
    uint32_t dwIndex;
    uint32_t dwMask;
    uint32_t dwBCastAddr;
    uint32_t dwReasmSize;
    uint16_t unused1;
    uint16_t wType;
} MIB_IPADDRROW;
#pragma pack(pop)

static int ByAddress(const void *a, const void *b)
{
    uint32_t x = ntohl(((const MIB_IPADDRROW *)a)->dwAddr), y = ntohl(((const MIB_IPADDRROW *)b)->dwAddr);
    return x < y ? -1 : x > y;
}

int GetIpAddrTable(void *pIpAddrTable, uint32_t *pdwSize, int bOrder)
{
    MIB_IPADDRROW rows[MAX_ROWS];
    struct ifaddrs *list, *ifa;
    uint32_t count = 0, needed;

    if (pdwSize == NULL)
        return ERROR_INVALID_PARAMETER;
    if (getifaddrs(&list) != 0)
        list = NULL;
    for (ifa = list; ifa != NULL && count < MAX_ROWS; ifa = ifa->ifa_next)
    {
        if (ifa->ifa_addr == NULL || ifa->ifa_addr->sa_family != AF_INET)
            continue;
        memset(&rows[count], 0, sizeof(rows[count]));
        rows[count].dwAddr = ((struct sockaddr_in *)ifa->ifa_addr)->sin_addr.s_addr;
        rows[count].dwMask = ifa->ifa_netmask != NULL ? ((struct sockaddr_in *)ifa->ifa_netmask)->sin_addr.s_addr : 0;
        rows[count].dwIndex = if_nametoindex(ifa->ifa_name);
        rows[count].dwBCastAddr = 1; /* Windows gives the low bit of the broadcast address, always set */
        rows[count].dwReasmSize = 65535;
        rows[count].wType = 1; /* MIB_IPADDR_PRIMARY */
        count++;
    }
    if (list != NULL)
        freeifaddrs(list);
    if (bOrder)
        qsort(rows, count, sizeof(MIB_IPADDRROW), ByAddress);

    needed = sizeof(uint32_t) + count * sizeof(MIB_IPADDRROW);
    if (pIpAddrTable == NULL || *pdwSize < needed)
    {
        *pdwSize = needed;
        return ERROR_INSUFFICIENT_BUFFER;
    }
    memcpy(pIpAddrTable, &count, sizeof(uint32_t));
    memcpy((char *)pIpAddrTable + sizeof(uint32_t), rows, count * sizeof(MIB_IPADDRROW));
    *pdwSize = needed;
    return ERROR_SUCCESS;
}

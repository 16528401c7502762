/* Stands in for the device's IP helper library iphlpapi.dll as the display station's CE platform (part 101, PlatformAPI)
   calls it: GetAdaptersInfo lists this machine's network adapters (every interface but the loopback, in the order the
   system gives them) as Windows CE's 32-bit IP_ADAPTER_INFO records: name, hardware address, index, type, whether its
   address came from DHCP (a DHCP client's lease file for it exists), its first IPv4 address and mask, and the default
   gateway of the routing table that goes through it. The records and their address strings are linked by 32-bit
   pointers, as on the device, so the caller's buffer must lie in the low 2 GB (the caller reads the pointers as signed 32-bit values): coredll's LocalAlloc gives such memory. */
#define _GNU_SOURCE
#include <arpa/inet.h>
#include <ifaddrs.h>
#include <net/if.h>
#include <netinet/in.h>
#include <netpacket/packet.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <unistd.h>

#define ERROR_SUCCESS 0
#define ERROR_INVALID_PARAMETER 87
#define ERROR_BUFFER_OVERFLOW 111
#define ERROR_NO_DATA 232
#define MIB_IF_TYPE_OTHER 1
#define MIB_IF_TYPE_ETHERNET 6
#define MAX_ADAPTERS 32

#pragma pack(push, 1)
typedef struct
{
    uint32_t Next;
    char IpAddress[16];
    char IpMask[16];
    uint32_t Context;
} IP_ADDR_STRING;

typedef struct
{
    uint32_t Next;
    uint32_t ComboIndex;
    char AdapterName[260];
    char Description[132];
    uint32_t AddressLength;
    uint8_t Address[8];
    uint32_t Index;
    uint32_t Type;
    uint32_t DhcpEnabled;
    uint32_t CurrentIpAddress;
    IP_ADDR_STRING IpAddressList;
    IP_ADDR_STRING GatewayList;
    IP_ADDR_STRING DhcpServer;
    int32_t HaveWins;
    IP_ADDR_STRING PrimaryWinsServer;
    IP_ADDR_STRING SecondaryWinsServer;
    uint32_t LeaseObtained;
    uint32_t LeaseExpires;
} IP_ADAPTER_INFO;
#pragma pack(pop)

_Static_assert(sizeof(IP_ADAPTER_INFO) == 640, "the CE record is 640 bytes");

/* The default gateway (destination 0.0.0.0) of the routing table that goes through the interface, or "". */
static void Gateway(const char *name, char *out)
{
    FILE *routes = fopen("/proc/net/route", "r");
    char line[512], iface[64];
    unsigned destination, gateway;
    out[0] = 0;
    if (!routes)
        return;
    while (fgets(line, sizeof line, routes))
        if (sscanf(line, "%63s %x %x", iface, &destination, &gateway) == 3 && destination == 0 && strcmp(iface, name) == 0)
        {
            struct in_addr address = {gateway};
            inet_ntop(AF_INET, &address, out, 16);
            break;
        }
    fclose(routes);
}

/* A DHCP client keeps a lease file for each interface it configures. */
static int DhcpEnabled(const char *name)
{
    static const char *patterns[] = {"/var/lib/dhcp/dhclient.%s.leases", "/var/lib/dhclient/dhclient-%s.leases",
                                     "/run/dhclient.%s.pid", "/var/lib/dhcpcd/%s.lease", "/var/lib/dhcpcd5/dhcpcd-%s.lease"};
    char path[512];
    for (unsigned i = 0; i < sizeof patterns / sizeof *patterns; i++)
    {
        snprintf(path, sizeof path, patterns[i], name);
        if (access(path, F_OK) == 0)
            return 1;
    }
    return 0;
}

int GetAdaptersInfo(IP_ADAPTER_INFO *pAdapterInfo, uint32_t *pOutBufLen)
{
    struct ifaddrs *list, *a;
    IP_ADAPTER_INFO adapters[MAX_ADAPTERS];
    unsigned count = 0;
    if (!pOutBufLen)
        return ERROR_INVALID_PARAMETER;
    if (getifaddrs(&list) != 0)
        return ERROR_NO_DATA;
    memset(adapters, 0, sizeof adapters);
    for (a = list; a; a = a->ifa_next)
    {
        if (!a->ifa_addr || (a->ifa_flags & IFF_LOOPBACK))
            continue;
        unsigned i;
        for (i = 0; i < count && strcmp(adapters[i].AdapterName, a->ifa_name) != 0; i++)
            ;
        if (i == count)
        {
            if (count == MAX_ADAPTERS)
                continue;
            count++;
            snprintf(adapters[i].AdapterName, sizeof adapters[i].AdapterName, "%s", a->ifa_name);
            snprintf(adapters[i].Description, sizeof adapters[i].Description, "%s", a->ifa_name);
            adapters[i].Index = adapters[i].ComboIndex = if_nametoindex(a->ifa_name);
            adapters[i].Type = MIB_IF_TYPE_OTHER;
            adapters[i].DhcpEnabled = DhcpEnabled(a->ifa_name);
            strcpy(adapters[i].IpAddressList.IpAddress, "0.0.0.0");
            strcpy(adapters[i].IpAddressList.IpMask, "0.0.0.0");
            Gateway(a->ifa_name, adapters[i].GatewayList.IpAddress);
        }
        if (a->ifa_addr->sa_family == AF_PACKET)
        {
            struct sockaddr_ll *link = (struct sockaddr_ll *)a->ifa_addr;
            unsigned length = link->sll_halen < 8 ? link->sll_halen : 8;
            adapters[i].AddressLength = length;
            memcpy(adapters[i].Address, link->sll_addr, length);
            if (link->sll_hatype == 1) /* ARPHRD_ETHER */
                adapters[i].Type = MIB_IF_TYPE_ETHERNET;
        }
        else if (a->ifa_addr->sa_family == AF_INET && strcmp(adapters[i].IpAddressList.IpAddress, "0.0.0.0") == 0)
        {
            inet_ntop(AF_INET, &((struct sockaddr_in *)a->ifa_addr)->sin_addr, adapters[i].IpAddressList.IpAddress, 16);
            if (a->ifa_netmask)
                inet_ntop(AF_INET, &((struct sockaddr_in *)a->ifa_netmask)->sin_addr, adapters[i].IpAddressList.IpMask, 16);
        }
    }
    freeifaddrs(list);
    if (count == 0)
        return ERROR_NO_DATA;
    uint32_t needed = count * sizeof(IP_ADAPTER_INFO);
    if (!pAdapterInfo || *pOutBufLen < needed)
    {
        *pOutBufLen = needed;
        return ERROR_BUFFER_OVERFLOW;
    }
    if ((uintptr_t)pAdapterInfo + needed > INT32_MAX)
        return ERROR_INVALID_PARAMETER;
    for (unsigned i = 0; i < count; i++)
    {
        pAdapterInfo[i] = adapters[i];
        pAdapterInfo[i].Next = i + 1 < count ? (uint32_t)(uintptr_t)&pAdapterInfo[i + 1] : 0;
        pAdapterInfo[i].CurrentIpAddress = (uint32_t)(uintptr_t)&pAdapterInfo[i].IpAddressList;
    }
    return ERROR_SUCCESS;
}

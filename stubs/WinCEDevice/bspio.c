/* Stands in for the device's board support library bspio.dll: SaveRamfiles writes the RAM-held files to permanent
   storage. Here that is the file system's own write-back: sync() then report success (nonzero). */
#include <unistd.h>

int SaveRamfiles(void)
{
    sync();
    return 1;
}

/* Stand-in for SCommDll52.dll: CPU control, debugging, clock, station and hardware settings and passwords
   of the simulated PCD. */
#include <string.h>
#include "pcd.h"

int PcdRdStatus(DWORD PcdConn, DWORD Cpu, DWORD *lpStatus)
{
    CONN(PcdConn);
    if (Cpu > PCD_MAXCPU) DONE(PCD_BADPARM);
    *lpStatus = pcd_status;
    DONE(PCD_OK);
}

/* Stand-in for SCommUsr52.dll: the functions it exports, over the simulated PCD kept by SCommDll52.dll. */
#include <string.h>
#include "pcd.h"

#define ID_EXT_SIZE 0

/* ---- memory map and allocation ---- */

int PcdRdMemoryMap(DWORD PcdConn, DWORD *lpMemSize, DWORD *lpExtSize, DWORD *lpMemAlloc, const char **lpszProgNames)
{
    static char names[PCD_MAXCPU + 1][9];   /* each CPU's program name, PCD_PROGNAMESIZE + 1 bytes a CPU */
    CONN(PcdConn);
    for (int cpu = 0; cpu <= PCD_MAXCPU; cpu++) memcpy(names[cpu], pcd_headers[cpu], 9);
    *lpMemSize = ID_MEM_SIZE;
    *lpExtSize = ID_EXT_SIZE;
    memcpy(lpMemAlloc, pcd_memalloc, sizeof pcd_memalloc);
    *lpszProgNames = names[0];
    DONE(PCD_OK);
}

int PcdWrAllocation(DWORD PcdConn, const DWORD *lpMemAlloc, const uint8_t *lpSbusData, const uint8_t *lpExtHeader,
                    DWORD Control)
{
    CONN(PcdConn);
    memcpy(pcd_memalloc, lpMemAlloc, sizeof pcd_memalloc);
    memcpy(pcd_sbusdata, lpSbusData, SBUSDATA_SIZE);
    memcpy(pcd_exthdr2, lpExtHeader, EXTHDR2_SIZE);
    pcd_exthdr_ok = 1;
    DONE(PCD_OK);
}

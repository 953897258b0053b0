/* Stand-in for SCommDll52.dll: CPU control, debugging, clock, station and hardware settings and passwords
   of the simulated PCD. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include "pcd.h"

#define ID_P8_VERSION "P8 V005"
#define ID_FW_FEATURES 0xFF     /* every enumFwFeature */
#define ID_TRACE_SIZE 0x1000
enum { PCD_TRACE = 8, PCD_MAXPARM = 0xff, PCD_MAXSTR = 0x176f, HISTORY = 32 };

uint8_t pcd_sbusdata[SBUSDATA_SIZE], pcd_exthdr2[EXTHDR2_SIZE], pcd_headers[PCD_MAXCPU + 1][HEADER_SIZE];
DWORD pcd_memalloc[3];
int pcd_exthdr_ok;

#pragma pack(push, 1)
typedef struct { uint16_t WeekOfYear, DayOfWeek, Year, Month, Day, Hour, Minute, Second; } PCDCLOCK;
typedef struct { char Message[17]; uint32_t Location; PCDCLOCK Date; } PCDHISTORY;
typedef struct { char Text[17]; uint32_t Adds; uint16_t DateTime[6]; } PCDHALTREG;
typedef struct { uint8_t blockType; uint16_t blockNumber; uint32_t blockAddress; } PCDMULTIBLOCKADDRESS;
typedef struct { uint8_t bytes[20]; } PCDBREAKPOINT;
typedef struct { uint8_t BlockType; uint16_t BlockNumber; uint32_t ReturnAdds; } PCDCALLSTACK;
#pragma pack(pop)

static long clock_offset;
static DWORD step_mode, ip_address, sync_trace[3];
static PCDBREAKPOINT breakpoint;
static PCDHISTORY history[HISTORY];
static DWORD events;
static uint32_t block_address[11][PCD_MAXSTR + 1];
static char password[64], p1_password[64];
static DWORD p1_access;
static uint8_t extmap[88];   /* tagPCDEXTMAP */

static int cpu_ok(DWORD Cpu) { return Cpu <= PCD_MAXCPU; }

/* highest number of each enumPcdBlockType */
static int block_ok(DWORD type, DWORD number)
{
    static const DWORD max[11] = {PCD_MAXCOB, PCD_MAXXOB, PCD_MAXPB, PCD_MAXFB, PCD_MAXSTR, PCD_MAXSTR,
                                  PCD_MAXTEXT, PCD_MAXDB, PCD_MAXSB, 0, PCD_MAXDB};
    return type < 11 && type != 9 && number <= max[type];
}

/* ---- CPU control ---- */

int PcdRdStatus(DWORD PcdConn, DWORD Cpu, DWORD *lpStatus)
{
    CONN(PcdConn);
    if (!cpu_ok(Cpu)) DONE(PCD_BADPARM);
    *lpStatus = pcd_status;
    DONE(PCD_OK);
}

int PcdRun(DWORD PcdConn, DWORD Cpu)
{
    CONN(PcdConn);
    if (!cpu_ok(Cpu)) DONE(PCD_BADPARM);
    pcd_status = PCD_RUN;
    DONE(PCD_OK);
}

int PcdStop(DWORD PcdConn, DWORD Cpu)
{
    CONN(PcdConn);
    if (!cpu_ok(Cpu)) DONE(PCD_BADPARM);
    pcd_status = PCD_STOP;
    if (!c->noclear) media_clear_outputs();
    DONE(PCD_OK);
}

int PcdRestart(DWORD PcdConn, DWORD Cpu, DWORD Type)
{
    CONN(PcdConn);
    if (!cpu_ok(Cpu) || Type > 1) DONE(PCD_BADPARM);   /* enumPcdRestart */
    pcd_status = PCD_RUN;
    DONE(PCD_OK);
}

int PcdCheckRun(DWORD PcdConn, int *lpCpuRun) { CONN(PcdConn); *lpCpuRun = pcd_status == PCD_RUN; DONE(PCD_OK); }
int PcdSetNoClearOutputs(DWORD PcdConn, BOOL b) { CONN(PcdConn); c->noclear = b; DONE(PCD_OK); }

static void record(const char *message, uint32_t location);

int PcdExecuteXob(DWORD PcdConn, DWORD Xob)
{
    char text[17];
    CONN(PcdConn);
    if (Xob > PCD_MAXXOB) DONE(PCD_BADPARM);
    snprintf(text, sizeof text, "XOB %u", Xob);
    record(text, Xob);
    DONE(PCD_OK);
}

int PcdExecute(DWORD PcdConn, const int32_t *lpInst, DWORD Length)
{
    CONN(PcdConn);
    DONE(Length ? PCD_OK : PCD_BADPARM);
}

int PcdModified(DWORD PcdConn, DWORD Cpu) { CONN(PcdConn); DONE(cpu_ok(Cpu) ? PCD_OK : PCD_BADPARM); }

int PcdDelete(DWORD PcdConn, DWORD Cpu, DWORD Control)
{
    CONN(PcdConn);
    if (!cpu_ok(Cpu)) DONE(PCD_BADPARM);
    memset(pcd_memory, 0, sizeof pcd_memory);
    DONE(PCD_OK);
}

/* ---- debugging ---- */

int PcdSetStepMode(DWORD PcdConn, DWORD StepMode)
{
    CONN(PcdConn);
    step_mode = StepMode;
    pcd_status = StepMode ? PCD_TRACE : PCD_STOP;
    DONE(PCD_OK);
}

int PcdSingleStep(DWORD PcdConn) { CONN(PcdConn); DONE(step_mode ? PCD_OK : PCD_NAK); }
int PcdBreakpoint(DWORD PcdConn, const PCDBREAKPOINT *b) { CONN(PcdConn); breakpoint = *b; DONE(PCD_OK); }

int PcdRdCurrentBlock(DWORD PcdConn, DWORD *lpBlockType, DWORD *lpBlockNumber)
{
    CONN(PcdConn);
    *lpBlockType = *lpBlockNumber = 0;
    DONE(PCD_OK);
}

int PcdRdCallStack(DWORD PcdConn, DWORD *lpDepth, PCDCALLSTACK *lpCallStack) { CONN(PcdConn); *lpDepth = 0; DONE(PCD_OK); }
int PcdRdHalt(DWORD PcdConn, PCDHALTREG *lpHalt) { CONN(PcdConn); memset(lpHalt, 0, sizeof *lpHalt); DONE(PCD_OK); }

int PcdRdActiveTRs(DWORD PcdConn, DWORD nSB, uint16_t *ActiveTRs, DWORD *lpLength)
{
    CONN(PcdConn);
    if (nSB > PCD_MAXSB) DONE(PCD_BADPARM);
    *lpLength = 0;
    DONE(PCD_OK);
}

int PcdSyncTrace(DWORD PcdConn, DWORD condition, DWORD address, DWORD size)
{
    CONN(PcdConn);
    if (condition > 1 || address > PCD_MAXADDS || size > PCD_MAXADDS + 1 - address) DONE(PCD_BADPARM);
    sync_trace[0] = condition; sync_trace[1] = address; sync_trace[2] = size;
    DONE(PCD_OK);
}

extern int PcdRdMemory(DWORD, DWORD, DWORD, uint32_t *);
extern int PcdWrMemory(DWORD, DWORD, DWORD, const int32_t *);
int PcdRdProgram(DWORD PcdConn, DWORD LineNo, DWORD nLines, uint32_t *lpProg) { return PcdRdMemory(PcdConn, LineNo, nLines, lpProg); }
int PcdWrProgram(DWORD PcdConn, DWORD LineNo, DWORD nLines, const int32_t *lpProg) { return PcdWrMemory(PcdConn, LineNo, nLines, lpProg); }

int PcdInsertLine(DWORD PcdConn, DWORD Address)
{
    CONN(PcdConn);
    if (Address > PCD_MAXADDS) DONE(PCD_BADPARM);
    memmove(pcd_memory + Address * 4 + 4, pcd_memory + Address * 4, ID_MEM_SIZE - Address * 4 - 4);
    memset(pcd_memory + Address * 4, 0, 4);
    DONE(PCD_OK);
}

int PcdDeleteLine(DWORD PcdConn, DWORD Address)
{
    CONN(PcdConn);
    if (Address > PCD_MAXADDS) DONE(PCD_BADPARM);
    memmove(pcd_memory + Address * 4, pcd_memory + Address * 4 + 4, ID_MEM_SIZE - Address * 4 - 4);
    memset(pcd_memory + ID_MEM_SIZE - 4, 0, 4);
    DONE(PCD_OK);
}

int Pcd68000ToUser(DWORD PcdConn, DWORD Address, char *lpszAdds)
{
    CONN(PcdConn);
    if (Address >= ID_MEM_SIZE) DONE(PCD_BADPARM);
    snprintf(lpszAdds, 11, "%u", Address / 4);
    DONE(PCD_OK);
}

int PcdChangeBlock(DWORD PcdConn, DWORD BlockType, DWORD BlockNumber, DWORD Address)
{
    CONN(PcdConn);
    if (!block_ok(BlockType, BlockNumber) || Address > PCD_MAXADDS) DONE(PCD_BADPARM);
    block_address[BlockType][BlockNumber] = Address;
    DONE(PCD_OK);
}

int PcdChangeBlockEx(DWORD PcdConn, DWORD command, DWORD timeout, DWORD blockCount,
                     const PCDMULTIBLOCKADDRESS *block, DWORD *lpResult)
{
    CONN(PcdConn);
    for (DWORD i = 0; i < blockCount; i++)
        if (!block_ok(block[i].blockType, block[i].blockNumber) || block[i].blockAddress > PCD_MAXADDS) DONE(PCD_BADPARM);
    for (DWORD i = 0; i < blockCount; i++) block_address[block[i].blockType][block[i].blockNumber] = block[i].blockAddress;
    *lpResult = blockCount;
    DONE(PCD_OK);
}

int PcdRdBlockAddress(DWORD PcdConn, DWORD BlockType, DWORD BlockNumber, DWORD Count, uint32_t *lpAddress)
{
    CONN(PcdConn);
    if (!Count || !block_ok(BlockType, BlockNumber) || !block_ok(BlockType, BlockNumber + Count - 1)) DONE(PCD_BADPARM);
    memcpy(lpAddress, block_address[BlockType] + BlockNumber, Count * 4);
    DONE(PCD_OK);
}

/* the size of the block's data in the block store */
int PcdRdBlockSize(DWORD PcdConn, DWORD BlockType, DWORD BlockNumber, DWORD Count, uint32_t *lpSize)
{
    CONN(PcdConn);
    if (!Count || !block_ok(BlockType, BlockNumber) || !block_ok(BlockType, BlockNumber + Count - 1)) DONE(PCD_BADPARM);
    for (DWORD i = 0; i < Count; i++) {
        struct block *b = block_find(BlockType, BlockNumber + i, NULL);
        lpSize[i] = b ? b->size : 0;
    }
    DONE(PCD_OK);
}

/* ---- clock and history ---- */

static long local_now(void)
{
    time_t now = time(NULL);
    struct tm local;
    localtime_r(&now, &local);
    return (long)timegm(&local);
}

static void pcd_clock(PCDCLOCK *clock)
{
    time_t t = local_now() + clock_offset;
    struct tm tm;
    char week[4];
    gmtime_r(&t, &tm);
    strftime(week, sizeof week, "%V", &tm);
    clock->WeekOfYear = atoi(week);
    clock->DayOfWeek = tm.tm_wday ? tm.tm_wday : 7;
    clock->Year = tm.tm_year + 1900; clock->Month = tm.tm_mon + 1; clock->Day = tm.tm_mday;
    clock->Hour = tm.tm_hour; clock->Minute = tm.tm_min; clock->Second = tm.tm_sec;
}

static void record(const char *message, uint32_t location)
{
    PCDHISTORY *h = &history[events++ % HISTORY];
    snprintf(h->Message, sizeof h->Message, "%s", message);
    h->Location = location;
    pcd_clock(&h->Date);
}

int PcdRdClock(DWORD PcdConn, PCDCLOCK *lpClock) { CONN(PcdConn); pcd_clock(lpClock); DONE(PCD_OK); }

int PcdWrClock(DWORD PcdConn, const PCDCLOCK *c2)
{
    CONN(PcdConn);
    if (c2->Month < 1 || c2->Month > 12 || c2->Day < 1 || c2->Day > 31 || c2->Hour > 23 || c2->Minute > 59
        || c2->Second > 59 || c2->Year < 1970)
        DONE(PCD_BADPARM);
    struct tm tm = {.tm_year = c2->Year - 1900, .tm_mon = c2->Month - 1, .tm_mday = c2->Day,
                    .tm_hour = c2->Hour, .tm_min = c2->Minute, .tm_sec = c2->Second};
    clock_offset = (long)timegm(&tm) - local_now();
    DONE(PCD_OK);
}

/* newest first; lpEntries in: room, out: entries; lpLast: the number of events recorded */
int PcdRdHistory(DWORD PcdConn, PCDHISTORY *lpHist, DWORD *lpEntries, DWORD *lpLast)
{
    CONN(PcdConn);
    DWORD n = events < HISTORY ? events : HISTORY;
    if (*lpEntries > n) *lpEntries = n;
    for (DWORD i = 0; i < *lpEntries; i++) lpHist[i] = history[(events - 1 - i) % HISTORY];
    *lpLast = events;
    DONE(PCD_OK);
}

/* ---- station and hardware settings ---- */

int PcdRdStation(DWORD PcdConn, DWORD *lpStation) { CONN(PcdConn); *lpStation = pcd_sbusdata[0]; DONE(PCD_OK); }

int PcdWrStation(DWORD PcdConn, DWORD Station)
{
    CONN(PcdConn);
    if (Station > 254) DONE(PCD_BADPARM);
    pcd_sbusdata[0] = Station;
    DONE(PCD_OK);
}

int PcdRdSbusData(DWORD PcdConn, uint8_t *d) { CONN(PcdConn); memcpy(d, pcd_sbusdata, SBUSDATA_SIZE); DONE(PCD_OK); }
int PcdWrSbusData(DWORD PcdConn, const uint8_t *d) { CONN(PcdConn); memcpy(pcd_sbusdata, d, SBUSDATA_SIZE); DONE(PCD_OK); }
int PcdRdVersion(DWORD PcdConn, char *v) { CONN(PcdConn); strcpy(v, ID_FW_VERSION); DONE(PCD_OK); }
int PcdRdP8Version(DWORD PcdConn, char *v) { CONN(PcdConn); strcpy(v, ID_P8_VERSION); DONE(PCD_OK); }
uint16_t PcdGetFwFeatures(const char *lpszVersion) { return lpszVersion && !strcmp(lpszVersion, ID_FW_VERSION) ? ID_FW_FEATURES : 0; }

int PcdRdFWVersions(DWORD PcdConn, const char **pFWVers)
{
    CONN(PcdConn);
    *pFWVers = "CPU " ID_FW_VERSION;
    DONE(PCD_OK);
}

int PcdRdIP(DWORD PcdConn, DWORD *lpIP) { CONN(PcdConn); *lpIP = ip_address; DONE(PCD_OK); }
int PcdWrIP(DWORD PcdConn, DWORD IP) { CONN(PcdConn); ip_address = IP; DONE(PCD_OK); }
int PcdRdLAN(DWORD PcdConn, char *lpszInfo) { CONN(PcdConn); lpszInfo[0] = 0; DONE(PCD_OK); }

static DWORD put_be(uint8_t *p, DWORD v) { p[0] = v >> 24; p[1] = v >> 16; p[2] = v >> 8; p[3] = v; return 4; }

/* enumSystemInformation: implementation flags, memory size, trace buffer size; others have no answer here */
int PcdRdSystemInfo(DWORD PcdConn, DWORD Type, const uint8_t *lpDataSrc, DWORD cDataSrc, uint8_t *lpDataDst,
                    DWORD *lpcDataDst)
{
    uint8_t answer[4];
    DWORD n = 0;
    CONN(PcdConn);
    if (Type > 10) DONE(PCD_BADPARM);
    if (Type == 0) answer[n++] = 2 | 4;   /* enumSysImplementation MEMORYSIZE | TRACEBUFFER */
    if (Type == 1) n = put_be(answer, ID_MEM_SIZE);
    if (Type == 2) n = put_be(answer, ID_TRACE_SIZE);
    if (*lpcDataDst < n) DONE(PCD_BADPARM);
    memcpy(lpDataDst, answer, n);
    *lpcDataDst = n;
    DONE(PCD_OK);
}

int PcdRdParameter(DWORD PcdConn, DWORD ParmNum, char *lpszParm, BOOL bInit)
{
    CONN(PcdConn);
    if (ParmNum > PCD_MAXPARM) DONE(PCD_BADPARM);
    lpszParm[0] = 0;
    DONE(PCD_OK);
}

int PcdRdHeader(DWORD PcdConn, DWORD Cpu, uint8_t *h)
{
    CONN(PcdConn);
    if (!cpu_ok(Cpu)) DONE(PCD_BADPARM);
    memcpy(h, pcd_headers[Cpu], HEADER_SIZE);
    DONE(PCD_OK);
}

int PcdWrHeader(DWORD PcdConn, DWORD Cpu, const uint8_t *h)
{
    CONN(PcdConn);
    if (!cpu_ok(Cpu)) DONE(PCD_BADPARM);
    memcpy(pcd_headers[Cpu], h, HEADER_SIZE);
    DONE(PCD_OK);
}

/* version 1 of the extended header is version 2 up to IPGateway, and its nUnknownRecords */
enum { EXTHDR_COMMON = 381, EXTHDR2_UNKNOWN = 544 };

int PcdRdExtHeader(DWORD PcdConn, uint8_t *h)
{
    CONN(PcdConn);
    memcpy(h, pcd_exthdr2, EXTHDR_COMMON);
    memcpy(h + EXTHDR_COMMON, pcd_exthdr2 + EXTHDR2_UNKNOWN, 2);
    DONE(PCD_OK);
}

int PcdWrExtHeader(DWORD PcdConn, const uint8_t *h)
{
    CONN(PcdConn);
    memcpy(pcd_exthdr2, h, EXTHDR_COMMON);
    memcpy(pcd_exthdr2 + EXTHDR2_UNKNOWN, h + EXTHDR_COMMON, 2);
    pcd_exthdr_ok = 1;
    DONE(PCD_OK);
}

int PcdRdExtHeader2(DWORD PcdConn, uint8_t *h) { CONN(PcdConn); memcpy(h, pcd_exthdr2, EXTHDR2_SIZE); DONE(PCD_OK); }

int PcdWrExtHeader2(DWORD PcdConn, const uint8_t *h)
{
    CONN(PcdConn);
    memcpy(pcd_exthdr2, h, EXTHDR2_SIZE);
    pcd_exthdr_ok = 1;
    DONE(PCD_OK);
}

int PcdExtHdrOk(DWORD PcdConn, int *lpExtHdrOk) { CONN(PcdConn); *lpExtHdrOk = pcd_exthdr_ok; DONE(PCD_OK); }
int PcdRdExtMap(DWORD PcdConn, uint8_t *m) { CONN(PcdConn); memcpy(m, extmap, sizeof extmap); DONE(PCD_OK); }
int PcdWrExtMap(DWORD PcdConn, const uint8_t *m) { CONN(PcdConn); memcpy(extmap, m, sizeof extmap); DONE(PCD_OK); }

int PcdGetDiagnostics(DWORD PcdConn, DWORD Code, DWORD Count, const uint8_t *lpParams, DWORD *lpResult)
{
    CONN(PcdConn);
    *lpResult = 0;
    DONE(PCD_OK);
}

int PcdTestP800(DWORD PcdConn) { CONN(PcdConn); DONE(PCD_OK); }

/* ---- passwords: enumPcdPasswordState NONE, ENABLE (protected), DISABLE (entered) ---- */

int PcdWrPassword(DWORD PcdConn, const char *lpszPassword, DWORD Timeout)
{
    CONN(PcdConn);
    snprintf(password, sizeof password, "%s", lpszPassword ? lpszPassword : "");
    pcd_pwstate = password[0] ? 1 : 0;
    DONE(PCD_OK);
}

int PcdWrPasswordDw(DWORD PcdConn, DWORD dwPassword, DWORD Timeout)
{
    char text[12];
    snprintf(text, sizeof text, "%u", dwPassword);
    return PcdWrPassword(PcdConn, text, Timeout);
}

int PcdEnterPassword(DWORD PcdConn, const char *lpszPassword)
{
    CONN(PcdConn);
    if (pcd_pwstate == 0) DONE(PCD_OK);
    if (strcmp(password, lpszPassword ? lpszPassword : "")) DONE(PCD_BADPWRD);
    pcd_pwstate = 2;
    DONE(PCD_OK);
}

int PcdGetPassword(DWORD PcdConn, void *hPWDlgParentWnd) { CONN(PcdConn); DONE(PCD_CANCEL); }

int PcdRdP1Password(DWORD PcdConn, char *lpszPassword, DWORD *lpAccess)
{
    CONN(PcdConn);
    strcpy(lpszPassword, p1_password);
    *lpAccess = p1_access;
    DONE(PCD_OK);
}

int PcdWrP1Password(DWORD PcdConn, const char *Password, DWORD Access)
{
    CONN(PcdConn);
    snprintf(p1_password, sizeof p1_password, "%s", Password ? Password : "");
    p1_access = Access;
    DONE(PCD_OK);
}

/* Stand-in for SCommDll52.dll: the interface, status codes and texts, connections and channel names
   of the one simulated PCD (see pcd.h). */
#include <stdio.h>
#include <string.h>
#include "pcd.h"

struct conn conns[MAXCONN];
DWORD pcd_status = PCD_STOP;
DWORD pcd_pwstate;
uint8_t pcd_memory[ID_MEM_SIZE];

typedef struct { DWORD retryCount, errorCount, requestCount, lastStatusCode; } PCDCOMSTATISTICS;
typedef struct {
    DWORD nLevel, Cpu, CpuType, CpuSubType, CpuStatus, BaseAdds, CodeStart, CodeEnd, CodeLast, UserEnd, UserLast;
    BOOL bP800OldFW, bEPROM, bFlashEPROM, bHasExt;
    DWORD MaxCpu, CpuCount, PasswordState, BuesFlags;
    uint8_t Reserved[20];
} PCDINTERNALDATA;

static const struct { DWORD code; const char *text; } messages[] = {
    {0x00, "No error"}, {0x01, "The PCD answered with a NAK"}, {0x03, "Checksum error"}, {0x04, "Invalid answer"},
    {0x05, "P800 connection"}, {0x06, "No response"}, {0x07, "No response to the second try"}, {0x08, "No carrier (DCD)"},
    {0x09, "Port in use"}, {0x0A, "Bad parameter"}, {0x0B, "Verify error"}, {0x0C, "Out of memory"},
    {0x0D, "Wrong CPU"}, {0x0E, "No such CPU"}, {0x0F, "Program is in flash"}, {0x10, "Compare found differences"},
    {0x11, "Cannot open file"}, {0x12, "Write error"}, {0x13, "Read error"}, {0x14, "Bad file"},
    {0x15, "Checksum error in file"}, {0x16, "Bad header"}, {0x17, "Code too big"}, {0x18, "Text too big"},
    {0x19, "Extension memory too big"}, {0x1A, "Not initialised"}, {0x1B, "Program is in EPROM"}, {0x1C, "Cancelled"},
    {0x1D, "Not defined"}, {0x1E, "PCD is running"}, {0x1F, "Not programmed"}, {0x20, "Driver overflow"},
    {0x22, "Cannot change extension memory"}, {0x23, "Connection not open"}, {0x24, "Transmit error"},
    {0x25, "Port busy"}, {0x28, "Locked"}, {0x2C, "Internal error"}, {0x2D, "Not supported"},
    {0x2E, "Already defined"}, {0x2F, "Extended header error"}, {0x30, "Bad password"},
    {0x31, "Extended header checksum error"}, {0x32, "Wrong station"}, {0x33, "Wrong firmware"},
    {0x34, "No parity mode"}, {0x35, "Check the IP address"}, {0x36, "No RTS/CTS"}, {0x37, "Wrong PCD type"},
    {0x38, "SQL error"}, {0x3F, "Internal data error"}, {0x40, "Exception"}, {0x41, "Password required"},
    {0x43, "No timeout"}, {0x44, "No driver"}, {0x45, "Bues error"}, {0x46, "Bues abort"}, {0x47, "FDL SAP error"},
    {0x48, "Block checksum error"}, {0x49, "Block transfer aborted"}, {0x4A, "Block sequence error"},
    {0x4B, "Overflow"}, {0x4C, "Syntax error"}, {0x4D, "Busy, retry"}, {0x4E, "Signature error"},
    {100, "Driver retry"}, {101, "I/O pending"}, {102, "Callback"}, {103, "Not implemented"}, {104, "Password"},
    {105, "Disconnected"}, {106, "Enquiry"}, {107, "Sequence number error"}, {108, "Rejected"},
};

const char *PcdMessage(DWORD Status)
{
    static __thread char other[48];
    for (size_t i = 0; i < sizeof messages / sizeof messages[0]; i++)
        if (messages[i].code == Status) return messages[i].text;
    snprintf(other, sizeof other, "Unknown status %u", Status);
    return other;
}

struct conn *conn_get(DWORD id)
{
    return id >= 1 && id <= MAXCONN && conns[id - 1].open ? &conns[id - 1] : NULL;
}

int conn_done(struct conn *c, int status)
{
    c->requests++;
    if (status != PCD_OK) c->errors++;
    c->last = status;
    return status;
}

int PcdInitInterface(void) { return PCD_OK; }
void PcdExitInterface(void) { memset(conns, 0, sizeof conns); }
int PcdComUnloadDrv(BOOL bUnloadOnLastClose) { (void)bUnloadOnLastClose; return PCD_OK; }
int PcdDllVersion(void) { return ID_DLL_VERSION; }
int PcdDrvVersion(void) { return ID_DRV_VERSION; }

int PcdComOpen(DWORD *lpPcdConn, PCDOPENDATA *lpOpenData, DWORD wFlags, void *hCallbackWnd)
{
    (void)wFlags; (void)hCallbackWnd;
    for (DWORD i = 0; i < MAXCONN; i++) {
        if (conns[i].open) continue;
        memset(&conns[i], 0, sizeof conns[i]);
        conns[i].open = 1;
        conns[i].od = *lpOpenData;
        conns[i].cpu = lpOpenData->Cpu;
        lpOpenData->bPortOpen = 1;
        *lpPcdConn = i + 1;
        return PCD_OK;
    }
    return 0x09; /* PCD_INUSE */
}

int PcdComClose(DWORD PcdConn, DWORD wFlags, void *hCallbackWnd)
{
    (void)wFlags; (void)hCallbackWnd;
    CONN(PcdConn);
    memset(c, 0, sizeof *c);
    return PCD_OK;
}

static int connect(struct conn *c, DWORD Cpu, DWORD Station, const char *extra)
{
    if (Cpu > PCD_MAXCPU) return PCD_BADPARM;
    c->cpu = Cpu;
    c->station = Station;
    snprintf(c->extra, sizeof c->extra, "%s", extra ? extra : "");
    c->connected = 1;
    return PCD_OK;
}

int PcdConnect(DWORD PcdConn, DWORD Cpu, DWORD Station, BOOL bGetPassword)
{
    (void)bGetPassword;
    CONN(PcdConn);
    DONE(connect(c, Cpu, Station, NULL));
}

int PcdConnectEx(DWORD PcdConn, DWORD Cpu, DWORD Station, const char *ExtraStation, BOOL bGetPassword)
{
    (void)bGetPassword;
    CONN(PcdConn);
    DONE(connect(c, Cpu, Station, ExtraStation));
}

int PcdConnectChannel(DWORD *lpPcdConn, PCDOPENDATA *lpOpenData, DWORD dwFlags, void *hCallbackWnd)
{
    int status = PcdComOpen(lpPcdConn, lpOpenData, dwFlags, hCallbackWnd);
    if (status != PCD_OK) return status;
    struct conn *c = conn_get(*lpPcdConn);
    status = connect(c, lpOpenData->Cpu, lpOpenData->ReqStation.SbusStation, NULL);
    if (status != PCD_OK) { PcdComClose(*lpPcdConn, 0, NULL); return status; }
    lpOpenData->bConnected = 1;
    return conn_done(c, status);
}

int PcdDisconnectChannel(DWORD PcdConn, DWORD dwFlags, void *hCallbackWnd)
{
    return PcdComClose(PcdConn, dwFlags, hCallbackWnd);
}

int PcdGetOpenData(DWORD PcdConn, PCDOPENDATA *lpOpenData)
{
    CONN(PcdConn);
    *lpOpenData = c->od;
    lpOpenData->bPortOpen = 1;
    lpOpenData->bConnected = c->connected;
    return PCD_OK;
}

int PcdComLock(DWORD PcdConn) { CONN(PcdConn); c->locked = 1; DONE(PCD_OK); }
int PcdComUnlock(DWORD PcdConn) { CONN(PcdConn); c->locked = 0; DONE(PCD_OK); }
int PcdPoll(DWORD PcdConn) { CONN(PcdConn); DONE(c->connected ? PCD_OK : 0x06 /* PCD_NORESP */); }
int PcdSetStation(DWORD PcdConn, DWORD Station) { CONN(PcdConn); c->station = Station; DONE(PCD_OK); }

int PcdSetStationEx(DWORD PcdConn, DWORD Station, const char *ExtraStation)
{
    CONN(PcdConn);
    c->station = Station;
    snprintf(c->extra, sizeof c->extra, "%s", ExtraStation ? ExtraStation : "");
    DONE(PCD_OK);
}

int PcdSelectCpu(DWORD PcdConn, DWORD Cpu)
{
    CONN(PcdConn);
    if (Cpu > PCD_MAXCPU) DONE(PCD_BADPARM);
    c->cpu = Cpu;
    DONE(PCD_OK);
}

int PcdRdConnectedCpu(DWORD PcdConn, DWORD *lpCpu, DWORD *lpCpuType)
{
    CONN(PcdConn);
    *lpCpu = c->cpu;
    *lpCpuType = ID_CPU_TYPE;
    DONE(PCD_OK);
}

int PcdSetParentWnd(DWORD PcdConn, void *hPWDlgParentWnd)
{
    CONN(PcdConn);
    c->od.hPWDlgParentWnd = hPWDlgParentWnd;
    DONE(PCD_OK);
}

int PcdHangup(PCDOPENDATA *lpOpenData, DWORD dwFlags, void *hParentWnd)
{
    (void)dwFlags; (void)hParentWnd;
    for (int i = 0; i < MAXCONN; i++)
        if (conns[i].open && strcmp(conns[i].od.Channel, lpOpenData->Channel) == 0) conns[i].connected = 0;
    lpOpenData->bConnected = 0;
    return PCD_OK;
}

int PcdGetInternalData(DWORD PcdConn, PCDINTERNALDATA *d)
{
    CONN(PcdConn);
    memset(d, 0, sizeof *d);
    d->nLevel = 2; /* enumProtocolLevel PCD_LEVEL_FULL */
    d->Cpu = c->cpu;
    d->CpuType = ID_CPU_TYPE;
    d->CpuSubType = ID_CPU_SUBTYPE;
    d->CpuStatus = pcd_status;
    d->UserEnd = ID_MEM_SIZE / 4 - 1;
    d->MaxCpu = PCD_MAXCPU;
    d->CpuCount = 1;
    d->PasswordState = pcd_pwstate;
    d->BuesFlags = c->od.bBues;
    DONE(PCD_OK);
}

int PcdCheckInternalData(DWORD PcdConn, DWORD nLevel, PCDINTERNALDATA *d)
{
    CONN(PcdConn);
    if ((nLevel & ~0x80000000u) > 2) DONE(PCD_BADPARM);
    return PcdGetInternalData(PcdConn, d);
}

int PcdGetComStatus(DWORD PcdConn) { CONN(PcdConn); return (int)c->last; }

const char *PcdGetComStatusString(DWORD PcdConn)
{
    struct conn *c = conn_get(PcdConn);
    return PcdMessage(c ? c->last : PCD_NOTOPEN);
}

int PcdGetComStatistics(DWORD PcdConn, PCDCOMSTATISTICS *s, BOOL bClear)
{
    CONN(PcdConn);
    s->retryCount = 0;
    s->errorCount = c->errors;
    s->requestCount = c->requests;
    s->lastStatusCode = c->last;
    if (bClear) c->errors = c->requests = c->last = 0;
    return PCD_OK;
}

static int copy_name(const char *name, char *lpszName, DWORD MaxNameSize)
{
    if (!name) return PCD_BADPARM;
    if (MaxNameSize) snprintf(lpszName, MaxNameSize, "%s", name);
    return PCD_OK;
}

int PcdGetPortName(PCDOPENDATA *od, char *lpszName, DWORD MaxNameSize)
{
    static const char *ports[] = {"COM", "TAPI", "RAS", "PC104", "BUES", "SOCKET", "USB", "PROFI-S-BUS"};
    char name[80];
    if (od->Port < 0 || od->Port > 7) return PCD_BADPARM;
    if (od->Port == 0) snprintf(name, sizeof name, "COM%d", od->Device);
    else snprintf(name, sizeof name, "%s", ports[od->Port]);
    return copy_name(name, lpszName, MaxNameSize);
}

int PcdGetProtocolName(PCDOPENDATA *od, char *lpName, DWORD MaxNameSize)
{
    static const char *modes[] = {"S-Bus Parity", "S-Bus Break", "S-Bus Data", "S-Bus SData"};
    if (od->Protocol == 0) return copy_name("PGU", lpName, MaxNameSize);
    return copy_name(od->Protocol == 1 && od->SbusMode < 4 ? modes[od->SbusMode] : NULL, lpName, MaxNameSize);
}

int PcdGetBaudrateName(PCDOPENDATA *od, char *lpszName, DWORD MaxNameSize)
{
    static const char *rates[] = {"110", "150", "300", "600", "1200", "2400", "4800", "9600", "19200", "38400",
                                  "76800", "57600", "115200"};
    return copy_name(od->BaudRate < 13 ? rates[od->BaudRate] : NULL, lpszName, MaxNameSize);
}

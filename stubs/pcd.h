/* Stand-in for the native SComm DLLs (SCommDll52.dll, SCommUsr52.dll) and the PCD they talk to:
   the state of the one simulated PCD and of its connections, shared by both DLLs. */
#ifndef PCD_H
#define PCD_H
#include <stdint.h>
#include <stddef.h>

typedef int BOOL;
typedef uint32_t DWORD;

/* enumComStatus */
enum { PCD_OK = 0x00, PCD_NAK = 0x01, PCD_BADPARM = 0x0A, PCD_DIFF = 0x10, PCD_CANTOPEN = 0x11, PCD_CANCEL = 0x1C,
       PCD_NOTDEF = 0x1D, PCD_NOTOPEN = 0x23, PCD_ALRDYDEF = 0x2E, PCD_BADPWRD = 0x30 };
/* enumPCDStatus */
enum { PCD_RUN = 2, PCD_STOP = 3 };
/* enumMaxValues */
enum { PCD_MAXADDS = 0xf423f, PCD_MAXCPU = 6, PCD_MAXDB = 0x1fff, PCD_MAXDBLEN = 0x4000, PCD_MAXFLAGEX = 0x3fff,
       PCD_MAXIO = 0x1fff, PCD_MAXREGEX = 0x3fff, PCD_MAXTC = 0x63f, PCD_MAXTEXT = 0x1fff, PCD_MAXTEXTLEN = 0xfffe,
       PCD_MAXXOB = 0x3f, PCD_MAXCOB = 0x1f, PCD_MAXFB = 0x7cf, PCD_MAXPB = 0x3e7, PCD_MAXSB = 0x5f };

/* Identity of the simulated PCD and of the DLLs */
#define ID_CPU_TYPE 3           /* enumCPUType PCD3 */
#define ID_CPU_SUBTYPE 48       /* enumCPUSubType PCDX_M480 */
#define ID_FW_VERSION "FW 1.10.16"
#define ID_DLL_VERSION 0x0520
#define ID_DRV_VERSION 0x0310
#define ID_MEM_SIZE (4 * (PCD_MAXADDS + 1))

typedef struct { uint16_t SbusStation, FdlStation, TcpPort; uint32_t IpAddress; } REQSTATION;

typedef struct {                /* tagPCDOPENDATA */
    int16_t Port, Device;
    BOOL bPguMode;
    DWORD SbusMode, Protocol, BaudRate, TsDelay, TnDelay, Timeout, BreakLen, UartFifoLen;
    BOOL bDontClose, bPortOpen, bConnected;
    DWORD dwType;
    char Channel[64], Section[64];
    DWORD ModeToTry, Cpu;
    int bAutoStn;
    DWORD Retry;
    char DeviceName[64];
    int bUseModem, bAutoAnswer;
    char PhoneNumber[64];
    DWORD CountryCode, AreaCode;
    char Location[64];
    int bUseDialing;
    DWORD DialRetry;
    int bBues;
    void *hPWDlgParentWnd;
    REQSTATION ReqStation;
    int16_t SrcSap, DstSap, BDstSap;
    uint8_t Reserved[70];
} PCDOPENDATA;

struct conn {
    int open, connected, locked, noclear;
    DWORD cpu, station, last, requests, errors;
    char extra[64];
    PCDOPENDATA od;
};

#define MAXCONN 32
extern struct conn conns[MAXCONN];
extern DWORD pcd_status;                 /* run state, enumPCDStatus */
extern DWORD pcd_pwstate;                /* enumPcdPasswordState */
extern uint8_t pcd_memory[ID_MEM_SIZE];  /* user memory: program words, big-endian */

/* settings that SCommUsr52.dll's PcdWrAllocation and PcdRdMemoryMap share, kept as bytes of the C# layouts */
#define SBUSDATA_SIZE 20     /* tagPCDSBUSDATA */
#define EXTHDR2_SIZE 550     /* tagPCDEXTHDR2 */
#define HEADER_SIZE 37       /* tagPCDHEADER: ProgName[9] first */
extern uint8_t pcd_sbusdata[SBUSDATA_SIZE], pcd_exthdr2[EXTHDR2_SIZE], pcd_headers[PCD_MAXCPU + 1][HEADER_SIZE];
extern DWORD pcd_memalloc[3];   /* tagPCDMEMALLOC */
extern int pcd_exthdr_ok;
void media_clear_outputs(void);

/* block data: one store keyed by type and number, or by type and name */
struct block { struct block *next; DWORD type, number; char name[64]; DWORD size; uint8_t *data; };
struct block *block_find(DWORD type, DWORD number, const char *name);
struct block *block_put(DWORD type, DWORD number, const char *name, const uint8_t *data, DWORD size);
void block_delete(struct block *b);
uint32_t crc32(const uint8_t *data, DWORD size);
uint8_t *pcd_flash(void);   /* the onboard flash's copy of the user memory */

/* a file's bytes with a NUL after them, or NULL when it can't be read (free it) */
char *read_file(const char *name, DWORD *size);
/* a frame meant for another device comes back as sent: copies what fits, returns the count */
DWORD loopback(const void *src, DWORD count, void *dst, DWORD room);

struct conn *conn_get(DWORD id);          /* NULL when unknown or closed */
int conn_done(struct conn *c, int status); /* counts the request and keeps its status */

#define CONN(id) struct conn *c = conn_get(id); if (!c) return PCD_NOTOPEN
#define DONE(st) return conn_done(c, (st))

#endif

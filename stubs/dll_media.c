/* Stand-in for SCommDll52.dll: the PCD's data media (registers, timers, counters, inputs, outputs, flags,
   data blocks, texts, temporary data, user memory, EEPROM, system buffers, task data, index, accu). */
#include <stdlib.h>
#include <string.h>
#include "pcd.h"

enum { MAXREG = 0xfff, MAXFLAG = 0x1fff };   /* PCD_MAXREG, PCD_MAXFLAG: temporary registers and flags */
#define ID_EEPROM_WORDS 256
#define ID_SYSBUF_TYPES 8
#define ID_SYSBUF_WORDS 1024
#define ID_TASK_DATA 256

static int32_t regs[PCD_MAXREGEX + 1], timers[PCD_MAXTC + 1], counters[PCD_MAXTC + 1];
static char inputs[PCD_MAXIO + 1], outputs[PCD_MAXIO + 1], flags[PCD_MAXFLAGEX + 1];
static int32_t tempregs[MAXREG + 1];
static char tempflags[MAXFLAG + 1];
static uint32_t eeprom[ID_EEPROM_WORDS], sysbuf[ID_SYSBUF_TYPES][ID_SYSBUF_WORDS];
static uint8_t taskflags[PCD_MAXCOB + 1][ID_TASK_DATA], taskregs[PCD_MAXCOB + 1][ID_TASK_DATA * 4];
static DWORD index_reg, accu;

/* texts and data blocks share one set of numbers: each is undefined, a text or a DB */
enum { UNDEF = 0, TEXT = 1, DB = 4 };   /* enumTextType */
static struct { int type; DWORD size, length; uint8_t *data; } blocks[PCD_MAXTEXT + 1];

static int in_range(DWORD address, DWORD count, DWORD max) { return address <= max && count <= max + 1 - address; }

void media_clear_outputs(void) { memset(outputs, 0, sizeof outputs); }

static int32_t *rtc(DWORD Type, DWORD *max)
{
    switch (Type) {
    case 'R': *max = PCD_MAXREGEX; return regs;
    case 'T': *max = PCD_MAXTC; return timers;
    case 'C': *max = PCD_MAXTC; return counters;
    }
    return NULL;
}

static char *iof(DWORD Type, DWORD *max)
{
    switch (Type) {
    case 'I': *max = PCD_MAXIO; return inputs;
    case 'O': *max = PCD_MAXIO; return outputs;
    case 'F': *max = PCD_MAXFLAGEX; return flags;
    }
    return NULL;
}

static int write_bits(char *bits, DWORD max, DWORD Address, DWORD Count, const char *lpData)
{
    if (!bits || !in_range(Address, Count, max) || strlen(lpData) < Count) return PCD_BADPARM;
    for (DWORD i = 0; i < Count; i++)
        if (lpData[i] != '0' && lpData[i] != '1') return PCD_BADPARM;
    for (DWORD i = 0; i < Count; i++) bits[Address + i] = lpData[i] == '1';
    return PCD_OK;
}

static int read_bits(const char *bits, DWORD max, DWORD Address, DWORD Count, char *lpData)
{
    if (!bits || !in_range(Address, Count, max)) return PCD_BADPARM;
    for (DWORD i = 0; i < Count; i++) lpData[i] = bits[Address + i] ? '1' : '0';
    lpData[Count] = 0;
    return PCD_OK;
}

int PcdWrRTC(DWORD PcdConn, DWORD Type, DWORD Address, DWORD Count, const int32_t *lpData)
{
    DWORD max; int32_t *m = rtc(Type, &max);
    CONN(PcdConn);
    if (!m || !in_range(Address, Count, max)) DONE(PCD_BADPARM);
    memcpy(m + Address, lpData, Count * 4);
    DONE(PCD_OK);
}

int PcdRdRTC(DWORD PcdConn, DWORD Type, DWORD Address, DWORD Count, int32_t *lpData)
{
    DWORD max; int32_t *m = rtc(Type, &max);
    CONN(PcdConn);
    if (!m || !in_range(Address, Count, max)) DONE(PCD_BADPARM);
    memcpy(lpData, m + Address, Count * 4);
    DONE(PCD_OK);
}

int PcdClear(DWORD PcdConn, DWORD Type)
{
    DWORD max; int32_t *m = rtc(Type, &max); char *b = iof(Type, &max);
    CONN(PcdConn);
    if (m) memset(m, 0, (max + 1) * 4);
    else if (b) memset(b, 0, max + 1);
    else DONE(PCD_BADPARM);
    DONE(PCD_OK);
}

int PcdWrOF(DWORD PcdConn, DWORD Type, DWORD Address, DWORD Count, const char *lpData)
{
    DWORD max; char *b = Type == 'I' ? NULL : iof(Type, &max);
    CONN(PcdConn);
    DONE(write_bits(b, max, Address, Count, lpData));
}

int PcdRdIOF(DWORD PcdConn, DWORD Type, DWORD Address, DWORD Count, char *lpData)
{
    DWORD max; char *b = iof(Type, &max);
    CONN(PcdConn);
    DONE(read_bits(b, max, Address, Count, lpData));
}

int PcdWrTempFlag(DWORD PcdConn, DWORD Address, DWORD Count, const char *lpData)
{
    CONN(PcdConn);
    DONE(write_bits(tempflags, MAXFLAG, Address, Count, lpData));
}

int PcdRdTempFlag(DWORD PcdConn, DWORD Address, DWORD Count, char *lpData)
{
    CONN(PcdConn);
    DONE(read_bits(tempflags, MAXFLAG, Address, Count, lpData));
}

int PcdWrTempReg(DWORD PcdConn, DWORD Address, DWORD Count, const int32_t *lpData)
{
    CONN(PcdConn);
    if (!in_range(Address, Count, MAXREG)) DONE(PCD_BADPARM);
    memcpy(tempregs + Address, lpData, Count * 4);
    DONE(PCD_OK);
}

int PcdRdTempReg(DWORD PcdConn, DWORD Address, DWORD Count, int32_t *lpData)
{
    CONN(PcdConn);
    if (!in_range(Address, Count, MAXREG)) DONE(PCD_BADPARM);
    memcpy(lpData, tempregs + Address, Count * 4);
    DONE(PCD_OK);
}

/* ---- data blocks and texts ---- */

static int make(DWORD Number, DWORD Size, int type)
{
    DWORD bytes = type == DB ? Size * 4 : Size;
    if (Number > PCD_MAXTEXT || Size == 0 || Size > (type == DB ? PCD_MAXDBLEN : PCD_MAXTEXTLEN)) return PCD_BADPARM;
    if (blocks[Number].type != UNDEF) return PCD_ALRDYDEF;
    blocks[Number].data = calloc(bytes, 1);
    blocks[Number].type = type;
    blocks[Number].size = bytes;
    blocks[Number].length = 0;
    return PCD_OK;
}

/* the bytes Offset..Offset+Count of a defined block of the type, or NULL with the status set */
static uint8_t *at(DWORD Number, int type, DWORD Offset, DWORD Count, int *status)
{
    *status = Number > PCD_MAXTEXT ? PCD_BADPARM : blocks[Number].type != type ? PCD_NOTDEF
            : Count > blocks[Number].size || Offset > blocks[Number].size - Count ? PCD_BADPARM : PCD_OK;
    return *status == PCD_OK ? blocks[Number].data + Offset : NULL;
}

static void put_words(uint8_t *p, const int32_t *words, DWORD n)
{
    for (DWORD i = 0; i < n; i++, p += 4) {
        uint32_t w = (uint32_t)words[i];
        p[0] = w >> 24; p[1] = w >> 16; p[2] = w >> 8; p[3] = w;
    }
}

static void get_words(const uint8_t *p, uint32_t *words, DWORD n)
{
    for (DWORD i = 0; i < n; i++, p += 4) words[i] = (uint32_t)p[0] << 24 | p[1] << 16 | p[2] << 8 | p[3];
}

int PcdMakeDB(DWORD PcdConn, DWORD Number, DWORD Size) { CONN(PcdConn); DONE(make(Number, Size, DB)); }
int PcdMakeText(DWORD PcdConn, DWORD Number, DWORD Size) { CONN(PcdConn); DONE(make(Number, Size, TEXT)); }

int PcdWrDBItem(DWORD PcdConn, DWORD Number, DWORD Item, DWORD nItems, const int32_t *lpData)
{
    int status; uint8_t *p = at(Number, DB, Item * 4, nItems * 4, &status);
    CONN(PcdConn);
    if (p) put_words(p, lpData, nItems);
    DONE(status);
}

int PcdWrDB(DWORD PcdConn, DWORD Number, DWORD Size, const int32_t *lpData)
{
    return PcdWrDBItem(PcdConn, Number, 0, Size, lpData);
}

int PcdWrDBBytes(DWORD PcdConn, DWORD Number, DWORD Offset, DWORD nBytes, const uint8_t *lpData)
{
    int status; uint8_t *p = at(Number, DB, Offset, nBytes, &status);
    CONN(PcdConn);
    if (p) memcpy(p, lpData, nBytes);
    DONE(status);
}

int PcdRdDBItem(DWORD PcdConn, DWORD Number, DWORD Item, DWORD *lpItems, uint32_t *lpData)
{
    CONN(PcdConn);
    if (Number <= PCD_MAXDB && blocks[Number].type == DB && Item * 4 < blocks[Number].size
        && *lpItems > blocks[Number].size / 4 - Item)
        *lpItems = blocks[Number].size / 4 - Item;
    int status; uint8_t *p = at(Number, DB, Item * 4, *lpItems * 4, &status);
    if (p) get_words(p, lpData, *lpItems);
    DONE(status);
}

int PcdRdDB(DWORD PcdConn, DWORD Number, DWORD *lpItems, uint32_t *lpData)
{
    return PcdRdDBItem(PcdConn, Number, 0, lpItems, lpData);
}

int PcdRdDBBytes(DWORD PcdConn, DWORD Number, DWORD Offset, DWORD nBytes, uint8_t *lpData)
{
    int status; uint8_t *p = at(Number, DB, Offset, nBytes, &status);
    CONN(PcdConn);
    if (p) memcpy(lpData, p, nBytes);
    DONE(status);
}

int PcdRdDBX(DWORD PcdConn, DWORD Number, DWORD Offset, DWORD nBytes, uint8_t *lpData)
{
    return PcdRdDBBytes(PcdConn, Number, Offset, nBytes, lpData);
}

int PcdClearDB(DWORD PcdConn, DWORD Number)
{
    int status; uint8_t *p = at(Number, DB, 0, 0, &status);
    CONN(PcdConn);
    if (p) memset(p, 0, blocks[Number].size);
    DONE(status);
}

int PcdWrTextChar(DWORD PcdConn, DWORD Number, DWORD Offset, DWORD Length, const char *lpszText)
{
    int status; uint8_t *p = at(Number, TEXT, Offset, Length, &status);
    CONN(PcdConn);
    if (p && strlen(lpszText) < Length) DONE(PCD_BADPARM);
    if (p) {
        memcpy(p, lpszText, Length);
        if (blocks[Number].length < Offset + Length) blocks[Number].length = Offset + Length;
    }
    DONE(status);
}

int PcdWrText(DWORD PcdConn, DWORD Number, DWORD Size, const char *lpszText)
{
    int status = PcdWrTextChar(PcdConn, Number, 0, Size, lpszText);
    if (status == PCD_OK) blocks[Number].length = Size;
    return status;
}

int PcdRdTextChar(DWORD PcdConn, DWORD Number, DWORD Offset, DWORD *lpLength, char *lpszText)
{
    CONN(PcdConn);
    if (Number <= PCD_MAXTEXT && blocks[Number].type == TEXT && Offset <= blocks[Number].length
        && *lpLength > blocks[Number].length - Offset)
        *lpLength = blocks[Number].length - Offset;
    int status; uint8_t *p = at(Number, TEXT, Offset, *lpLength, &status);
    if (p) { memcpy(lpszText, p, *lpLength); lpszText[*lpLength] = 0; }
    DONE(status);
}

int PcdRdText(DWORD PcdConn, DWORD Number, DWORD *lpLength, char *lpszText)
{
    return PcdRdTextChar(PcdConn, Number, 0, lpLength, lpszText);
}

int PcdRdTextType(DWORD PcdConn, DWORD Number, DWORD *lpType)
{
    CONN(PcdConn);
    if (Number > PCD_MAXTEXT) DONE(PCD_BADPARM);
    *lpType = blocks[Number].type;
    DONE(PCD_OK);
}

int PcdClearText(DWORD PcdConn, DWORD Number)
{
    int status; uint8_t *p = at(Number, TEXT, 0, 0, &status);
    CONN(PcdConn);
    if (p) { memset(p, 0, blocks[Number].size); blocks[Number].length = 0; }
    DONE(status);
}

/* ---- user memory, EEPROM, system buffers, task data ---- */

int PcdWrByte(DWORD PcdConn, DWORD Adds, DWORD Count, const uint8_t *lpData)
{
    CONN(PcdConn);
    if (!in_range(Adds, Count, ID_MEM_SIZE - 1)) DONE(PCD_BADPARM);
    memcpy(pcd_memory + Adds, lpData, Count);
    DONE(PCD_OK);
}

int PcdRdByte(DWORD PcdConn, DWORD Adds, DWORD Count, uint8_t *lpData)
{
    CONN(PcdConn);
    if (!in_range(Adds, Count, ID_MEM_SIZE - 1)) DONE(PCD_BADPARM);
    memcpy(lpData, pcd_memory + Adds, Count);
    DONE(PCD_OK);
}

int PcdWrMemory(DWORD PcdConn, DWORD Address, DWORD Count, const int32_t *lpData)
{
    CONN(PcdConn);
    if (!in_range(Address, Count, PCD_MAXADDS)) DONE(PCD_BADPARM);
    put_words(pcd_memory + Address * 4, lpData, Count);
    DONE(PCD_OK);
}

int PcdRdMemory(DWORD PcdConn, DWORD Address, DWORD Count, uint32_t *lpData)
{
    CONN(PcdConn);
    if (!in_range(Address, Count, PCD_MAXADDS)) DONE(PCD_BADPARM);
    get_words(pcd_memory + Address * 4, lpData, Count);
    DONE(PCD_OK);
}

int PcdWrEEPROM(DWORD PcdConn, DWORD Address, DWORD Data)
{
    CONN(PcdConn);
    if (Address >= ID_EEPROM_WORDS) DONE(PCD_BADPARM);
    eeprom[Address] = Data;
    DONE(PCD_OK);
}

int PcdRdEEPROM(DWORD PcdConn, DWORD Address, DWORD Count, uint32_t *lpData)
{
    CONN(PcdConn);
    if (!in_range(Address, Count, ID_EEPROM_WORDS - 1)) DONE(PCD_BADPARM);
    memcpy(lpData, eeprom + Address, Count * 4);
    DONE(PCD_OK);
}

int PcdWrSystemBuffer(DWORD PcdConn, DWORD Type, DWORD Address, DWORD Count, const int32_t *lpData)
{
    CONN(PcdConn);
    if (Type >= ID_SYSBUF_TYPES || !in_range(Address, Count, ID_SYSBUF_WORDS - 1)) DONE(PCD_BADPARM);
    memcpy(sysbuf[Type] + Address, lpData, Count * 4);
    DONE(PCD_OK);
}

int PcdRdSystemBuffer(DWORD PcdConn, DWORD Type, DWORD Address, DWORD Count, uint32_t *lpData)
{
    CONN(PcdConn);
    if (Type >= ID_SYSBUF_TYPES || !in_range(Address, Count, ID_SYSBUF_WORDS - 1)) DONE(PCD_BADPARM);
    memcpy(lpData, sysbuf[Type] + Address, Count * 4);
    DONE(PCD_OK);
}

/* task data: flags one byte each, registers four bytes each (big-endian) */
static uint8_t *task_data(DWORD Type, DWORD TaskId, DWORD Address, DWORD Count, DWORD *bytes)
{
    DWORD size = Type == 1 ? 4 : 1;
    if (Type > 1 || TaskId > PCD_MAXCOB || !in_range(Address, Count, ID_TASK_DATA - 1)) return NULL;
    *bytes = Count * size;
    return (Type == 1 ? taskregs[TaskId] : taskflags[TaskId]) + Address * size;
}

int PcdWrTaskData(DWORD PcdConn, DWORD Type, DWORD TaskId, DWORD Address, DWORD Count, const uint8_t *lpData)
{
    DWORD bytes; uint8_t *p = task_data(Type, TaskId, Address, Count, &bytes);
    CONN(PcdConn);
    if (!p) DONE(PCD_BADPARM);
    memcpy(p, lpData, bytes);
    DONE(PCD_OK);
}

int PcdRdTaskData(DWORD PcdConn, DWORD Type, DWORD TaskId, DWORD Address, DWORD Count, uint8_t *lpData)
{
    DWORD bytes; uint8_t *p = task_data(Type, TaskId, Address, Count, &bytes);
    CONN(PcdConn);
    if (!p) DONE(PCD_BADPARM);
    memcpy(lpData, p, bytes);
    DONE(PCD_OK);
}

int PcdWrIndex(DWORD PcdConn, DWORD Index) { CONN(PcdConn); index_reg = Index; DONE(PCD_OK); }
int PcdRdIndex(DWORD PcdConn, DWORD *lpIndex) { CONN(PcdConn); *lpIndex = index_reg; DONE(PCD_OK); }
int PcdRdAccu(DWORD PcdConn, DWORD *lpFlags) { CONN(PcdConn); *lpFlags = accu; DONE(PCD_OK); }

int PcdWrAccu(DWORD PcdConn, DWORD Flags)
{
    CONN(PcdConn);
    if (Flags & ~0x0Fu) DONE(PCD_BADPARM);   /* enumAccuFlags */
    accu = Flags;
    DONE(PCD_OK);
}

int PcdRdDispReg(DWORD PcdConn, DWORD *lpDispReg) { CONN(PcdConn); *lpDispReg = 0; DONE(PCD_OK); }

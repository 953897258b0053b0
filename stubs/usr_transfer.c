/* Stand-in for SCommUsr52.dll: program files, block data and block downloads of the simulated PCD. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "pcd.h"

typedef int (*NOTIFY)(uint8_t *lpData, DWORD sizeData, DWORD cookie, DWORD lParam);   /* LP_RWPCDBLOCK_NOTIFY */

static int write_file(const char *name, const uint8_t *data, DWORD size)
{
    FILE *f = name ? fopen(name, "wb") : NULL;
    if (!f) return PCD_CANTOPEN;
    int ok = fwrite(data, 1, size, f) == size;
    return fclose(f) == 0 && ok ? PCD_OK : 0x12;   /* PCD_WRERROR */
}

/* the program's length: up to its last non-zero word */
static DWORD program_size(void)
{
    DWORD n = ID_MEM_SIZE;
    while (n && !pcd_memory[n - 1]) n--;
    return (n + 3) & ~3u;
}

/* ---- program transfer ---- */

int PcdDownload(DWORD PcdConn, const char *lpszFileName, DWORD Cpu, DWORD Control, void *hCallbackWnd)
{
    DWORD size;
    CONN(PcdConn);
    if (Cpu > PCD_MAXCPU) DONE(PCD_BADPARM);
    uint8_t *data = (uint8_t *)read_file(lpszFileName, &size);
    if (!data) DONE(PCD_CANTOPEN);
    if (size > ID_MEM_SIZE) { free(data); DONE(0x17); }   /* PCD_CODESIZE */
    memset(pcd_memory, 0, ID_MEM_SIZE);
    memcpy(pcd_memory, data, size);
    free(data);
    DONE(PCD_OK);
}

int PcdUpload(DWORD PcdConn, DWORD Cpu, const char *lpszFilename, DWORD Control, void *hCallbackWnd)
{
    CONN(PcdConn);
    if (Cpu > PCD_MAXCPU) DONE(PCD_BADPARM);
    DONE(write_file(lpszFilename, pcd_memory, program_size()));
}

int PcdCompare(DWORD PcdConn, DWORD Cpu, const char *lpszFileName)
{
    DWORD size;
    CONN(PcdConn);
    if (Cpu > PCD_MAXCPU) DONE(PCD_BADPARM);
    uint8_t *data = (uint8_t *)read_file(lpszFileName, &size);
    if (!data) DONE(PCD_CANTOPEN);
    int same = size <= ID_MEM_SIZE && !memcmp(data, pcd_memory, size) && program_size() <= ((size + 3) & ~3u);
    free(data);
    DONE(same ? PCD_OK : PCD_DIFF);
}

int PcdDownloadBlock(DWORD PcdConn, const char *lpszFileName, DWORD BlockType, DWORD BlockNumber, DWORD Control,
                     void *hCallbackWnd)
{
    DWORD size;
    CONN(PcdConn);
    uint8_t *data = (uint8_t *)read_file(lpszFileName, &size);
    if (!data) DONE(PCD_CANTOPEN);
    block_put(BlockType, BlockNumber, NULL, data, size);
    free(data);
    DONE(PCD_OK);
}

int PcdCopyToFlash(DWORD PcdConn, DWORD dwFlags, void *hCallbackWnd)
{
    CONN(PcdConn);
    memcpy(pcd_flash(), pcd_memory, ID_MEM_SIZE);
    DONE(PCD_OK);
}

/* copies the program to the flash, and as the file directory/file of the PCD's flash file system */
int PcdCopyToFlashEx(DWORD PcdConn, DWORD command, DWORD options, const char *directory, const char *file,
                     uint8_t *lpDataDst, DWORD *lpcDataDst, DWORD dwFlags, void *hCallbackWnd)
{
    char name[64];
    CONN(PcdConn);
    memcpy(pcd_flash(), pcd_memory, ID_MEM_SIZE);
    if (file && *file) {
        snprintf(name, sizeof name, "%s/%s", directory ? directory : "", file);
        block_put(0x21, 0, name, pcd_memory, program_size());   /* PCDBLOCK_FILE */
    }
    *lpcDataDst = 0;
    DONE(PCD_OK);
}

/* ---- block data ---- */

static void notify_with(NOTIFY notify, uint8_t *data, DWORD size, DWORD cookie, DWORD lParam)
{
    uint8_t none = 0;
    if (notify) notify(size ? data : &none, size, cookie, lParam);
}

static int write_block(DWORD PcdConn, DWORD type, DWORD number, const char *name, DWORD offset, DWORD size,
                       uint8_t *data, DWORD cookie, NOTIFY notify, int whole)
{
    CONN(PcdConn);
    struct block *b = block_find(type, number, name);
    DWORD old = b && !whole ? b->size : 0, total = offset + size > old ? offset + size : old;
    uint8_t *all = calloc(total ? total : 1, 1);
    if (old) memcpy(all, b->data, old);
    memcpy(all + offset, data, size);
    block_put(type, number, name, all, total);
    free(all);
    notify_with(notify, data, size, cookie, offset);
    DONE(PCD_OK);
}

static int read_block(DWORD PcdConn, DWORD type, DWORD number, const char *name, DWORD offset, DWORD *size,
                      uint8_t *data, DWORD cookie, NOTIFY notify)
{
    CONN(PcdConn);
    struct block *b = block_find(type, number, name);
    if (!b) DONE(PCD_NOTDEF);
    if (offset > b->size) DONE(PCD_BADPARM);
    if (*size > b->size - offset) *size = b->size - offset;
    memcpy(data, b->data + offset, *size);
    notify_with(notify, data, *size, cookie, offset);
    DONE(PCD_OK);
}

static int size_block(DWORD PcdConn, DWORD type, DWORD number, const char *name, DWORD *lpSize, DWORD *lpCrc32)
{
    CONN(PcdConn);
    struct block *b = block_find(type, number, name);
    if (!b) DONE(PCD_NOTDEF);
    *lpSize = b->size;
    *lpCrc32 = crc32(b->data, b->size);
    DONE(PCD_OK);
}

static int delete_block(DWORD PcdConn, DWORD type, DWORD number, const char *name, DWORD cookie, NOTIFY notify)
{
    CONN(PcdConn);
    struct block *b = block_find(type, number, name);
    if (!b) DONE(PCD_NOTDEF);
    block_delete(b);
    notify_with(notify, NULL, 0, cookie, 0);
    DONE(PCD_OK);
}

int PcdWRBData(DWORD PcdConn, DWORD blockType, DWORD blockNumber, DWORD blockAddress, DWORD dataSize, uint8_t *lpData,
               DWORD cookie, NOTIFY notify)
{
    return write_block(PcdConn, blockType, blockNumber, NULL, blockAddress, dataSize, lpData, cookie, notify, 0);
}

int PcdWRBDataStream(DWORD PcdConn, DWORD blockType, DWORD blockNumber, DWORD blockSize, uint8_t *lpData,
                     DWORD cookie, NOTIFY notify)
{
    return write_block(PcdConn, blockType, blockNumber, NULL, 0, blockSize, lpData, cookie, notify, 1);
}

int PcdWRFBData(DWORD PcdConn, DWORD blockType, const char *blockName, DWORD blockAddress, DWORD dataSize,
                uint8_t *lpData, DWORD cookie, NOTIFY notify)
{
    return write_block(PcdConn, blockType, 0, blockName, blockAddress, dataSize, lpData, cookie, notify, 0);
}

int PcdWRFBDataStream(DWORD PcdConn, DWORD blockType, const char *blockName, DWORD blockSize, uint8_t *lpData,
                      DWORD cookie, NOTIFY notify)
{
    return write_block(PcdConn, blockType, 0, blockName, 0, blockSize, lpData, cookie, notify, 1);
}

int PcdRDBData(DWORD PcdConn, DWORD blockType, DWORD blockNumber, DWORD blockAddress, DWORD *lpDataSize,
               uint8_t *lpData, DWORD cookie, NOTIFY notify)
{
    return read_block(PcdConn, blockType, blockNumber, NULL, blockAddress, lpDataSize, lpData, cookie, notify);
}

int PcdRDBDataStream(DWORD PcdConn, DWORD blockType, DWORD blockNumber, DWORD *dataSize, uint8_t *lpData,
                     DWORD cookie, NOTIFY notify)
{
    return read_block(PcdConn, blockType, blockNumber, NULL, 0, dataSize, lpData, cookie, notify);
}

int PcdRDFBData(DWORD PcdConn, DWORD blockType, const char *blockName, DWORD blockAddress, DWORD *lpDataSize,
                uint8_t *lpData, DWORD cookie, NOTIFY notify)
{
    return read_block(PcdConn, blockType, 0, blockName, blockAddress, lpDataSize, lpData, cookie, notify);
}

int PcdRDFBDataStream(DWORD PcdConn, DWORD blockType, const char *blockName, DWORD *dataSize, uint8_t *lpData,
                      DWORD cookie, NOTIFY notify)
{
    return read_block(PcdConn, blockType, 0, blockName, 0, dataSize, lpData, cookie, notify);
}

int PcdBDataSize(DWORD PcdConn, DWORD blockType, DWORD blockNumber, DWORD *lpSize, DWORD *lpCrc32)
{
    return size_block(PcdConn, blockType, blockNumber, NULL, lpSize, lpCrc32);
}

int PcdFBDataSize(DWORD PcdConn, DWORD blockType, const char *blockName, DWORD *lpSize, DWORD *lpCrc32)
{
    return size_block(PcdConn, blockType, 0, blockName, lpSize, lpCrc32);
}

int PcdBDataDelete(DWORD PcdConn, DWORD blockType, DWORD blockNumber, DWORD cookie, NOTIFY notify)
{
    return delete_block(PcdConn, blockType, blockNumber, NULL, cookie, notify);
}

int PcdFBDataDelete(DWORD PcdConn, DWORD blockType, const char *blockName, DWORD cookie, NOTIFY notify)
{
    return delete_block(PcdConn, blockType, 0, blockName, cookie, notify);
}

/* ---- block downloads: tagPCDFUNRWTYPES commands, tagPCDBLOCKRWSTATUS answers ---- */

enum { ACK = 0, END = 3, NAK = 0x80, ABORT = 0xFF };
static DWORD download;   /* the start command of the open download, 0 when none */

int PcdBDnld(DWORD PcdConn, DWORD command, DWORD option, DWORD *status, DWORD cookie, NOTIFY notify)
{
    CONN(PcdConn);
    switch (command) {
    case 0x40: case 0x41: case 0x42:
        download = command;
        if (command == 0x40) pcd_status = PCD_STOP;
        *status = ACK;
        break;
    case 0x48: case 0x49: case 0x4A:
        *status = download ? END : NAK;
        if (download && command != 0x4A) pcd_status = command == 0x48 ? PCD_RUN : PCD_STOP;
        download = 0;
        break;
    case 0x4E: *status = download ? ABORT : NAK; download = 0; break;
    case 0x4F: *status = download ? ACK : NAK; break;
    default: DONE(PCD_BADPARM);
    }
    uint8_t answer = *status;
    notify_with(notify, &answer, 1, cookie, command);
    DONE(PCD_OK);
}

#pragma pack(push, 1)
typedef struct { uint8_t blockType; uint16_t blockNumber; } DNLDBLOCKINFO;
#pragma pack(pop)

/* ends a download in change mode; the changed blocks must be in the block store */
int PcdBDnldChgEnd(DWORD PcdConn, DWORD count, const DNLDBLOCKINFO *lpBlockInfo, DWORD *status, DWORD cookie,
                   NOTIFY notify)
{
    CONN(PcdConn);
    for (DWORD i = 0; i < count; i++)
        if (!block_find(lpBlockInfo[i].blockType, lpBlockInfo[i].blockNumber, NULL)) DONE(PCD_NOTDEF);
    *status = download == 0x42 ? END : NAK;
    if (*status == END) download = 0;
    uint8_t answer = *status;
    notify_with(notify, &answer, 1, cookie, 0x4A);
    DONE(PCD_OK);
}

/* Stand-in for SCommDll52.dll: the simulated PCD's block store, shared with SCommUsr52.dll's block transfers. */
#include <stdlib.h>
#include <string.h>
#include "pcd.h"

static struct block *blocks;

struct block *block_find(DWORD type, DWORD number, const char *name)
{
    for (struct block *b = blocks; b; b = b->next)
        if (b->type == type && (name ? strcmp(b->name, name) == 0 : !b->name[0] && b->number == number)) return b;
    return NULL;
}

struct block *block_put(DWORD type, DWORD number, const char *name, const uint8_t *data, DWORD size)
{
    struct block *b = block_find(type, number, name);
    if (!b) {
        b = calloc(1, sizeof *b);
        b->type = type;
        b->number = number;
        strncpy(b->name, name ? name : "", sizeof b->name - 1);
        b->next = blocks;
        blocks = b;
    }
    b->data = realloc(b->data, size ? size : 1);
    memcpy(b->data, data, size);
    b->size = size;
    return b;
}

void block_delete(struct block *b)
{
    for (struct block **p = &blocks; *p; p = &(*p)->next)
        if (*p == b) { *p = b->next; free(b->data); free(b); return; }
}

uint32_t crc32(const uint8_t *data, DWORD size)
{
    uint32_t crc = 0xFFFFFFFF;
    for (DWORD i = 0; i < size; i++) {
        crc ^= data[i];
        for (int k = 0; k < 8; k++) crc = crc >> 1 ^ (0xEDB88320 & -(crc & 1));
    }
    return ~crc;
}

/* ---- flash, flash card, firmware and raw block frames ---- */

static uint8_t *flash, *card, *firmware;
static DWORD firmware_size;
static int firmware_open;

uint8_t *pcd_flash(void)
{
    if (!flash) flash = calloc(ID_MEM_SIZE, 1);
    return flash;
}

int PcdFlashErase(DWORD PcdConn, DWORD EraseType)
{
    CONN(PcdConn);
    switch (EraseType) {   /* enumFlashErase */
    case 0: case 2: case 9: memset(pcd_flash(), 0, ID_MEM_SIZE); break;
    case 1: memset(pcd_headers, 0, sizeof pcd_headers); break;
    case 10: break;
    default: DONE(PCD_BADPARM);
    }
    DONE(PCD_OK);
}

/* enumFlashcardType: RAM to and from the onboard flash, backup to and restore from the card */
int PcdFlashcard(DWORD PcdConn, DWORD Type, const uint8_t *lpDataSrc, DWORD cDataSrc, uint8_t *lpDataDst,
                 DWORD *lpcDataDst)
{
    CONN(PcdConn);
    if (!card) card = calloc(ID_MEM_SIZE, 1);
    switch (Type) {
    case 0: memcpy(pcd_memory, pcd_flash(), ID_MEM_SIZE); break;
    case 1: memcpy(pcd_flash(), pcd_memory, ID_MEM_SIZE); break;
    case 5: memcpy(card, pcd_memory, ID_MEM_SIZE); break;
    case 6: memcpy(pcd_memory, card, ID_MEM_SIZE); break;
    case 0xff: break;
    default: DONE(PCD_BADPARM);
    }
    *lpcDataDst = 0;
    DONE(PCD_OK);
}

int PcdFwDownloadData(DWORD PcdConn, DWORD Address, DWORD Count, const uint8_t *lpData)
{
    CONN(PcdConn);
    if (!firmware_open) DONE(0x1A);   /* PCD_NOTINIT */
    if (Address > ID_MEM_SIZE || Count > ID_MEM_SIZE - Address) DONE(PCD_BADPARM);
    memcpy(firmware + Address, lpData, Count);
    if (firmware_size < Address + Count) firmware_size = Address + Count;
    DONE(PCD_OK);
}

/* enumCodeFwDownload: START opens a firmware image, DATA appends to it, END installs it, ABORT drops it */
int PcdFwDownload(DWORD PcdConn, DWORD Code, DWORD Count, const uint8_t *lpData)
{
    CONN(PcdConn);
    switch (Code) {
    case 0x00:
        if (!firmware) firmware = malloc(ID_MEM_SIZE);
        firmware_open = 1;
        firmware_size = 0;
        DONE(PCD_OK);
    case 0x01: return PcdFwDownloadData(PcdConn, firmware_size, Count, lpData);
    case 0x02: case 0xFF:
        if (!firmware_open) DONE(0x1A);
        firmware_open = 0;
        DONE(PCD_OK);
    }
    DONE(PCD_BADPARM);
}

/* the frame belongs to another device: loopback */
int PcdRWBlock(DWORD PcdConn, DWORD FunType, DWORD SrcCnt, const uint8_t *lpSrc, DWORD *lpDstCnt, uint8_t *lpDst)
{
    CONN(PcdConn);
    *lpDstCnt = loopback(lpSrc, SrcCnt, lpDst, *lpDstCnt);
    DONE(PCD_OK);
}

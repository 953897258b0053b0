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

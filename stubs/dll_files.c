/* Stand-in for SCommDll52.dll: channel files (plain INI), float conversion in the Motorola Fast Floating Point
   format, frames answered by loopback, and the dial dialog. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <libgen.h>
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "pcd.h"

#define DEFAULT_CHANNELS "Channels.ini"   /* the default channel file, beside the DLLs */

/* the tagPCDOPENDATA fields kept in a channel file */
static const struct { const char *key; size_t offset, size; } fields[] = {
#define F(key, field) {key, offsetof(PCDOPENDATA, field), sizeof(((PCDOPENDATA *)0)->field)}
    F("Port", Port), F("Device", Device), F("PguMode", bPguMode), F("SbusMode", SbusMode), F("Protocol", Protocol),
    F("BaudRate", BaudRate), F("TsDelay", TsDelay), F("TnDelay", TnDelay), F("Timeout", Timeout),
    F("BreakLen", BreakLen), F("Type", dwType), F("Cpu", Cpu), F("Retry", Retry), F("UseModem", bUseModem),
    F("CountryCode", CountryCode), F("AreaCode", AreaCode), F("Bues", bBues),
    F("Station", ReqStation.SbusStation), F("TcpPort", ReqStation.TcpPort), F("IpAddress", ReqStation.IpAddress),
    F("DeviceName", DeviceName), F("PhoneNumber", PhoneNumber), F("Location", Location),
#undef F
};

char *read_file(const char *name, DWORD *size)
{
    FILE *f = name ? fopen(name, "rb") : NULL;
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    char *data = malloc(n + 1);
    rewind(f);
    *size = fread(data, 1, n, f);
    data[*size] = 0;
    fclose(f);
    return data;
}

static char *slurp(const char *path)
{
    DWORD size;
    return read_file(path, &size);
}

static const char *next_line(const char *line)
{
    const char *nl = strchr(line, '\n');
    return nl ? nl + 1 : line + strlen(line);
}

/* the lines of [section] up to the next section, and its header line; NULL when there is none */
static const char *section_of(const char *text, const char *section, const char **head, const char **end)
{
    size_t n = strlen(section);
    for (const char *line = text; *line; line = next_line(line)) {
        if (line[0] != '[' || strncmp(line + 1, section, n) || line[n + 1] != ']') continue;
        *head = line;
        for (*end = next_line(line); **end && **end != '['; *end = next_line(*end)) {}
        return next_line(line);
    }
    return NULL;
}

static int value_of(const char *body, const char *end, const char *key, char *value, size_t size)
{
    size_t n = strlen(key);
    for (const char *line = body; line < end; line = next_line(line)) {
        if (strncmp(line, key, n) || line[n] != '=') continue;
        snprintf(value, size, "%.*s", (int)strcspn(line + n + 1, "\r\n"), line + n + 1);
        return 1;
    }
    return 0;
}

/* reads [section] of the file into the open data: PCD_CANTOPEN, PCD_NOTDEF or PCD_OK */
static int read_channel(const char *file, const char *section, PCDOPENDATA *od)
{
    char *text = slurp(file), value[64];
    const char *head, *end, *body = text ? section_of(text, section, &head, &end) : NULL;
    if (!body) { free(text); return text ? PCD_NOTDEF : PCD_CANTOPEN; }
    for (size_t i = 0; i < sizeof fields / sizeof fields[0]; i++) {
        char *p = (char *)od + fields[i].offset;
        if (!value_of(body, end, fields[i].key, value, sizeof value)) continue;
        if (fields[i].size == 64) { snprintf(p, 64, "%s", value); continue; }
        uint32_t v = strtoul(value, NULL, 0);
        memcpy(p, &v, fields[i].size);   /* little-endian host: the low bytes */
    }
    snprintf(od->Channel, sizeof od->Channel, "%s", section);
    snprintf(od->Section, sizeof od->Section, "%s", section);
    free(text);
    return PCD_OK;
}

/* writes the open data as [section] of the file, in place of the section it had */
static int write_channel(const char *file, const char *section, const PCDOPENDATA *od)
{
    char *text = slurp(file);
    const char *head, *end, *body = text ? section_of(text, section, &head, &end) : NULL;
    FILE *f = file ? fopen(file, "wb") : NULL;
    if (!f) { free(text); return PCD_CANTOPEN; }
    if (text) fwrite(text, 1, body ? (size_t)(head - text) : strlen(text), f);
    if (body) fputs(end, f);
    if (text && *text && text[strlen(text) - 1] != '\n') fputc('\n', f);
    fprintf(f, "[%s]\n", section);
    for (size_t i = 0; i < sizeof fields / sizeof fields[0]; i++) {
        const char *p = (const char *)od + fields[i].offset;
        uint32_t v = 0;
        if (fields[i].size == 64) { fprintf(f, "%s=%.64s\n", fields[i].key, p); continue; }
        memcpy(&v, p, fields[i].size);
        fprintf(f, "%s=%u\n", fields[i].key, v);
    }
    fclose(f);
    free(text);
    return PCD_OK;
}

int PcdWrChanSetupToIni(const char *lpszIniFile, const char *lpszAppName, PCDOPENDATA *od) { return write_channel(lpszIniFile, lpszAppName, od); }
int PcdRdChanSetupFromIni(const char *lpszIniFile, const char *lpszAppName, PCDOPENDATA *od) { return read_channel(lpszIniFile, lpszAppName, od); }
int PcdWriteOpendata(PCDOPENDATA *od, const char *lpFileName, const char *lpSectionName, DWORD Flags) { return write_channel(lpFileName, lpSectionName, od); }
int PcdReadOpendata(PCDOPENDATA *od, const char *lpFileName, const char *lpSectionName, DWORD Flags) { return read_channel(lpFileName, lpSectionName, od); }
int PcdSetChannel(const char *lpszIniFile, const char *lpszChannelName, PCDOPENDATA *od) { return write_channel(lpszIniFile, lpszChannelName, od); }
int PcdGetChannel(const char *lpszIniFile, const char *lpszChannelName, PCDOPENDATA *od) { return read_channel(lpszIniFile, lpszChannelName, od); }

/* the application's [lpszAppName] names its channel (Channel=), whose setup the channel file holds */
int PcdRdChanSetupFromIniEx(const char *lpszChanIniFile, const char *lpszIniFile, const char *lpszAppName, PCDOPENDATA *od)
{
    char *text = slurp(lpszIniFile), channel[64];
    const char *head, *end, *body = text ? section_of(text, lpszAppName, &head, &end) : NULL;
    int named = body && value_of(body, end, "Channel", channel, sizeof channel);
    if (!text) return PCD_CANTOPEN;
    free(text);
    return named ? read_channel(lpszChanIniFile, channel, od) : PCD_NOTDEF;
}

/* the section names, each ended by a NUL, and a NUL after the last */
int PcdGetChannelList(const char *lpszIniFile, char *lpChannelList, DWORD maxSize)
{
    char *text = slurp(lpszIniFile);
    DWORD n = 0;
    if (!text) return PCD_CANTOPEN;
    for (const char *line = text; *line; line = next_line(line)) {
        size_t len = strcspn(line + 1, "]\r\n");
        if (line[0] != '[' || line[len + 1] != ']') continue;
        if (n + len + 2 > maxSize) { free(text); return PCD_BADPARM; }
        memcpy(lpChannelList + n, line + 1, len);
        n += len;
        lpChannelList[n++] = 0;
    }
    if (n + 1 > maxSize) { free(text); return PCD_BADPARM; }
    lpChannelList[n] = 0;
    free(text);
    return PCD_OK;
}

/* TRUE when the channel is found in the file */
int PcdGetChannelSetupEx(const char *chanIniFileName, const char *lpszChannel, PCDOPENDATA *od)
{
    return read_channel(chanIniFileName, lpszChannel, od) == PCD_OK;
}

int PcdGetChannelSetup(const char *lpszChannel, PCDOPENDATA *od)
{
    Dl_info self;
    char path[4096];
    dladdr((void *)PcdGetChannelSetup, &self);
    snprintf(path, sizeof path, "%s", self.dli_fname);
    snprintf(path + strlen(dirname(path)), sizeof path - strlen(path), "/%s", DEFAULT_CHANNELS);
    return PcdGetChannelSetupEx(path, lpszChannel, od);
}

int PcdDialDialog(void *hParentWnd, PCDOPENDATA *od) { return PCD_CANCEL; }

/* ---- Motorola Fast Floating Point: mantissa in bits 31..8, sign bit 7, exponent excess 64 in bits 6..0 ---- */

enum { PCD_OVRFLOW = 0x4B, PCD_SYNTAX = 0x4C };

static uint32_t to_ffp(double f, int *status)
{
    int e;
    double m = frexp(fabs(f), &e);
    uint32_t mantissa = (uint32_t)(m * 16777216.0 + 0.5), sign = f < 0 ? 0x80 : 0;
    *status = PCD_OK;
    if (mantissa == 0) return 0;
    if (mantissa > 0xFFFFFF) { mantissa >>= 1; e++; }
    if (e + 64 < 0) return 0;
    if (e + 64 > 127) { *status = PCD_OVRFLOW; return 0xFFFFFF00u | sign | 127; }
    return mantissa << 8 | sign | (uint32_t)(e + 64);
}

uint32_t PcdIEEEToFFP(float f) { int status; return to_ffp(f, &status); }

float PcdFFPToIEEE(uint32_t ffp)
{
    double v = ldexp(ffp >> 8, (int)(ffp & 0x7F) - 64 - 24);
    return (float)(ffp & 0x80 ? -v : v);
}

char *PcdFFPToA(uint32_t ffp, char *lpAscii)
{
    snprintf(lpAscii, 16, "%g", PcdFFPToIEEE(ffp));
    return lpAscii;
}

uint32_t PcdAToFFP(const char *lpAscii, int *lpStatus)
{
    char *end;
    double v = strtod(lpAscii ? lpAscii : "", &end);
    if (!lpAscii || end == lpAscii || *end) { *lpStatus = PCD_SYNTAX; return 0; }
    return to_ffp(v, lpStatus);
}

/* ---- frames that belong to other devices: loopback ---- */

DWORD loopback(const void *src, DWORD count, void *dst, DWORD room)
{
    DWORD n = count < room ? count : room;
    memcpy(dst, src, n);
    return n;
}

int PcdRawXmit(DWORD PcdConn, DWORD SrcCnt, const uint8_t *lpSrc, DWORD *DstCnt, uint8_t *lpDst)
{
    CONN(PcdConn);
    *DstCnt = loopback(lpSrc, SrcCnt, lpDst, *DstCnt);
    DONE(PCD_OK);
}

int PcdWebServerSComm(DWORD PcdConn, DWORD RidNumber, DWORD PackN, const uint8_t *lpSrcData, DWORD SrcSize,
                      DWORD *lpAidNumber, uint8_t *lpDestData, DWORD *lpDestSize)
{
    CONN(PcdConn);
    *lpAidNumber = RidNumber;
    *lpDestSize = loopback(lpSrcData, SrcSize, lpDestData, *lpDestSize);
    DONE(PCD_OK);
}

int PcdMultiMedia(DWORD PcdConn, const char *lpcRequest, DWORD *ResponseMaxSize, char *lpResponse)
{
    CONN(PcdConn);
    if (!*ResponseMaxSize) DONE(PCD_BADPARM);
    *ResponseMaxSize = loopback(lpcRequest, strlen(lpcRequest), lpResponse, *ResponseMaxSize - 1);
    lpResponse[*ResponseMaxSize] = 0;
    DONE(PCD_OK);
}

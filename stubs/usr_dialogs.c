/* Stand-in for SCommUsr52.dll: dialogs, answered as a user who cancels, and the Bues functions. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "pcd.h"

#define IDCANCEL 2

int PcdConnectionDialog(void *hParentWnd, PCDOPENDATA *od) { return IDCANCEL; }
int PcdConnectionDialogEx(void *hParentWnd, const char *chanIniFileName, DWORD dwFlags, PCDOPENDATA *od) { return IDCANCEL; }
int PcdConnectionDialogEx2(void *hParentWnd, const char *persIniFileName, const char *chanIniFileName, DWORD dwFlags,
                           PCDOPENDATA *od) { return IDCANCEL; }
int PcdChannelList(void *hParentWnd, PCDOPENDATA *od) { return PCD_CANCEL; }
int PcdChannelListEx(void *hParentWnd, const char *chanIniFileName, DWORD dwFlags, PCDOPENDATA *od) { return PCD_CANCEL; }
int PcdSetClockDialog(DWORD PcdConn, void *hParentWnd) { CONN(PcdConn); DONE(PCD_CANCEL); }
int PcdPhonebookDialog(void *hParentWnd, DWORD Flags, void *lpPhonebook) { return PCD_CANCEL; }

static int status_windows;   /* the status windows shown and not closed */

void *PcdStatusDialog(void *hParentWnd, PCDOPENDATA *od) { return (void *)(intptr_t)++status_windows; }

int PcdCloseStatusWindow(void *hStatusWnd)
{
    if (!hStatusWnd || (intptr_t)hStatusWnd > status_windows) return PCD_BADPARM;
    return PCD_OK;
}

int PcdMessageBox(const char *lpszTitle, const char *lpszText, uint16_t nType)
{
    fprintf(stderr, "%s: %s\n", lpszTitle ? lpszTitle : "", lpszText ? lpszText : "");
    return IDCANCEL;
}

/* ---- Bues ---- */

extern int PcdDownload(DWORD, const char *, DWORD, DWORD, void *);
extern int PcdUpload(DWORD, DWORD, const char *, DWORD, void *);
extern const char *PcdMessage(DWORD);

/* downloads the program file as PcdDownload does, and writes it to the output file when one is named */
int PcdBuesDownload(DWORD PcdConn, DWORD Flags, const char *lpPcdInfo, DWORD PcdInfoVs, const char *lpszPcdFileName,
                    DWORD PcdFileNameVs, const char *lpszFwBuFileName, DWORD FwBuFileVs, const char *lpszFwIsFileName,
                    DWORD FwIsFileNameVs, const char *lpszOutputFileName, DWORD *ErrorCode, char *lpszError,
                    DWORD ErrorSize, void *hCallbackWnd)
{
    int status = PcdDownload(PcdConn, lpszPcdFileName, 0, 0, hCallbackWnd);
    if (status == PCD_OK && lpszOutputFileName && *lpszOutputFileName)
        status = PcdUpload(PcdConn, 0, lpszOutputFileName, 0, hCallbackWnd);
    *ErrorCode = status;
    if (ErrorSize) snprintf(lpszError, ErrorSize, "%s", status == PCD_OK ? "" : PcdMessage(status));
    return status;
}

static char *sql_result;   /* owned here, until the next command or PcdBuesFreeSql */

/* loopback: the result is the command */
int PcdBuesExecSql(DWORD PcdConn, const char *lpszSqlCmd, char **pSqlResult, DWORD *lpSqlResultSize,
                   DWORD *lpErrorCode, const char **pError, DWORD *lpErrorSize)
{
    CONN(PcdConn);
    free(sql_result);
    sql_result = strdup(lpszSqlCmd ? lpszSqlCmd : "");
    *pSqlResult = sql_result;
    *lpSqlResultSize = strlen(sql_result);
    *lpErrorCode = 0;
    *pError = "";
    *lpErrorSize = 0;
    DONE(PCD_OK);
}

int PcdBuesFreeSql(char *lpszSqlResult, char *lpszError)
{
    if (lpszSqlResult != sql_result) return PCD_BADPARM;   /* not the buffer PcdBuesExecSql handed out */
    free(sql_result);
    sql_result = NULL;
    return PCD_OK;
}

int PcdBuesSendFrame(DWORD PcdConn, DWORD Flags, DWORD SrcCnt, const char *lpSrc, DWORD *DstCnt, uint8_t *lpDst)
{
    CONN(PcdConn);
    *DstCnt = loopback(lpSrc, SrcCnt, lpDst, *DstCnt);
    DONE(PCD_OK);
}

int PcdBuesSpecial(DWORD PcdConn, DWORD Command) { CONN(PcdConn); DONE(PCD_OK); }
int PcdBuesSqlCmd(DWORD PcdConn, DWORD Command) { CONN(PcdConn); DONE(PCD_OK); }

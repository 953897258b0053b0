/* Stand-in for the Windows DLLs that the wrapper P/Invokes: kernel32.dll (LoadLibrary, GetProcAddress)
   over dlopen/dlsym, and shlwapi.dll (PathIsRoot, PathCombine) as plain string work on Windows paths.
   Mono reaches it through the dllmap in ElveRo.SCommWrapper.dll.config. */
#include <dlfcn.h>
#include <string.h>

void *LoadLibrary(const char *lpFileName) { return dlopen(lpFileName, RTLD_NOW | RTLD_GLOBAL); }
void *GetProcAddress(void *hModule, const char *lpProcName) { return dlsym(hModule, lpProcName); }

static int sep(char c) { return c == '\\' || c == '/'; }

/* length of the root of a path: "\", "X:\" or "\\server\share"; 0 when it has none */
static size_t root_length(const char *p)
{
    if (sep(p[0]) && sep(p[1])) {
        size_t n = 2;
        while (p[n] && !sep(p[n])) n++;
        if (!p[n]) return 0;
        for (n++; p[n] && !sep(p[n]); n++) {}
        return n;
    }
    if (sep(p[0])) return 1;
    if (p[0] && p[1] == ':' && sep(p[2])) return 3;
    return 0;
}

int PathIsRoot(const char *path)
{
    size_t n = root_length(path);
    return n > 0 && (path[n] == 0 || (sep(path[n]) && path[n + 1] == 0 && n > 3));
}

/* joins dir and file with '\' (file alone when it has a drive or is UNC) and resolves "." and ".." */
int PathCombine(char *outPath, const char *dir, const char *file)
{
    char buf[520];
    if (!dir && !file) return 0;
    if (!file || !*file) strncpy(buf, dir ? dir : "", sizeof buf - 1);
    else if (!dir || !*dir || root_length(file) > 1 || (file[0] && file[1] == ':')) strncpy(buf, file, sizeof buf - 1);
    else {
        size_t n = sep(file[0]) ? (dir[1] == ':' ? 2 : 0) : strlen(dir);   /* "\x" goes on dir's drive */
        if (n + strlen(file) + 2 > sizeof buf) return 0;
        memcpy(buf, dir, n);
        buf[n] = 0;
        if (n && !sep(buf[n - 1]) && !sep(file[0])) strcat(buf, "\\");
        strcat(buf, file);
    }
    buf[sizeof buf - 1] = 0;
    size_t root = root_length(buf), out = root;
    memcpy(outPath, buf, root);
    for (const char *p = buf + root; *p;) {
        size_t len = strcspn(p, "\\/");
        if (len == 2 && p[0] == '.' && p[1] == '.') {
            while (out > root && !sep(outPath[out - 1])) out--;   /* drops the last name */
            if (out > root) out--;                                  /* and its separator */
        } else if (len && !(len == 1 && p[0] == '.')) {
            if (out > 0 && !sep(outPath[out - 1])) outPath[out++] = '\\';
            memcpy(outPath + out, p, len);
            out += len;
        }
        p += len + (p[len] != 0);
    }
    if (file && *file && sep(file[strlen(file) - 1]) && out > 0 && !sep(outPath[out - 1])) outPath[out++] = '\\';
    outPath[out] = 0;
    if (out == 0) strcpy(outPath, "\\");
    return 1;
}

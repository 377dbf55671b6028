/*
 * kernel32.c - stands in for the Windows kernel32 profile (ini file) functions
 * GetPrivateProfileString and WritePrivateProfileString when the programs run
 * under Mono on Linux. kernel32.targets builds it into libkernel32.so and writes
 * a <dllmap> for "kernel32.dll" / "kernel32" beside the assembly, so the
 * [DllImport("kernel32.dll")] declarations in the code land here.
 *
 * Mono passes strings as UTF-8 char* and a StringBuilder as a writable buffer of
 * nSize chars. The ini file is read and written as UTF-8 bytes.
 *
 * What is kept from Windows:
 *  - [section] headers and key=value lines; names compared case-insensitively
 *    (ASCII); whitespace around names and values trimmed; a value enclosed in
 *    matching ' or " loses the quotes on reading; the first matching section
 *    and key win.
 *  - Get copies the value, or lpDefault (NULL = "") when the file, section or
 *    key is missing, cut to nSize-1 bytes (never in the middle of a UTF-8
 *    character) plus NUL, and returns the number of bytes copied.
 *  - Write creates the file, appends a missing section at the end of the file,
 *    replaces the value of an existing key in place or appends the key after
 *    the last non-blank line of its section, and leaves every other line as it
 *    was. A NULL lpString deletes the key. Returns nonzero on success, 0 on
 *    failure (e.g. the folder does not exist). New lines use the file's line
 *    ending (CRLF for a new file, as Windows writes).
 *  - '\' in the path is taken as '/'.
 * Not kept: NULL section/key enumeration or section deletion (the callers
 * always pass both), the Windows folder for bare file names, drive letters,
 * ANSI code pages.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef struct {
    int sec;      /* section found */
    size_t ins;   /* offset just past the section's last non-blank line */
    int key;      /* key found in the section */
    size_t line;  /* key line: start */
    size_t kend;  /* end of the (trimmed) key name */
    size_t vs, ve;/* trimmed value */
    size_t le;    /* end of the line, before "\r\n" / "\n" */
    size_t next;  /* start of the following line */
} hit_t;

static int blank(char c) { return c == ' ' || c == '\t'; }

static void trim(const char **s, const char **e)
{
    while (*s < *e && blank(**s)) (*s)++;
    while (*e > *s && blank((*e)[-1])) (*e)--;
}

/* Does the span [s,e) name the same thing as name (both trimmed, any case)? */
static int same_name(const char *s, const char *e, const char *name)
{
    const char *ns = name, *ne = name + strlen(name);
    trim(&s, &e);
    trim(&ns, &ne);
    return (e - s) == (ne - ns) && strncasecmp(s, ns, (size_t)(e - s)) == 0;
}

static char *unix_path(const char *p)
{
    char *q = p ? strdup(p) : NULL, *c;
    for (c = q; c && *c; c++)
        if (*c == '\\') *c = '/';
    return q;
}

/* Whole file in memory (NUL-terminated); NULL when it cannot be opened. */
static char *read_file(const char *path, size_t *len)
{
    FILE *f = fopen(path, "rb");
    char *d = NULL;
    long n;
    *len = 0;
    if (!f) return NULL;
    if (fseek(f, 0, SEEK_END) == 0 && (n = ftell(f)) >= 0 && fseek(f, 0, SEEK_SET) == 0
        && (d = malloc((size_t)n + 1)) != NULL) {
        *len = fread(d, 1, (size_t)n, f);
        d[*len] = 0;
    }
    fclose(f);
    return d;
}

static void scan(const char *d, size_t n, const char *sec, const char *key, hit_t *h)
{
    size_t p = 0;
    memset(h, 0, sizeof *h);
    if (n >= 3 && memcmp(d, "\xEF\xBB\xBF", 3) == 0) p = 3; /* UTF-8 BOM */
    while (p < n) {
        size_t ls = p, le;
        const char *s, *e, *c;
        while (p < n && d[p] != '\n') p++;
        le = p;
        if (p < n) p++;
        if (le > ls && d[le - 1] == '\r') le--;
        s = d + ls;
        e = d + le;
        trim(&s, &e);
        if (s < e && *s == '[') {
            if (h->sec) break; /* the next section starts */
            c = memchr(s, ']', (size_t)(e - s));
            if (c && same_name(s + 1, c, sec)) { h->sec = 1; h->ins = p; }
            continue;
        }
        if (!h->sec) continue;
        if (s < e) h->ins = p;
        if (!h->key && (c = memchr(s, '=', (size_t)(e - s))) != NULL && same_name(s, c, key)) {
            const char *ke = c, *vs = c + 1, *ve = e;
            trim(&s, &ke);
            trim(&vs, &ve);
            h->key = 1;
            h->line = ls;
            h->kend = (size_t)(ke - d);
            h->vs = (size_t)(vs - d);
            h->ve = (size_t)(ve - d);
            h->le = le;
            h->next = p;
        }
    }
}

unsigned int GetPrivateProfileString(const char *lpAppName, const char *lpKeyName,
                                     const char *lpDefault, char *lpReturnedString,
                                     unsigned int nSize, const char *lpFileName)
{
    const char *v = lpDefault ? lpDefault : "", *ve;
    char *path, *d = NULL;
    size_t n = 0, vl;
    hit_t h;

    if (!lpReturnedString || nSize == 0) return 0;
    ve = v + strlen(v);
    trim(&v, &ve);
    path = unix_path(lpFileName);
    if (path && lpAppName && lpKeyName && (d = read_file(path, &n)) != NULL) {
        scan(d, n, lpAppName, lpKeyName, &h);
        if (h.key) {
            v = d + h.vs;
            ve = d + h.ve;
            if (ve - v >= 2 && (*v == '"' || *v == '\'') && ve[-1] == *v) { v++; ve--; }
        }
    }
    vl = (size_t)(ve - v);
    if (vl > nSize - 1) {
        vl = nSize - 1;
        while (vl > 0 && ((unsigned char)v[vl] & 0xC0) == 0x80) vl--; /* keep whole characters */
    }
    memcpy(lpReturnedString, v, vl);
    lpReturnedString[vl] = 0;
    free(d);
    free(path);
    return (unsigned int)vl;
}

static void put(FILE *f, const char *s, size_t n) { if (n) fwrite(s, 1, n, f); }
static void puts0(FILE *f, const char *s) { put(f, s, strlen(s)); }

unsigned int WritePrivateProfileString(const char *lpAppName, const char *lpKeyName,
                                       const char *lpString, const char *lpFileName)
{
    char *path, *d;
    const char *nl = "\r\n", *lf, *as, *ae, *ks, *ke;
    size_t n;
    hit_t h;
    FILE *f;
    int ok;

    if (!lpAppName || !lpKeyName || !lpFileName) return 0;
    if (!(path = unix_path(lpFileName))) return 0;
    d = read_file(path, &n);
    if (!d && (d = calloc(1, 1)) == NULL) { free(path); return 0; }
    if ((lf = memchr(d, '\n', n)) != NULL && (lf == d || lf[-1] != '\r')) nl = "\n";
    scan(d, n, lpAppName, lpKeyName, &h);
    if (!h.key && !lpString) { free(d); free(path); return 1; } /* nothing to delete */

    if (!(f = fopen(path, "wb"))) { free(d); free(path); return 0; }
    if (h.key && !lpString) {                /* delete the key's line */
        put(f, d, h.line);
        put(f, d + h.next, n - h.next);
    } else if (h.key) {                      /* new value, same line */
        put(f, d, h.kend);
        puts0(f, "=");
        puts0(f, lpString);
        put(f, d + h.le, n - h.le);
    } else {
        size_t at = h.sec ? h.ins : n;
        put(f, d, at);
        if (at > 0 && d[at - 1] != '\n') puts0(f, nl);
        if (!h.sec) {
            as = lpAppName; ae = as + strlen(as); trim(&as, &ae);
            puts0(f, "[");
            put(f, as, (size_t)(ae - as));
            puts0(f, "]");
            puts0(f, nl);
        }
        ks = lpKeyName; ke = ks + strlen(ks); trim(&ks, &ke);
        put(f, ks, (size_t)(ke - ks));
        puts0(f, "=");
        puts0(f, lpString);
        puts0(f, nl);
        put(f, d + at, n - at);
    }
    ok = !ferror(f);
    if (fclose(f) != 0) ok = 0;
    free(d);
    free(path);
    return ok ? 1u : 0u;
}

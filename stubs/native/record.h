/* Stand-in helper: appends one line to the record file named by BRIDAVEX_RECORD (nothing when unset). */
#include <stdio.h>
#include <stdlib.h>
#include <stdarg.h>

static void record(const char *fmt, ...)
{
    const char *path = getenv("BRIDAVEX_RECORD");
    if (path == NULL || *path == 0)
        return;
    FILE *f = fopen(path, "a");
    if (f == NULL)
        return;
    va_list ap;
    va_start(ap, fmt);
    vfprintf(f, fmt, ap);
    va_end(ap);
    fputc('\n', f);
    fclose(f);
}

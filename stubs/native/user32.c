/* Stand-in for the Windows user32.dll (keyboard input and window focus), mapped by <dllmap>.
   SendInput records each keyboard event; FindWindow finds a running process whose name is the window
   title (the simulator stand-in runs as "Falcon BMS") and returns its process id as the handle. */
#include <stdint.h>
#include <string.h>
#include <dirent.h>
#include <ctype.h>
#include "record.h"

#define INPUT_KEYBOARD 1
#define KEYEVENTF_EXTENDEDKEY 0x1
#define KEYEVENTF_KEYUP 0x2

/* INPUT on x64: type at 0, KEYBDINPUT from 8 (wVk 8, wScan 10, dwFlags 12). */
uint32_t SendInput(uint32_t count, const uint8_t *inputs, int size)
{
    for (uint32_t i = 0; i < count; i++)
    {
        const uint8_t *in = inputs + (size_t)i * size;
        uint32_t type, flags;
        uint16_t scan;
        memcpy(&type, in, 4);
        if (type != INPUT_KEYBOARD)
            continue;
        memcpy(&scan, in + 10, 2);
        memcpy(&flags, in + 12, 4);
        record("key %s 0x%02X%s", (flags & KEYEVENTF_KEYUP) ? "up" : "down", scan,
               (flags & KEYEVENTF_EXTENDEDKEY) ? " ext" : "");
    }
    return count;
}

static int process_name(long pid, char *name, size_t size)
{
    char path[64];
    snprintf(path, sizeof path, "/proc/%ld/comm", pid);
    FILE *f = fopen(path, "r");
    if (f == NULL)
        return 0;
    if (fgets(name, (int)size, f) == NULL)
        name[0] = 0;
    fclose(f);
    name[strcspn(name, "\n")] = 0;
    return 1;
}

/* Window titles arrive as UTF-16 (CharSet.Unicode); the names here are ASCII. */
void *FindWindow(const uint16_t *className, const uint16_t *title)
{
    char wanted[256] = "", name[64];
    size_t n = 0;
    if (title == NULL)
        return NULL;
    while (title[n] != 0 && n < sizeof wanted - 1)
    {
        wanted[n] = (char)title[n];
        n++;
    }
    wanted[n] = 0;
    DIR *proc = opendir("/proc");
    if (proc == NULL)
        return NULL;
    struct dirent *e;
    long found = 0;
    while (found == 0 && (e = readdir(proc)) != NULL)
    {
        if (!isdigit((unsigned char)e->d_name[0]))
            continue;
        long pid = strtol(e->d_name, NULL, 10);
        /* comm holds at most 15 characters of the name */
        if (process_name(pid, name, sizeof name) && strncmp(name, wanted, 15) == 0 && strlen(name) == (n < 15 ? n : 15))
            found = pid;
    }
    closedir(proc);
    return (void *)found;
}

void *FindWindowW(const uint16_t *className, const uint16_t *title)
{
    return FindWindow(className, title);
}

int SetForegroundWindow(void *handle)
{
    char name[64];
    if (handle == NULL || !process_name((long)handle, name, sizeof name))
        return 0;
    record("front %s", name);
    return 1;
}

int SetWindowRgn(void *handle, void *region, int redraw)
{
    return 0;
}

/* Stand-in for the simulator's program: built as "Falcon BMS" so that a process of that name runs
   (the plug-in's running checks). Started in the install folder, it does what the simulator does when
   the key bound to CampaignQuickSave (User/Config/BMS - Full.key) is pressed: it follows the keyboard
   stand-in's record (BRIDAVEX_RECORD) and, for each press of that key with its modifiers, writes a
   quick-save of its campaign (Data/Campaign/TE_NEW.TAC) as Data/Campaign/QuickSave Day01 HH-MM-SS.cam
   (the clock's time, so that each save has a new name).
   It runs until it is stopped, or for the seconds given. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>
#include <sys/stat.h>

#define CAMPAIGN "Data/Campaign/TE_NEW.TAC"

static int held[256];
static time_t last_save;

/* The scan code and modifier mask (1 Shift, 2 Ctrl, 4 Alt) of CampaignQuickSave; 0 when unbound. */
static unsigned quick_save_key(unsigned *modifiers)
{
    FILE *f = fopen("User/Config/BMS - Full.key", "r");
    char line[512];
    unsigned scan = 0;
    while (f != NULL && fgets(line, sizeof line, f) != NULL)
        if (sscanf(line, "CampaignQuickSave %*d %*d %x %u", &scan, modifiers) == 2)
            break;
        else
            scan = 0;
    if (f != NULL)
        fclose(f);
    return scan;
}

static void quick_save(void)
{
    FILE *in = fopen(CAMPAIGN, "rb"), *out = fopen("Data/Campaign/QuickSave.tmp", "wb");
    char buffer[4096], name[64];
    size_t n;
    if (in != NULL && out != NULL)
        while ((n = fread(buffer, 1, sizeof buffer, in)) > 0)
            fwrite(buffer, 1, n, out);
    if (in != NULL)
        fclose(in);
    if (out == NULL)
        return;
    fclose(out);
    time_t now = time(NULL);
    last_save = now > last_save ? now : last_save + 1;
    struct tm *t = gmtime(&last_save);
    snprintf(name, sizeof name, "Data/Campaign/QuickSave Day01 %02d-%02d-%02d.cam", t->tm_hour, t->tm_min, t->tm_sec);
    rename("Data/Campaign/QuickSave.tmp", name);
}

/* One record line: "key down 0x1F", "key up 0x38", "key down 0xC7 ext". */
static void key_line(const char *line)
{
    char updown[8];
    unsigned code, scan, modifiers = 0;
    if (sscanf(line, "key %7s 0x%x", updown, &code) != 2 || code > 255)
        return;
    held[code] = strcmp(updown, "down") == 0;
    if (held[code] && (scan = quick_save_key(&modifiers)) == code &&
        held[0x2A] == !!(modifiers & 1) && held[0x1D] == !!(modifiers & 2) && held[0x38] == !!(modifiers & 4))
        quick_save();
}

int main(int argc, char **argv)
{
    long seconds = argc > 1 ? atol(argv[1]) : 0;
    const char *record = getenv("BRIDAVEX_RECORD");
    long offset = 0;
    char line[512];
    struct stat st;
    /* what was recorded before it started is no press for it */
    if (record != NULL && stat(record, &st) == 0)
        offset = st.st_size;
    for (long i = 0; seconds == 0 || i < seconds * 20; i++)
    {
        usleep(50000);
        if (record == NULL || stat(record, &st) != 0)
            continue;
        if (st.st_size < offset)
        {
            offset = 0;
            memset(held, 0, sizeof held);
        }
        FILE *f = fopen(record, "r");
        if (f == NULL)
            continue;
        fseek(f, offset, SEEK_SET);
        while (fgets(line, sizeof line, f) != NULL && strchr(line, '\n') != NULL)
        {
            key_line(line);
            offset = ftell(f);
        }
        fclose(f);
    }
    return 0;
}

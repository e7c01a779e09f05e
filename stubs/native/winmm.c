/* Stand-in for the Windows audio output device (winmm.dll's waveOut functions, as NAudio's
 * WaveOutEvent calls them), for Linux runs and tests. Mono finds it as libwinmm.so beside
 * NAudio.dll. Every buffer is taken at once and marked done; for each opened output one line
 * "audio <rate> Hz <bits> bit <channels> ch <bytes> bytes" is appended to the file named by the
 * BRIDAVEX_AUDIO_RECORD environment variable when it is closed. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

#define WHDR_DONE 0x1
#define WHDR_PREPARED 0x2
#define WHDR_INQUEUE 0x10

#pragma pack(push, 2)
typedef struct
{
    uint16_t format_tag;
    uint16_t channels;
    uint32_t samples_per_sec;
    uint32_t avg_bytes_per_sec;
    uint16_t block_align;
    uint16_t bits_per_sample;
    uint16_t extra_size;
} WaveFormat;
#pragma pack(pop)

typedef struct
{
    char *data;
    uint32_t buffer_length;
    uint32_t bytes_recorded;
    uintptr_t user;
    uint32_t flags;
    uint32_t loops;
    void *next;
    uintptr_t reserved;
} WaveHeader;

typedef struct
{
    WaveFormat format;
    uint64_t bytes;
} Output;

int waveOutOpen(Output **out, intptr_t device, const WaveFormat *format, intptr_t callback, intptr_t instance, uint32_t flags)
{
    Output *o = calloc(1, sizeof(Output));
    o->format = *format;
    *out = o;
    return 0;
}

int waveOutPrepareHeader(Output *o, WaveHeader *h, int size)
{
    h->flags |= WHDR_PREPARED;
    return 0;
}

int waveOutUnprepareHeader(Output *o, WaveHeader *h, int size)
{
    h->flags &= ~WHDR_PREPARED;
    return 0;
}

int waveOutWrite(Output *o, WaveHeader *h, int size)
{
    o->bytes += h->buffer_length;
    h->flags = (h->flags & ~WHDR_INQUEUE) | WHDR_DONE;
    return 0;
}

int waveOutReset(Output *o)
{
    return 0;
}

int waveOutClose(Output *o)
{
    const char *record = getenv("BRIDAVEX_AUDIO_RECORD");
    FILE *f = record && *record ? fopen(record, "a") : NULL;
    if (f)
    {
        fprintf(f, "audio %u Hz %u bit %u ch %llu bytes\n", o->format.samples_per_sec, o->format.bits_per_sample,
                o->format.channels, (unsigned long long)o->bytes);
        fclose(f);
    }
    free(o);
    return 0;
}

/* Stand-in for the OpenKneeboard C API DLL: records each command sent to the kneeboard. */
#include "record.h"

void OpenKneeboard_send_utf8(const char *name, int nameLength, const char *value, int valueLength)
{
    record("kneeboard %.*s %.*s", nameLength, name, valueLength, value);
}

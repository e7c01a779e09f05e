#!/usr/bin/env bash
# Builds the native stand-ins into stubs/native/bin (called by tests/run.sh).
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p bin
for lib in user32 kernel32 winmm OpenKneeboard_CAPI64; do
    gcc -shared -fPIC -O2 -Wall -o "bin/lib$lib.so" "$lib.c" -ldl
done
gcc -O2 -Wall -o "bin/Falcon BMS" FalconBMS.c

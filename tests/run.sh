#!/usr/bin/env bash
# Builds everything and runs all tests under Mono and Xvfb (the README's build-and-test command).
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
export USERPROFILE="${USERPROFILE:-$PWD/tests/bin/home}"
mkdir -p "$USERPROFILE"
mkdir -p stubs/native/bin
gcc -shared -fPIC -O2 -Wall -o stubs/native/bin/libwinmm.so stubs/native/winmm.c
dotnet build BridaVex.sln -c Debug
xvfb-run -a dotnet test BridaVex.sln --no-build -c Debug --logger "console;verbosity=normal"

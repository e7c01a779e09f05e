#!/usr/bin/env bash
# Starts the manual finder under Mono and Xvfb, with the shipped Config/ put where it looks:
# %USERPROFILE%\Saved Games\DraroNo\BMSManualFinder\Config (its Reader.cfg naming the reader stand-in). Run it from anywhere.
set -euo pipefail
cd "$(dirname "$0")/../.."
export MONO_IOMAP=all USERPROFILE="${USERPROFILE:-$PWD/tests/bin/home}"
mkdir -p "$USERPROFILE/Saved Games/DraroNo/BMSManualFinder"
cp -r 001_BMSManualFinder/Config "$USERPROFILE/Saved Games/DraroNo/BMSManualFinder/"
# the copy names the reader stand-in (stubs/PdfReader) in place of the shipped Windows readers
printf 'Reader=%s\n' "$PWD/stubs/PdfReader/pdfreader.sh" > "$USERPROFILE/Saved Games/DraroNo/BMSManualFinder/Config/Reader.cfg"
dotnet build 001_BMSManualFinder -v q -nologo
exec xvfb-run -a mono 001_BMSManualFinder/bin/Debug/net48/BMSManualFinder.exe

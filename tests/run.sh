#!/usr/bin/env bash
# Builds everything and runs all tests under Mono and Xvfb (the README's build-and-test command).
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
export USERPROFILE="${USERPROFILE:-$PWD/tests/bin/home}"
mkdir -p "$USERPROFILE"
# No sound card here: ALSA plays into its null device.
export ALSA_CONFIG_PATH="$PWD/tests/alsa-null.conf"
export MONO_REGISTRY_PATH="${MONO_REGISTRY_PATH:-$PWD/tests/bin/registry}"
bash stubs/native/build.sh
dotnet build BridaVex.sln -c Debug
xvfb-run -a dotnet test BridaVex.sln --no-build -c Debug --logger "console;verbosity=normal"

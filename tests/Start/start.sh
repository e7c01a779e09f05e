#!/usr/bin/env bash
# Builds the plug-in and starts it in the VoiceAttack host stand-in, with the simulator stand-in
# running (install folder, registry value, flight data, a process named "Falcon BMS"):
#   bash tests/Start/start.sh InitProfile "SimComm=say time" "IcpComm=set com one|251|point|7|5|0"
# Each argument is one command: Context[=segment|segment|...]; "VA_StopCommand=ms" stops the next one.
# BRIDAVEX_NO_SIM=1 starts it without the simulator (no process, no flight data).
set -euo pipefail
cd "$(dirname "$0")/../.."
ROOT=$PWD
RUN=${BRIDAVEX_RUN:-$ROOT/tests/bin/start}
PLUGIN="DraroNo BMS F16"
export MONO_IOMAP=all
export USERPROFILE="${USERPROFILE:-$RUN/home}"
export MONO_REGISTRY_PATH="$RUN/registry"
export BRIDAVEX_SPEECH_RECORD="$RUN/speech.txt"
export BRIDAVEX_RECORD="$RUN/record.txt"

bash stubs/native/build.sh
dotnet build BridaVex.sln -c Debug -nologo -v q

# The host with the speech stand-in beside it; the plug-in's build output (Data, dll config, native
# stand-ins) as the plug-in folder under Apps.
rm -rf "$RUN/host" "$RUN/Apps" "$RUN/Falcon BMS" "$RUN/falconbms" "$RUN/registry"
mkdir -p "$RUN/host" "$RUN/Apps/$PLUGIN" "$USERPROFILE"
cp -r stubs/VoiceAttackHost/bin/Debug/net48/. "$RUN/host/"
cp stubs/System.Speech/bin/Debug/net48/System.Speech.dll "$RUN/host/"
cp -r 002_BridaVex/bin/Debug/net48/. "$RUN/Apps/$PLUGIN/"
: > "$BRIDAVEX_SPEECH_RECORD"
: > "$BRIDAVEX_RECORD"

# The simulator: its install folder, named by the registry value baseDir for both known versions through a
# lower-case link (the terrain reader lower-cases its whole path).
cp -r stubs/FalconBMS "$RUN/Falcon BMS"
ln -sfn "$RUN/Falcon BMS" "$RUN/falconbms"
for version in 4.37 4.38; do
    key="$RUN/registry/LocalMachine/software/wow6432node/benchmark sims/falcon bms $version"
    mkdir -p "$key"
    # the pilot's callsign and name (12 bytes each, base64), as the simulator stores them
    printf '<values>\n<value name="PilotCallsign"\ntype="bytearray">VmlwZXIAAAAAAAAA</value>\n<value name="PilotName"\ntype="bytearray">Sm9lIFBpbG90AAAA</value>\n<value name="baseDir"\ntype="string">%s</value>\n</values>\n' "$RUN/falconbms" > "$key/values.xml"
done
# First start: the settings name the stand-in's key file (the settings window picks it otherwise) and the
# kneeboard stand-in, and turn on the generation of missing theater data; the kneeboard's profiles; the
# manual finder's settings as its start leaves them.
CONFIG="$RUN/Apps/$PLUGIN/Data/config.json"
[ -f "$RUN/config.json" ] || printf '{\n  "KeyFile": "%s",\n  "OK_Path": "%s",\n  "autoGenMissingTheaters": true,\n  "updateUrl": "http://localhost:9/version.txt"\n}\n' \
    "$RUN/Falcon BMS/User/Config/BMS - Full.key" "$ROOT/stubs/OpenKneeboard/Install/OpenKneeboardApp.exe" > "$RUN/config.json"
cp "$RUN/config.json" "$CONFIG"
mkdir -p "$USERPROFILE/AppData/Local/OpenKneeboard"
cp -rn stubs/OpenKneeboard/Settings "$USERPROFILE/AppData/Local/OpenKneeboard/"
FINDER="$USERPROFILE/Saved Games/DraroNo/BMSManualFinder"
mkdir -p "$FINDER/Config" "$FINDER/Files"
cp -n 001_BMSManualFinder/Config/*.cfg "$FINDER/Config/"
printf 'Reader=%s\n' "$ROOT/stubs/PdfReader/pdfreader.sh" > "$FINDER/Config/Reader.cfg"
# The terms that can be spoken after "search document for", from the index the finder built (tests/Finder/start.sh
# with this USERPROFILE): the WPF settings window makes these two calls after an index update; WPF can't run here.
[ ! -f "$FINDER/Files/dataTable.csv" ] || csharp -r:001_BMSManualFinder/bin/Debug/net48/BMSManualFinder.exe -e \
    'BMSManualFinder.BmsManualSearch.InitVars(); BMSManualFinder.BmsManualSearch.WriteUniqueTermsCsv(); BMSManualFinder.BmsManualSearch.WriteSmartTermsCSV();'

if [ "${BRIDAVEX_NO_SIM:-}" != "1" ]; then
    export BRIDAVEX_FLIGHTDATA="$RUN/Falcon BMS/FlightData.json"
    # in its install folder: it writes a quick-save there when the plug-in presses the quick-save key
    (cd "$RUN/Falcon BMS" && exec "$ROOT/stubs/native/bin/Falcon BMS") &
    FALCON=$!
    trap 'kill $FALCON' EXIT
fi

xvfb-run -a mono "$RUN/host/VoiceAttackHost.exe" "$RUN/Apps" "$@"
cp "$CONFIG" "$RUN/config.json"
echo "--- spoken ($BRIDAVEX_SPEECH_RECORD):"
cat "$BRIDAVEX_SPEECH_RECORD"
echo "--- keys, windows, kneeboard ($BRIDAVEX_RECORD):"
cat "$BRIDAVEX_RECORD"

# Simulator stand-in for a run; source it from the checkout's root: . stubs/FalconBMS/simenv.sh [version]
# Copies this folder to run/FalconBMS, writes the registry value baseDir (HKLM\SOFTWARE\WOW6432Node\
# Benchmark Sims\Falcon BMS <version>; the lower-case link run/falconbms) into Mono's registry at MONO_REGISTRY_PATH, names the flight data
# (BRIDAVEX_FLIGHTDATA) and the native stand-ins' record file (BRIDAVEX_RECORD), and starts the process
# "Falcon BMS" in that folder (built by stubs/native/build.sh; its id in FALCON_PID, stop it with kill $FALCON_PID).
_version="${1:-4.38}"
_root="$PWD/run"
rm -rf "$_root/FalconBMS" && mkdir -p "$_root" && cp -a stubs/FalconBMS "$_root/FalconBMS"
export MONO_REGISTRY_PATH="${MONO_REGISTRY_PATH:-$_root/registry}"
_key="$MONO_REGISTRY_PATH/LocalMachine/software/wow6432node/benchmark sims/falcon bms $_version"
mkdir -p "$_key"
ln -sfn "$_root/FalconBMS" "$_root/falconbms"
printf '<values>\n<value name="baseDir"\ntype="string">%s</value>\n</values>\n' "$_root/falconbms" > "$_key/values.xml"
export BRIDAVEX_FLIGHTDATA="$_root/FalconBMS/FlightData.json"
export BRIDAVEX_RECORD="${BRIDAVEX_RECORD:-$_root/record.txt}"
_falcon="$PWD/stubs/native/bin/Falcon BMS"
(cd "$_root/FalconBMS" && exec "$_falcon" 3600) &
FALCON_PID=$!

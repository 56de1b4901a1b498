#!/usr/bin/env bash
# Stand-in for the PAC data manager's installation, the step its installer does on Windows: it
# puts the program (stubs/PAC/PAC) into the folder given, as "PAC" (the name the main window
# starts) and "PAC.exe" (the name it checks for), and records that folder, where the downloaded
# PAC databases go too, under HKLM\Software\Pac in both spellings the client reads:
# REMOTEDATADIR (the main window) and RemoteDataDir (the database download). Windows takes value
# names without regard to case, so there one value serves both; Mono's file-backed registry
# (MONO_REGISTRY_PATH, as for seed-cpu.sh) tells them apart.
#   bash stubs/PAC/install.sh FOLDER
set -eu
mkdir -p "$1"
dir=$(cd "$1" && pwd)/
for name in PAC PAC.exe; do cp "$(dirname "$0")/PAC" "$dir$name"; done
key="${MONO_REGISTRY_PATH:-/etc/mono/registry}/LocalMachine/software/pac"
value=$(printf '%s' "$dir" | sed 's/&/\&amp;/g; s/</\&lt;/g')
mkdir -p "$key"
printf '<values>\n  <value name="REMOTEDATADIR" type="string">%s</value>\n  <value name="RemoteDataDir" type="string">%s</value>\n</values>\n' "$value" "$value" > "$key/values.xml"

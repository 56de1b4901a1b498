#!/usr/bin/env bash
# Stand-in for what Windows itself keeps in the registry and Mono's file-backed registry lacks:
# the processor description under HKLM\HARDWARE\DESCRIPTION\System\CentralProcessor\0, which the
# main window's configuration check reads. Filled from /proc/cpuinfo.
set -eu
root=${MONO_REGISTRY_PATH:-/etc/mono/registry}
dir="$root/LocalMachine/hardware/description/system/centralprocessor/0"
name=$(grep -m1 'model name' /proc/cpuinfo | cut -d: -f2- | sed 's/^ *//; s/&/\&amp;/g; s/</\&lt;/g')
mhz=$(grep -m1 'cpu MHz' /proc/cpuinfo | cut -d: -f2 | cut -d. -f1 | tr -d ' ')
mkdir -p "$dir"
printf '<values>\n  <value name="ProcessorNameString" type="string">%s</value>\n  <value name="~MHz" type="int">%s</value>\n</values>\n' "$name" "${mhz:-0}" > "$dir/values.xml"

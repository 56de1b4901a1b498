#!/usr/bin/env bash
# Builds every project and runs the tests under Mono (headless, through Xvfb).
# The last line reads "N passed, N failed".
set -u
cd "$(dirname "$0")"
dotnet build ClientSuite.slnx -v q -clp:ErrorsOnly -nologo || { echo "0 passed, 1 failed"; exit 1; }
runner="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
xml=$(mktemp)
# A printer for the print jobs: the file printer of stubs/cups, for this run only.
printer=$(mktemp -d)
eval "$(bash stubs/cups/file-printer.sh start "$printer")"
# Each run starts as a first start: no site tree left by an earlier (or aborted) run.
run() { rm -f tests/bin/Debug/ServerTree.xml; MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" tests/bin/Debug/Tests.dll -noshadow -parallel none -xml "$xml" "$@"; }
run "$@"
status=$?
# libgdiplus now and then aborts the whole process freeing a font (a double free inside
# fontconfig), or a window's finalizer fails on a freed font while the test domain unloads,
# before the runner writes any result; such a run is started again, twice at most.
for again in 1 2; do
	if [ "$status" -ne 0 ] && ! grep -q '<assembly ' "$xml"; then
		echo "the test run ended without results (aborted); running it again"
		run "$@"
		status=$?
	fi
done
bash stubs/cups/file-printer.sh stop "$printer"
rm -rf "$printer"
total=$(grep -o '<assembly [^>]*' "$xml" | grep -o ' total="[0-9]*"' | grep -o '[0-9]*')
failed=$(grep -o '<assembly [^>]*' "$xml" | grep -o ' failed="[0-9]*"' | grep -o '[0-9]*')
skipped=$(grep -o '<assembly [^>]*' "$xml" | grep -o ' skipped="[0-9]*"' | grep -o '[0-9]*')
errors=$(grep -o '<assembly [^>]*' "$xml" | grep -o ' errors="[0-9]*"' | grep -o '[0-9]*')
rm -f "$xml"
total=${total:-0}; failed=${failed:-0}; skipped=${skipped:-0}; errors=${errors:-0}
if [ "$status" -ne 0 ] && [ "$failed" -eq 0 ]; then failed=1; fi
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
[ "$status" -eq 0 ] && [ "$failed" -eq 0 ] && [ "$errors" -eq 0 ]

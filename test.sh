#!/usr/bin/env bash
# Builds every project and runs the tests under Mono (headless, through Xvfb).
# The last line reads "N passed, N failed".
set -u
cd "$(dirname "$0")"
dotnet build ClientSuite.slnx -v q -clp:ErrorsOnly -nologo || { echo "0 passed, 1 failed"; exit 1; }
# The processor description the main window's configuration check reads (stubs/registry).
bash stubs/registry/seed-cpu.sh
# The runner beside the tests, so that the tests' folder stays the program's folder (its
# Config.xml and ServerTree.xml) when the tests run in the runner's own domain (below).
cp -n "$HOME"/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/* tests/bin/Debug/
runner=tests/bin/Debug/xunit.console.exe
xml=$(mktemp)
# A printer for the print jobs: the file printer of stubs/cups, for this run only.
printer=$(mktemp -d)
eval "$(bash stubs/cups/file-printer.sh start "$printer")"
# The run starts as a first start: no site tree left by an earlier (or aborted) run. The tests
# run in the runner's own domain (-noappdomain): unloading a test domain waits on the windows'
# finalizers, which now and then fail on a freed font and time the unload out, with no results.
# Now and then libgdiplus aborts the whole process (SIGABRT, a "double free" in fontconfig as a
# font is deleted, GdipDeleteFont), and Mono's crash report then hangs: the run is ended once the
# report has begun, with no results written, and made once more.
run() {
	rm -f tests/bin/Debug/ServerTree.xml
	local out; out=$(mktemp)
	MONO_IOMAP=all xvfb-run -a -s "-screen 0 1600x1200x24" mono "$runner" tests/bin/Debug/Tests.dll -noshadow -noappdomain -parallel none -xml "$xml" "$@" > >(tee "$out") 2>&1 &
	local pid=$!
	while kill -0 "$pid" 2>/dev/null; do
		if grep -q "Native Crash Reporting" "$out"; then
			sleep 5
			pkill -KILL -f "xunit.console.exe .*-xml $xml" || true
		fi
		sleep 2
	done
	wait "$pid"
	local code=$?
	rm -f "$out"
	return $code
}
run "$@"
status=$?
if [ "$status" -ne 0 ] && ! grep -q '<assembly ' "$xml"; then
	echo "the runner was aborted (libgdiplus), running the tests again"
	run "$@"
	status=$?
fi
# A run that wrote its results stands by them: after them Mono's finalizers, at the process's end,
# now and then fail on a form's freed font (Form.Dispose from Component.Finalize), which only
# changes the exit status.
grep -q '<assembly ' "$xml" && status=0
bash stubs/cups/file-printer.sh stop "$printer"
rm -rf "$printer"
total=$(grep -o '<assembly [^>]*' "$xml" | grep -o ' total="[0-9]*"' | grep -o '[0-9]*')
failed=$(grep -o '<assembly [^>]*' "$xml" | grep -o ' failed="[0-9]*"' | grep -o '[0-9]*')
skipped=$(grep -o '<assembly [^>]*' "$xml" | grep -o ' skipped="[0-9]*"' | grep -o '[0-9]*')
errors=$(grep -o '<assembly [^>]*' "$xml" | grep -o ' errors="[0-9]*"' | grep -o '[0-9]*')
rm -f "$xml"
total=${total:-0}; failed=${failed:-0}; skipped=${skipped:-0}; errors=${errors:-0}
if [ "$status" -ne 0 ] && [ "$failed" -eq 0 ]; then failed=1; fi
passed=$((total - failed - skipped)); [ "$passed" -lt 0 ] && passed=0
echo "$passed passed, $((failed + errors)) failed, $skipped skipped"
[ "$status" -eq 0 ] && [ "$failed" -eq 0 ] && [ "$errors" -eq 0 ]

#!/usr/bin/env bash
# Builds the program, the stand-ins and the tests, sets up the printer stand-in, then runs the tests under Mono and Xvfb.
set -eo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build tests/iCare.Tests/iCare.Tests.csproj -c Debug -nologo -v q
bash stubs/printer.sh || echo "printer stand-in not set up: the print test will fail"
PKGS=${NUGET_PACKAGES:-$HOME/.nuget/packages}
# Mono's libgdiplus can abort in native code (a double free in fontconfig while a font is
# deleted) and then hang; such a run is stopped at once and the suite runs once more.
for attempt in 1 2; do
LOG=$(mktemp)
setsid timeout 2400 xvfb-run -a -s "-screen 0 1280x1024x24" mono "$PKGS/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/iCare.Tests/bin/Debug/net48/iCare.Tests.dll -parallel none -verbose > "$LOG" 2>&1 &
PID=$!
# A window of the program left in a modal loop can keep the runner from exiting after the last
# test; it gets a minute after "Finished", then the results are counted from the log.
waited=0
crashed=0
while kill -0 $PID 2>/dev/null; do
    if grep -q '^  Finished:' "$LOG"; then waited=$((waited + 2)); fi
    if [ $waited -gt 60 ]; then kill -- -$PID 2>/dev/null; break; fi
    if grep -q 'Native Crash Reporting' "$LOG"; then crashed=1; kill -9 -- -$PID 2>/dev/null; break; fi
    sleep 2
done
wait $PID && rc=0 || rc=$?
cat "$LOG"
if ! grep -q 'Total: [0-9]' "$LOG"; then
    total=$(grep -c '\[FINISHED\]' "$LOG" || true); failed=$(grep -c '\[FAIL\]' "$LOG" || true)
    echo "   iCare.Tests  Total: $total, Errors: 0, Failed: $failed, Skipped: 0 (counted from the log; the runner did not exit)"
    if [ "$total" -gt 0 ] && [ "$failed" -eq 0 ] && grep -q '^  Finished:' "$LOG"; then rc=0; else rc=1; fi
fi
rm -f "$LOG"
if [ $crashed -eq 0 ] || [ $attempt -eq 2 ]; then break; fi
echo "The test runner aborted in native code (above); the suite runs once more."
done
exit $rc

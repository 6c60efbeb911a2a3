#!/usr/bin/env bash
# Installs what is missing (Debian packages), builds the program and its tests, and runs all tests.
set -euo pipefail
cd "$(dirname "$0")"

need=()
for p in mono-complete xvfb xauth libgdiplus fonts-liberation sqlite3 poppler-utils; do
    dpkg -s "$p" >/dev/null 2>&1 || need+=("$p")
done
if [ ${#need[@]} -gt 0 ]; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q "${need[@]}"
fi

# The reports open ARIAL.TTF in the system fonts folder (~/.fonts under Mono): Liberation Sans has
# Arial's metrics.
mkdir -p ~/.fonts
[ -e ~/.fonts/ARIAL.TTF ] || ln -s /usr/share/fonts/truetype/liberation/LiberationSans-Regular.ttf ~/.fonts/ARIAL.TTF

dotnet build tests/AirConditionSelection.Tests -nologo -v q

if [ -z "${DISPLAY:-}" ]; then
    Xvfb :97 -screen 0 1280x1024x24 >/dev/null 2>&1 &
    xvfb=$!
    trap 'kill $xvfb' EXIT
    export DISPLAY=:97
    sleep 1
fi
export MONO_IOMAP=all TEMP="${TEMP:-/tmp}"
cd tests/AirConditionSelection.Tests/bin/Debug/net48
set +e
# -noappdomain: Mono can hang unloading a test AppDomain whose timer thread (left by the update
# check's web request) is aborted in the middle of its work.
mono xunit.console.exe AirConditionSelection.Tests.dll -parallel none -noappdomain | tee /tmp/xunit-summary.txt
rc=${PIPESTATUS[0]}
set -e
# The plain closing line: "tests: N passed, N failed".
sed -nE 's/.*Total: ([0-9]+), Errors: ([0-9]+), Failed: ([0-9]+), Skipped: ([0-9]+).*/\1 \2 \3 \4/p' /tmp/xunit-summary.txt |
    while read -r total errors failed skipped; do
        echo "tests: $((total - errors - failed - skipped)) passed, $((errors + failed)) failed, $skipped skipped"
    done
exit $rc

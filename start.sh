#!/usr/bin/env bash
# Builds the program and starts it (under Xvfb when there is no display).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build src/AirConditionSelection.csproj -nologo -v q
export MONO_IOMAP=all TEMP="${TEMP:-/tmp}"
cd out/bin
if [ -z "${DISPLAY:-}" ]; then
    exec xvfb-run -a -s "-screen 0 1280x1024x24" mono AirConditionSelection.exe
fi
exec mono AirConditionSelection.exe

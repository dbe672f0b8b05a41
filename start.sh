#!/usr/bin/env bash
# Builds, sets up the printer stand-in (stubs/printer.sh), starts the stand-in server on port 9260, then the program (under xvfb-run without a display).
set -e
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build src/iCare.csproj -nologo -v q
dotnet build stubs/RpmsServer/RpmsServer.csproj -nologo -v q
bash stubs/printer.sh || echo "printer stand-in not set up: printing will report no printer"
mono stubs/RpmsServer/bin/Debug/net48/RpmsServer.exe 9260 &
SERVER=$!
trap 'kill $SERVER' EXIT
sleep 2
cd src/bin/Debug/net48
if [ -n "$DISPLAY" ]; then mono iCare.exe; else xvfb-run -a -s "-screen 0 1280x1024x24" mono iCare.exe; fi

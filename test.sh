#!/usr/bin/env bash
# Builds the program, the stand-ins and the tests, then runs the tests under Mono and Xvfb.
set -eo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build tests/iCare.Tests/iCare.Tests.csproj -c Debug -nologo -v q
PKGS=${NUGET_PACKAGES:-$HOME/.nuget/packages}
timeout 2400 xvfb-run -a -s "-screen 0 1280x1024x24" mono "$PKGS/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/iCare.Tests/bin/Debug/net48/iCare.Tests.dll -parallel none

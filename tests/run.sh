#!/usr/bin/env bash
# Builds the solution and runs the xunit tests under Mono on a virtual display.
# The tests run in their output folder: the program reads lang.xml and its other files from the working folder.
set -eu
root="$(cd "$(dirname "$0")/.." && pwd)"
dotnet build "$root/IndyConfig.slnx" -nologo -v q
packages="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: *//')"
runner="$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
cd "$root/tests/IndyConfig.Tests/bin/Debug/net48"
LD_PRELOAD="$root/stubs/serial/bin/libptyshim.so" MONO_IOMAP=all xvfb-run -a mono "$runner" IndyConfig.Tests.dll -noappdomain "$@"

#!/usr/bin/env bash
# Builds the solution and runs the tests under Mono, as the programs run: with the
# Windows-path stand-in preloaded, a Russian locale, and a virtual display.
set -e
cd "$(dirname "$0")"
dotnet build SELVETIX.slnx -nologo -v q
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
export LANG=ru_RU.UTF-8 LD_PRELOAD="$PWD/bin/winpath.so"
xvfb-run -a mono "$runner" bin/SELVETIX.Tests.dll -noshadow -parallel none "$@"

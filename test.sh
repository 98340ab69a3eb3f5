#!/usr/bin/env bash
# Builds the solution and runs the tests under Mono, as the programs run: with the
# Windows-path stand-in preloaded, a Russian locale, and a virtual display. The runner is
# copied beside SELVETIX.exe, since the program looks for DB.dll beside the starting exe.
set -e
cd "$(dirname "$0")"
dotnet build SELVETIX.slnx -nologo -v q
cp ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/* bin/
export LANG=ru_RU.UTF-8 LD_PRELOAD="$PWD/bin/winpath.so"
xvfb-run -a mono bin/xunit.console.exe bin/SELVETIX.Tests.dll -noshadow -parallel none -appdomains denied "$@"

#!/usr/bin/env bash
# Builds the plug-in, the stand-ins, the example and the tests, then runs the tests under Mono in a virtual X display.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build example/Example.csproj -nologo -v q
dotnet build tests/LorlaLin.Tests/LorlaLin.Tests.csproj -nologo -v q
runner=$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48" -name xunit.console.exe | head -1)
xvfb-run -a mono "$runner" tests/LorlaLin.Tests/bin/Debug/net48/LorlaLin.Tests.dll

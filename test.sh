#!/usr/bin/env bash
# Construit tout (programme, bibliothèque de base, remplaçants, tests) et lance les tests sous Mono.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/Aramis.Tests.csproj -c Debug -nologo -v q
export MONO_IOMAP=all
xvfb-run -a mono "$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  tests/bin/Debug/net48/Aramis.Tests.dll -noshadow

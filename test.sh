#!/usr/bin/env bash
# Construit tout (programme, bibliothèque de base, remplaçants, tests) et lance les tests sous Mono.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/Aramis.Tests.csproj -c Debug -nologo -v q
export MONO_IOMAP=all
cd tests/bin/Debug/net48
xvfb-run -a mono xunit.console.exe Aramis.Tests.dll -noshadow

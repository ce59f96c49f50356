#!/usr/bin/env bash
# Builds both programs, the stand-ins in stubs/ and the tests, then runs the tests under Xvfb. The tests start
# the stand-in shop-login server themselves; http_proxy points the programs' host at it.
set -e
cd "$(dirname "$0")"
dotnet build tests/Tests.csproj
cd tests/bin/Debug/net48
MONO_IOMAP=all http_proxy=http://127.0.0.1:8765 xvfb-run -a mono xunit.console.exe Tests.dll -noappdomain

#!/usr/bin/env bash
# Starts one program, ralvaVo or PrivoTor: builds it, starts the stand-in shop-login server in the background,
# points the program's host at it through http_proxy, lets MONO_IOMAP map the code's backslash paths, and
# runs the program under Xvfb where there is no display.
set -e
cd "$(dirname "$0")"
dotnet build tests/Tests.csproj -v q --nologo
server=stubs/ShopLoginServer/bin/Debug/net48
mono $server/ShopLoginServer.exe $server/users.json &
trap "kill $!" EXIT
export MONO_IOMAP=all http_proxy=http://127.0.0.1:8765
program=$1/bin/Debug/net48/$1.exe
if [ -n "$DISPLAY" ]; then mono $program; else xvfb-run -a mono $program; fi

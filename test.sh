#!/usr/bin/env bash
# Builds Renlanex and its tests, starts the server stand-in from stubs/ and runs the tests under
# Mono and Xvfb with the browser stand-in on PATH.
set -e
cd "$(dirname "$0")"
dotnet build -nologo -v q tests/Renlanex.Tests.csproj
python3 stubs/server.py > tests/bin/server.log 2>&1 & SERVER=$!
trap 'kill $SERVER' EXIT
until python3 -c 'import urllib.request; urllib.request.urlopen("http://127.0.0.1:8719/update/version.txt")' 2>/dev/null; do sleep 0.2; done
export MONO_IOMAP=all PATH="$PWD/stubs:$PATH"
RUNNER="$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
xvfb-run -a mono "$RUNNER" tests/bin/Debug/net48/Renlanex.Tests.dll -noshadow

#!/usr/bin/env bash
# Starts Renlanex: builds it, starts the server stand-in from stubs/ and runs the program under
# Mono with the browser stand-in on PATH; where there is no display, under Xvfb.
set -e
cd "$(dirname "$0")"
dotnet build -nologo -v q Renlanex.csproj
python3 stubs/server.py & SERVER=$!
trap 'kill $SERVER' EXIT
export MONO_IOMAP=all PATH="$PWD/stubs:$PATH"
cd bin/Debug/net48
if [ -n "${DISPLAY:-}" ]; then mono Renlanex.exe; else xvfb-run -a mono Renlanex.exe; fi

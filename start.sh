#!/usr/bin/env bash
# Builds the program, starts the local server (stubs/server) and opens the login window.
# Needs an X display: on a machine without one, run it as `xvfb-run -a bash start.sh`.
set -e
cd "$(dirname "$0")"
dotnet build src/GalteNo -v:q -nologo
python3 stubs/server/server.py &
server=$!
trap 'kill $server' EXIT
sleep 1
mono src/GalteNo/bin/Debug/net48/GalteNo.exe

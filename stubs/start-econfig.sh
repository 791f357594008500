#!/usr/bin/env bash
# Starts econfig against the board's stand-in: builds both and the preload library, joins them with a
# socat pair (econfig's COM1, the stand-in's BRD1) and runs econfig on the current DISPLAY.
# The stand-in and socat stop when econfig exits.
set -eu
cd "$(dirname "$0")/.."
root=$PWD
gcc -shared -fPIC -o stubs/ptyioctl.so stubs/ptyioctl.c -ldl
dotnet build -nologo -v q econfig/econfig.csproj >/dev/null
dotnet build -nologo -v q stubs/board/board.csproj >/dev/null
cd econfig/bin/Debug/net48
rm -f COM1 BRD1
socat pty,link=COM1,raw,echo=0 pty,link=BRD1,raw,echo=0 &
socat=$!
board=
trap 'kill $board $socat 2>/dev/null' EXIT
while [ ! -e COM1 ] || [ ! -e BRD1 ]; do sleep 0.1; done
export LD_PRELOAD=$root/stubs/ptyioctl.so
mono "$root/stubs/board/bin/Debug/net48/board.exe" BRD1 &
board=$!
mono econfig.exe "$@"

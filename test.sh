#!/usr/bin/env bash
# Builds everything and runs all tests under a virtual display, with the serial preload library.
set -eu
cd "$(dirname "$0")"
gcc -shared -fPIC -o stubs/ptyioctl.so stubs/ptyioctl.c -ldl
LD_PRELOAD="$PWD/stubs/ptyioctl.so" xvfb-run -a dotnet test tests/Tests.csproj "$@"

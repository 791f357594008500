#!/usr/bin/env bash
# Builds everything and runs all tests under a virtual display.
set -eu
cd "$(dirname "$0")"
xvfb-run -a dotnet test tests/Tests.csproj "$@"

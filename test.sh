#!/usr/bin/env bash
# Builds every project and runs all the tests under a private X display.
set -u
cd "$(dirname "$0")"
Xvfb :97 -screen 0 1024x768x24 >/dev/null 2>&1 &
xvfb=$!
trap 'kill $xvfb' EXIT
sleep 1
dotnet build All.slnx && DISPLAY=:97 dotnet test tests --no-build

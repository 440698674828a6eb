#!/usr/bin/env bash
# Builds every project and runs all the tests under a private X display, with a temporary HOME and
# XDG_DATA_HOME so the tests leave the real user's folders untouched.
set -u
cd "$(dirname "$0")"
Xvfb :97 -screen 0 1024x768x24 >/dev/null 2>&1 &
xvfb=$!
home=$(mktemp -d)
trap 'kill $xvfb; rm -rf "$home"' EXIT
sleep 1
dotnet build All.slnx && DISPLAY=:97 HOME="$home" XDG_DATA_HOME="$home" dotnet test tests --no-build

#!/usr/bin/env bash
# Builds everything and runs all tests under Mono, with a virtual display for the forms and the
# pty shim that lets Mono's SerialPort open the serial stand-in's pty.
set -e
cd "$(dirname "$0")"
[ -f stubs/ptyshim/ptyshim.so ] || gcc -shared -fPIC -o stubs/ptyshim/ptyshim.so stubs/ptyshim/ptyshim.c -ldl
# No MSBuild node outlives the run: a reused node would hand the tests an old DISPLAY.
export MONO_IOMAP=all LD_PRELOAD="$PWD/stubs/ptyshim/ptyshim.so" MSBUILDDISABLENODEREUSE=1
xvfb-run -a dotnet test WRTU.slnx "$@"

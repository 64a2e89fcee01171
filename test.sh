#!/usr/bin/env bash
# Builds everything and runs all tests under Mono, with a virtual display for the forms, the pty
# shim that lets Mono's SerialPort open the serial stand-in's pty, and the update server's setup
# stand-in.
set -e
cd "$(dirname "$0")"
[ -f stubs/ptyshim/ptyshim.so ] || gcc -shared -fPIC -o stubs/ptyshim/ptyshim.so stubs/ptyshim/ptyshim.c -ldl
[ -f stubs/update-server/wrtu/WRTUClientSetup.exe ] || mcs -out:stubs/update-server/wrtu/WRTUClientSetup.exe stubs/update-server/WRTUClientSetup.cs
# No MSBuild node outlives the run: a reused node would hand the tests an old DISPLAY.
export MONO_IOMAP=all LD_PRELOAD="$PWD/stubs/ptyshim/ptyshim.so" MSBUILDDISABLENODEREUSE=1
xvfb-run -a dotnet test WRTU.slnx "$@"

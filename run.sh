#!/usr/bin/env bash
# Starts the client with the stand-ins it needs: the device stand-in (Modbus TCP on 127.0.0.1:5020,
# serial line /dev/ttyUSB90) and the update server stand-in (127.0.0.1:8765). They stop with the
# client. Without a display the client runs under xvfb-run.
set -e
cd "$(dirname "$0")"
dotnet build -v q -nologo WRTUClient >/dev/null
PIDFILE=/tmp/wrtu-device.pid stubs/start-device.sh 5020 5021 /dev/ttyUSB90 "$@"
stubs/start-update-server.sh >/tmp/wrtu-update-server.log 2>&1 &
UPD=$!
trap 'kill $UPD $(cat /tmp/wrtu-device.pid) 2>/dev/null' EXIT
export MONO_IOMAP=all LD_PRELOAD="$PWD/stubs/ptyshim/ptyshim.so"
if [ -n "$DISPLAY" ]; then
	mono WRTUClient/bin/Debug/net48/WRTUClient.exe
else
	xvfb-run -a -s "-screen 0 1280x800x24" mono WRTUClient/bin/Debug/net48/WRTUClient.exe
fi

#!/bin/bash
# Starts the stand-in for the WRTU field device (WRTUDeviceStub: Modbus TCP and RTU frames on
# 127.0.0.1) and socat joining a pty (the stand-in serial line, listed by SerialPort.GetPortNames)
# to its RTU port, and leaves both running; their PIDs go to $PIDFILE.
# Usage: stubs/start-device.sh [TCP_PORT] [RTU_PORT] [PTY_LINK] [stand-in options, e.g. --reg 0x10=1]
# Open the pty with LD_PRELOAD=stubs/ptyshim/ptyshim.so (Mono's SerialPort needs it on a pty).
set -e
DIR=$(cd "$(dirname "$0")" && pwd)
TCP=${1:-5020}; RTU=${2:-5021}; LINK=${3:-/dev/ttyUSB90}; shift $(($# < 3 ? $# : 3))
PIDFILE=${PIDFILE:-/tmp/wrtu-device.pid}
[ -f "$DIR/ptyshim/ptyshim.so" ] || gcc -shared -fPIC -o "$DIR/ptyshim/ptyshim.so" "$DIR/ptyshim/ptyshim.c" -ldl
dotnet build -v q -nologo "$DIR/WRTUDeviceStub" >/tmp/wrtu-build.log || { cat /tmp/wrtu-build.log; exit 1; }
nohup mono "$DIR/WRTUDeviceStub/bin/Debug/net48/WRTUDeviceStub.exe" --tcp "$TCP" --rtu "$RTU" "$@" >/tmp/wrtu-device.log 2>&1 &
DEV=$!
for i in $(seq 50); do (echo >/dev/tcp/127.0.0.1/$RTU) 2>/dev/null && break || sleep 0.2; done
nohup socat pty,raw,echo=0,link="$LINK" tcp:127.0.0.1:"$RTU" >/tmp/wrtu-socat.log 2>&1 &
echo "$DEV $!" >"$PIDFILE"
echo "device stand-in PID $DEV (TCP 127.0.0.1:$TCP, RTU 127.0.0.1:$RTU), socat PID $! (serial line $LINK); PIDs in $PIDFILE"

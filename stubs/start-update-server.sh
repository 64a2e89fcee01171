#!/bin/sh
# Starts the stand-in for the software update server: serves stubs/update-server (the version file
# wrtu/SoftwareVersion.xml and the setup wrtu/WRTUClientSetup.exe, built here from
# WRTUClientSetup.cs) on 127.0.0.1 at the port of the client's SoftwareUpdateInfoUrl resource
# (8765). Stop it with Ctrl+C.
cd "$(dirname "$0")/update-server"
[ -f wrtu/WRTUClientSetup.exe ] || mcs -out:wrtu/WRTUClientSetup.exe WRTUClientSetup.cs || exit 1
exec python3 -m http.server "${1:-8765}" --bind 127.0.0.1 --directory .

#!/bin/sh
# Starts the stand-in for the software update server: serves stubs/update-server (the version file
# wrtu/SoftwareVersion.xml and the setup wrtu/WRTUClientSetup.exe) on 127.0.0.1 at the port of the
# client's SoftwareUpdateInfoUrl resource (8765). Stop it with Ctrl+C.
exec python3 -m http.server "${1:-8765}" --bind 127.0.0.1 --directory "$(dirname "$0")/update-server"

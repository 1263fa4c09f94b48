#!/usr/bin/env bash
# Stops the stand-in web server that start.sh started (the process in server.pid).
here=$(cd "$(dirname "$0")" && pwd)
if [ -f "$here/server.pid" ]; then
	kill "$(cat "$here/server.pid")" 2>/dev/null
	rm -f "$here/server.pid"
fi

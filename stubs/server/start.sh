#!/usr/bin/env bash
# Starts the stand-in web server (stubs/server, built before with `dotnet build stubs/server`) in
# the background on http://127.0.0.1:<port>/ and writes its pid to server.pid (log: server.log).
# Usage: stubs/server/start.sh [port]   (default 8780, the port of 003_ProspectorOffline/app.config)
here=$(cd "$(dirname "$0")" && pwd)
port=${1:-8780}
exe=$here/site/bin/StandInServer.exe
[ -f "$exe" ] || { echo "Not built: dotnet build $here" >&2; exit 1; }
if [ -f "$here/server.pid" ] && kill -0 "$(cat "$here/server.pid")" 2>/dev/null; then
	echo "Already running (pid $(cat "$here/server.pid"))."
	exit 0
fi
nohup mono "$exe" "$port" > "$here/server.log" 2>&1 &
echo $! > "$here/server.pid"
# Ready once the port answers.
for i in $(seq 1 100); do
	if (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; then
		echo "Stand-in server on http://127.0.0.1:$port/ (pid $(cat "$here/server.pid"))."
		exit 0
	fi
	kill -0 "$(cat "$here/server.pid")" 2>/dev/null || break
	sleep 0.2
done
cat "$here/server.log" >&2
exit 1

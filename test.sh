#!/usr/bin/env bash
# Builds the program and its tests, starts the directory stand-in (and Xvfb where there is no
# display) and runs every test under Mono.
set -u
cd "$(dirname "$0")"
dotnet build tests/Player.Tests.csproj -nologo -v q || exit 1
port=${DIRECTORY_PORT:-18080}
python3 stubs/directory.py "$port" &
stub=$!
xvfb=
if [ -z "${DISPLAY:-}" ]; then
    # -noreset: without it Xvfb resets when its last client leaves and refuses connections meanwhile.
    Xvfb :99 -screen 0 1024x768x24 -noreset &
    xvfb=$!
    export DISPLAY=:99
    for i in $(seq 50); do [ -e /tmp/.X11-unix/X99 ] && break; sleep 0.1; done
fi
log=$(mktemp)
trap 'kill $stub $xvfb 2>/dev/null; rm -f "$log"' EXIT
for i in $(seq 50); do (echo > /dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.1; done
MONO_IOMAP=all http_proxy=http://127.0.0.1:$port mono tests/bin/Debug/net48/Player.Tests.exe | tee "$log"
code=${PIPESTATUS[0]}
grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*' "$log" | awk -F'[:,] *' '{ print $2 - $4 - $6 " passed, " $4 + $6 " failed" }'
exit "$code"

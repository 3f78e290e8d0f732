#!/usr/bin/env bash
# Builds and starts the player with the stand-ins from stubs/. Usage: ./start.sh [FILE|URL|PLAYLIST ...]
set -u
here=$(cd "$(dirname "$0")" && pwd)
dotnet build "$here/src/Player.csproj" -nologo -v q || exit 1
port=${DIRECTORY_PORT:-18080}
python3 "$here/stubs/directory.py" "$port" 2>/dev/null &
stub=$!
trap 'kill $stub 2>/dev/null' EXIT
args=()
for arg in "$@"; do
    [ -e "$arg" ] && arg=$(realpath "$arg")
    args+=("$arg")
done
PATH="$here/stubs:$PATH" MONO_IOMAP=all http_proxy=http://127.0.0.1:$port mono "$here/src/bin/Debug/net48/Player.exe" "${args[@]}"

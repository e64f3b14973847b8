#!/usr/bin/env bash
# Starts the back end stand-in (stubs/ApiServer) on 127.0.0.1:5084 and the app in AndroidHost; arguments go to AndroidHost.
set -euo pipefail
cd "$(dirname "$0")/.."
port=5084
url=http://127.0.0.1:$port
dotnet build stubs/ApiServer/ApiServer.csproj -v q -nologo >&2
dotnet build stubs/AndroidHost/AndroidHost.csproj -v q -nologo >&2
dotnet stubs/ApiServer/bin/Debug/net10.0/ApiServer.dll --urls "$url" > "${TMPDIR:-/tmp}/daldarex-apiserver.log" 2>&1 &
server=$!
trap 'kill "$server" 2>/dev/null || true' EXIT
for _ in $(seq 1 100); do
    (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && break
    kill -0 "$server" 2>/dev/null || { cat "${TMPDIR:-/tmp}/daldarex-apiserver.log" >&2; exit 1; }
    sleep 0.2
done
export DALDAREX_API_URL=$url
export DALDAREX_DEVICE_DIR=${DALDAREX_DEVICE_DIR:-$HOME/.daldarex-device}
echo "ApiServer on $url (log: ${TMPDIR:-/tmp}/daldarex-apiserver.log); device folder $DALDAREX_DEVICE_DIR" >&2
dotnet stubs/AndroidHost/bin/Debug/net10.0/AndroidHost.dll "$@"

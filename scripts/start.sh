#!/usr/bin/env bash
# Builds, starts the stand-in server and then the client (under xvfb-run where no display is set). A
# config.json beside the client points it at the stand-in; the server stops when the client closes.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/setup.sh
url=${QTC_SERVER_URL:-http://localhost:5268}
(cd stubs/Server && exec dotnet bin/Debug/net10.0/QtCNETServer.dll --urls "$url") &
server=$!
trap 'kill $server' EXIT
until curl -sf "$url/api/ping" >/dev/null; do sleep 1; done
cd qtc-net-client-2/bin/Debug/net48
[ -f config.json ] || printf '{ "ServerUrl": "%s", "UpdateUrl": "%s/updates/" }\n' "$url" "$url" > config.json
export MONO_IOMAP=all
if [ -n "${DISPLAY:-}" ]; then mono qtc-net-client-2.exe; else xvfb-run -a -s "-screen 0 1280x1024x24" mono qtc-net-client-2.exe; fi

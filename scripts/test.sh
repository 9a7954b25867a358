#!/usr/bin/env bash
# Installs and builds, starts the stand-in server on a fresh data folder, runs the tests under Mono and
# prints "N passed, F failed".
set -uo pipefail
cd "$(dirname "$0")/.."
bash scripts/setup.sh || exit 1
data=$(mktemp -d)
port=${QTC_PORT:-5268}
runner=$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
# The credential stand-in keeps the saved token under HOME: the tests get a home of their own.
mkdir -p "$data/home"
export QTC_SERVER_URL="http://localhost:$port" QTC_MAIL_DIR="$data/mail" MONO_IOMAP=all
dotnet stubs/Server/bin/Debug/net10.0/QtCNETServer.dll --urls "$QTC_SERVER_URL" --DataFolder "$data" >"$data/server.log" 2>&1 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
for _ in $(seq 60); do curl -sf "$QTC_SERVER_URL/api/ping" >/dev/null && break; sleep 1; done
HOME="$data/home" xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" \
    tests/QtCNET.Tests/bin/Debug/net48/QtCNET.Tests.dll -noshadow "$@" | tee "$data/tests.log"
status=${PIPESTATUS[0]}
summary=$(grep -Eo 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+' "$data/tests.log" | tail -1)
total=$(sed -E 's/Total: ([0-9]+).*/\1/' <<<"$summary"); errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary"); skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$summary")
if [ -z "$summary" ]; then echo "0 passed, 1 failed"; exit 1; fi
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
[ "$status" -eq 0 ] && [ "$failed" -eq 0 ] && [ "$errors" -eq 0 ] && [ "$total" -gt 0 ]

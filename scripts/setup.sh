#!/usr/bin/env bash
# Installs what a fresh Debian machine lacks (Mono, GDI+, Xvfb) and builds the solution.
set -euo pipefail
cd "$(dirname "$0")/.."
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v curl >/dev/null || ! ldconfig -p | grep -q libgdiplus; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete libgdiplus xvfb xauth curl >/dev/null
fi
dotnet build QtCNET.slnx -v q -nologo

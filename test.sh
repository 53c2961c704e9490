#!/usr/bin/env bash
# Builds everything and runs every test of both parts: the README's test command.
set -euo pipefail
cd "$(dirname "$0")"
gcc -shared -fPIC -Wall -o stubs/scanner/ptymodem.so stubs/scanner/ptymodem.c -ldl
export MONO_IOMAP=all MONO_REGISTRY_PATH="$PWD/stubs/registry" PATH="$PWD/stubs/msiexec:$PATH"
LD_PRELOAD="$PWD/stubs/scanner/ptymodem.so" xvfb-run -a dotnet test Solution.slnx "$@"

#!/usr/bin/env bash
# Starts fresh stand-ins (stubs/setup-*.sh) and runs the example on a script of calls.
# Usage: bash example/run.sh example/adutils.txt
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build example/Example.csproj -c Release -v q -nologo >/dev/null
# A fresh stand-in for each run, so that a script gets the ids a new registry gives: stop the server
# instances the setup scripts started earlier (by the pids they recorded), the setup scripts start new ones.
for f in /tmp/ehealthserver-443.pid /tmp/ehealthserver-${EHEALTH_HTTP_PORT:-8090}.pid; do
  pid=$(cat "$f" 2>/dev/null) || continue
  if grep -qa EHealthServer.exe "/proc/$pid/cmdline" 2>/dev/null; then
    kill "$pid"
    while kill -0 "$pid" 2>/dev/null; do sleep 0.1; done
  fi
  rm -f "$f"
done
for s in stubs/setup-*.sh; do
  [ -e "$s" ] && bash "$s" >/dev/null
done
mono example/bin/Release/net48/Example.exe "$@"

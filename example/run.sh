#!/usr/bin/env bash
# Starts the stand-ins (stubs/setup-*.sh) and runs the example on a script of calls.
# Usage: bash example/run.sh example/adutils.txt
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build example/Example.csproj -c Release -v q -nologo >/dev/null
for s in stubs/setup-*.sh; do
  [ -e "$s" ] && bash "$s" >/dev/null
done
mono example/bin/Release/net48/Example.exe "$@"

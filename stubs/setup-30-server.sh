#!/usr/bin/env bash
# Starts the stand-in server (stubs/EHealthServer) on 127.0.0.1 in the background, if it is not running, and
# records its pid in /tmp/ehealthserver-<http port>.pid.
set -euo pipefail
cd "$(dirname "$0")/.."
http=http://127.0.0.1:${EHEALTH_HTTP_PORT:-8090}/ https=https://127.0.0.1:${EHEALTH_HTTPS_PORT:-8443}/
if curl -s -o /dev/null "$http"; then exit 0; fi
dotnet build stubs/EHealthServer/EHealthServer.csproj -c Release -v q -nologo >/dev/null
prefixes="$http"
[ -e "${XDG_CONFIG_HOME:-$HOME/.config}/.mono/httplistener/${EHEALTH_HTTPS_PORT:-8443}.cer" ] && prefixes="$http $https"
nohup mono stubs/EHealthServer/bin/Release/net48/EHealthServer.exe $prefixes > /tmp/ehealthserver-${EHEALTH_HTTP_PORT:-8090}.log 2>&1 &
echo $! > /tmp/ehealthserver-${EHEALTH_HTTP_PORT:-8090}.pid
for _ in $(seq 1 50); do
  curl -s -o /dev/null "$http" && exit 0
  sleep 0.2
done
echo "stand-in server did not start:"; cat /tmp/ehealthserver-${EHEALTH_HTTP_PORT:-8090}.log; exit 1

#!/usr/bin/env bash
# Part 003 uploads to a fixed address, https://ra.ezdrav.si/AmbulanteService/AmbulanteService.svc. So that
# a run reaches the stand-in on this machine instead: the host name is mapped to 127.0.0.1 in /etc/hosts,
# a TLS certificate naming it (issued by the test CA of setup-10-certs.sh) is made for HttpListener on
# port 443, and one stand-in server instance serves https://ra.ezdrav.si:443/ (its pid recorded in
# /tmp/ehealthserver-443.pid). Nothing is done twice.
# Mono's HttpListener takes its certificate for port N from <ApplicationData>/.mono/httplistener/N.cer
# and N.pvk, ApplicationData being ~/.config (XDG_CONFIG_HOME) on Linux. The client (WCF over Mono's
# btls) trusts only the new-format stores, so cert-sync puts the test CA into the user's one.
set -euo pipefail
cd "$(dirname "$0")/.."
host=ra.ezdrav.si
grep -qE "^127\.0\.0\.1[[:space:]]+$host\$" /etc/hosts || echo "127.0.0.1 $host" >> /etc/hosts
dir=~/.ehealth-test-certs
lst=${XDG_CONFIG_HOME:-$HOME/.config}/.mono/httplistener
mkdir -p "$lst"
if [ ! -e "$lst/443.cer" ]; then
  (cd "$dir"
   openssl req -newkey rsa:2048 -nodes -keyout kazq.key -out kazq.csr -subj "/C=SI/O=Test/CN=$host" 2>/dev/null
   printf 'subjectAltName=DNS:%s\nextendedKeyUsage=serverAuth\n' "$host" > kazq.ext
   openssl x509 -req -in kazq.csr -CA ca.crt -CAkey ca.key -CAcreateserial -out kazq.crt -days 825 -extfile kazq.ext 2>/dev/null
   openssl rsa -in kazq.key -outform PVK -pvk-none -out "$lst/443.pvk" 2>/dev/null
   openssl x509 -in kazq.crt -outform DER -out "$lst/443.cer")
fi
trust=${XDG_CONFIG_HOME:-$HOME/.config}/.mono/new-certs/Trust
[ -e "$trust/$(openssl x509 -hash -noout -in "$dir/ca.crt").0" ] || cert-sync --quiet --user "$dir/ca.crt"
if ! curl -s -o /dev/null --cacert "$dir/ca.crt" "https://$host/"; then
  dotnet build stubs/EHealthServer/EHealthServer.csproj -c Release -v q -nologo >/dev/null
  nohup mono stubs/EHealthServer/bin/Release/net48/EHealthServer.exe "https://$host:443/" > /tmp/ehealthserver-443.log 2>&1 &
  echo $! > /tmp/ehealthserver-443.pid
  for _ in $(seq 1 50); do
    curl -s -o /dev/null --cacert "$dir/ca.crt" "https://$host/" && exit 0
    sleep 0.2
  done
  echo "stand-in server for $host did not start:"; cat /tmp/ehealthserver-443.log; exit 1
fi

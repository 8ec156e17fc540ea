#!/usr/bin/env bash
# Test certificates (made here, standing for no real authority): a test CA, a user certificate with its
# key, and the stand-in server's TLS certificate for 127.0.0.1, installed into Mono's stores:
# CA -> CurrentUser Trust and Root, user -> CurrentUser My (with key), TLS -> <ApplicationData>/.mono/httplistener/<port>
# (Mono's HttpListener looks there, and ApplicationData is $XDG_CONFIG_HOME or ~/.config on Linux).
# Files go to ~/.ehealth-test-certs; nothing is made twice.
set -euo pipefail
dir=~/.ehealth-test-certs
port=${EHEALTH_HTTPS_PORT:-8443}
listener=${XDG_CONFIG_HOME:-$HOME/.config}/.mono/httplistener
mkdir -p "$dir" "$listener"
cd "$dir"
if [ ! -e ca.crt ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -keyout ca.key -out ca.crt -days 3650 -subj "/C=SI/O=Test/CN=Test CA" \
    -addext "basicConstraints=critical,CA:TRUE" -addext "keyUsage=critical,keyCertSign,cRLSign" 2>/dev/null
  openssl req -newkey rsa:2048 -nodes -keyout user.key -out user.csr -subj "/C=SI/O=Test/CN=Test User/serialNumber=1234567890" 2>/dev/null
  printf 'keyUsage=critical,digitalSignature,nonRepudiation,keyEncipherment\nextendedKeyUsage=clientAuth,emailProtection\n' > user.ext
  openssl x509 -req -in user.csr -CA ca.crt -CAkey ca.key -CAcreateserial -out user.crt -days 825 -extfile user.ext 2>/dev/null
  openssl pkcs12 -export -inkey user.key -in user.crt -certfile ca.crt -out user.pfx -passout pass:test -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1
  openssl req -newkey rsa:2048 -nodes -keyout server.key -out server.csr -subj "/C=SI/O=Test/CN=127.0.0.1" 2>/dev/null
  openssl rsa -in server.key -outform PVK -pvk-none -out server.pvk 2>/dev/null
fi
# Mono matches the host 127.0.0.1 against the DNS names of subjectAltName (not its IP entries), so the
# TLS certificate names 127.0.0.1 as a DNS name too (a certificate made before without it is made again).
if ! grep -q "DNS:127.0.0.1" server.ext 2>/dev/null; then
  printf 'subjectAltName=IP:127.0.0.1,DNS:127.0.0.1,DNS:localhost\nextendedKeyUsage=serverAuth\n' > server.ext
  openssl x509 -req -in server.csr -CA ca.crt -CAkey ca.key -CAcreateserial -out server.crt -days 825 -extfile server.ext 2>/dev/null
  rm -f server.pfx
fi
# The user certificate as a calling program names it: base64, thumbprint, serial number (read by example/signin*.txt).
[ -e user.b64 ] || openssl x509 -in user.crt -outform DER | base64 -w0 > user.b64
[ -e user.thumbprint ] || openssl x509 -in user.crt -noout -fingerprint -sha1 | sed 's/.*=//; s/://g' | tr -d '\n' > user.thumbprint
[ -e user.serial ] || openssl x509 -in user.crt -noout -serial | sed 's/.*=//' | tr -d '\n' > user.serial
# The stand-in signs its sign-in tokens with its TLS key (the client checks them against the server certificate).
[ -e server.pfx ] || openssl pkcs12 -export -inkey server.key -in server.crt -out server.pfx -passout pass:test -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1
openssl x509 -in server.crt -outform DER -out server.der
if ! cmp -s server.der "$listener/$port.cer"; then
  cp server.der "$listener/$port.cer"
  cp server.pvk "$listener/$port.pvk"
fi
if ! certmgr -list -c My 2>/dev/null | grep -q "Test User"; then
  certmgr -add -c Trust ca.crt >/dev/null
  certmgr -add -c Root ca.crt >/dev/null 2>&1 || true
  certmgr -importKey -c -p test My user.pfx >/dev/null
  certmgr -add -c My user.crt >/dev/null
fi

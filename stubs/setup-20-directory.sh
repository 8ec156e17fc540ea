#!/usr/bin/env bash
# Directory server for part 001 (ADUtilsWrapper): Debian's slapd on ldap://127.0.0.1:389 holding the test
# domain ehealth.test (stubs/directory/ehealth.test.ldif: users ana and bojan, groups infSSO <- Zdravniki
# <- ana, Sestre <- bojan), with the attributes the code reads (stubs/directory/ad.schema) and the root
# DSE's defaultNamingContext/dNSHostName (stubs/directory/rootdse.ldif). The names ehealth.test and
# dc1.ehealth.test resolve to 127.0.0.1 through /etc/hosts, so the code's `domain` argument is
# "ehealth.test". Idempotent: a running instance is left as it is.
set -euo pipefail
src=$(cd "$(dirname "$0")/directory" && pwd)
state=/var/lib/ehealth-test-directory
export DEBIAN_FRONTEND=noninteractive

if [ ! -x /usr/sbin/slapd ] || ! command -v ldapsearch >/dev/null; then
  # No Debian configuration of its own: the instance below has its own.
  echo "slapd slapd/no_configuration boolean true" | debconf-set-selections
  apt-get update -q >/dev/null
  apt-get install -y -q slapd ldap-utils >/dev/null
fi

grep -q "dc1.ehealth.test" /etc/hosts || echo "127.0.0.1 ehealth.test dc1.ehealth.test" >> /etc/hosts

if [ -e "$state/slapd.pid" ] && kill -0 "$(cat "$state/slapd.pid")" 2>/dev/null; then
  exit 0
fi

rm -rf "$state"
mkdir -p "$state/db"
cp "$src/ad.schema" "$src/rootdse.ldif" "$state/"
cat > "$state/slapd.conf" <<CONF
include /etc/ldap/schema/core.schema
include /etc/ldap/schema/cosine.schema
include /etc/ldap/schema/inetorgperson.schema
include $state/ad.schema
pidfile $state/slapd.pid
argsfile $state/slapd.args
modulepath /usr/lib/ldap
moduleload back_mdb
rootDSE $state/rootdse.ldif

database mdb
suffix "DC=ehealth,DC=test"
directory $state/db
maxsize 10485760
access to attrs=userPassword by anonymous auth by self read by * none
access to * by * read
CONF
slapadd -q -f "$state/slapd.conf" -l "$src/ehealth.test.ldif"
/usr/sbin/slapd -f "$state/slapd.conf" -h "ldap://127.0.0.1:389/"
for i in $(seq 1 50); do
  ldapsearch -x -LLL -H ldap://127.0.0.1:389 -s base -b "" defaultNamingContext >/dev/null 2>&1 && exit 0
  sleep 0.1
done
echo "slapd did not start" >&2
exit 1

#!/usr/bin/env bash
# Directory server for part 001 (ADUtilsWrapper): Debian's samba as an Active Directory domain controller
# for the test domain ehealth.test (NetBIOS EHEALTH), LDAP only, on ldap://127.0.0.1:389 (interface lo).
# Users ana / Geslo.Ana1 and bojan / Geslo.Bojan1; groups infSSO <- Zdravniki <- ana, Sestre <- bojan.
# The names ehealth.test and dc1.ehealth.test resolve to 127.0.0.1 through /etc/hosts, so the code's
# `domain` argument is "ehealth.test". Set up for the code as Mono runs it:
# - simple binds without TLS are allowed (ldap server require strong auth = no);
# - anonymous reads are allowed (dSHeuristics 0000002 and read for ANONYMOUS LOGON on the domain):
#   Mono's DirectoryEntry binds anonymously where Windows would bind as the process's domain account;
# - samba does not construct msDS-PrincipalName ("EHEALTH\group"), which AD computes and the code reads for
#   a user's groups, so the test groups store it.
# Idempotent: a running instance is left as it is; a provisioning that did not finish is done again.
set -euo pipefail
state=/var/lib/ehealth-test-directory
dc=$state/samba
conf=$dc/etc/smb.conf
export DEBIAN_FRONTEND=noninteractive

if [ ! -x /usr/sbin/samba ] || [ ! -d /usr/share/samba/setup/ad-schema ] || ! command -v ldapsearch >/dev/null; then
  apt-get update -q >/dev/null
  apt-get install -y -q --no-install-recommends samba samba-ad-provision samba-dsdb-modules samba-vfs-modules \
    ldap-utils >/dev/null
fi

grep -q "dc1.ehealth.test" /etc/hosts || echo "127.0.0.1 ehealth.test dc1.ehealth.test" >> /etc/hosts

ready() { ldapsearch -x -LLL -H ldap://127.0.0.1:389 -s base -b "" dnsHostName >/dev/null 2>&1; }
running() { [ -e "$dc/samba.pid" ] && kill -0 "$(cat "$dc/samba.pid")" 2>/dev/null; }

# An earlier version of this script ran slapd on the same port.
if [ -e "$state/slapd.pid" ]; then
  kill "$(cat "$state/slapd.pid")" 2>/dev/null || true
  rm -f "$state/slapd.pid"
fi

if running && ready; then
  exit 0
fi
if running; then
  kill "$(cat "$dc/samba.pid")"; sleep 1
fi

if [ ! -e "$dc/provisioned" ]; then
  rm -rf "$state"
  mkdir -p "$dc"
  samba-tool domain provision --targetdir="$dc" --realm=EHEALTH.TEST --domain=EHEALTH --host-name=dc1 \
    --server-role=dc --dns-backend=NONE --use-rfc2307 --adminpass='Admin.Geslo1' >"$dc/provision.log" 2>&1
  sed -i "s|^\[global\]|[global]\n\tserver services = ldap\n\tinterfaces = lo\n\tbind interfaces only = yes\n\tldap server require strong auth = no\n\tpid directory = $dc\n\tlog file = $dc/samba.log|; /^\tserver services = s3fs/d; /^\tlog file = \/var/d" "$conf"
  c=(-s "$conf")
  samba-tool domain passwordsettings set --max-pwd-age=0 --min-pwd-age=0 "${c[@]}" >/dev/null
  samba-tool forest directory_service dsheuristics 0000002 "${c[@]}" -H "$dc/private/sam.ldb" >/dev/null
  samba-tool dsacl set --objectdn=DC=ehealth,DC=test --sddl='(A;CI;RPLCLORC;;;AN)' "${c[@]}" -H "$dc/private/sam.ldb" >/dev/null
  samba-tool user create ana 'Geslo.Ana1' --given-name=Ana --surname=Novak "${c[@]}" >/dev/null
  samba-tool user create bojan 'Geslo.Bojan1' --given-name=Bojan --surname=Kranjc "${c[@]}" >/dev/null
  for g in infSSO Zdravniki Sestre; do samba-tool group add "$g" "${c[@]}" >/dev/null; done
  samba-tool group addmembers Zdravniki ana "${c[@]}" >/dev/null
  samba-tool group addmembers infSSO Zdravniki "${c[@]}" >/dev/null
  samba-tool group addmembers Sestre bojan "${c[@]}" >/dev/null
  # msDS-PrincipalName is marked constructed in samba's schema, so it can be stored only once that flag is off.
  /usr/bin/python3 - "$conf" <<'PY'
import sys, ldb
from samba.param import LoadParm
from samba.samdb import SamDB
from samba.auth import system_session
lp = LoadParm(); lp.load(sys.argv[1]); lp.set("dsdb:schema update allowed", "true")
db = SamDB(url=lp.private_path("sam.ldb"), lp=lp, session_info=system_session())
attr = db.search(db.get_schema_basedn(), expression="(lDAPDisplayName=msDS-PrincipalName)", attrs=["systemFlags"])[0]
m = ldb.Message(attr.dn)
m["systemFlags"] = ldb.MessageElement(str(int(attr["systemFlags"][0]) & ~4), ldb.FLAG_MOD_REPLACE, "systemFlags")
db.modify(m, controls=["relax:0"])
db.set_schema_update_now()
for g in ("infSSO", "Zdravniki", "Sestre"):
    m = ldb.Message(ldb.Dn(db, "CN=%s,CN=Users,%s" % (g, db.domain_dn())))
    m["msDS-PrincipalName"] = ldb.MessageElement("EHEALTH\\" + g, ldb.FLAG_MOD_REPLACE, "msDS-PrincipalName")
    db.modify(m)
PY
  touch "$dc/provisioned"
fi

samba -s "$conf" -D
for i in $(seq 1 300); do
  ready && exit 0
  sleep 0.1
done
echo "samba did not start (see $dc/samba.log)" >&2
exit 1

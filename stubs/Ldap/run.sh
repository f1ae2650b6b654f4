#!/usr/bin/env bash
# Stand-in for Active Directory on 127.0.0.1:3890: Debian's slapd (a real LDAP server, on 3891)
# behind bind_names.py (3890), which lets a user bind by sAMAccountName / userPrincipalName as AD
# does. Runs in the foreground. slapd's config and database are made fresh under .run/ldap at each
# start from this folder: slapd.conf, ad.schema (the AD attributes the callers use), directory.ldif.
set -eu
stub=$(cd "$(dirname "$0")" && pwd)
run=$(cd "$stub/../.." && pwd)/.run/ldap
port=${LDAP_PORT:-3890}
slapd_port=$((port + 1))
rm -rf "$run"
mkdir -p "$run/db"
sed -e "s|@STUB@|$stub|g" -e "s|@RUN@|$run|g" "$stub/slapd.conf" > "$run/slapd.conf"
slapadd -q -f "$run/slapd.conf" -l "$stub/directory.ldif"
# -d keeps slapd in the foreground; "stats" logs each bind and search to stderr.
slapd -d "${LDAP_LOGLEVEL:-stats}" -h "ldap://127.0.0.1:$slapd_port/" -f "$run/slapd.conf" &
slapd_pid=$!
python3 "$stub/bind_names.py" 127.0.0.1 "$port" 127.0.0.1 "$slapd_port" "$stub/directory.ldif" &
relay_pid=$!
trap 'kill $slapd_pid $relay_pid 2>/dev/null; wait' TERM INT EXIT
wait -n

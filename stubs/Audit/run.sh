#!/usr/bin/env bash
# Stand-in for the XaapsAudit exception-audit service (POST Add/eServiceXappsAudit): 127.0.0.1:9107; entries under .run/audit/.
cd "$(dirname "$0")"
PY=/usr/bin/python3; [ -x "$PY" ] || PY=python3
exec "$PY" audit_server.py 127.0.0.1 "${AUDIT_PORT:-9107}"

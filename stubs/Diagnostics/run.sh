#!/usr/bin/env bash
# Stand-in for the eInfra collect-diagnostics encrypt service (021 sign-in, DB configuration encryptdecrypturl): 127.0.0.1:9110.
cd "$(dirname "$0")"
PY=/usr/bin/python3; [ -x "$PY" ] || PY=python3
exec "$PY" diagnostics_server.py 127.0.0.1 "${DIAGNOSTICS_PORT:-9110}"

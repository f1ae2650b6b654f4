#!/usr/bin/env bash
# Stand-in for the ERP's REST endpoints MeterUpdation (JSON) and RentalOfficeUpdation (XML): 127.0.0.1:9102.
cd "$(dirname "$0")"
PY=/usr/bin/python3; [ -x "$PY" ] || PY=python3
exec "$PY" erprest_server.py 127.0.0.1 "${ERPREST_PORT:-9102}"

#!/usr/bin/env bash
# Stand-in for the licence manager (ValidateLicense / RevertValidatedLicense), which refuses every request: 127.0.0.1:9108.
cd "$(dirname "$0")"
PY=/usr/bin/python3; [ -x "$PY" ] || PY=python3
exec "$PY" licence_server.py 127.0.0.1 "${LICENCE_PORT:-9108}"

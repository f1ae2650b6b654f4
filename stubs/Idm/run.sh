#!/usr/bin/env bash
# Stand-in for the IDM document store REST API (items, items/search, resources): 127.0.0.1:9103; documents under .run/idm/.
cd "$(dirname "$0")"
PY=/usr/bin/python3; [ -x "$PY" ] || PY=python3
exec "$PY" idm_server.py 127.0.0.1 "${IDM_PORT:-9103}"

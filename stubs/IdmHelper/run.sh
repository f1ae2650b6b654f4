#!/usr/bin/env bash
# Stand-in for the IDM helper service (getAccessToken, getattrmapping, getsearchquerymapping): 127.0.0.1:9104.
cd "$(dirname "$0")"
PY=/usr/bin/python3; [ -x "$PY" ] || PY=python3
exec "$PY" idmhelper_server.py 127.0.0.1 "${IDMHELPER_PORT:-9104}"

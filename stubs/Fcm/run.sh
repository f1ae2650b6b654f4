#!/usr/bin/env bash
# Stand-in for Firebase Cloud Messaging's legacy HTTP API (POST /fcm/send): 127.0.0.1:9105; messages under .run/fcm/.
cd "$(dirname "$0")"
PY=/usr/bin/python3; [ -x "$PY" ] || PY=python3
exec "$PY" fcm_server.py 127.0.0.1 "${FCM_PORT:-9105}"

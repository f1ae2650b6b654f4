#!/usr/bin/env bash
# Stand-in for the SMS gateway (010 EmailManager.SendSMS): 127.0.0.1:9106; messages under .run/sms/.
cd "$(dirname "$0")"
PY=/usr/bin/python3; [ -x "$PY" ] || PY=python3
exec "$PY" sms_server.py 127.0.0.1 "${SMS_PORT:-9106}"

#!/usr/bin/env bash
# Stand-in for the mail server (SMTP, Debian python3-aiosmtpd): 127.0.0.1:2525; received mail under .run/mail/.
cd "$(dirname "$0")"
exec /usr/bin/python3 smtp_server.py 127.0.0.1 "${SMTP_PORT:-2525}"

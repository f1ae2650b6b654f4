#!/usr/bin/env bash
# Stand-in for Azure AD sign-in (OpenID Connect, OAuth2 tokens), Key Vault secrets and Microsoft Graph users/groups: 127.0.0.1:9109.
cd "$(dirname "$0")"
PY=/usr/bin/python3; [ -x "$PY" ] || PY=python3
exec "$PY" azure_server.py 127.0.0.1 "${AZURE_PORT:-9109}"

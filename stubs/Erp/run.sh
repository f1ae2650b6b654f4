#!/usr/bin/env bash
# Stand-in for the ERP's SOAP business interfaces (the ZensaTra proxies' endpoint): 127.0.0.1:9101.
cd "$(dirname "$0")"
exec python3 erp_server.py 127.0.0.1 "${ERP_SOAP_PORT:-9101}"

#!/usr/bin/env bash
# Stand-in for the ERP's SOAP business interfaces (the ZensaTra proxies' endpoint): 127.0.0.1:9101.
# Service orders it creates go to MariaDB through Debian's python3-pymysql.
cd "$(dirname "$0")"
exec /usr/bin/python3 erp_server.py 127.0.0.1 "${ERP_SOAP_PORT:-9101}"

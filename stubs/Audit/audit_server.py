# Stand-in for the XaapsAudit exception-audit service that 035 ExceptionManager.AddExceptionAudit
# posts to (appSetting XaapsAudit + "Add/eServiceXappsAudit", one ExceptionDetails JSON per
# exception). Each entry is given the next LogID, kept in memory and written to
# .run/audit/<LogID>.json; the reply is the stored entry (the caller does not read it).
import itertools
import json
import os
import sys
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

STORE = os.path.normpath(os.path.join(os.path.dirname(os.path.abspath(__file__)), '..', '..', '.run', 'audit'))
LOCK = threading.Lock()
IDS = itertools.count(1)
ENTRIES = []


class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def reply(self, status, obj):
        data = json.dumps(obj).encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', 'application/json; charset=utf-8')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get('Content-Length') or 0))
        if self.path.split('?')[0].rstrip('/').lower() != '/add/eservicexappsaudit':
            return self.reply(404, {'Message': 'No HTTP resource was found that matches the request URI ' + self.path})
        try:
            entry = json.loads(body.decode('utf-8-sig'))
            if not isinstance(entry, dict):
                raise ValueError('an object is expected')
        except ValueError as e:
            return self.reply(400, {'Message': 'The request is invalid: ' + str(e)})
        with LOCK:
            entry['LogID'] = next(IDS)
            ENTRIES.append(entry)
            with open(os.path.join(STORE, '%06d.json' % entry['LogID']), 'w', encoding='utf-8') as f:
                json.dump(entry, f, ensure_ascii=False, indent=1)
        self.reply(200, entry)


def main():
    host, port = sys.argv[1], int(sys.argv[2])
    server = ThreadingHTTPServer((host, port), Handler)  # bind first: a second copy fails here and leaves the store alone
    os.makedirs(STORE, exist_ok=True)
    for old in os.listdir(STORE):
        os.remove(os.path.join(STORE, old))
    print('XaapsAudit stand-in on %s:%d, entries in %s' % (host, port, STORE), flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()

# Stand-in for the licence manager (LMS) that 021 UserProfileManager calls on user create, edition
# change and deactivation (DB configuration "lmsservice" + "ValidateLicense" / "RevertValidatedLicense",
# a JSON body {EditionCode, RequestName, NewEditionCode?, CustomerCode, EnvironmentCode,
# ApplicationCode, AppUser, RequestBy}). It grants nothing: every request is refused with
# 403 Forbidden and no licence in the body, so the caller keeps the user unsaved and shows its own
# message. Requests are kept in .run/licence/<n>.json.
import itertools
import json
import os
import sys
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

STORE = os.path.normpath(os.path.join(os.path.dirname(os.path.abspath(__file__)), '..', '..', '.run', 'licence'))
LOCK = threading.Lock()
IDS = itertools.count(1)
OPERATIONS = ('validatelicense', 'revertvalidatedlicense')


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
        operation = self.path.split('?')[0].rstrip('/').rsplit('/', 1)[-1]
        if operation.lower() not in OPERATIONS:
            return self.reply(404, {'errorCode': 'LMS-404', 'errorMessage': 'Unknown operation ' + operation, 'validationType': '', 'result': 0})
        try:
            request = json.loads(body.decode('utf-8-sig') or '{}')
        except ValueError:
            request = {'unreadable': body.decode('utf-8', 'replace')}
        answer = {'refused': True}
        with LOCK:
            n = next(IDS)
            with open(os.path.join(STORE, '%06d.json' % n), 'w', encoding='utf-8') as f:
                json.dump({'operation': operation, 'request': request, 'answer': answer}, f, ensure_ascii=False, indent=1)
        self.send_response(403)
        self.send_header('Content-Length', '0')
        self.end_headers()


def main():
    host, port = sys.argv[1], int(sys.argv[2])
    server = ThreadingHTTPServer((host, port), Handler)  # bind first: a second copy fails here and leaves the store alone
    os.makedirs(STORE, exist_ok=True)
    for old in os.listdir(STORE):
        os.remove(os.path.join(STORE, old))
    print('Licence manager stand-in (always refuses) on %s:%d' % (host, port), flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()

# Stand-in for the eInfra "collect diagnostics" encrypt service that 021 Authentication.ValidateUser
# posts to after each eSales sign-in (DB configuration "encryptdecrypturl", through 044
# Security.CallHttpClient): {appUrl, user, isEncrypted: true} -> the query string the apps append to
# the collect-diagnostics link ("collectdiagnosticsurl"). The user is sealed into a token the
# service can read back (signed with its own key, made at start, with an expiry):
#   POST /            -> appUrl=<appUrl>&user=<token>
#   GET  /?user=<token> -> {"user", "appUrl", "expires"} for a valid token, 400 otherwise
# Every request is logged to .run/diagnostics/requests.log.
import base64
import hashlib
import hmac
import json
import os
import secrets
import sys
import time
from datetime import datetime, timezone
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlencode, urlparse, parse_qs

STORE = os.path.normpath(os.path.join(os.path.dirname(os.path.abspath(__file__)), '..', '..', '.run', 'diagnostics'))
KEY = secrets.token_bytes(32)
LIFETIME = 8 * 3600


def seal(user, app_url):
    body = base64.urlsafe_b64encode(json.dumps({'user': user, 'appUrl': app_url, 'expires': int(time.time()) + LIFETIME}).encode()).rstrip(b'=')
    return (body + b'.' + base64.urlsafe_b64encode(hmac.new(KEY, body, hashlib.sha256).digest()).rstrip(b'=')).decode()


def unseal(token):
    body, _, sig = token.encode().partition(b'.')
    good = base64.urlsafe_b64encode(hmac.new(KEY, body, hashlib.sha256).digest()).rstrip(b'=')
    if not hmac.compare_digest(sig, good):
        return None
    claims = json.loads(base64.urlsafe_b64decode(body + b'=' * (-len(body) % 4)))
    return claims if claims['expires'] > time.time() else None


class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def send(self, status, text, content_type):
        data = text.encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', content_type)
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_request_body(self, request, answer):
        with open(os.path.join(STORE, 'requests.log'), 'a', encoding='utf-8') as f:
            f.write(json.dumps({'at': datetime.now(timezone.utc).isoformat(), 'request': request, 'answer': answer}) + '\n')

    def do_POST(self):
        raw = self.rfile.read(int(self.headers.get('Content-Length') or 0)).decode('utf-8-sig')
        try:
            request = json.loads(raw)
            user = str(request['user'])
        except (ValueError, KeyError, TypeError):
            return self.send(400, 'A JSON body {appUrl, user, isEncrypted} is expected.', 'text/plain; charset=utf-8')
        app_url = str(request.get('appUrl') or '')
        encrypted = request.get('isEncrypted') not in (False, 'false', 'False')
        answer = urlencode({'appUrl': app_url, 'user': seal(user, app_url) if encrypted else user})
        self.log_request_body(request, answer)
        self.send(200, answer, 'text/plain; charset=utf-8')

    def do_GET(self):
        token = parse_qs(urlparse(self.path).query).get('user', [''])[0]
        try:
            claims = unseal(token)
        except ValueError:
            claims = None
        if not claims:
            return self.send(400, json.dumps({'error': 'The user token is not valid or has expired.'}), 'application/json')
        self.send(200, json.dumps(claims), 'application/json')


def main():
    host, port = sys.argv[1], int(sys.argv[2])
    server = ThreadingHTTPServer((host, port), Handler)  # bind first: a second copy fails here and leaves the store alone
    os.makedirs(STORE, exist_ok=True)
    for old in os.listdir(STORE):
        os.remove(os.path.join(STORE, old))
    print('Collect-diagnostics encrypt service stand-in on %s:%d' % (host, port), flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()

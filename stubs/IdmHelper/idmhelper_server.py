# Stand-in for the IDM helper service (appSetting IDMservice) that 007 DocumentHandler and
# IdmManager post to before they talk to the document store (stubs/Idm):
#   POST getAccessToken         -> {"access_token": "...", "token_type": "Bearer", "expires_in": ...}
#                                  (callers take the 2nd quoted string, so access_token comes first);
#                                  the token is recorded in .run/idm-tokens/ where the store checks it.
#   POST getattrmapping         {session, dealercode, product}           -> [{AttributeType, AttributeValue}]
#   POST getsearchquerymapping  {searchby, session, dealercode, product}  -> [{key, value, operator, LogicalType}]
# The mappings are its own data (idm_mappings.json); an unknown product/session/searchby gives [].
import hashlib
import json
import os
import secrets
import sys
import time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

HERE = os.path.dirname(os.path.abspath(__file__))
TOKENS = os.path.normpath(os.path.join(HERE, '..', '..', '.run', 'idm-tokens'))
MAPPINGS = json.load(open(os.path.join(HERE, 'idm_mappings.json')))
LIFETIME = 7200


def mapping(table, request, *keys):
    product = str(request.get('product') or '')
    node = MAPPINGS[table].get('%s|%s' % (product, request.get('dealercode'))) or MAPPINGS[table].get(product) or {}
    for key in keys:
        node = node.get(str(request.get(key) or ''), {}) if isinstance(node, dict) else {}
    return node if isinstance(node, list) else []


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
        body = self.rfile.read(int(self.headers.get('Content-Length') or 0)).decode('utf-8-sig')
        operation = self.path.split('?')[0].rstrip('/').rsplit('/', 1)[-1].lower()
        if operation == 'getaccesstoken':
            token = secrets.token_urlsafe(32)
            expires = int(time.time()) + LIFETIME
            with open(os.path.join(TOKENS, hashlib.sha256(token.encode()).hexdigest()), 'w') as f:
                f.write(str(expires))
            return self.reply(200, {'access_token': token, 'token_type': 'Bearer', 'expires_in': LIFETIME})
        try:
            request = json.loads(body or '{}')
            if not isinstance(request, dict):
                raise ValueError('a JSON object is expected')
        except ValueError as e:
            return self.reply(400, {'error': 'Unreadable request: %s' % e})
        if operation == 'getattrmapping':
            return self.reply(200, mapping('attributes', request, 'session'))
        if operation == 'getsearchquerymapping':
            return self.reply(200, mapping('searches', request, 'session', 'searchby'))
        self.reply(404, {'error': 'Unknown operation ' + operation})


def main():
    host, port = sys.argv[1], int(sys.argv[2])
    server = ThreadingHTTPServer((host, port), Handler)  # bind first: a second copy fails here and leaves the store alone
    os.makedirs(TOKENS, exist_ok=True)
    for old in os.listdir(TOKENS):
        os.remove(os.path.join(TOKENS, old))
    print('IDM helper stand-in on %s:%d' % (host, port), flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()

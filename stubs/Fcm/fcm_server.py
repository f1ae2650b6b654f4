# Stand-in for Firebase Cloud Messaging's legacy HTTP API (POST /fcm/send) that 018
# PushNotificationManager.PushNotification calls with 'Authorization: key=<NotificationAPIKey>' and
# 'Sender: id=<SenderID>' and a JSON message {to, priority, notification{...}, data{...}}.
# It checks the server key against its project (fcm_project.json: 401 as FCM answers a wrong key),
# checks the registration token(s), keeps each accepted message (in memory and .run/fcm/<n>.json)
# and answers as FCM does: {multicast_id, success, failure, canonical_ids, results[{message_id}|{error}]}.
import itertools
import json
import os
import random
import re
import sys
import threading
import time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

HERE = os.path.dirname(os.path.abspath(__file__))
STORE = os.path.normpath(os.path.join(HERE, '..', '..', '.run', 'fcm'))
PROJECT = json.load(open(os.path.join(HERE, 'fcm_project.json')))
LOCK = threading.Lock()
IDS = itertools.count(1)
TOKEN = re.compile(r'[A-Za-z0-9_\-:.]{8,4096}')


class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def send(self, status, data, content_type):
        self.send_response(status)
        self.send_header('Content-Type', content_type)
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get('Content-Length') or 0))
        if self.path.split('?')[0].rstrip('/') != '/fcm/send':
            return self.send(404, b'<html><body>Not Found</body></html>', 'text/html; charset=UTF-8')
        auth = (self.headers.get('Authorization') or '').strip()
        if not auth.lower().startswith('key=') or auth[4:].strip() != PROJECT['serverKey']:
            return self.send(401, b'<HTML><HEAD><TITLE>The request was missing an Authentication Key (FCM Token). '
                             b'Please, refer to section &quot;Authentication&quot; of the FCM documentation.</TITLE></HEAD>'
                             b'<BODY><H1>Unauthorized</H1><H2>Error 401</H2></BODY></HTML>', 'text/html; charset=UTF-8')
        try:
            message = json.loads(body.decode('utf-8-sig'))
            if not isinstance(message, dict):
                raise ValueError('a JSON object is expected')
        except ValueError as e:
            return self.send(400, ('JSON_PARSING_ERROR: %s' % e).encode('utf-8'), 'text/plain; charset=UTF-8')
        targets = message.get('registration_ids') if isinstance(message.get('registration_ids'), list) else [message.get('to')]
        results = []
        for target in targets:
            if not target:
                results.append({'error': 'MissingRegistration'})
            elif not isinstance(target, str) or not TOKEN.fullmatch(target):
                results.append({'error': 'InvalidRegistration'})
            else:
                with LOCK:
                    n = next(IDS)
                    message_id = '0:%d%%%016x' % (int(time.time() * 1000), random.getrandbits(64))
                    record = {'messageId': message_id, 'to': target, 'sender': self.headers.get('Sender', ''), 'message': message}
                    with open(os.path.join(STORE, '%06d.json' % n), 'w', encoding='utf-8') as f:
                        json.dump(record, f, ensure_ascii=False, indent=1)
                results.append({'message_id': message_id})
        success = sum(1 for r in results if 'message_id' in r)
        answer = {'multicast_id': random.getrandbits(62), 'success': success, 'failure': len(results) - success,
                  'canonical_ids': 0, 'results': results}
        self.send(200, json.dumps(answer).encode('utf-8'), 'application/json; charset=UTF-8')


def main():
    host, port = sys.argv[1], int(sys.argv[2])
    server = ThreadingHTTPServer((host, port), Handler)  # bind first: a second copy fails here and leaves the store alone
    os.makedirs(STORE, exist_ok=True)
    for old in os.listdir(STORE):
        os.remove(os.path.join(STORE, old))
    print('FCM stand-in on %s:%d, messages in %s' % (host, port, STORE), flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()

# Stand-in for the SMS gateway that 010 EmailManager.SendSMS posts to (appSetting SMSService): a
# RequestMessage {smsbody, numbers: "n1, n2", url} as JSON (or as XML). Each number is checked and
# each message sent to a valid number is kept (in memory and in .run/sms/<n>.json). The reply is the
# ResonseMessages shape the caller reads: {messageStatus: [{message, receiverNumber}], URLMESSAGES},
# where an empty message means delivered and any text is the reason it was not.
import itertools
import json
import os
import re
import sys
import threading
import xml.etree.ElementTree as ET
from datetime import datetime, timezone
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlparse

STORE = os.path.normpath(os.path.join(os.path.dirname(os.path.abspath(__file__)), '..', '..', '.run', 'sms'))
LOCK = threading.Lock()
IDS = itertools.count(1)
MAX_LENGTH = 1600  # ten concatenated SMS parts


def read_request(body):
    text = body.decode('utf-8-sig').strip()
    if text.startswith('<'):
        root = ET.fromstring(text)
        return {el.tag.rsplit('}', 1)[-1]: (el.text or '') for el in root}
    return json.loads(text or '{}')


def number_error(number):
    digits = re.sub(r'[\s\-().]', '', number)
    if not re.fullmatch(r'\+?[0-9]{7,15}', digits):
        return 'Invalid mobile number'
    return ''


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
        try:
            request = read_request(body)
        except (ValueError, ET.ParseError) as e:
            return self.reply(400, {'messageStatus': [], 'URLMESSAGES': 'Unreadable request: %s' % e})
        text = request.get('smsbody') or ''
        url = request.get('url') or ''
        numbers = [n.strip() for n in (request.get('numbers') or '').split(',') if n.strip()]
        url_message = ''
        if url:
            parts = urlparse(url)
            if parts.scheme not in ('http', 'https') or not parts.netloc:
                url_message = 'The report link is not a valid http(s) URL: ' + url
        statuses = []
        for number in numbers:
            message = number_error(number)
            if not message and not text.strip():
                message = 'The message text is empty'
            if not message and len(text) + len(url) + 1 > MAX_LENGTH:
                message = 'The message is longer than %d characters' % MAX_LENGTH
            statuses.append({'message': message, 'receiverNumber': number})
            if not message:
                with LOCK:
                    n = next(IDS)
                    with open(os.path.join(STORE, '%06d.json' % n), 'w', encoding='utf-8') as f:
                        json.dump({'to': number, 'text': text, 'url': url, 'received': datetime.now(timezone.utc).isoformat()},
                                  f, ensure_ascii=False, indent=1)
        if not numbers:
            statuses.append({'message': 'No receiver number given', 'receiverNumber': ''})
        self.reply(200, {'messageStatus': statuses, 'URLMESSAGES': url_message})


def main():
    host, port = sys.argv[1], int(sys.argv[2])
    server = ThreadingHTTPServer((host, port), Handler)  # bind first: a second copy fails here and leaves the store alone
    os.makedirs(STORE, exist_ok=True)
    for old in os.listdir(STORE):
        os.remove(os.path.join(STORE, old))
    print('SMS gateway stand-in on %s:%d, messages in %s' % (host, port, STORE), flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()

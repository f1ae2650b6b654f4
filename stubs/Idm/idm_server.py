# Stand-in for the Infor Document Management (IDM) REST API behind the appSetting IDMinforservice,
# as 007 DocumentHandler (eInspection) and IdmManager (eSales) call it, with
# 'Authorization: Bearer <token from the IDM helper's getAccessToken>' (checked against
# .run/idm-tokens/, written by stubs/IdmHelper; 401 otherwise):
#   POST   items?$checkout=false              create: {item:{acl:{name}, entityName, attrs:{attr:[{name,value}]},
#                                              resrs:{res:[{filename, base64}]}}}      -> [item]
#   PUT    items/<pid>?$checkout=true&$checkin=true
#                                              update: {item:{acl, pid, attrs, resrs}} -> [item]
#   POST   items/search?$offset=&$limit=&$includeCount=true
#          {queries:{query:[{entities, useTextSearch, arguments:{argument:[{key,value,operator,logicalType}]}}]}}
#                                              -> {items:{searchXQuery, searchCount:"n", item:[...]}}
#   GET    items/<pid>                         -> {item}
#   DELETE items/<pid>                         -> {}
#   GET    resources/<id>/<version>/<file>     the stored file (the "url" of each resource; no token, as the
#                                              callers download it with a plain WebClient)
# The callers send their bodies with every " turned into ' (and, in searches, every / into a space), so
# bodies are read with either quote. Search arguments are matched against the document's attributes
# (RESOURCENAME = its file name), combined left to right, each joined to the ones before it by its
# logicalType (AND/OR); operators = != < <= > >= like (% and _ wildcards).
# Documents are kept in memory and under .run/idm/ (<id>.json metadata, files/<id>/<version>/<file>).
import base64
import binascii
import hashlib
import itertools
import json
import mimetypes
import os
import re
import shutil
import sys
import threading
import time
from datetime import datetime, timezone
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlparse, parse_qs, quote, unquote

HERE = os.path.dirname(os.path.abspath(__file__))
RUN = os.path.normpath(os.path.join(HERE, '..', '..', '.run'))
STORE = os.path.join(RUN, 'idm')
TOKENS = os.path.join(RUN, 'idm-tokens')
LOCK = threading.Lock()
IDS = itertools.count(1)
DOCS = {}  # id -> document


class BadRequest(Exception):
    pass


# ---- reading the callers' bodies: JSON whose strings may be quoted with ' or " ----

class Reader:
    def __init__(self, text):
        self.s, self.i = text, 0

    def ws(self):
        while self.i < len(self.s) and self.s[self.i] in ' \t\r\n\ufeff':
            self.i += 1

    def value(self):
        self.ws()
        if self.i >= len(self.s):
            raise BadRequest('unexpected end of the request body')
        c = self.s[self.i]
        if c == '{':
            return self.obj()
        if c == '[':
            return self.arr()
        if c in '"\'':
            return self.string()
        m = re.compile(r'-?\d+(\.\d+)?([eE][-+]?\d+)?|true|false|null').match(self.s, self.i)
        if not m:
            raise BadRequest('unexpected character %r at %d' % (c, self.i))
        self.i = m.end()
        word = m.group(0)
        if word in ('true', 'false', 'null'):
            return {'true': True, 'false': False, 'null': None}[word]
        return float(word) if ('.' in word or 'e' in word.lower()) else int(word)

    def expect(self, ch):
        self.ws()
        if self.i >= len(self.s) or self.s[self.i] != ch:
            raise BadRequest('%r expected at %d' % (ch, self.i))
        self.i += 1

    def obj(self):
        self.expect('{')
        out = {}
        self.ws()
        if self.s.startswith('}', self.i):
            self.i += 1
            return out
        while True:
            self.ws()
            key = self.string()
            self.expect(':')
            out[key] = self.value()
            self.ws()
            if self.s.startswith(',', self.i):
                self.i += 1
                continue
            self.expect('}')
            return out

    def arr(self):
        self.expect('[')
        out = []
        self.ws()
        if self.s.startswith(']', self.i):
            self.i += 1
            return out
        while True:
            out.append(self.value())
            self.ws()
            if self.s.startswith(',', self.i):
                self.i += 1
                continue
            self.expect(']')
            return out

    def string(self):
        if self.i >= len(self.s) or self.s[self.i] not in '"\'':
            raise BadRequest('a string is expected at %d' % self.i)
        quote_char = self.s[self.i]
        self.i += 1
        out = []
        while self.i < len(self.s):
            c = self.s[self.i]
            if c == quote_char:
                self.i += 1
                return ''.join(out)
            if c == '\\' and self.i + 1 < len(self.s):
                n = self.s[self.i + 1]
                if n == 'u' and re.fullmatch(r'[0-9a-fA-F]{4}', self.s[self.i + 2:self.i + 6]):
                    out.append(chr(int(self.s[self.i + 2:self.i + 6], 16)))
                    self.i += 6
                    continue
                out.append({'n': '\n', 'r': '\r', 't': '\t', 'b': '\b', 'f': '\f'}.get(n, n))
                self.i += 2
                continue
            out.append(c)
            self.i += 1
        raise BadRequest('unterminated string')


def parse_body(text):
    r = Reader(text)
    v = r.value()
    r.ws()
    if r.i != len(r.s):
        raise BadRequest('unexpected text after the body at %d' % r.i)
    return v


def as_list(v):
    return v if isinstance(v, list) else ([] if v is None else [v])


# ---- the store ----

def now():
    return datetime.now(timezone.utc).strftime('%Y-%m-%dT%H:%M:%S.%fZ')


def pid_of(doc):
    return '%s-%d-1-LATEST' % (doc['entityName'], doc['id'])


def id_from_pid(pid):
    m = re.match(r'^.+-(\d+)-\d+-LATEST$', pid or '')
    return int(m.group(1)) if m else None


def save(doc):
    with open(os.path.join(STORE, '%d.json' % doc['id']), 'w', encoding='utf-8') as f:
        json.dump({k: v for k, v in doc.items()}, f, ensure_ascii=False, indent=1)


def read_item(body):
    data = parse_body(body)
    item = data.get('item') if isinstance(data, dict) else None
    if not isinstance(item, dict):
        raise BadRequest('The request holds no item.')
    attrs = []
    for a in as_list((item.get('attrs') or {}).get('attr')):
        if isinstance(a, dict) and a.get('name'):
            attrs.append({'name': str(a['name']), 'value': '' if a.get('value') is None else str(a['value'])})
    files = []
    for r in as_list((item.get('resrs') or {}).get('res')):
        if not isinstance(r, dict) or not r.get('filename'):
            raise BadRequest('Each resource needs a filename.')
        try:
            content = base64.b64decode(re.sub(r'\s', '', r.get('base64') or ''), validate=True)
        except (binascii.Error, ValueError):
            raise BadRequest('The content of %s is not valid base64.' % r['filename'])
        files.append((os.path.basename(str(r['filename']).replace('\\', '/')), content))
    acl = (item.get('acl') or {}).get('name') or 'Public'
    return item, attrs, files, acl


def write_files(doc, files, base):
    folder = os.path.join(STORE, 'files', str(doc['id']), str(doc['version']))
    os.makedirs(folder, exist_ok=True)
    resources = []
    for name, content in files:
        with open(os.path.join(folder, name), 'wb') as f:
            f.write(content)
        resources.append({'filename': name, 'size': len(content), 'sha256': hashlib.sha256(content).hexdigest(),
                          'mimetype': mimetypes.guess_type(name)[0] or 'application/octet-stream',
                          'path': os.path.join(folder, name),
                          'url': '%s/resources/%d/%d/%s' % (base, doc['id'], doc['version'], quote(name))})
    doc['resources'] = resources


def item_json(doc):
    res = []
    for r in doc['resources']:
        main = {'name': '', 'size': str(r['size']), 'mimetype': r['mimetype'], 'filename': r['filename'],
                'url': r['url'], 'sha256': r['sha256']}
        res.append(main)
        if r['mimetype'].startswith('image/'):
            # renditions of an image: the picture itself serves as its preview and thumbnail
            for rendition in ('Preview', 'SmallPreview', 'Thumbnail'):
                res.append(dict(main, name=rendition))
    return {'pid': doc['pid'], 'id': str(doc['id']), 'version': str(doc['version']), 'entityName': doc['entityName'],
            'filename': doc['resources'][0]['filename'] if doc['resources'] else '',
            'createdTS': doc['created'], 'lastChangedTS': doc['changed'], 'acl': {'name': doc['acl']},
            'attrs': {'attr': [{'name': a['name'], 'type': '1', 'qual': a['name'], 'value': a['value']} for a in doc['attrs']]},
            'resrs': {'res': res}}


def attribute(doc, key):
    for a in doc['attrs']:
        if a['name'] == key:
            return a['value']
    if key.upper() == 'RESOURCENAME':
        return doc['resources'][0]['filename'] if doc['resources'] else ''
    return None


def compare(have, op, want):
    if have is None:
        return op in ('!=', '<>')
    op = (op or '=').strip().lower()
    if op in ('=', 'eq', '=='):
        return have == want
    if op in ('!=', '<>', 'ne'):
        return have != want
    if op == 'like':
        pattern = '^' + ''.join('.*' if c == '%' else '.' if c == '_' else re.escape(c) for c in want) + '$'
        return re.match(pattern, have, re.I | re.S) is not None
    try:
        a, b = float(have), float(want)
    except ValueError:
        a, b = have, want
    return {'<': a < b, 'lt': a < b, '<=': a <= b, 'le': a <= b, '>': a > b, 'gt': a > b, '>=': a >= b, 'ge': a >= b}.get(op, False)


def matches(doc, entity, arguments):
    if entity and entity != doc['entityName']:
        return False
    result = None
    for arg in arguments:
        hit = compare(attribute(doc, str(arg.get('key') or '')), arg.get('operator'), '' if arg.get('value') is None else str(arg.get('value')))
        if result is None:
            result = hit
        elif str(arg.get('logicalType') or 'AND').strip().upper() == 'OR':
            result = result or hit
        else:
            result = result and hit
    return True if result is None else result


def xquery(entity, arguments):
    parts = []
    for n, arg in enumerate(arguments):
        cond = '@%s %s "%s"' % (arg.get('key'), arg.get('operator') or '=', arg.get('value'))
        parts.append(cond if n == 0 else '%s %s' % (str(arg.get('logicalType') or 'AND').upper(), cond))
    return '/%s[%s]' % (entity, ' '.join(parts)) if parts else '/' + entity


# ---- HTTP ----

class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def send(self, status, data, content_type='application/json; charset=utf-8'):
        if not isinstance(data, bytes):
            data = json.dumps(data).encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', content_type)
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def error(self, status, code, message):
        self.send(status, {'error': {'code': code, 'message': message}})

    def base(self):
        return 'http://' + (self.headers.get('Host') or '%s:%d' % self.server.server_address)

    def authorised(self):
        auth = self.headers.get('Authorization') or ''
        token = auth[7:].strip() if auth.lower().startswith('bearer ') else ''
        path = os.path.join(TOKENS, hashlib.sha256(token.encode()).hexdigest())
        try:
            if token and int(open(path).read().strip()) > time.time():
                return True
        except (OSError, ValueError):
            pass
        self.error(401, 'UNAUTHORIZED', 'The access token is missing, unknown or expired.')
        return False

    def route(self, method):
        url = urlparse(self.path)
        parts = [unquote(p) for p in url.path.split('/') if p]
        body = self.rfile.read(int(self.headers.get('Content-Length') or 0)).decode('utf-8-sig')
        if len(parts) == 4 and parts[0] == 'resources' and method == 'GET':
            return self.resource(parts[1], parts[2], parts[3])
        if not parts or parts[0] != 'items':
            return self.error(404, 'NOT_FOUND', 'No resource %s' % url.path)
        if not self.authorised():
            return
        query = {k: v[0] for k, v in parse_qs(url.query).items()}
        try:
            with LOCK:
                if method == 'POST' and len(parts) == 1:
                    return self.create(body)
                if method == 'POST' and parts[1:] == ['search']:
                    return self.search(body, query)
                if len(parts) == 2 and method in ('PUT', 'GET', 'DELETE'):
                    doc = DOCS.get(id_from_pid(parts[1]))
                    if doc is None:
                        return self.error(404, 'ITEM_NOT_FOUND', 'Item %s was not found.' % parts[1])
                    if method == 'GET':
                        return self.send(200, {'item': item_json(doc)})
                    if method == 'DELETE':
                        del DOCS[doc['id']]
                        os.remove(os.path.join(STORE, '%d.json' % doc['id']))
                        return self.send(200, {})
                    return self.update(doc, body)
            return self.error(405, 'METHOD_NOT_ALLOWED', '%s is not allowed on %s' % (method, url.path))
        except BadRequest as e:
            return self.error(400, 'BAD_REQUEST', str(e))

    def create(self, body):
        item, attrs, files, acl = read_item(body)
        entity = str(item.get('entityName') or 'MDS_GenericDocument')
        if not files:
            raise BadRequest('A document needs at least one resource.')
        doc = {'id': next(IDS), 'version': 1, 'entityName': entity, 'acl': acl, 'attrs': attrs,
               'created': now(), 'changed': now()}
        doc['pid'] = pid_of(doc)
        write_files(doc, files, self.base())
        DOCS[doc['id']] = doc
        save(doc)
        self.send(200, [item_json(doc)])

    def update(self, doc, body):
        item, attrs, files, acl = read_item(body)
        if item.get('pid') and id_from_pid(str(item['pid'])) != doc['id']:
            raise BadRequest('The item pid %s does not match the address.' % item['pid'])
        doc['version'] += 1
        doc['acl'] = acl
        doc['attrs'] = attrs
        doc['changed'] = now()
        if files:
            write_files(doc, files, self.base())
        save(doc)
        self.send(200, [item_json(doc)])

    def search(self, body, query):
        data = parse_body(body)
        queries = as_list(((data or {}).get('queries') or {}).get('query')) if isinstance(data, dict) else []
        if not queries:
            raise BadRequest('The search holds no query.')
        found, xqueries = [], []
        for q in queries:
            entity = str(q.get('entities') or '')
            arguments = [a for a in as_list((q.get('arguments') or {}).get('argument')) if isinstance(a, dict)]
            xqueries.append(xquery(entity, arguments))
            found.extend(d for d in sorted(DOCS.values(), key=lambda d: d['id'])
                         if matches(d, entity, arguments) and d not in found)
        offset = int(query.get('$offset') or 0)
        limit = int(query.get('$limit') or 20)
        page = found[offset:offset + limit]
        self.send(200, {'items': {'searchXQuery': ' | '.join(xqueries), 'searchCount': str(len(found)),
                                  'item': [item_json(d) for d in page]}})

    def resource(self, doc_id, version, name):
        with LOCK:
            doc = DOCS.get(int(doc_id)) if doc_id.isdigit() else None
        path = os.path.join(STORE, 'files', doc_id, version, os.path.basename(name))
        if doc is None or not os.path.isfile(path):
            return self.error(404, 'RESOURCE_NOT_FOUND', 'No resource %s' % self.path)
        with open(path, 'rb') as f:
            content = f.read()
        self.send(200, content, mimetypes.guess_type(name)[0] or 'application/octet-stream')

    def do_GET(self):
        self.route('GET')

    def do_POST(self):
        self.route('POST')

    def do_PUT(self):
        self.route('PUT')

    def do_DELETE(self):
        self.route('DELETE')


def main():
    host, port = sys.argv[1], int(sys.argv[2])
    server = ThreadingHTTPServer((host, port), Handler)  # bind first: a second copy fails here and leaves the store alone
    shutil.rmtree(STORE, ignore_errors=True)
    os.makedirs(os.path.join(STORE, 'files'), exist_ok=True)
    os.makedirs(TOKENS, exist_ok=True)
    print('IDM document store stand-in on %s:%d, documents in %s' % (host, port, STORE), flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()

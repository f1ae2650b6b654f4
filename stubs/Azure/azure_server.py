# Stand-in for the Microsoft sign-in and directory services the code calls, all on one port, from
# its own directory data (azure_data.json):
#  * Azure AD (Microsoft identity platform), base <this>/<tenant id or name>:
#      .well-known/openid-configuration, v2.0/.well-known/openid-configuration, discovery/[v2.0/]keys
#      oauth2/[v2.0/]authorize  a sign-in form (user name + password); on success the code/id_token go
#                               back to redirect_uri (response_mode form_post, query or fragment) -- what
#                               the eSales admin's OWIN stand-in (stubs/Owin) sends the browser to;
#      oauth2/[v2.0/]token      grant types authorization_code and client_credentials (v1: resource=,
#                               v2: scope=<resource>/.default), client id + secret from the app registrations.
#    Tokens are RS256 JWTs signed with a key made at start (published in the keys document); access
#    tokens carry the v1 issuer https://sts.windows.net/<tenant id>/ that 021 Authentication checks.
#  * Key Vault (045 KeyVaultManager, Microsoft.Azure.KeyVault 3.0.5): GET secrets[?maxresults=] with
#    nextLink paging, GET secrets/<name>[/<version>]. A request without a valid token gets 401 and
#    'WWW-Authenticate: Bearer authorization="<this>/<tenant>", resource="https://vault.azure.net"';
#    the client then asks <authority>/oauth2/token for a client-credentials token.
#  * Microsoft Graph v1.0 (021 Authentication's Azure AD user import): users[?$filter=],
#    users/<id>, groups[?$filter=], groups/<id>, groups/<id>/members, groups/<id>/transitiveMembers;
#    $filter takes startswith(prop,'x'), prop eq 'x', and/or/not, parentheses. Needs a Graph token.
# Codes and issued tokens live in memory; sign-ins and token grants are logged to .run/azure/events.log.
import base64
import hashlib
import html
import json
import os
import random
import re
import secrets
import sys
import threading
import time
import uuid
from datetime import datetime, timezone
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlparse, parse_qs, urlencode, quote

HERE = os.path.dirname(os.path.abspath(__file__))
STORE = os.path.normpath(os.path.join(HERE, '..', '..', '.run', 'azure'))
DATA = json.load(open(os.path.join(HERE, 'azure_data.json')))
LOCK = threading.Lock()
CODES = {}
GRAPH_RESOURCE = 'https://graph.microsoft.com'
GRAPH_APP_ID = '00000003-0000-0000-c000-000000000000'
OIDC_SCOPES = {'openid', 'profile', 'email', 'offline_access'}
LIFETIME = 3600
STARTED = int(time.time())


# ---- RSA key and RS256 JWTs ----

def is_probable_prime(n):
    if n < 2:
        return False
    for p in (2, 3, 5, 7, 11, 13, 17, 19, 23, 29, 31, 37):
        if n % p == 0:
            return n == p
    d, r = n - 1, 0
    while d % 2 == 0:
        d, r = d // 2, r + 1
    for _ in range(40):
        x = pow(random.randrange(2, n - 2), d, n)
        if x in (1, n - 1):
            continue
        for _ in range(r - 1):
            x = pow(x, 2, n)
            if x == n - 1:
                break
        else:
            return False
    return True


def make_key(bits=2048):
    e = 65537
    while True:
        p = q = 0
        while not is_probable_prime(p):
            p = secrets.randbits(bits // 2) | (3 << (bits // 2 - 2)) | 1
        while not is_probable_prime(q) or q == p:
            q = secrets.randbits(bits // 2) | (3 << (bits // 2 - 2)) | 1
        phi = (p - 1) * (q - 1)
        if phi % e:
            return {'n': p * q, 'e': e, 'd': pow(e, -1, phi)}


def b64url(data):
    return base64.urlsafe_b64encode(data).rstrip(b'=').decode('ascii')


def unb64url(text):
    return base64.urlsafe_b64decode(text + '=' * (-len(text) % 4))


def int_bytes(n):
    return n.to_bytes((n.bit_length() + 7) // 8, 'big')


SHA256_PREFIX = bytes.fromhex('3031300d060960864801650304020105000420')
KEY = {}   # the signing key, made in main() once the port is bound
KID = ''


def pkcs1(message):
    k = (KEY['n'].bit_length() + 7) // 8
    t = SHA256_PREFIX + hashlib.sha256(message).digest()
    return int.from_bytes(b'\x00\x01' + b'\xff' * (k - len(t) - 3) + b'\x00' + t, 'big'), k


def sign_jwt(claims):
    header = {'typ': 'JWT', 'alg': 'RS256', 'kid': KID, 'x5t': KID}
    signing_input = (b64url(json.dumps(header).encode()) + '.' + b64url(json.dumps(claims).encode())).encode('ascii')
    m, k = pkcs1(signing_input)
    return signing_input.decode('ascii') + '.' + b64url(pow(m, KEY['d'], KEY['n']).to_bytes(k, 'big'))


def read_jwt(token):
    """The claims of a token this server signed and that has not expired, else None."""
    try:
        head, body, sig = token.split('.')
        m, k = pkcs1((head + '.' + body).encode('ascii'))
        if pow(int.from_bytes(unb64url(sig), 'big'), KEY['e'], KEY['n']) != m:
            return None
        claims = json.loads(unb64url(body))
        return claims if claims.get('exp', 0) > time.time() else None
    except (ValueError, TypeError):
        return None


def jwks():
    return {'keys': [{'kty': 'RSA', 'use': 'sig', 'kid': KID, 'x5t': KID, 'alg': 'RS256',
                      'n': b64url(int_bytes(KEY['n'])), 'e': b64url(int_bytes(KEY['e']))}]}


# ---- directory ----

def tenant_of(name):
    for t in DATA['tenants']:
        if name and name.lower() in (t['id'].lower(), t['name'].lower()):
            return t
    if name in ('common', 'organizations') and len(DATA['tenants']) == 1:
        return DATA['tenants'][0]
    return None


def app_of(tenant, client_id):
    return next((a for a in tenant['apps'] if a['clientId'] == client_id), None)


def user_by_name(tenant, name):
    return next((u for u in tenant['users'] if u['userPrincipalName'].lower() == (name or '').strip().lower()), None)


def event(kind, **details):
    with open(os.path.join(STORE, 'events.log'), 'a', encoding='utf-8') as f:
        f.write(json.dumps(dict(details, at=datetime.now(timezone.utc).isoformat(), kind=kind)) + '\n')


def access_token(tenant, app, audience, user=None, scope=''):
    t = int(time.time())
    claims = {'aud': audience, 'iss': 'https://sts.windows.net/%s/' % tenant['id'], 'iat': t, 'nbf': t, 'exp': t + LIFETIME,
              'appid': app['clientId'], 'appidacr': '1', 'tid': tenant['id'], 'ver': '1.0'}
    if user:
        claims.update({'oid': user['id'], 'sub': user['id'], 'upn': user['userPrincipalName'], 'unique_name': user['userPrincipalName'],
                       'name': user['displayName'], 'given_name': user.get('givenName', ''), 'family_name': user.get('surname', ''),
                       'scp': ' '.join(s for s in scope.split() if s not in OIDC_SCOPES) or 'user_impersonation', 'amr': ['pwd']})
    else:
        claims.update({'oid': app['clientId'], 'sub': app['clientId'], 'idtyp': 'app',
                       'roles': app.get('graphRoles', []) if audience in (GRAPH_RESOURCE, GRAPH_APP_ID) else []})
    return sign_jwt(claims)


def id_token(base, tenant, app, user, nonce):
    t = int(time.time())
    claims = {'aud': app['clientId'], 'iss': '%s/%s/v2.0' % (base, tenant['id']), 'iat': t, 'nbf': t, 'exp': t + LIFETIME,
              'sub': user['id'], 'oid': user['id'], 'tid': tenant['id'], 'name': user['displayName'],
              'preferred_username': user['userPrincipalName'], 'upn': user['userPrincipalName'], 'email': user.get('mail', ''), 'ver': '2.0'}
    if nonce:
        claims['nonce'] = nonce
    return sign_jwt(claims)


def resource_of(scope, client_id):
    """The audience a v2 scope list asks for: <resource>/.default or <resource>/<permission>; none = the app itself."""
    for s in scope.split():
        if s in OIDC_SCOPES:
            continue
        if s.endswith('/.default'):
            return s[:-len('/.default')]
        if '/' in s:
            return s.rsplit('/', 1)[0]
        return GRAPH_RESOURCE  # a bare permission name (User.Read) is a Graph permission
    return client_id


# ---- Graph $filter ----

def tokens_of(expr):
    return re.findall(r"'(?:[^']|'')*'|\(|\)|,|[A-Za-z_][\w./]*", expr)


def eval_filter(expr, obj):
    toks = tokens_of(expr)
    pos = [0]

    def peek():
        return toks[pos[0]] if pos[0] < len(toks) else None

    def take():
        pos[0] += 1
        return toks[pos[0] - 1]

    def prop(name):
        for k, v in obj.items():
            if k.lower() == name.lower():
                return '' if v is None else str(v)
        return ''

    def literal(tok):
        if not tok or not tok.startswith("'"):
            raise ValueError('a quoted value is expected')
        return tok[1:-1].replace("''", "'")

    def unary():
        tok = take()
        if tok is None:
            raise ValueError('the filter ends too early')
        if tok.lower() == 'not':
            return not unary()
        if tok == '(':
            v = disjunction()
            if take() != ')':
                raise ValueError(') expected')
            return v
        if tok.lower() in ('startswith', 'endswith') and peek() == '(':
            take()
            name = take()
            if take() != ',':
                raise ValueError(', expected')
            value = literal(take())
            if take() != ')':
                raise ValueError(') expected')
            have = prop(name).lower()
            return have.startswith(value.lower()) if tok.lower() == 'startswith' else have.endswith(value.lower())
        op = (take() or '').lower()
        value = literal(take())
        if op == 'eq':
            return prop(tok).lower() == value.lower()
        if op == 'ne':
            return prop(tok).lower() != value.lower()
        raise ValueError('unsupported operator %s' % op)

    def conjunction():
        v = unary()
        while peek() and peek().lower() == 'and':
            take()
            right = unary()
            v = v and right
        return v

    def disjunction():
        v = conjunction()
        while peek() and peek().lower() == 'or':
            take()
            right = conjunction()
            v = v or right
        return v

    result = disjunction()
    if pos[0] != len(toks):
        raise ValueError('unexpected %s' % peek())
    return result


def user_json(u):
    out = {'@odata.type': '#microsoft.graph.user'}
    out.update({k: v for k, v in u.items() if k != 'password'})
    out['businessPhones'] = []
    return out


def group_json(g):
    return {'@odata.type': '#microsoft.graph.group', 'id': g['id'], 'displayName': g['displayName'],
            'description': g.get('description', ''), 'mailEnabled': False, 'securityEnabled': True, 'groupTypes': []}


def members_of(tenant, group, transitive, seen=None):
    seen = set() if seen is None else seen
    out = []
    for mid in group.get('members', []):
        if mid in seen:
            continue
        seen.add(mid)
        user = next((u for u in tenant['users'] if u['id'] == mid), None)
        sub = next((g for g in tenant['groups'] if g['id'] == mid), None)
        if user:
            out.append(user_json(user))
        elif sub:
            out.append(group_json(sub))
            if transitive:
                out.extend(members_of(tenant, sub, True, seen))
    return out


# ---- HTTP ----

class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def send(self, status, data, content_type='application/json; charset=utf-8', headers=None):
        if not isinstance(data, bytes):
            data = (json.dumps(data) if not isinstance(data, str) else data).encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', content_type)
        self.send_header('Content-Length', str(len(data)))
        self.send_header('Cache-Control', 'no-store')
        for k, v in (headers or {}).items():
            self.send_header(k, v)
        self.end_headers()
        self.wfile.write(data)

    def base(self):
        return 'http://' + (self.headers.get('Host') or '%s:%d' % self.server.server_address)

    def body(self):
        if 'chunked' in (self.headers.get('Transfer-Encoding') or '').lower():
            chunks = []
            while True:
                size = int(self.rfile.readline().split(b';')[0].strip() or b'0', 16)
                if size == 0:
                    self.rfile.readline()
                    break
                chunks.append(self.rfile.read(size))
                self.rfile.readline()
            return b''.join(chunks).decode('utf-8')
        return self.rfile.read(int(self.headers.get('Content-Length') or 0)).decode('utf-8')

    def do_GET(self):
        self.route('GET', '')

    def do_POST(self):
        self.route('POST', self.body())

    def route(self, method, body):
        url = urlparse(self.path)
        parts = [p for p in url.path.split('/') if p]
        query = {k: v[0] for k, v in parse_qs(url.query, keep_blank_values=True).items()}
        form = {k: v[0] for k, v in parse_qs(body, keep_blank_values=True).items()} if method == 'POST' else {}
        try:
            if parts and parts[0] == 'secrets':
                return self.vault(method, parts[1:], query)
            if parts and parts[0] in ('v1.0', 'beta'):
                return self.graph(method, parts[1:], query)
            tenant = tenant_of(parts[0]) if parts else None
            if tenant is None:
                return self.aad_error(400, 'invalid_tenant', "AADSTS90002: Tenant '%s' not found." % (parts[0] if parts else ''))
            rest = '/'.join(parts[1:])
            if rest in ('.well-known/openid-configuration', 'v2.0/.well-known/openid-configuration'):
                return self.send(200, self.metadata(tenant, rest.startswith('v2.0')))
            if rest in ('discovery/keys', 'discovery/v2.0/keys'):
                return self.send(200, jwks())
            if rest in ('oauth2/authorize', 'oauth2/v2.0/authorize'):
                return self.authorize(tenant, dict(query, **form), method)
            if rest in ('oauth2/token', 'oauth2/v2.0/token') and method == 'POST':
                return self.token(tenant, form, rest.startswith('oauth2/v2.0'))
            return self.aad_error(404, 'not_found', 'No endpoint %s' % url.path)
        except ValueError as e:
            return self.aad_error(400, 'invalid_request', str(e))

    # -- Azure AD --

    def aad_error(self, status, code, message):
        self.send(status, {'error': code, 'error_description': message, 'error_codes': [], 'timestamp': datetime.now(timezone.utc).isoformat(),
                           'trace_id': str(uuid.uuid4()), 'correlation_id': str(uuid.uuid4())})

    def metadata(self, tenant, v2):
        root = '%s/%s' % (self.base(), tenant['id'])
        return {'token_endpoint': root + ('/oauth2/v2.0/token' if v2 else '/oauth2/token'),
                'authorization_endpoint': root + ('/oauth2/v2.0/authorize' if v2 else '/oauth2/authorize'),
                'jwks_uri': root + ('/discovery/v2.0/keys' if v2 else '/discovery/keys'),
                'issuer': root + '/v2.0' if v2 else 'https://sts.windows.net/%s/' % tenant['id'],
                'token_endpoint_auth_methods_supported': ['client_secret_post', 'client_secret_basic'],
                'response_types_supported': ['code', 'id_token', 'code id_token', 'id_token token'],
                'response_modes_supported': ['query', 'fragment', 'form_post'],
                'scopes_supported': ['openid', 'profile', 'email', 'offline_access'],
                'subject_types_supported': ['pairwise'], 'id_token_signing_alg_values_supported': ['RS256'],
                'claims_supported': ['sub', 'iss', 'aud', 'exp', 'iat', 'nonce', 'name', 'preferred_username', 'oid', 'tid', 'upn', 'email'],
                'tenant_region_scope': 'EU', 'cloud_instance_name': 'localhost'}

    def authorize(self, tenant, p, method):
        app = app_of(tenant, p.get('client_id'))
        if app is None:
            return self.page('Sign in', "<p>AADSTS700016: Application with identifier '%s' was not found in the directory '%s'.</p>"
                             % (html.escape(p.get('client_id', '')), html.escape(tenant['name'])), 400)
        redirect = p.get('redirect_uri') or (app['redirectUris'][0] if app['redirectUris'] else '')
        if redirect not in app['redirectUris']:
            return self.page('Sign in', '<p>AADSTS50011: The redirect URI %s does not match the redirect URIs configured for the application %s.</p>'
                             % (html.escape(redirect), html.escape(app['clientId'])), 400)
        response_type = set((p.get('response_type') or 'code').split())
        error = ''
        if method == 'POST' and 'login' in p:
            user = user_by_name(tenant, p.get('login'))
            if user and p.get('passwd') == user['password']:
                event('sign-in', tenant=tenant['id'], client=app['clientId'], user=user['userPrincipalName'])
                return self.signed_in(tenant, app, user, redirect, response_type, p)
            event('sign-in refused', tenant=tenant['id'], client=app['clientId'], user=p.get('login'))
            error = '<p class="error">AADSTS50126: Error validating credentials due to invalid username or password.</p>'
        keep = ''.join('<input type="hidden" name="%s" value="%s"/>' % (html.escape(k), html.escape(v))
                       for k, v in p.items() if k not in ('login', 'passwd'))
        form = ('%s<form method="post" action="%s">%s<label>Email, phone, or Skype <input name="login" value="%s"/></label>'
                '<label>Password <input name="passwd" type="password"/></label><button type="submit">Sign in</button></form>') % (
            error, html.escape(self.path.split('?')[0]), keep, html.escape(p.get('login_hint') or p.get('login') or ''))
        return self.page('Sign in to %s' % app['displayName'], form, 200)

    def page(self, title, content, status):
        self.send(status, '<!DOCTYPE html><html><head><title>%s</title></head><body><h1>%s</h1>%s</body></html>'
                  % (html.escape(title), html.escape(title), content), 'text/html; charset=utf-8')

    def signed_in(self, tenant, app, user, redirect, response_type, p):
        answer = {}
        if 'code' in response_type:
            code = secrets.token_urlsafe(32)
            with LOCK:
                CODES[code] = {'tenant': tenant['id'], 'client': app['clientId'], 'redirect': redirect, 'user': user['id'],
                               'nonce': p.get('nonce', ''), 'scope': p.get('scope', 'openid'), 'expires': time.time() + 600}
            answer['code'] = code
        if 'id_token' in response_type:
            answer['id_token'] = id_token(self.base(), tenant, app, user, p.get('nonce', ''))
        if 'token' in response_type:
            answer['access_token'] = access_token(tenant, app, resource_of(p.get('scope', ''), app['clientId']), user, p.get('scope', ''))
            answer['token_type'] = 'Bearer'
        if p.get('state') is not None:
            answer['state'] = p['state']
        answer['session_state'] = str(uuid.uuid4())
        mode = p.get('response_mode') or ('query' if response_type == {'code'} else 'fragment')
        if mode == 'form_post':
            fields = ''.join('<input type="hidden" name="%s" value="%s"/>' % (html.escape(k), html.escape(v)) for k, v in answer.items())
            return self.send(200, '<!DOCTYPE html><html><head><title>Working...</title></head><body onload="document.forms[0].submit()">'
                                  '<form method="POST" name="hiddenform" action="%s">%s<noscript><input type="submit" value="Continue"/></noscript>'
                                  '</form></body></html>' % (html.escape(redirect), fields), 'text/html; charset=utf-8')
        sep = '#' if mode == 'fragment' else ('&' if '?' in redirect else '?')
        self.send(302, b'', 'text/html', {'Location': redirect + sep + urlencode(answer)})

    def client(self, tenant, form):
        client_id, secret = form.get('client_id'), form.get('client_secret')
        auth = self.headers.get('Authorization') or ''
        if auth.lower().startswith('basic '):
            client_id, _, secret = base64.b64decode(auth[6:]).decode('utf-8').partition(':')
        app = app_of(tenant, client_id)
        if app is None:
            raise LookupError('unauthorized_client', "AADSTS700016: Application with identifier '%s' was not found in the directory '%s'." % (client_id, tenant['name']))
        if secret != app['secret']:
            raise LookupError('invalid_client', "AADSTS7000215: Invalid client secret provided. Ensure the secret being sent in the request is the client secret value, not the client secret ID, for a secret added to app '%s'." % client_id)
        return app

    def token(self, tenant, form, v2):
        grant = form.get('grant_type')
        try:
            app = self.client(tenant, form)
        except LookupError as e:
            event('token refused', tenant=tenant['id'], client=form.get('client_id'), reason=e.args[1])
            return self.aad_error(401, e.args[0], e.args[1])
        scope = form.get('scope', '')
        if grant == 'client_credentials':
            audience = resource_of(scope, app['clientId']) if v2 else (form.get('resource') or '').rstrip('/')
            if not audience:
                return self.aad_error(400, 'invalid_request', "AADSTS900144: The request body must contain the following parameter: '%s'." % ('scope' if v2 else 'resource'))
            token = access_token(tenant, app, audience)
            event('token', tenant=tenant['id'], client=app['clientId'], grant=grant, audience=audience)
            answer = {'token_type': 'Bearer', 'expires_in': LIFETIME, 'ext_expires_in': LIFETIME, 'access_token': token}
            if not v2:
                t = int(time.time())
                answer.update({'expires_in': str(LIFETIME), 'ext_expires_in': str(LIFETIME), 'expires_on': str(t + LIFETIME),
                               'not_before': str(t), 'resource': audience})
            return self.send(200, answer)
        if grant == 'authorization_code':
            with LOCK:
                grant_data = CODES.pop(form.get('code', ''), None)
            if not grant_data or grant_data['expires'] < time.time() or grant_data['client'] != app['clientId'] or grant_data['tenant'] != tenant['id']:
                return self.aad_error(400, 'invalid_grant', 'AADSTS70008: The provided authorization code or refresh token has expired or is not valid.')
            if form.get('redirect_uri') and form['redirect_uri'] != grant_data['redirect']:
                return self.aad_error(400, 'invalid_grant', 'AADSTS50011: The redirect URI does not match the one the code was issued for.')
            user = next(u for u in tenant['users'] if u['id'] == grant_data['user'])
            scope = scope or grant_data['scope']
            event('token', tenant=tenant['id'], client=app['clientId'], grant=grant, user=user['userPrincipalName'])
            return self.send(200, {'token_type': 'Bearer', 'scope': scope, 'expires_in': LIFETIME, 'ext_expires_in': LIFETIME,
                                   'access_token': access_token(tenant, app, resource_of(scope, app['clientId']), user, scope),
                                   'id_token': id_token(self.base(), tenant, app, user, grant_data['nonce'])})
        return self.aad_error(400, 'unsupported_grant_type', 'AADSTS70003: The app requested an unsupported grant type %s.' % grant)

    # -- Key Vault --

    def bearer(self):
        auth = self.headers.get('Authorization') or ''
        return read_jwt(auth[7:].strip()) if auth.lower().startswith('bearer ') else None

    def vault(self, method, parts, query):
        vault = DATA['vault']
        claims = self.bearer()
        if not claims or claims.get('aud', '').rstrip('/') != vault['resource'] or claims.get('tid') != vault['tenant']:
            challenge = 'Bearer authorization="%s/%s", resource="%s"' % (self.base(), vault['tenant'], vault['resource'])
            message = 'AKV10000: Request is missing a Bearer or PoP token.' if not self.headers.get('Authorization') else 'AKV10022: Invalid audience, issuer or token.'
            return self.send(401, {'error': {'code': 'Unauthorized', 'message': message}}, headers={'WWW-Authenticate': challenge})
        if claims.get('appid') not in vault['accessPolicies']:
            return self.send(403, {'error': {'code': 'Forbidden', 'message': "The user, group or application 'appid=%s' does not have secrets list/get permission on this key vault." % claims.get('appid'),
                                             'innererror': {'code': 'AccessDenied'}}})
        if method != 'GET':
            return self.send(405, {'error': {'code': 'BadParameter', 'message': 'Method %s is not allowed.' % method}})
        names = sorted(vault['secrets'], key=str.lower)
        version = '%032x' % (STARTED * 7919)
        attributes = {'enabled': True, 'created': STARTED, 'updated': STARTED, 'recoveryLevel': 'Recoverable+Purgeable', 'recoverableDays': 90}
        if not parts:
            size = max(1, min(25, int(query.get('maxresults') or 25)))
            start = int(query.get('$skiptoken') or 0)
            page = names[start:start + size]
            nxt = None
            if start + size < len(names):
                nxt = '%s/secrets?%s' % (self.base(), urlencode({'api-version': query.get('api-version', '7.0'), '$skiptoken': start + size, 'maxresults': size}))
            return self.send(200, {'value': [{'id': '%s/secrets/%s' % (self.base(), n), 'attributes': attributes} for n in page], 'nextLink': nxt})
        name = next((n for n in names if n.lower() == parts[0].lower()), None)
        if name is None or (len(parts) > 1 and parts[1] != version) or len(parts) > 2:
            return self.send(404, {'error': {'code': 'SecretNotFound', 'message': 'A secret with (name/id) %s was not found in this key vault. If you recently deleted this secret you may be able to recover it using the correct recovery command.' % '/'.join(parts)}})
        return self.send(200, {'value': vault['secrets'][name], 'id': '%s/secrets/%s/%s' % (self.base(), name, version), 'attributes': attributes})

    # -- Microsoft Graph --

    def graph(self, method, parts, query):
        claims = self.bearer()
        if not claims:
            return self.send(401, {'error': {'code': 'InvalidAuthenticationToken', 'message': 'Access token is empty.' if not self.headers.get('Authorization') else 'Access token validation failure. Invalid audience.'}},
                             headers={'WWW-Authenticate': 'Bearer realm="", authorization_uri="%s/%s/oauth2/authorize", client_id="%s"' % (self.base(), DATA['tenants'][0]['id'], GRAPH_APP_ID)})
        tenant = tenant_of(claims.get('tid'))
        if tenant is None or claims.get('aud', '').rstrip('/') not in (GRAPH_RESOURCE, GRAPH_APP_ID):
            return self.send(401, {'error': {'code': 'InvalidAuthenticationToken', 'message': 'Access token validation failure. Invalid audience.'}})
        if method != 'GET':
            return self.send(405, {'error': {'code': 'Request_BadRequest', 'message': 'Only reading the directory is served here.'}})
        ctx = '%s/v1.0/$metadata#' % self.base()
        if not parts or parts[0] not in ('users', 'groups'):
            return self.send(400, {'error': {'code': 'BadRequest', 'message': "Resource not found for the segment '%s'." % (parts[0] if parts else '')}})
        kind = parts[0]
        items = [user_json(u) for u in tenant['users']] if kind == 'users' else [group_json(g) for g in tenant['groups']]
        if len(parts) == 1:
            flt = query.get('$filter')
            if flt:
                try:
                    items = [i for i in items if eval_filter(flt, i)]
                except ValueError as e:
                    return self.send(400, {'error': {'code': 'BadRequest', 'message': 'Invalid filter clause: %s' % e}})
            top = int(query.get('$top') or 100)
            return self.send(200, {'@odata.context': ctx + kind, 'value': items[:top]})
        found = next((i for i in items if i['id'] == parts[1] or i.get('userPrincipalName', '').lower() == parts[1].lower()), None)
        if found is None:
            return self.send(404, {'error': {'code': 'Request_ResourceNotFound', 'message': "Resource '%s' does not exist or one of its queried reference-property objects are not present." % parts[1]}})
        if len(parts) == 2:
            return self.send(200, dict(found, **{'@odata.context': ctx + kind + '/$entity'}))
        if kind == 'groups' and len(parts) == 3 and parts[2] in ('members', 'transitiveMembers'):
            group = next(g for g in tenant['groups'] if g['id'] == found['id'])
            return self.send(200, {'@odata.context': ctx + 'directoryObjects', 'value': members_of(tenant, group, parts[2] == 'transitiveMembers')})
        return self.send(400, {'error': {'code': 'BadRequest', 'message': "Resource not found for the segment '%s'." % parts[2]}})


def main():
    host, port = sys.argv[1], int(sys.argv[2])
    global KID
    server = ThreadingHTTPServer((host, port), Handler)  # bind first: a second copy fails here and leaves the store alone
    KEY.update(make_key())  # callers connecting meanwhile wait in the listen queue
    KID = b64url(hashlib.sha256(int_bytes(KEY['n'])).digest()[:15])
    os.makedirs(STORE, exist_ok=True)
    for old in os.listdir(STORE):
        os.remove(os.path.join(STORE, old))
    print('Azure AD / Key Vault / Graph stand-in on %s:%d (tenant %s)' % (host, port, DATA['tenants'][0]['id']), flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()

# Stand-in for the ERP's SOAP business interfaces (Infor BOD style, RPC/literal) that the
# MELNELIN.eSales.ZensaTra and MELNELIN.eInspection.ZensaTra proxies call. Answers every operation
# from its own small data (erp_data.json), selected by the request's keys; keeps rental-line status
# changes in memory while it runs, and books created service orders in the ERP's table that the program
# reads them back from (eInspection_ErpServiceOrders in MariaDB, db/24_einspection_inspections.sql).
import json
import os
import sys
import threading
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

import pymysql

SOAP_NS = 'http://schemas.xmlsoap.org/soap/envelope/'
DATA = json.load(open('erp_data.json'))
LOCK = threading.Lock()
COUNTERS = {'inspection': DATA['nextInspection']}
# The ERP's database: the MariaDB database of the program's BaanDBConnectionString.
DB = dict(host=os.environ.get('ERP_DB_HOST', '127.0.0.1'), port=int(os.environ.get('ERP_DB_PORT', '3306')),
          user='melnelin', password='melnelin', database='melnelin', autocommit=True)


def local(tag):
    return tag.rsplit('}', 1)[-1]


def fields(elem):
    """Simple child values of one DataArea entry (nested lists are read separately)."""
    return {local(c.tag): (c.text or '').strip() for c in elem if len(c) == 0}


def to_xml(name, value):
    if isinstance(value, list):
        return ''.join(to_xml(name, v) for v in value)
    if isinstance(value, dict):
        return '<%s>%s</%s>' % (name, ''.join(to_xml(k, v) for k, v in value.items()), name)
    return '<%s>%s</%s>' % (name, escape(str(value)), name)


class Fault(Exception):
    pass


def matches(match, req, company):
    for key, want in match.items():
        have = company if key == '@company' else req.get(key, '')
        if str(want) != have:
            return False
    return True


def as_int(text, default):
    try:
        return int(text)
    except (TypeError, ValueError):
        return default


def answer_generic(op, req, item, company):
    conf = DATA['operations'].get(op)
    if conf is None:
        raise Fault('Operation %s is not available on this server.' % op)
    rows = [r for r in conf['rows'] if matches(r['match'], req, company)]
    if 'each' in conf:
        # one result per requested sub-entry (e.g. each part number asked for)
        name, key = conf['each']['list'], conf['each']['key']
        out = []
        for sub in item:
            if local(sub.tag) != name:
                continue
            want = fields(sub).get(key, '')
            out += [r['data'] for r in rows if str(r['data'].get(key)) == want]
        return {name: out}
    lines = conf.get('lines')
    if lines is None:
        if not rows:
            if 'fault' in conf:
                raise Fault(conf['fault'].format(**req))
            if 'notFound' in conf:
                return None, [{'messageType': 'Error', 'messageText': conf['notFound'].format(**req)}]
            return None
        return rows[0]['data']
    data = dict(rows[0]['data']) if rows else {}
    found = list(data.get(lines, []))
    for reqkey, linekey in conf.get('filters', {}).items():
        if req.get(reqkey):
            found = [l for l in found if str(l.get(linekey, '')) == req[reqkey]]
    total = len(found)
    start = max(as_int(req.get('pageStart'), 1), 1) - 1
    count = as_int(req.get('rowCount'), 0)
    data[lines] = found[start:start + count] if count > 0 else found[start:]
    data['totalRecords'] = total
    return data


def rental_line(company, contract, unit):
    for row in DATA['operations']['FetchRentalContractLines']['rows']:
        m = row['match']
        if m.get('companyNumber') == company and m.get('orderNumber') == contract:
            for line in row['data']['rentalContractLine']:
                if line['rentalUnitNumber'] == unit:
                    return line
    return None


def answer_change_status(req, company):
    out = {'unit': req.get('unit', ''), 'rentContNo': req.get('rentContNo', ''), 'questionCode': req.get('questionCode', ''),
           'question': req.get('question', ''), 'answer': req.get('answer', '')}
    with LOCK:
        line = rental_line(company, req.get('rentContNo', ''), req.get('unit', ''))
        if line is None:
            out.update(oldStatus='', newStatus='', mesg='Unit %s is not on rental contract %s.' % (out['unit'], out['rentContNo']))
            return out
        old = line['rentalStatus']
        new = DATA['rentalStatusFlow'].get(old, old)
        line['rentalStatus'] = new
        COUNTERS['inspection'] += 1
        out.update(oldStatus=old, newStatus=new, mesg='', inspectionDetails=[{'inspectionNo': 'INS%06d' % COUNTERS['inspection']}])
    return out


def answer_create_service_order(req, company):
    unit = req.get('UnitNo', '')
    known = any(matches(r['match'], {'Company': company, 'EquipmentNumber': unit}, company)
                for r in DATA['operations']['getEquipmentTransactionDetails']['rows'])
    if not known:
        msg = 'Unit %s does not exist in company %s.' % (unit, company)
        return {'OrderNumber': '', 'OrderCreationErrors': msg}, [{'messageType': 'Error', 'messageText': msg}]
    with LOCK, pymysql.connect(**DB) as db, db.cursor() as cur:
        cur.execute("SELECT MAX(ServiceOrderNo) FROM eInspection_ErpServiceOrders WHERE ServiceOrderNo REGEXP '^SO[0-9]{7}$'")
        last = cur.fetchone()[0]
        number = 'SO%07d' % (max(int(last[2:]) if last else 0, DATA['nextServiceOrder']) + 1)
        cur.execute("INSERT INTO eInspection_ErpServiceOrders (ServiceOrderNo, CompanyName, UnitNo, ServiceOrderStatus, CreatedOn)"
                    " VALUES (%s, %s, %s, 'Open', UTC_TIMESTAMP())", (number, company, unit))
    return {'OrderNumber': number}, [{'messageType': 'Information', 'messageText': 'Service order %s created at %s.' % (number, req.get('ServiceCenter', ''))}]


def handle(body):
    env = ET.fromstring(body)
    company = ''
    for el in env.iter():
        if local(el.tag) == 'Activation':
            company = (fields(el).get('company') or '')
    call = next(iter(env.find('{%s}Body' % SOAP_NS)))
    op, nsuri = local(call.tag), call.tag[1:].split('}')[0] if call.tag.startswith('{') else ''
    part = next(iter(call))
    items = [i for c in part if local(c.tag) == 'DataArea' for i in c]
    results, info = [], []
    for item in items:
        req = fields(item)
        if op == 'changeStatusOfRentalLines':
            res = answer_change_status(req, company)
        elif op == 'CreateServiceOrder':
            res, msgs = answer_create_service_order(req, company or req.get('Company', ''))
            info += msgs
        else:
            res = answer_generic(op, req, item, company)
            if isinstance(res, tuple):
                res, msgs = res
                info += msgs
        if res is not None:
            results.append(to_xml(local(item.tag), res))
    inner = '<DataArea>%s</DataArea>%s' % (''.join(results), to_xml('InformationArea', info) if info else '')
    return ('<ns:{op}Response xmlns:ns="{ns}"><{op}Response>{inner}</{op}Response></ns:{op}Response>'
            .format(op=op, ns=nsuri, inner=inner))


class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get('Content-Length', 0)))
        status = 200
        try:
            payload = handle(body)
        except Fault as f:
            status, payload = 500, '<soap:Fault><faultcode>soap:Server</faultcode><faultstring>%s</faultstring></soap:Fault>' % escape(str(f))
        except Exception as e:  # malformed request
            status, payload = 500, '<soap:Fault><faultcode>soap:Client</faultcode><faultstring>%s</faultstring></soap:Fault>' % escape(repr(e))
        out = ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="%s"><soap:Body>%s</soap:Body></soap:Envelope>'
               % (SOAP_NS, payload)).encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', 'text/xml; charset=utf-8')
        self.send_header('Content-Length', str(len(out)))
        self.end_headers()
        self.wfile.write(out)

    def log_message(self, fmt, *args):
        sys.stderr.write('erp: ' + (fmt % args) + '\n')


if __name__ == '__main__':
    host, port = sys.argv[1], int(sys.argv[2])
    ThreadingHTTPServer((host, port), Handler).serve_forever()

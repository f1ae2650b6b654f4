# Stand-in for the ERP's REST endpoints that 018 InspectionManager calls ("call CYRANIA API"):
#   POST .../MeterUpdation?Company=<co>        (appSetting MeterUpdation[_<co>], JSON MeterUpdateRequest)
#     -> {submitInspResponse: {inspectionQueue: {...the request's queue..., processResult, error}}};
#        processResult 1 = reading booked, 0 = rejected with the ERP's reason in error; a request it
#        cannot take at all is answered <exception>reason</exception>, as the caller expects.
#   POST .../RentalOfficeUpdation?Company=<co> (appSetting RentalOfficeUpdation[_<co>], XML of
#     ReturnOfficeUpdateRequest as 042 JSONHelper.ToXML writes it: DataContractSerializer)
#     -> the ReturnOfficeUpdateResponse XML JSONHelper.XMLToObject reads, with
#        RentalContractDetails.Status "Success" or "Failed" + ErrorMessage.
# It keeps what it books: each reading in the ERP's meter readings (eInspection_MeterReadings in MariaDB,
# db/21_templates.sql, which the meter lookup reads) and the return office of each (company, rental
# contract, position) in memory and in .run/erprest/ (rentaloffices.json, requests.log).
import json
import os
import sys
import threading
import xml.etree.ElementTree as ET
from datetime import datetime, timezone
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlparse, parse_qs
from xml.sax.saxutils import escape

import pymysql

STORE = os.path.normpath(os.path.join(os.path.dirname(os.path.abspath(__file__)), '..', '..', '.run', 'erprest'))
LOCK = threading.Lock()
# The ERP's database: the MariaDB database of the program's BaanDBConnectionString.
DB = dict(host=os.environ.get('ERP_DB_HOST', '127.0.0.1'), port=int(os.environ.get('ERP_DB_PORT', '3306')),
          user='melnelin', password='melnelin', database='melnelin', autocommit=True)
OFFICES = {}       # "company|contract|position" -> {unit, set, returnOffice, booked}
MAX_READING = 9999999.0
I_NS = 'http://www.w3.org/2001/XMLSchema-instance'
# DataContractSerializer writes (and reads) the members of a contract in alphabetical order.
DETAIL_MEMBERS = ['ErrorMessage', 'Position', 'RentalContract', 'ReturnOffice', 'SeqNo', 'Set', 'Status', 'UnitNo']


def save(name, obj):
    with open(os.path.join(STORE, name), 'w', encoding='utf-8') as f:
        json.dump(obj, f, ensure_ascii=False, indent=1)


def log(kind, company, body, answer):
    with open(os.path.join(STORE, 'requests.log'), 'a', encoding='utf-8') as f:
        f.write(json.dumps({'at': datetime.now(timezone.utc).isoformat(), 'kind': kind, 'company': company,
                            'request': body, 'answer': answer}, ensure_ascii=False) + '\n')


def as_number(value, default=0.0):
    try:
        return float(value)
    except (TypeError, ValueError):
        return default


def book_meter(company, queue):
    """Checks one reading against what the ERP holds and books it; returns (processResult, error)."""
    unit = str(queue.get('unit') or '').strip()
    meter = int(as_number(queue.get('meterNumber')))
    if not unit:
        return 0, 'Unit is required'
    if meter <= 0:
        return 0, 'Meter number %s is not valid for unit %s' % (queue.get('meterNumber'), unit)
    key = (company, unit, meter)
    reading = as_number(queue.get('meterReading'))
    replaced = int(as_number(queue.get('meterReplaced'), 2)) == 1
    with pymysql.connect(**DB) as db, db.cursor() as cur:
        cur.execute('SELECT MeterReading FROM eInspection_MeterReadings WHERE CompanyName = %s AND UnitNo = %s AND MeterNo = %s'
                    ' ORDER BY SequenceNo DESC LIMIT 1', key)
        known = cur.fetchone()
    floor = 0.0 if replaced else (float(known[0]) if known else as_number(queue.get('lastReading')))
    if reading < 0 or reading > MAX_READING:
        return 0, 'Meter reading must be between %s and %s' % (fmt(floor), fmt(MAX_READING))
    if reading < floor:
        return 0, 'Meter reading must be equal to or greater than %s' % fmt(floor)
    with pymysql.connect(**DB) as db, db.cursor() as cur:
        cur.execute('INSERT INTO eInspection_MeterReadings (CompanyName, UnitNo, MeterNo, SequenceNo, MeterReading)'
                    ' SELECT %s, %s, %s, COALESCE(MAX(SequenceNo), 0) + 1, %s FROM eInspection_MeterReadings'
                    ' WHERE CompanyName = %s AND UnitNo = %s AND MeterNo = %s', key + (reading,) + key)
    return 1, ''


def fmt(value):
    return ('%f' % value).rstrip('0').rstrip('.')


def office_response(ns, company, details):
    def element(name, value):
        if value is None:
            return '<%s i:nil="true"/>' % name
        return '<%s>%s</%s>' % (name, escape(value), name)
    inner = ''.join(element(m, details.get(m)) for m in DETAIL_MEMBERS)
    return ('<ReturnOfficeUpdateResponse xmlns:i="%s" xmlns="%s">%s<RentalContractDetails>%s</RentalContractDetails>'
            '</ReturnOfficeUpdateResponse>') % (I_NS, escape(ns), element('CompanyNo', company), inner)


def book_office(company, root):
    ns = root.tag[1:].split('}', 1)[0] if root.tag.startswith('{') else ''
    fields = {}
    company_no = None
    for child in root:
        name = child.tag.rsplit('}', 1)[-1]
        if name == 'CompanyNo':
            company_no = (child.text or '').strip()
        elif name == 'RentalContractDetails':
            for el in child:
                if el.get('{%s}nil' % I_NS) != 'true':
                    fields[el.tag.rsplit('}', 1)[-1]] = (el.text or '').strip()
    details = {m: fields.get(m, '') for m in DETAIL_MEMBERS}
    error = ''
    if company_no and company_no != company:
        error = 'Company %s of the request does not match company %s of the call' % (company_no, company)
    elif not details['RentalContract']:
        error = 'Rental contract is required'
    elif not details['UnitNo']:
        error = 'Unit is required for rental contract %s' % details['RentalContract']
    elif not details['ReturnOffice']:
        error = 'Return office is required for rental contract %s' % details['RentalContract']
    else:
        key = '%s|%s|%s' % (company, details['RentalContract'], details['Position'])
        held = OFFICES.get(key)
        if held and held['unit'] != details['UnitNo']:
            error = 'Unit %s is not on rental contract %s position %s (unit %s is)' % (
                details['UnitNo'], details['RentalContract'], details['Position'], held['unit'])
        else:
            OFFICES[key] = {'unit': details['UnitNo'], 'set': details['Set'], 'returnOffice': details['ReturnOffice'],
                            'booked': datetime.now(timezone.utc).isoformat()}
            save('rentaloffices.json', OFFICES)
    details['Status'] = 'Failed' if error else 'Success'
    details['ErrorMessage'] = error
    return office_response(ns, company_no if company_no is not None else company, details)


class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def send(self, status, text, content_type):
        data = text.encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', content_type)
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get('Content-Length') or 0)).decode('utf-8-sig')
        url = urlparse(self.path)
        query = {k.lower(): v[0] for k, v in parse_qs(url.query).items()}
        company = (query.get('company') or '').strip()
        endpoint = url.path.rstrip('/').rsplit('/', 1)[-1].lower()
        with LOCK:
            if endpoint == 'meterupdation':
                answer, ctype = self.meter(company, body), 'application/json; charset=utf-8'
            elif endpoint == 'rentalofficeupdation':
                answer, ctype = self.office(company, body), 'application/xml; charset=utf-8'
            else:
                return self.send(404, '<exception>No endpoint %s</exception>' % escape(url.path), 'application/xml')
            log(endpoint, company, body, answer)
        self.send(200, answer, ctype)

    def meter(self, company, body):
        if not company:
            return '<exception>The Company query parameter is required</exception>'
        try:
            queue = json.loads(body)['submitInspRequest']['inspectionQueue']
            if not isinstance(queue, dict):
                raise TypeError('inspectionQueue is not an object')
        except (ValueError, KeyError, TypeError) as e:
            return '<exception>Unreadable meter request: %s</exception>' % escape(str(e))
        result, error = book_meter(company, queue)
        answer = dict(queue)
        answer['processResult'] = result
        answer['error'] = error
        return json.dumps({'submitInspResponse': {'inspectionQueue': answer}})

    def office(self, company, body):
        try:
            root = ET.fromstring(body)
        except ET.ParseError as e:
            return '<exception>Unreadable rental office request: %s</exception>' % escape(str(e))
        if not company:
            return '<exception>The Company query parameter is required</exception>'
        return book_office(company, root)


def main():
    host, port = sys.argv[1], int(sys.argv[2])
    server = ThreadingHTTPServer((host, port), Handler)  # bind first: a second copy fails here and leaves the store alone
    os.makedirs(STORE, exist_ok=True)
    for old in os.listdir(STORE):
        os.remove(os.path.join(STORE, old))
    print('ERP REST stand-in (MeterUpdation, RentalOfficeUpdation) on %s:%d' % (host, port), flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()

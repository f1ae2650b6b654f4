# Stand-in for the mail server the business layers send through (010 EmailManager.SendEmail,
# 021 MailSender.SendMail over System.Net.Mail): an SMTP server on Debian's aiosmtpd that keeps
# every message it receives as files under the repository's .run/mail/ folder:
#   <n>.eml   the message as received (envelope sender and recipients in X-Envelope-* headers)
#   <n>.json  {from, to[], subject, body, html, attachments[{filename, contentType, size}], received}
# so tests can read who was sent what.
import asyncio
import email
import email.policy
import json
import os
import sys
import threading
from datetime import datetime, timezone

from aiosmtpd.smtp import SMTP

STORE = os.path.normpath(os.path.join(os.path.dirname(os.path.abspath(__file__)), '..', '..', '.run', 'mail'))


class MailStore:
    """aiosmtpd handler: accepts every recipient and writes each message to STORE."""

    def __init__(self):
        self.lock = threading.Lock()
        self.count = 0

    async def handle_DATA(self, server, session, envelope):
        raw = envelope.original_content or envelope.content
        message = email.message_from_bytes(raw, policy=email.policy.default)
        body, html, attachments = '', '', []
        for part in message.walk():
            if part.is_multipart():
                continue
            filename = part.get_filename()
            if filename or part.get_content_disposition() == 'attachment':
                payload = part.get_payload(decode=True) or b''
                attachments.append({'filename': filename or '', 'contentType': part.get_content_type(), 'size': len(payload)})
            elif part.get_content_type() == 'text/html' and not html:
                html = part.get_content()
            elif part.get_content_type() == 'text/plain' and not body:
                body = part.get_content()
        record = {
            'from': envelope.mail_from,
            'to': list(envelope.rcpt_tos),
            'subject': str(message.get('Subject', '')),
            'headerFrom': str(message.get('From', '')),
            'headerTo': str(message.get('To', '')),
            'headerCc': str(message.get('Cc', '')),
            'body': body or html,
            'html': html,
            'attachments': attachments,
            'received': datetime.now(timezone.utc).isoformat(),
        }
        with self.lock:
            self.count += 1
            name = '%06d' % self.count
        head = 'X-Envelope-From: %s\r\nX-Envelope-To: %s\r\n' % (envelope.mail_from, ', '.join(envelope.rcpt_tos))
        with open(os.path.join(STORE, name + '.eml'), 'wb') as f:
            f.write(head.encode('ascii', 'replace') + raw)
        with open(os.path.join(STORE, name + '.json'), 'w', encoding='utf-8') as f:
            json.dump(record, f, ensure_ascii=False, indent=1)
        print('mail %s from %s to %s: %s' % (name, envelope.mail_from, ','.join(envelope.rcpt_tos), record['subject']), flush=True)
        return '250 Message accepted for delivery'


def main():
    host, port = sys.argv[1], int(sys.argv[2])
    handler = MailStore()
    loop = asyncio.new_event_loop()
    asyncio.set_event_loop(loop)
    server = loop.run_until_complete(loop.create_server(
        lambda: SMTP(handler, hostname='localhost', data_size_limit=100 * 1024 * 1024, loop=loop), host, port))
    # bound: a second copy fails above and leaves the kept mail alone
    os.makedirs(STORE, exist_ok=True)
    for old in os.listdir(STORE):
        os.remove(os.path.join(STORE, old))
    print('SMTP stand-in on %s:%d, mail kept in %s' % (host, port, STORE), flush=True)
    try:
        loop.run_forever()
    finally:
        server.close()


if __name__ == '__main__':
    main()

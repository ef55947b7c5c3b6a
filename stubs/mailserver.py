# Stand-in for the mail server the site sends through, not a real one: SMTP on localhost:2525 on Debian's
# aiosmtpd, with STARTTLS (TLS 1.0 allowed, as Mono's client needs) and AUTH that accepts the login.
# Usage: mailserver.py CERT KEY FOLDER; each mail received is saved in FOLDER as a .eml file.
import os, signal, ssl, sys, time
from aiosmtpd.controller import Controller
from aiosmtpd.smtp import AuthResult

cert, key, folder = sys.argv[1:4]


class Handler:
    async def handle_DATA(self, server, session, envelope):
        with open(os.path.join(folder, '%d.eml' % time.time_ns()), 'wb') as mail:
            mail.write(envelope.content)
        return '250 OK'


context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.minimum_version = ssl.TLSVersion.TLSv1
context.set_ciphers('DEFAULT:@SECLEVEL=0')
context.load_cert_chain(cert, key)
os.makedirs(folder, exist_ok=True)
Controller(Handler(), hostname='127.0.0.1', port=2525, tls_context=context, require_starttls=True,
           authenticator=lambda *args: AuthResult(success=True)).start()
signal.pause()

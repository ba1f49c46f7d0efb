#!/usr/bin/python3
# Stands in for the maker's update servers on this machine: the web service the program asks for
# updates (UASUpdate/UASWebConnection.cs: UASUpdateRequest.php over https; Device/Update/
# WebConnection.cs: DeviceUpdateRequest.php over http) and the FTP server the updates are fetched
# from (UASUpdate/FtpConnection.cs, Device/Update/FTPConnection.cs).
# The program names the web service by a fixed outside address, so it reaches this stand-in only
# through its own proxy setting (Options: proxy enabled, address 127.0.0.1, port --port): the
# proxied POSTs are answered here, a CONNECT to port 443 is answered here behind a certificate of
# its own (DIR/cert.pem; the program's TLS must trust it), and a CONNECT to a loopback address
# (the FTP server below, reached through the proxy by the program update) is passed on; nothing
# outside this machine is ever contacted.
# Offers (an update exists only when an offered version is newer than the one the program sends):
#   DIR/offers/uas/<version>/<file>            program setup, version dotted (1.0.0.1); compared with the
#                                       program's version as the program sends it (dots removed)
#   DIR/offers/device/<kind>/<version>/<file>  kind: firmware, kernel, fpga, uboot; version compared with
#                                       the device's FirmwareVersion, KernelVersion, FpgaVersion,
#                                       UBootVersion
# FTP: Debian's python3-pyftpdlib on --ftp-address:21 (the port the program always uses), read-only,
# home DIR/offers, login --ftp-user/--ftp-password (handed to the program in the reply).
# Start: /usr/bin/python3 update_server.py --dir DIR [--port 8081]
import argparse
import http.server
import ipaddress
import os
import select
import socket
import ssl
import subprocess
import threading
import urllib.parse
from xml.sax.saxutils import escape

from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import ThreadedFTPServer

OPTIONS = None


def number(version):
    digits = ''.join(c for c in (version or '') if c.isdigit())
    return int(digits) if digits else 0


def newest_offer(folder, current):
    """(version folder, file name) of the newest offer newer than current, or None."""
    best = None
    if os.path.isdir(folder):
        for version in os.listdir(folder):
            files = sorted(os.listdir(os.path.join(folder, version)))
            if files and number(version) > current and (best is None or number(version) > number(best[0])):
                best = (version, files[0])
    return best


def ftp_login():
    return ('<server>%s</server><username>%s</username><passwd>%s</passwd>'
            % (escape(OPTIONS.ftp_address), escape(OPTIONS.ftp_user), escape(OPTIONS.ftp_password)))


def uas_reply(form):
    offer = newest_offer(os.path.join(OPTIONS.dir, 'offers', 'uas'), number(form.get('softwareVersion')))
    if offer is None:
        return '<UASUpdateInfo></UASUpdateInfo>'
    return ('<UASUpdateInfo>%s<uasPath>uas/%s</uasPath><uasFileName>%s</uasFileName></UASUpdateInfo>'
            % (ftp_login(), escape(offer[0]), escape(offer[1])))


def device_reply(form):
    parts = []
    for kind, field in (('firmware', 'firmwareVersion'), ('kernel', 'kernelVersion'), ('fpga', 'fpgaVersion'), ('uboot', 'ubootVersion')):
        offer = newest_offer(os.path.join(OPTIONS.dir, 'offers', 'device', kind), number(form.get(field)))
        if offer is not None:
            parts.append('<%sPath>device/%s/%s</%sPath><%sFileName>%s</%sFileName>'
                         % (kind, kind, escape(offer[0]), kind, kind, escape(offer[1]), kind))
    if not parts:
        return '<FTPInfo></FTPInfo>'
    return '<FTPInfo>%s%s</FTPInfo>' % (ftp_login(), ''.join(parts))


def is_loopback(host):
    try:
        return ipaddress.ip_address(host).is_loopback
    except ValueError:
        return host == 'localhost'


class Handler(http.server.BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get('Content-Length', 0))).decode('ascii', 'replace')
        form = {k: v[-1] for k, v in urllib.parse.parse_qs(body).items()}
        path = urllib.parse.urlparse(self.path).path
        self.log_message('update request %s %s', path, body)
        if path.endswith('/UASUpdateRequest.php'):
            self.answer(200, uas_reply(form))
        elif path.endswith('/DeviceUpdateRequest.php'):
            self.answer(200, device_reply(form))
        else:
            self.answer(404, '')

    def do_CONNECT(self):
        host, _, port = self.path.rpartition(':')
        port = int(port)
        if is_loopback(host) and port != OPTIONS.port:
            self.tunnel(host, port)
        elif port == 443:
            self.send_response(200, 'Connection established')
            self.end_headers()
            context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
            context.load_cert_chain(os.path.join(OPTIONS.dir, 'cert.pem'), os.path.join(OPTIONS.dir, 'key.pem'))
            try:
                inner = context.wrap_socket(self.connection, server_side=True)
                Handler(inner, self.client_address, self.server)
            except (ssl.SSLError, OSError) as e:
                self.log_message('TLS: %s', e)
            self.close_connection = True
        else:
            self.answer(403, '')

    def tunnel(self, host, port):
        try:
            target = socket.create_connection((host, port), timeout=10)
        except OSError:
            self.answer(502, '')
            return
        self.send_response(200, 'Connection established')
        self.end_headers()
        sockets = [self.connection, target]
        try:
            while True:
                readable, _, _ = select.select(sockets, [], [], 60)
                if not readable:
                    break
                for s in readable:
                    data = s.recv(65536)
                    if not data:
                        return
                    (target if s is self.connection else self.connection).sendall(data)
        except OSError:
            pass
        finally:
            target.close()
            self.close_connection = True

    def answer(self, status, text):
        data = text.encode('utf-8')
        self.send_response(status)
        self.send_header('Content-Type', 'text/xml')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)


def main():
    global OPTIONS
    parser = argparse.ArgumentParser(description='Update web service (as a proxy) and FTP server stand-in on loopback addresses')
    parser.add_argument('--dir', required=True, help='offers/ (uas/, device/; the FTP home) and the certificate')
    parser.add_argument('--address', default='127.0.0.1')
    parser.add_argument('--port', type=int, default=8081)
    parser.add_argument('--ftp-address', default='127.0.0.1')
    parser.add_argument('--ftp-user', default='update')
    parser.add_argument('--ftp-password', default='update')
    OPTIONS = parser.parse_args()
    if not (is_loopback(OPTIONS.address) and is_loopback(OPTIONS.ftp_address)):
        raise SystemExit('only loopback addresses')
    os.makedirs(os.path.join(OPTIONS.dir, 'offers'), exist_ok=True)

    if not os.path.exists(os.path.join(OPTIONS.dir, 'cert.pem')):
        subprocess.run(['openssl', 'req', '-x509', '-newkey', 'rsa:2048', '-nodes', '-days', '3650', '-subj', '/CN=update server stand-in',
                        '-keyout', os.path.join(OPTIONS.dir, 'key.pem'), '-out', os.path.join(OPTIONS.dir, 'cert.pem')],
                       check=True, capture_output=True)

    authorizer = DummyAuthorizer()
    authorizer.add_user(OPTIONS.ftp_user, OPTIONS.ftp_password, os.path.join(OPTIONS.dir, 'offers'), perm='elr')
    FTPHandler.authorizer = authorizer
    ftp = ThreadedFTPServer((OPTIONS.ftp_address, 21), FTPHandler)
    threading.Thread(target=ftp.serve_forever, daemon=True).start()

    web = http.server.ThreadingHTTPServer((OPTIONS.address, OPTIONS.port), Handler)
    print('update server stand-in: proxy %s:%d, ftp %s:21, offers in %s' % (OPTIONS.address, OPTIONS.port, OPTIONS.ftp_address, OPTIONS.dir), flush=True)
    web.serve_forever()


if __name__ == '__main__':
    main()

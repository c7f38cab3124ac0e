# Stand-in for the POS registration (licence) service that FormSysReg posts to: it always refuses.
"""
Stand-in for the POS registration service of SOLRANIX ZM POS (not the real licence server).

FormSysReg posts pos_id / posReg / posReg_New / address_server to ParameterInfo.Address_POSService
(pos.ini [SERVER] POSService, default http://127.0.0.1:18091/posreg). This stand-in answers every
request with HTTP 403 and a refusal text, so no registration ever succeeds and no key is made.

Usage: python3 posreg.py [--port 18091]
"""
import argparse
from http.server import BaseHTTPRequestHandler, HTTPServer


class RefuseHandler(BaseHTTPRequestHandler):
    def _refuse(self):
        length = int(self.headers.get('Content-Length') or 0)
        if length:
            self.rfile.read(length)
        body = '注册被拒绝：本机的注册服务替身不发放注册码'.encode('utf-8')
        self.send_response(403, 'Forbidden')
        self.send_header('Content-Type', 'text/plain; charset=utf-8')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    do_GET = _refuse
    do_POST = _refuse


def main():
    parser = argparse.ArgumentParser()
    parser.add_argument('--port', type=int, default=18091)
    args = parser.parse_args()
    HTTPServer(('127.0.0.1', args.port), RefuseHandler).serve_forever()


if __name__ == '__main__':
    main()

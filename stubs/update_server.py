#!/usr/bin/env python3
"""Stand-in for the vendor's update server, which can't be had here: answers any GET with a version
document (stubs/version.xml unless another file is given), on 127.0.0.1 at the port given.

usage: update_server.py PORT [FILE]
CupNotes reaches it as its proxy: start CupNotes with http_proxy=http://127.0.0.1:PORT (Mono takes it for
HTTPS too). The check asks the proxy for a tunnel to the server; the tunnel ends here, and this stand-in
answers as the server over TLS with stubs/update_server.crt, a self-signed certificate for the server's
name that CupNotes trusts only once it is imported (see the README)."""
import http.server
import os
import ssl
import sys

HERE = os.path.dirname(os.path.abspath(__file__))
PORT = int(sys.argv[1])
FILE = sys.argv[2] if len(sys.argv) > 2 else os.path.join(HERE, "version.xml")


class Handler(http.server.BaseHTTPRequestHandler):
    def do_CONNECT(self):
        self.send_response(200, "Connection established")
        self.end_headers()
        context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
        context.load_cert_chain(os.path.join(HERE, "update_server.crt"), os.path.join(HERE, "update_server.key"))
        self.connection = context.wrap_socket(self.connection, server_side=True)
        self.rfile = self.connection.makefile("rb")
        self.wfile = self.connection.makefile("wb")
        self.handle_one_request()

    def do_GET(self):
        with open(FILE, "rb") as f:
            data = f.read()
        self.send_response(200)
        self.send_header("Content-Type", "text/xml")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)
        self.wfile.flush()


http.server.HTTPServer(("127.0.0.1", PORT), Handler).serve_forever()

#!/usr/bin/env python3
"""Stand-in for the vendor's update server, which can't be had here: answers any GET with a version
document (stubs/version.xml unless another file is given), on 127.0.0.1 at the port given.

usage: update_server.py PORT [FILE]
CupNotes reaches it as its HTTP proxy: start CupNotes with http_proxy=http://127.0.0.1:PORT"""
import http.server
import os
import sys

PORT = int(sys.argv[1])
FILE = sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(os.path.abspath(__file__)), "version.xml")


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        with open(FILE, "rb") as f:
            data = f.read()
        self.send_response(200)
        self.send_header("Content-Type", "text/xml")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


http.server.HTTPServer(("127.0.0.1", PORT), Handler).serve_forever()

#!/usr/bin/env python3
"""Stand-in for the update server: answers every request, as an HTTP proxy on 127.0.0.1, with the
newest version (first line) and where to download it (second line).

    python3 stubs/update-server.py PORT VERSION
The program reaches it with http_proxy=http://127.0.0.1:PORT."""
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer

port, version = int(sys.argv[1]), sys.argv[2]


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        body = ("%s\nhttp://www.welvarel.com/download/iPhoneToolKits.exe\n" % version).encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)
        print(self.requestline, flush=True)


HTTPServer(("127.0.0.1", port), Handler).serve_forever()

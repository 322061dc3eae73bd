#!/usr/bin/env python3
# A stand-in for the program's update site (ClassUpdate.cs), which can't be had: a small HTTP
# proxy-style server that answers every request for a ".../version.txt" file (both the en and ru
# URLs) with the version number it is given (any other text tries an answer that is not a version),
# and 404 for anything else. The program reaches it through http_proxy, which Mono's WebClient honours:
#   python3 stubs/update-server.py 9.9.9 [port]        (port 8088 by default)
#   http_proxy=http://127.0.0.1:8088 MONO_IOMAP=all mono src/bin/Debug/net48/Comp.exe
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlsplit

VERSION = sys.argv[1].encode()
PORT = int(sys.argv[2]) if len(sys.argv) > 2 else 8088


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        found = urlsplit(self.path).path.endswith("version.txt")
        body = VERSION if found else b"not found"
        self.send_response(200 if found else 404)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


server = HTTPServer(("127.0.0.1", PORT), Handler)
print("serving version", VERSION.decode(), "on port", PORT, flush=True)
server.serve_forever()

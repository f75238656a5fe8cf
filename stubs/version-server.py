#!/usr/bin/env python3
# Stand-in for the game's version server (AdRequest.RequestAd in src/Shared/Activity1.cs asks it for
# "<version>#<ad priority>"). A small HTTP server on 127.0.0.1 that answers every GET with the text given on
# its command line and prints each request it gets. It serves as an HTTP proxy: the game reaches it with
# http_proxy=http://127.0.0.1:<port> in its environment, and the URL in the code stays as it is.
# Usage: python3 stubs/version-server.py 8765 6#0
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        print("GET " + self.path, flush=True)
        body = sys.argv[2].encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, format, *args):
        pass


ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()

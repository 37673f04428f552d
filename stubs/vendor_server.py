#!/usr/bin/env python3
"""Stand-in for the vendor's version server, which can't be had here.

Listens on 127.0.0.1 only; run.sh starts it and points the scheduler at it through http_proxy,
so a request for http://vendor.example/VersionRequest/... arrives with the whole URL as its path.
  .../check/<version>/<user>   answers the newer version given at start when it is above
                               <version>, else 0
  .../update/<version>/<user>  answers the bytes of the file given at start
Usage: vendor_server.py PORT NEWER_VERSION UPDATE_FILE
"""
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        parts = self.path.split('/')
        if '/VersionRequest/check/' in self.path:
            newer = sys.argv[2]
            body = (newer if float(newer) > float(parts[-2]) else '0').encode()
        elif '/VersionRequest/update/' in self.path:
            with open(sys.argv[3], 'rb') as update:
                body = update.read()
        else:
            self.send_error(404)
            return
        self.send_response(200)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)


HTTPServer(('127.0.0.1', int(sys.argv[1])), Handler).serve_forever()

#!/usr/bin/env python3
"""Stand-in for the report server of 002's Log.cs (http://reports.example/bugs/send.php).

Start: python3 stubs/report_server.py PORT FILE. The tray reaches it through a setting, not a changed address:
http_proxy=http://127.0.0.1:PORT with no_proxy=127.0.0.1,localhost. Each report's Info field is appended to FILE,
followed by a line "----".
"""
import sys
import urllib.parse
from http.server import BaseHTTPRequestHandler, HTTPServer


class Reports(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8", "replace")
        info = urllib.parse.parse_qs(body).get("Info", [""])[0]
        with open(sys.argv[2], "a", encoding="utf-8") as reports:
            reports.write(info + "\n----\n")
        self.send_response(200)
        self.send_header("Content-Length", "2")
        self.end_headers()
        self.wfile.write(b"OK")


HTTPServer(("127.0.0.1", int(sys.argv[1])), Reports).serve_forever()

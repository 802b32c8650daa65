#!/usr/bin/env python3
"""Stand-in for the web site that receives the reports WebSite.Send posts.

Run: python3 stubs/report-receiver.py PORT [LOG]
It listens on 127.0.0.1:PORT and takes every POST, whatever its path. For each report it appends
one JSON line to LOG (default reports.log): the ItemID from the query, the cookies, and the body
decoded from code page 1256. It answers with a short plain-text acknowledgement of the ItemID.
"""
import json
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlparse

PORT = int(sys.argv[1])
LOG = sys.argv[2] if len(sys.argv) > 2 else "reports.log"


class ReportHandler(BaseHTTPRequestHandler):
    def do_POST(self):
        length = int(self.headers.get("Content-Length", 0))
        body = self.rfile.read(length).decode("cp1256")
        item_id = parse_qs(urlparse(self.path).query).get("ItemID", [""])[0]
        cookies = {}
        for part in self.headers.get("Cookie", "").split(";"):
            name, _, value = part.strip().partition("=")
            if name and not name.startswith("$"):
                cookies[name] = value
        with open(LOG, "a", encoding="utf-8") as log:
            log.write(json.dumps({"ItemID": item_id, "cookies": cookies, "body": body}, ensure_ascii=False) + "\n")
        answer = ("received " + item_id).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(answer)))
        self.end_headers()
        self.wfile.write(answer)

    def log_message(self, format, *args):
        pass


HTTPServer(("127.0.0.1", PORT), ReportHandler).serve_forever()

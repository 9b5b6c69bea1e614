#!/usr/bin/env python3
"""Stand-in for the two servers that ZALRERIA calls and that can't be had here: the download
server of the SLDV.xlsx template and the licence (sign-in) server.

It listens on 127.0.0.1 at the port given on the command line and is reached as a proxy: the
program runs with http_proxy and https_proxy pointing at it.
- GET http://soil-tools.example/SLDV.xlsx answers with the file SLDV.xlsx beside this script;
  any other GET answers 404.
- Every CONNECT (the licence server, over https) is refused: 403 with a JSON body in the shape
  of the program's AppResponseResult. It never answers 200.

Usage: python3 stubs/server.py PORT
"""
import json
import os
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

TEMPLATE_URL = "http://soil-tools.example/SLDV.xlsx"
TEMPLATE = os.path.join(os.path.dirname(os.path.abspath(__file__)), "SLDV.xlsx")
REFUSAL = {"StatusCode": 403, "Message": "Tài khoản chưa được cấp bản quyền sử dụng phần mềm."}


class Handler(BaseHTTPRequestHandler):
    def reply(self, status, body, content_type):
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(body)))
        self.send_header("Connection", "close")
        self.end_headers()
        self.wfile.write(body)
        self.close_connection = True

    def do_GET(self):
        if self.path == TEMPLATE_URL:
            with open(TEMPLATE, "rb") as f:
                self.reply(200, f.read(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet")
        else:
            self.reply(404, b"Not found", "text/plain")

    def do_CONNECT(self):
        self.reply(403, json.dumps(REFUSAL).encode("utf-8"), "application/json; charset=utf-8")


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()

#!/usr/bin/env python3
"""Local stand-in for the registration (licence) server that FormReg posts to.
It issues no licence: every registration is refused, in the reply format FormReg reads
("Result=0;Message=<reason>"; a licence would come as "Result=1;License=<line>").

Usage: python3 regserver.py [port=8712]
Point config.ini [Server] Reg at http://127.0.0.1:<port>.
"""
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 8712


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def do_POST(self):
        if self.path.split("?")[0] != "/regapp/register.php":
            self.send_error(404)
            return
        length = int(self.headers.get("Content-Length", 0))
        form = parse_qs(self.rfile.read(length).decode("utf-8"))
        missing = [k for k in ("name", "email", "isdn", "code", "cpuid") if not form.get(k, [""])[0].strip()]
        if missing:
            reason = "Missing: " + ", ".join(missing)
        else:
            reason = "Code %s is not valid for machine %s (local stand-in: no licence is issued)" % (
                form["code"][0].strip(), form["cpuid"][0].strip())
        data = ("Result=0;Message=" + reason.replace(";", ",")).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", PORT), Handler).serve_forever()

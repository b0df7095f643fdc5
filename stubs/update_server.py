#!/usr/bin/env python3
# Stand-in for the update service: answers a POST of form fields value/version
# with the releases newer than that version, as a JSON list (newest first).
# Usage: python3 update_server.py PORT RELEASES.json
import decimal
import json
import sys
import urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer


def load_releases(path):
    with open(path, encoding="utf-8") as f:
        releases = json.load(f)
    # compare as Decimal; the JSON number (or string) is kept for the answer
    return [(decimal.Decimal(str(r["version"])), r) for r in releases]


class Handler(BaseHTTPRequestHandler):
    releases = []

    def do_POST(self):
        length = int(self.headers.get("Content-Length") or 0)
        body = self.rfile.read(length).decode("utf-8", "replace")
        fields = urllib.parse.parse_qs(body)
        try:
            current = decimal.Decimal(fields["version"][0].strip())
            if not current.is_finite():
                raise ValueError
        except (KeyError, ValueError, decimal.InvalidOperation):
            self.reply(400, {"error": "missing or bad version"})
            return
        newer = sorted((r for r in self.releases if r[0] > current),
                       key=lambda r: r[0], reverse=True)
        self.reply(200, [r[1] for r in newer])

    def reply(self, code, obj):
        data = json.dumps(obj).encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, fmt, *args):
        pass  # quiet


def main():
    if len(sys.argv) != 3:
        sys.exit("usage: update_server.py PORT RELEASES.json")
    Handler.releases = load_releases(sys.argv[2])
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()

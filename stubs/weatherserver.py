#!/usr/bin/env python3
# Stand-in for the live-weather web service that weatherbug asks (the real service can't be had here).
# Usage: weatherserver.py PORT [name=value ...]
# Listens on 127.0.0.1:PORT (0 = any free port) and prints the bound port as its first output line.
# Every GET with lat, lon and unit query parameters is answered with text lines name=value:
# the defaults below, replaced by the name=value arguments it was started with.
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlparse, parse_qs

values = {
    "stationid": "TEST1",
    "stationname": "Test station",
    "stationlat": "0",
    "stationlon": "0",
    "temperature": "20",
    "humidity": "50",
    "windspeed": "10",
    "winddirection": "0",
    "gustspeed": "15",
    "gustdirection": "0",
    "gusttime": "2024-01-01T12:00:00",
    "updated": "2024-01-01T12:00:00",
}


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        query = parse_qs(urlparse(self.path).query)
        if not all(k in query for k in ("lat", "lon", "unit")):
            self.send_error(400, "lat, lon and unit are required")
            return
        body = "".join("%s=%s\n" % kv for kv in values.items()).encode("ascii")
        self.send_response(200)
        self.send_header("Content-Type", "text/plain; charset=us-ascii")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, format, *args):
        pass


def main():
    port = int(sys.argv[1])
    for arg in sys.argv[2:]:
        name, _, value = arg.partition("=")
        values[name] = value
    server = HTTPServer(("127.0.0.1", port), Handler)
    print(server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()

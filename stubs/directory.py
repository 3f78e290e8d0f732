#!/usr/bin/env python3
"""Stand-in for the online station directory, which can't be reached here.

An HTTP proxy on 127.0.0.1 (port from the first argument): the program's requests reach it
through http_proxy. It answers from stations.tsv beside it:
  newxml.phtml            the genre list
  newxml.phtml?search=&genre=
                          the stations whose name or current title holds the keyword (any case)
                          and whose genre matches; a blank keyword and genre finds nothing
  tunein-station.pls?id=N a PLS of the station's stream URL, 404 for an unknown id
  a station's stream URL  200 with icy-name and icy-genre headers and some bytes
"""
import os
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit
from xml.sax.saxutils import quoteattr

STATIONS = os.path.join(os.path.dirname(os.path.abspath(__file__)), "stations.tsv")


def load_stations():
    """Rows of id, name, genre, current title, stream URL."""
    with open(STATIONS, encoding="utf-8") as f:
        return [line.rstrip("\n").split("\t") for line in f if line.strip() and not line.startswith("#")]


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        query = parse_qs(url.query)
        stations = load_stations()
        if url.path.endswith("/newxml.phtml"):
            if "?" not in self.path:
                genres = sorted({s[2] for s in stations})
                body = "<genrelist>%s</genrelist>" % "".join("<genre name=%s/>" % quoteattr(g) for g in genres)
            else:
                keyword = query.get("search", [""])[0].lower()
                genre = query.get("genre", [""])[0].lower()
                found = [s for s in stations if (keyword or genre)
                         and (keyword in s[1].lower() or keyword in s[3].lower())
                         and genre in ("", s[2].lower())]
                body = "<stationlist>%s</stationlist>" % "".join(
                    "<station id=\"%s\" name=%s genre=%s ct=%s/>" % (s[0], quoteattr(s[1]), quoteattr(s[2]), quoteattr(s[3]))
                    for s in found)
            return self.answer(200, "text/xml", body.encode("utf-8"))
        if url.path.endswith("/tunein-station.pls"):
            for s in stations:
                if [s[0]] == query.get("id"):
                    pls = "[playlist]\nnumberofentries=1\nFile1=%s\nTitle1=%s\nLength1=-1\nVersion=2\n" % (s[4], s[1])
                    return self.answer(200, "audio/x-scpls", pls.encode("utf-8"))
        for s in stations:
            if self.path == s[4]:
                return self.answer(200, "audio/mpeg", bytes(8192), {"icy-name": s[1], "icy-genre": s[2]})
        self.answer(404, "text/plain", b"not found")

    def answer(self, status, content_type, body, headers=None):
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(body)))
        for name, value in (headers or {}).items():
            self.send_header(name, value)
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, format, *args):
        pass


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()

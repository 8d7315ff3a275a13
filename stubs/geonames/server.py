# Stand-in for the GeoNames web service: answers search and get from places.tsv, reached as
# the HTTP proxy http://127.0.0.1:8099 (http_proxy), so the gadget's own URLs stay as they are.
import os
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlsplit, parse_qs
from xml.sax.saxutils import escape, quoteattr

FIELDS = 'geonameId name lat lng countryName fcode timezone gmtOffset'.split()
with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), 'places.tsv')) as f:
    PLACES = [dict(zip(FIELDS, line.rstrip('\n').split('\t'))) for line in f]


def geoname(place, fields, extra=''):
    return '<geoname>%s%s</geoname>' % (''.join('<%s>%s</%s>' % (n, escape(place[n]), n) for n in fields), extra)


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        q = {k: v[0] for k, v in parse_qs(url.query).items()}
        if url.path == '/search':
            hits = [p for p in PLACES if p['name'].lower() == q.get('q', '').lower()]
            body = ''.join(geoname(p, FIELDS[:6]) for p in hits[:int(q.get('maxRows', 100))])
        else:
            found = [p for p in PLACES if url.path == '/get' and p['geonameId'] == q.get('geonameId')]
            body = ''.join(geoname(p, FIELDS[:2], '<timezone gmtOffset=%s>%s</timezone>' % (
                quoteattr(p['gmtOffset']), escape(p['timezone']))) for p in found)
            body = body or '<status message="the geoname feature does not exist." value="11"/>'
        data = ('<?xml version="1.0" encoding="UTF-8"?><geonames>%s</geonames>' % body).encode()
        self.send_response(200)
        self.send_header('Content-Type', 'text/xml; charset=UTF-8')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)


HTTPServer(('127.0.0.1', 8099), Handler).serve_forever()

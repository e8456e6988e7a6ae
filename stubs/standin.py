# What the stand-in servers in brokerhost/, dataserver/, analytics/ and feed/ share: their data folder,
# file look-up, the 'Xc' packing, a day's trades, a master's spread rows, the indices' master tokens,
# the feature master's values, and HTTPS serving on this machine only.
import os
import ssl
import zlib
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

DATA = os.path.join(os.path.dirname(os.path.abspath(__file__)), "data")


def find(root, rel):
    """The data file at rel under root, matched without regard to case as IIS does, or None."""
    path = root
    for part in [p for p in rel.replace("\\", "/").split("/") if p]:
        if part in (".", "..") or not os.path.isdir(path):
            return None
        names = {n.lower(): n for n in os.listdir(path)}
        if part.lower() not in names:
            return None
        path = os.path.join(path, names[part.lower()])
    return path if os.path.isfile(path) else None


def text(path):
    """A plain data file as the Windows servers send it: CRLF line ends."""
    with open(path, encoding="utf-8") as f:
        return f.read().replace("\r\n", "\n").replace("\n", "\r\n")


def rows(root, rel, sep="\t"):
    """A plain data file's lines split on sep, comment lines ('#') left out; none when it is missing."""
    path = find(root, rel)
    return [l.split(sep) for l in text(path).split("\r\n") if l and l[0] != "#"] if path else []


def spread(row):
    """True for a calendar spread's row of a symbol master: its token lies in the derivatives' spread
    band (27xxxxx), which Symbols.Segment reads as segment 2."""
    return 2700000 < int(row[1]) < 2800000


def index_tokens():
    """The index each master token of the index token lists (<market>/<market>.IDXTKNLST.txt:
    exchange token, index name) stands for, moved by the market's offset as IndexTokenList moves it."""
    return {str(int(r[0]) + offset): r[1] for mid, offset in (("1", 1000000), ("2", 4000000), ("3", 5000000))
            for r in rows(DATA, "dataserver/%s/%s.IDXTKNLST.txt" % (mid, mid)) if len(r) > 1 and r[0].isdigit()}


def ticks(rel):
    """The trades of a session file under feed/ (ticks.csv, days/<yyyymmdd>.csv): [(seconds from
    midnight, token or index name, paise, qty, oi)]."""
    out = []
    for tm, key, price, qty, oi in [(f + [""] * 5)[:5] for f in rows(os.path.join(DATA, "feed"), rel, ",")]:
        h, m, s = map(int, tm.split(":"))
        out.append((h * 3600 + m * 60 + s, key, int(round(float(price) * 100)), int(qty or 0), int(oi or 0)))
    return out


def deflate(data):
    """Raw deflate: the 'Xc' files, read by X.Pack.Compression."""
    c = zlib.compressobj(9, zlib.DEFLATED, -15)
    return c.compress(data) + c.flush()


def day_ticks(date, key):
    """A trading day's trades of a token or index [(seconds from midnight, paise, qty, oi)]: the
    last day's are the session the feed replays (feed/ticks.csv), an earlier day's are in
    feed/days/<yyyymmdd>.csv."""
    rel = "days/%s.csv" % date
    if find(os.path.join(DATA, "feed"), rel) is None:
        history = os.path.join(DATA, "dataserver", "history")
        last = max(l[:8] for n in os.listdir(history) for l in text(os.path.join(history, n)).split("\r\n")
                   if l[:1].isdigit())
        rel = "ticks.csv" if date == last else None
    return [(sec, paise, qty, oi) for sec, k, paise, qty, oi in (ticks(rel) if rel else []) if k == key]


def fm_value(section, key=None):
    """A value of the broker's feature master (the row named key, or the section's first row), read
    as FeatureMaster.Populate reads it."""
    for block in text(os.path.join(DATA, "broker", "IM", "NFM.txt")).split("||"):
        rows = [r for r in block.split("\r\n") if r.strip()]
        if rows and rows[0].strip() == section:
            for r in rows[1:]:
                f = r.split("\t")
                if len(f) > 1 and key in (None, f[0].strip()):
                    return f[1].strip()
    return None


def tls(cert, key):
    ctx = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    ctx.load_cert_chain(cert, key)
    return ctx


class Handler(BaseHTTPRequestHandler):
    def setup(self):
        self.request.do_handshake()
        super().setup()

    def answer(self, status, body=b"", kind="text/plain"):
        body = body.encode() if isinstance(body, str) else body
        self.send_response(status)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


def serve_https(handler, port, cert, key, name):
    """Serves handler over HTTPS on 127.0.0.1:port, each handshake on the request's own thread."""
    ctx = tls(cert, key)

    class Server(ThreadingHTTPServer):
        def get_request(self):
            sock, addr = self.socket.accept()
            return ctx.wrap_socket(sock, server_side=True, do_handshake_on_connect=False), addr

    server = Server(("127.0.0.1", port), handler)
    print("%s stand-in listening on https://localhost:%d" % (name, port), flush=True)
    server.serve_forever()

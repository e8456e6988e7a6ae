#!/usr/bin/env python3
# Stand-in for the market-data feed (CFSIPs[0]:TCPPORT, 22110 unless the feature master sets
# TCPPORT): answers the auth frame, keeps each connection's subscriptions and streams d/T/B/V/P/i
# frames for the subscribed tokens and indices only (an index's master token gets the index's own
# figures, with an empty book), replaying stubs/data/feed/ticks.csv as the
# session of the last day in stubs/data/dataserver/history, and every second the market breadth
# (X records) of the master's NSE cash, NSE F&O and BSE cash scrips; plain TCP, or TLS when the
# feature master sets TCPSTREAMONSSL 1. Heartbeats are read and ignored.
import os
import queue
import select
import socketserver
import struct
import sys
import threading
import time
from datetime import datetime

sys.path.insert(0, os.path.join(os.path.dirname(os.path.abspath(__file__)), ".."))
from standin import DATA, fm_value, index_tokens, rows, ticks, tls  # noqa: E402

STEP = 0.25      # seconds between two replayed ticks
TICK = 5         # paise between the levels of the book built around the last trade
MAX_FRAME = 8192  # longest frame TcpHandler accepts, the flag byte included


def paise(s):
    return int(round(float(s) * 100))


def load():
    """The session's ticks [(seconds since 1980, key, price, qty, oi)] and each key's bars."""
    history = os.path.join(DATA, "dataserver", "history")
    bars = {n[:-4]: rows(history, n, ",") for n in os.listdir(history)}
    session = max(b[0] for bs in bars.values() for b in bs)
    day = (datetime.strptime(session, "%Y%m%d") - datetime(1980, 1, 1)).days * 86400
    session_ticks = [(day + sec, key, price, qty, oi) for sec, key, price, qty, oi in ticks("ticks.csv")]
    prev = {k: paise([b for b in bs if b[0] < session][-1][4]) for k, bs in bars.items()
            if any(b[0] < session for b in bs)}
    return sorted(session_ticks, key=lambda t: t[0]), prev, breadth_kinds(), index_tokens()


def breadth_kinds():
    """The tokens of each market-breadth kind, from the symbol masters: NSE cash (C), NSE F&O (F)
    and BSE cash (B), as Data.MB keys them."""
    kinds = {}
    for name in os.listdir(os.path.join(DATA, "dataserver", "IM")):
        if name.lower().endswith(".mastermx.txt"):
            for r in rows(DATA, "dataserver/IM/" + name, "|"):
                kind = {("NSE", "C"): b"C", ("NSE", "D"): b"F", ("BSE", "C"): b"B"}.get((r[5], r[6])) if len(r) > 6 else None
                if kind:
                    kinds.setdefault(kind, []).append(r[1])
    return kinds


class Market:
    """The state of every token and index at the replayed moment."""

    def __init__(self, ticks, prev, kinds, indices):
        self.ticks, self.prev, self.kinds, self.indices, self.lock = ticks, prev, kinds, indices, threading.Lock()
        self.connections = set()
        self.reset()

    def reset(self):
        self.time = self.ticks[0][0] - 1
        self.state = {k: dict(last=p, open=0, high=0, low=0, qty=0, vol=0, value=0, oi=0)
                      for k, p in self.prev.items()}

    def replay(self):
        while True:
            for t, key, price, qty, oi in self.ticks:
                time.sleep(STEP)
                with self.lock:
                    self.time = t
                    s = self.state.setdefault(key, dict(last=price, open=0, high=0, low=0, qty=0, vol=0,
                                                         value=0, oi=0))
                    s.update(last=price, qty=qty, vol=s["vol"] + qty, value=s["value"] + price * qty,
                             oi=oi or s["oi"], open=s["open"] or price, high=max(s["high"], price),
                             low=min(s["low"] or price, price))
                keys = [key] + [tok for tok, name in self.indices.items() if name == key]
                for c in list(self.connections):
                    for k in keys:
                        c.events.put(k)
            with self.lock:
                self.reset()

    def messages(self, key):
        """A token's T, B, V and P messages, or an index's i message; an index's master token has the
        index's figures and no book."""
        with self.lock:
            index = self.indices.get(key)
            s, t, close = self.state.get(index or key), self.time, self.prev.get(index or key, 0)
            if s is None:
                return []
            if not key.isdigit():
                name = key.encode("ascii")[:22].ljust(22)
                return [b"i" + name + struct.pack("<6i", t, s["last"], s["open"], s["high"], s["low"], close)]
            tok, last = int(key), s["last"]
            depth = [(last - TICK * (k + 1), max(s["qty"], 1) * (k + 1), k + 1) for k in range(5)]
            depth += [(last + TICK * (k + 1), max(s["qty"], 1) * (k + 1), k + 1) for k in range(5)]
            depth = [(0, 0, 0)] * 10 if index else depth
            avg = s["value"] // s["vol"] if s["vol"] else 0
            out = [b"T" + struct.pack("<5i", tok, t, last, s["qty"], s["vol"])] if s["vol"] or index else []
            out.append(b"B" + struct.pack("<5i", tok, depth[0][0], depth[0][1], depth[5][0], depth[5][1]))
            out.append(b"V" + struct.pack("<7i", tok, s["open"], s["high"], s["low"], close, avg, s["oi"]))
            out.append(b"P" + struct.pack("<2i", tok, t) + b"".join(struct.pack("<3i", *d) for d in depth)
                       + struct.pack("<2q", sum(d[1] for d in depth[:5]), sum(d[1] for d in depth[5:])))
            return out

    def breadth(self):
        """Each kind's X records: a level (A advancing, D declining, U unchanged against the previous
        close, or with none), its scrip count in two bytes as Data.Utils.DecQty reads it, then its volume and its
        value in rupees as text, each ended by ';'."""
        out = []
        with self.lock:
            for kind, keys in self.kinds.items():
                levels = {b"A": [0, 0, 0], b"D": [0, 0, 0], b"U": [0, 0, 0]}
                for k in keys:
                    s, close = self.state.get(k, dict(last=0, vol=0, value=0)), self.prev.get(k, 0)
                    level = levels[b"A" if close and s["last"] > close else b"D" if s["last"] < close else b"U"]
                    level[0], level[1], level[2] = level[0] + 1, level[1] + s["vol"], level[2] + s["value"] // 100
                out += [b"X" + kind + lv + bytes([n >> 7 & 0x7F, 0x80 | n & 0x7F]) + b"%d;%d;" % (vol, val)
                        for lv, (n, vol, val) in levels.items()]
        return out

    def clock(self):
        with self.lock:
            return b"d" + struct.pack("<i", self.time)


def frames(messages):
    """The messages packed into raw frames: [int32 length][flag 0][messages]."""
    out, payload = [], b"\0"
    for m in messages:
        if len(payload) + len(m) > MAX_FRAME:
            out.append(struct.pack("<i", len(payload)) + payload)
            payload = b"\0"
        payload += m
    return out + [struct.pack("<i", len(payload)) + payload]


class Connection(socketserver.BaseRequestHandler):
    def read(self, n):
        data = b""
        while len(data) < n:
            part = self.sock.recv(n - len(data))
            if not part:
                raise ConnectionError("closed")
            data += part
        return data

    def frame(self):
        return self.read(struct.unpack("<i", self.read(4))[0])

    def handle(self):
        self.sock = self.server.context.wrap_socket(self.request, server_side=True) \
            if self.server.context else self.request
        # auth frame [0][0][int16 n][n ASCII]: the stand-in takes any key that is there
        auth = self.frame()
        n = struct.unpack("<h", auth[2:4])[0] if len(auth) >= 4 else 0
        ok = auth[:2] == b"\0\0" and n > 0 and len(auth) == 4 + n
        self.sock.sendall(struct.pack("<i", 3) + b"\0z" + (b"\x01" if ok else b"\x00"))
        if not ok:
            return
        self.subs, self.events = {}, queue.Queue()  # subscription type -> keys
        market, received, sent, breadth = self.server.market, b"", 0.0, 0.0
        market.connections.add(self)
        try:
            # one thread reads and writes, as a TLS socket needs
            while True:
                if getattr(self.sock, "pending", lambda: 0)() or select.select([self.sock], [], [], 0.1)[0]:
                    data = self.sock.recv(65536)
                    if not data:
                        return
                    received = self.subscriptions(received + data)
                out = []
                while not self.events.empty():
                    event = self.events.get()
                    if isinstance(event, tuple):  # snapshot of these keys
                        out += [m for k in event for m in market.messages(k)]
                    elif any(event in keys for keys in list(self.subs.values())):
                        out += market.messages(event)
                if time.time() - breadth >= 1:
                    out, breadth = out + market.breadth(), time.time()
                if out or time.time() - sent >= 1:
                    for f in frames([market.clock()] + out):
                        self.sock.sendall(f)
                    sent = time.time()
        except OSError:
            pass
        finally:
            market.connections.discard(self)

    def subscriptions(self, data):
        """Takes the whole frames in data, [0][type][uint16 count][int32 tokens] or
        [0][type][int16 n][names joined by '|'], and gives back the rest. Type bit 0x80 drops the
        keys from that type's subscription, bit 0x40 asks for no snapshot; empty frames are
        heartbeats."""
        while len(data) >= 4 and len(data) >= 4 + struct.unpack("<i", data[:4])[0]:
            n = struct.unpack("<i", data[:4])[0]
            f, data = data[4:4 + n], data[4 + n:]
            if len(f) < 4:
                continue
            count, body = struct.unpack("<H", f[2:4])[0], f[4:]
            if len(body) == 4 * count:
                keys = [str(t) for t in struct.unpack("<%di" % count, body)]
            elif len(body) == count:
                keys = body.decode("ascii").split("|")
            else:
                continue
            subscribed = self.subs.setdefault(f[1] & 0x3F, set())
            if f[1] & 0x80:
                subscribed.difference_update(keys)
            else:
                subscribed.update(keys)
            if not f[1] & 0x40:
                self.events.put(tuple(keys))
        return data


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


if __name__ == "__main__":
    port = int(fm_value("TCPPORT") or 22110)
    server = Server(("127.0.0.1", port), Connection)
    server.context = tls(sys.argv[1], sys.argv[2]) if fm_value("TCPSTREAMONSSL") == "1" else None
    server.market = Market(*load())
    threading.Thread(target=server.market.replay, daemon=True).start()
    print("market-data feed stand-in listening on %s:%d" % ("tls" if server.context else "tcp", port), flush=True)
    server.serve_forever()

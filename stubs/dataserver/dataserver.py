#!/usr/bin/env python3
# Stand-in for the data server (https://<DS>): versions (imservice cmv), trading dates, master
# deltas, symbol masters, market files, end-of-day files, daily history and announcements, every
# answer made from the request and the plain files in stubs/data/dataserver; HTTPS on localhost at
# the port of the feature master's DS1 row.
import gzip
import os
import re
import sys
from urllib.parse import parse_qs, urlsplit

sys.path.insert(0, os.path.join(os.path.dirname(os.path.abspath(__file__)), ".."))
from standin import DATA, Handler, deflate, find as find_in, fm_value, serve_https, text  # noqa: E402

ROOT = os.path.join(DATA, "dataserver")
MARKETS = {"1": "NSE"}
# cmv key -> the file whose version it reports ({m} is the market id)
VERSIONED = {
    "MASTER": "IM/{m}.MasterMx.txt", "CM": "IM/{m}.MasterMx.txt", "FO": "IM/{m}.MasterMx.txt",
    "IDX": "{m}/{m}.idx.txt", "IDXMSA": "{m}/{m}.mgroup.txt", "IDXSSA": "{m}/{m}.sgroup.txt",
    "IDXPSA": "{m}/{m}.pgroup.txt", "OTHGP": "{m}/{m}.OGroup.txt",
    "EOD": "{m}/EOD/{m}.EOD.txt", "RSWK": "{m}/{m}.WkRSLevel.txt", "RSMN": "{m}/{m}.MnRSLevel.txt",
    "SCRIPMAP": "{m}/{m}.ScripMap.txt",
}


def find(rel):
    return find_in(ROOT, rel)


def lz4_block(data):
    """One raw LZ4 block holding the data as literals (answers sent for X-Comp: 1)."""
    n, head = len(data), bytearray()
    if n < 15:
        head.append(n << 4)
    else:
        head.append(0xF0)
        n -= 15
        while n >= 255:
            head.append(255)
            n -= 255
        head.append(n)
    return bytes(head) + data


def version(path):
    """A file's version: minutes from 2000-01-01 to its last change."""
    return int((os.path.getmtime(path) - 946684800) // 60)


def history(key):
    """Daily bars of a token or index name: [(yyyymmdd, open, high, low, close, volume)]."""
    path = find("history/%s.csv" % key)
    if path is None:
        return []
    with open(path) as f:
        return [l.strip().split(",") for l in f if l.strip() and not l.startswith("#")]


def trading_dates():
    dates = set()
    for name in os.listdir(os.path.join(ROOT, "history")):
        dates.update(r[0] for r in history(name[:-4]))
    return sorted(dates)


def master(mid):
    path = find(VERSIONED["MASTER"].format(m=mid))
    return (path, [l.split("|") for l in text(path).split("\r\n") if l]) if path else (None, [])


def cmv():
    """Version blocks, one a market: a header naming the market, then key<TAB>version rows."""
    blocks = []
    for mid, name in MARKETS.items():
        rows = ["%s\t%s" % (mid, name), "LTD\t%s" % trading_dates()[-1]]
        for key, rel in VERSIONED.items():
            path = find(rel.format(m=mid))
            if path:
                rows.append("%s\t%d" % (key, version(path)))
        blocks.append("\r\n".join(rows) + "\r\n")
    return "||\r\n".join(blocks)


def master_delta(q):
    """Master rows of one kind changed after version v; "!" when there are none."""
    path, rows = master(q.get("m", ""))
    if path is None or int(q.get("v", "0") or 0) >= version(path):
        return "!"
    kind = {"cm": lambda r: r[6] == "C", "fo": lambda r: r[6] == "D" and r[16] != "CUR",
            "cur": lambda r: r[16] == "CUR"}.get(q.get("cmd", ""))
    picked = ["|".join(r) for r in rows if kind and len(r) >= 23 and kind(r)]
    return "\r\n".join(picked) if picked else "!"


def eod_day(mid, date):
    """One day's closing bars: a CASH block of cash and index rows and an FO1M block of near
    futures, each line token,symbol,date,open,high,low,close,volume."""
    _, rows = master(mid)
    cash = [(r[1], r[3]) for r in rows if r[6] == "C"]
    cash += [(f[:-4], f[:-4]) for f in os.listdir(os.path.join(ROOT, "history")) if not f[0].isdigit()]
    fut = [(r[1], r[3]) for r in rows if r[6] == "D" and r[10] == "XX" and r[18] == "1"]
    out = []
    for block, members in (("CASH", cash), ("FO1M", fut)):
        lines = ["%s,%s,%s" % (mid, MARKETS.get(mid, ""), block)]
        for key, symbol in members:
            lines += ["%s,%s,%s" % (key, symbol, ",".join(b)) for b in history(key) if b[0] == date]
        if len(lines) > 1:
            out.append("\r\n".join(lines) + "\r\n")
    return "||\r\n".join(out)


def announcements(q):
    """Announcements of market m from anns.txt (mid, lang, seqno, annno, ticker, yyyyMMdd, HH:mm,
    headline, rss, link, category): anseq the last sequence number, annc the rows after n, anntk
    the last n rows of ticker t ('^' for '&') without mid and ticker; "!" when there is nothing."""
    path = find("anns.txt")
    rows = [l.split("\t") for l in text(path).split("\r\n") if l and l[0] != "#"] if path else []
    rows = [r for r in rows if r[0] == q.get("m")]
    cmd, n = q.get("cmd"), int(q.get("n", "0") or 0)
    if cmd == "anseq":
        picked = [rows[-1][2]] if rows else []
    elif cmd == "annc":
        picked = ["\t".join(r) for r in rows if int(r[2]) > n]
    else:
        ticker = q.get("t", "").replace("^", "&")
        picked = ["\t".join(r[1:4] + r[5:]) for r in rows if r[4] == ticker][-n:]
    return "\r\n".join(picked) if picked else "!"


class DataServer(Handler):
    def do_GET(self):
        url = urlsplit(self.path)
        path = re.sub("/+", "/", url.path).lower()
        q = {k: v[-1] for k, v in parse_qs(url.query).items()}
        if path == "/":
            return self.answer(200, "data server stand-in")
        if path == "/autoupdateim/auversionflag.aspx":
            return self.answer(200, text(find("AutoUpdateIM/AUVersionFlag.txt")).strip())
        if path == "/dataservice/imservice.aspx" and q.get("cmd") == "cmv":
            return self.answer(200, cmv())
        if path == "/dataservice/imservice.aspx" and q.get("cmd") in ("anseq", "annc", "anntk"):
            return self.answer(200, announcements(q))
        if path == "/dataservice/imservice.aspx" and q.get("cmd") == "TDate":
            return self.answer(200, "\r\n".join(trading_dates()[-int(q.get("n", "1")):]))
        if path == "/dataservice/bmservicemx.aspx" and q.get("cmd") in ("cm", "fo", "cur", "tt", "ds"):
            return self.answer(200, master_delta(q))
        if path == "/iddataservice/didataservice.aspx" and q.get("cmd") in ("hdly", "hdcf"):
            sd, ed = q.get("sd", "0"), q.get("ed", "99999999")[:8]
            bars = [b for b in history(q.get("t", "")) if sd <= b[0] <= ed]
            body = ("#%s\r\n" % q.get("t", "") + "".join(",".join(b) + "\r\n" for b in bars) if bars else "!").encode()
            return self.answer(200, lz4_block(body) if self.headers.get("X-Comp") == "1" else body)
        day = re.fullmatch(r"/(\d+)/eod/\1\.eodxc\.(\d{8})\.txt", path)
        if day and day.group(2) in trading_dates():
            return self.answer(200, deflate(eod_day(day.group(1), day.group(2)).encode()))
        return self.static(url.path)

    def static(self, rel):
        """A data file; a name with 'Cmp' or 'Xc' is the plain file without it, gzipped or deflated."""
        folder, name = os.path.split(rel)
        for marker, pack in (("Cmp", gzip.compress), ("Xc", deflate), ("", None)):
            if marker in name:
                path = find(os.path.join(folder, name.replace(marker, "", 1)))
                if path:
                    body = text(path).encode()
                    return self.answer(200, pack(body) if pack else body)
        return self.answer(404, "not found")


if __name__ == "__main__":
    host = fm_value("DS", "DS1") or "localhost"
    serve_https(DataServer, int(host.split(":")[1]) if ":" in host else 443, sys.argv[1], sys.argv[2],
                "data server")

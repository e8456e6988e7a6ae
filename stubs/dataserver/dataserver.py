#!/usr/bin/env python3
# Stand-in for the data server (https://<DS>): versions (imservice cmv), trading dates, master
# deltas, symbol masters, market files, end-of-day files, daily and minute history, announcements,
# the scanners' and reports' files and commands worked out from the history, and the users' backups
# (GetSet), every answer made from the request and the plain files in stubs/data/dataserver (the
# minute history from the days' trades in stubs/data/feed); HTTPS on localhost at the port of the
# feature master's DS1 row.
import base64
import gzip
import json
import math
import os
import re
import sys
from datetime import datetime, timedelta
from urllib.parse import parse_qs, urlsplit

sys.path.insert(0, os.path.join(os.path.dirname(os.path.abspath(__file__)), ".."))
from standin import DATA, Handler, day_ticks, deflate, find as find_in, fm_value, rows as rows_in, serve_https, spread, text  # noqa: E402

ROOT = os.path.join(DATA, "dataserver")
MARKETS = {"1": "NSE"}
# cmv key -> the data its file is made from ({m} is the market id; a folder stands for its files);
# the master's deltas (CM, FO) change with its contracts' history
VERSIONED = {
    "MASTER": ["IM/{m}.MasterMx.txt"], "CM": ["IM/{m}.MasterMx.txt", "history"],
    "FO": ["IM/{m}.MasterMx.txt", "history"],
    "IDX": ["{m}/{m}.idx.txt"], "IDXMSA": ["{m}/{m}.mgroup.txt"], "IDXSSA": ["{m}/{m}.sgroup.txt"],
    "IDXPSA": ["{m}/{m}.pgroup.txt"], "OTHGP": ["{m}/{m}.OGroup.txt"],
    "EOD": ["{m}/EOD/{m}.EOD.txt"], "RSWK": ["{m}/{m}.WkRSLevel.txt"], "RSMN": ["history"],
    "LSCAN": ["history", "{m}/{m}.EPSList.txt", "{m}/{m}.PriceBand.txt"], "EPS": ["{m}/{m}.EPSList.txt"],
    "IDXWt": ["history", "{m}/{m}.mgroup.txt"], "BB": ["{m}/deals.txt"], "IPO": ["{m}/ipo.txt"],
    "HD": ["anns.txt"],
    "SCRIPMAP": ["{m}/{m}.ScripMap.txt"], "IDXTKNS": ["{m}/{m}.IDXTKNLST.txt"],
}
# where File > Backup keeps each user's data (GetSet.aspx), beside the stand-ins' logs
BACKUPS = os.path.join(os.path.dirname(os.path.abspath(__file__)), "..", ".run", "userdata")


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
    """A file's version: minutes from 2000-01-01 to its last change; a folder's, its newest file's."""
    if os.path.isdir(path):
        return max([version(os.path.join(path, n)) for n in os.listdir(path)] or [0])
    return int((os.path.getmtime(path) - 946684800) // 60)


def data_version(rels, mid):
    """The version of the data a cmv key's file is made from, or None when some of it is missing."""
    paths = [os.path.join(ROOT, r.format(m=mid)) if r == "history" else find(r.format(m=mid)) for r in rels]
    return max(version(p) for p in paths) if all(p and os.path.exists(p) for p in paths) else None


def history(key):
    """Daily bars of a token or index name: [(yyyymmdd, open, high, low, close, volume)]."""
    return rows_of("history/%s.csv" % key, ",")


def trading_dates():
    dates = set()
    for name in os.listdir(os.path.join(ROOT, "history")):
        dates.update(r[0] for r in history(name[:-4]))
    return sorted(dates)


def master(mid):
    path = find(VERSIONED["MASTER"][0].format(m=mid))
    return (path, [l.split("|") for l in text(path).split("\r\n") if l]) if path else (None, [])


def cmv():
    """Version blocks, one a market: a header naming the market, then key<TAB>version rows."""
    blocks = []
    for mid, name in MARKETS.items():
        rows = ["%s\t%s" % (mid, name), "LTD\t%s" % trading_dates()[-1]]
        for key, rels in VERSIONED.items():
            v = data_version(rels, mid)
            if v is not None:
                rows.append("%s\t%d" % (key, v))
        blocks.append("\r\n".join(rows) + "\r\n")
    return "||\r\n".join(blocks)


def master_delta(q):
    """Master rows of one kind changed after version v, a row's change being its contract's
    history file's (or, without one, the master's); "!" when there are none. Kind ds, the
    disabled scrips, are the derivatives expired by the last trading day: token|ticker|series|name."""
    path, rows = master(q.get("m", ""))
    v = int(q.get("v", "0") or 0)
    if path is None:
        return "!"
    ltd = trading_dates()[-1]
    kind = {"cm": lambda r: r[6] in ("C", "I"), "fo": lambda r: r[6] == "D" and r[16] != "CUR",
            "cur": lambda r: r[16] == "CUR", "ds": lambda r: r[6] == "D" and r[11] < ltd}.get(q.get("cmd", ""))
    picked = [r for r in rows if kind and len(r) >= 23 and kind(r)
              and version(find("history/%s.csv" % r[1]) or path) > v]
    if q.get("cmd") == "ds":
        picked = [[r[1], r[3], r[7], r[4]] for r in picked]
    return "\r\n".join("|".join(r) for r in picked) if picked else "!"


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
    rows = [r for r in rows_of("anns.txt") if r[0] == q.get("m")]
    cmd, n = q.get("cmd"), int(q.get("n", "0") or 0)
    if cmd == "anseq":
        picked = [rows[-1][2]] if rows else []
    elif cmd == "annc":
        picked = ["\t".join(r) for r in rows if int(r[2]) > n]
    else:
        ticker = q.get("t", "").replace("^", "&")
        picked = ["\t".join(r[1:4] + r[5:]) for r in rows if r[4] == ticker][-n:]
    return "\r\n".join(picked) if picked else "!"


def rows_of(rel, sep="\t"):
    """A plain data file's lines split on sep, comment lines ('#') left out."""
    return rows_in(ROOT, rel, sep)


def bars(key, upto=None):
    """Daily bars of a token or index up to the last trading day: [(date, o, h, l, c, v)]."""
    upto = upto or trading_dates()[-1]
    return [(b[0],) + tuple(float(x) for x in b[1:6]) for b in history(key) if b[0] <= upto]


def day(date, **delta):
    """yyyymmdd moved back by days or months."""
    d = datetime.strptime(date, "%Y%m%d")
    if "months" in delta:
        m = d.month - 1 - delta["months"]
        d = d.replace(year=d.year + m // 12, month=m % 12 + 1, day=min(d.day, 28))
    return (d - timedelta(days=delta.get("days", 0))).strftime("%Y%m%d")


def close_on(bs, date):
    """The last bar on or before date, or None."""
    before = [b for b in bs if b[0] <= date]
    return before[-1] if before else None


def pct(a, b):
    return (a - b) / b * 100 if b else 0.0


def levels(h, l, c):
    """Floor pivot levels S3, S2, S1, PP, R1, R2, R3 of a period's high, low and close."""
    pp = (h + l + c) / 3
    return [l - 2 * (h - pp), pp - (h - l), 2 * pp - h, pp, 2 * pp - l, pp + (h - l), h + 2 * (pp - l)]


def f2(x):
    return "%.2f" % x


def scrips(mid):
    """(key, ticker or name, series, row) of the cash scrips and futures of a market, then the
    indices: what the scanner files list."""
    _, rows = master(mid)
    out = [(r[1], r[3], "EQ", r) for r in rows if r[6] == "C"]
    out += [(r[1], r[4], "XX", r) for r in rows if r[6] == "D" and r[10] == "XX"]
    return out + [(f[:-4], f[:-4], "", None) for f in sorted(os.listdir(os.path.join(ROOT, "history")))
                  if not f[0].isdigit()]


def monthly_levels(mid):
    """Monthly R/S levels (ticker,series,S3..R3; futures by name) from the last whole month."""
    month = day(trading_dates()[-1], months=1)[:6]
    out = []
    for key, name, series, _ in scrips(mid):
        bs = [b for b in bars(key) if b[0][:6] == month]
        if bs and series:
            out.append("%s,%s,%s" % (name, series, ",".join(f2(x) for x in levels(
                max(b[2] for b in bs), min(b[3] for b in bs), bs[-1][4]))))
    return "\r\n".join(out)


def eps(mid):
    return {r[0]: float(r[1]) for r in rows_of("%s/%s.EPSList.txt" % (mid, mid)) if len(r) >= 3}


def price_bands(mid):
    return {r[0]: r[1] for r in rows_of("%s/%s.PriceBand.txt" % (mid, mid)) if len(r) >= 2}


def live_scanner(mid):
    """LSData: the last trading day, then one line a scrip of 31 figures from its history and its
    price band."""
    ltd, e, bands, out = trading_dates()[-1], eps(mid), price_bands(mid), []
    for key, name, series, _ in scrips(mid):
        bs = bars(key)
        if not bs:
            continue
        c, last = [b[4] for b in bs], bs[-1][4]

        def hl(n):
            part = bs[-n:]
            return f2(max(b[2] for b in part)), f2(min(b[3] for b in part))
        year = [b for b in bs if b[0] > day(ltd, days=365)]
        hi, lo = max(year, key=lambda b: b[2]), min(year, key=lambda b: b[3])
        ath, atl = max(bs, key=lambda b: b[2]), min(bs, key=lambda b: b[3])
        rets = [math.log(c[i] / c[i - 1]) for i in range(1, len(c)) if c[i - 1]]
        vol = (sum(r * r for r in rets) / len(rets) - (sum(rets) / len(rets)) ** 2) ** 0.5 * math.sqrt(250) * 100 if rets else 0
        prev_year = close_on(bs, ltd[:4] + "0000") or bs[0]
        ago = lambda **d: (close_on(bs, day(ltd, **d)) or bs[0])[4]
        ma = [f2(sum(c[-n:]) / n) if len(c) >= n else "0" for n in (14, 50, 100, 200)]
        avg = [str(int(sum(b[5] for b in bs[-n:]) / len(bs[-n:]))) for n in (5, 30)]
        out.append(",".join([name, *hl(5), *hl(10), *hl(21), f2(hi[2]), f2(lo[3]), hi[0], lo[0],
                             f2(pct(last, ago(days=365))), f2(pct(last, prev_year[4])), bands.get(name, "0"),
                             f2(pct(last, ago(days=7))), f2(vol), f2(last / e[name]) if e.get(name) else "0",
                             f2(ath[2]), f2(atl[3]), ath[0], atl[0], *ma, *avg,
                             f2(pct(last, ago(days=7))), f2(pct(last, ago(months=1))), *hl(63)]))
    return ltd + "\n" + "\n".join(out)


PERIODS = (dict(days=7), dict(months=1), dict(months=3), dict(months=6), dict(days=365))


def performance(mid, stocks):
    """Top stocks history (stocks) or index performance: the closes a week, a month, three and six
    months and a year before the last trading day, after a line of those dates; for a stock also a
    line of its returns over those periods and since the start of the week, month, quarter and year
    and since its listing."""
    ltd = trading_dates()[-1]
    dates = [ltd] + [day(ltd, **p) for p in PERIODS]
    d = datetime.strptime(ltd, "%Y%m%d")
    starts = [d - timedelta(days=d.weekday()), d.replace(day=1), d.replace(month=(d.month - 1) // 3 * 3 + 1, day=1),
              d.replace(month=1, day=1)]
    out = ["TOP STOCKS HISTORY"] if stocks else []
    out.append(",".join(dates))
    for key, name, series, _ in scrips(mid):
        bs = bars(key)
        if not bs or series == "XX" or (not stocks and series):
            continue
        then = [close_on(bs, d) or bs[0] for d in dates[1:]]
        out.append(",".join([name] + [f2(b[4]) for b in then]) if not stocks else
                   ",".join(["I" if not series else "S", name, f2(bs[-1][4])] + [f2(b[4]) for b in then]))
        if stocks and series:
            since = [close_on(bs, (s - timedelta(days=1)).strftime("%Y%m%d")) or bs[0] for s in starts] + [bs[0]]
            out.append(",".join([name, f2(bs[-1][4])] + [f2(pct(bs[-1][4], b[4])) for b in then + since]))
    return "\r\n".join(out)


def returns_history(mid):
    """Each stock's return in the last trading day's month of each of the past 15 years (0 where the
    history holds no such month)."""
    ltd = trading_dates()[-1]
    out = ["#" + datetime.strptime(ltd, "%Y%m%d").strftime("%B")]
    for key, name, series, _ in scrips(mid):
        bs = bars(key)
        if series != "EQ" or not bs:
            continue
        rets = []
        for y in range(1, 16):
            month = "%04d%s" % (int(ltd[:4]) - y, ltd[4:6])
            inside = [b for b in bs if b[0][:6] == month]
            before = [b for b in bs if b[0][:6] < month]
            rets.append(f2(pct(inside[-1][4], before[-1][4] if before else inside[0][1])) if inside else "0")
        out.append(",".join([mid, name, f2(bs[-1][4])] + rets))
    return "\r\n".join(out)


def weightage(mid):
    """Weightage (price-weighted) and beta (a year of daily returns against the index) of each member
    of the market's main index."""
    groups = rows_of("%s/%s.mgroup.txt" % (mid, mid))
    if not groups:
        return ""
    index = groups[0][0]
    _, rows = master(mid)
    tokens = {r[3]: r[1] for r in rows if r[6] == "C"}
    ib = {b[0]: b[4] for b in bars(index)}
    members = [(g[1], bars(tokens[g[1]])) for g in groups if g[0] == index and g[1] in tokens]
    total = sum(bs[-1][4] for _, bs in members if bs)
    out = []
    for ticker, bs in members:
        pairs = [(bs[i][4] / bs[i - 1][4] - 1, ib[bs[i][0]] / ib[bs[i - 1][0]] - 1) for i in range(1, len(bs))
                 if bs[i][0] in ib and bs[i - 1][0] in ib][-250:]
        mx, my = (sum(p[1] for p in pairs) / len(pairs), sum(p[0] for p in pairs) / len(pairs)) if pairs else (0, 0)
        var = sum((p[1] - mx) ** 2 for p in pairs)
        beta = sum((p[1] - mx) * (p[0] - my) for p in pairs) / var if var else 0
        out.append("%s\t%s\t%s" % (ticker, f2(bs[-1][4] / total * 100), f2(beta)))
    return "\r\n".join(out)


def dma_cross(q, up):
    """The members of index tbl whose P1-day average crossed its P2-day average (up or down) in the
    last five sessions: a header, latest,previous date, then ticker,series,DMA1,DMA2,prevDMA1,prevDMA2."""
    mid, tbl = q.get("m", "1"), q.get("tbl", "")
    p1, p2 = int(q.get("P1", "50") or 50), int(q.get("P2", "200") or 200)
    dates = trading_dates()
    latest, prev = dates[-1], dates[-6]
    _, rows = master(mid)
    tokens = {r[3]: r[1] for r in rows if r[6] == "C"}
    out = ["Ticker,Series,DMA%d,DMA%d,PrevDMA%d,PrevDMA%d" % (p1, p2, p1, p2), "%s,%s" % (latest, prev)]
    for g in rows_of("%s/%s.mgroup.txt" % (mid, mid)) + rows_of("%s/%s.sgroup.txt" % (mid, mid)):
        if g[0] != tbl or g[1] not in tokens:
            continue
        c = [b[4] for b in bars(tokens[g[1]])]
        cp = [b[4] for b in bars(tokens[g[1]], prev)]
        if len(cp) < max(p1, p2):
            continue
        now = [sum(c[-p:]) / p for p in (p1, p2)]
        then = [sum(cp[-p:]) / p for p in (p1, p2)]
        if (then[0] <= then[1] and now[0] > now[1]) if up else (then[0] >= then[1] and now[0] < now[1]):
            out.append(",".join([g[1], g[2]] + [f2(x) for x in now + then]))
    return "\r\n".join(out)


def underlying_contracts(mid, ticker, kinds):
    _, rows = master(mid)
    return [r for r in rows if r[6] == "D" and r[3] == ticker and r[10] in kinds and not spread(r)]


def fno_history(q):
    """A ticker's futures day by day: date, near close, near previous close, futures volume, its week
    and month averages, near OI, combined OI, their previous values (OI from the end-of-day file)."""
    mid, ticker = q.get("m", "1"), q.get("t", "").replace("^", "&")
    futs = underlying_contracts(mid, ticker, ("XX",))
    eod = {r[1]: r for r in rows_of("%s/EOD/%s.EOD.txt" % (mid, mid), ",") if len(r) >= 13}
    out, totals = [], []
    for d in trading_dates():
        live = sorted((r for r in futs if r[11] >= d), key=lambda r: r[11])
        if not live:
            continue
        day_bars = {r[1]: close_on(bars(r[1], d), d) for r in live}
        totals.append(sum(b[5] for b in day_bars.values() if b and b[0] == d))
        near = bars(live[0][1], d)
        if not (q.get("frm", "0") <= d <= q.get("to", "99999999")) or not near or near[-1][0] != d:
            continue
        oi = [(float(eod[r[4]][11]), float(eod[r[4]][11]) - float(eod[r[4]][12])) if r[4] in eod and eod[r[4]][2] == d
              else (0, 0) for r in live]
        out.append("\t".join([d, f2(near[-1][4]), f2(near[-2][4] if len(near) > 1 else 0), str(int(totals[-1])),
                              str(int(sum(totals[-5:]) / len(totals[-5:]))), str(int(sum(totals[-21:]) / len(totals[-21:]))),
                              str(int(oi[0][0])), str(int(sum(o[0] for o in oi))), str(int(oi[0][1])),
                              str(int(sum(o[1] for o in oi)))]))
    return "\r\n".join(out)


def put_call_history(q):
    """A ticker's options day by day: ticker, date, call volume and contracts, put volume and
    contracts, and the put/call ratio of the contracts."""
    mid, ticker = q.get("m", "1"), q.get("t", "").replace("^", "&")
    opts = underlying_contracts(mid, ticker, ("CE", "PE"))
    out = []
    for d in trading_dates():
        if not (q.get("frm", "0") <= d <= q.get("to", "99999999")):
            continue
        vol = {"CE": [0, 0], "PE": [0, 0]}
        for r in opts:
            b = [b for b in bars(r[1], d) if b[0] == d]
            if b:
                vol[r[10]][0] += b[0][5]
                vol[r[10]][1] += b[0][5] / int(r[9])
        if vol["CE"][0] or vol["PE"][0]:
            out.append("\t".join([ticker, d, str(int(vol["CE"][0])), str(int(vol["CE"][1])), str(int(vol["PE"][0])),
                                  str(int(vol["PE"][1])), f2(vol["PE"][1] / vol["CE"][1] if vol["CE"][1] else 0)]))
    return "\r\n".join(out)


def gross_delivery(q):
    """Delivery figures of the end-of-day file's cash rows: with n a ticker's last n days (date,
    delivered, volume, OI); else, between frm and to and with a delivery % from fp to tp, date,
    ticker, delivered, volume, %, OI (without the ticker when t names one)."""
    mid, ticker = q.get("m", "1"), q.get("t", "").replace("^", "&")
    rows = [r for r in rows_of("%s/EOD/%s.EOD.txt" % (mid, mid), ",") if len(r) >= 13 and r[0] == "EQ"
            and (not ticker or r[1] == ticker)]
    if "n" in q:
        return "\r\n".join("\t".join([r[2], r[8], r[7], r[11]]) for r in rows[-int(q["n"] or 10):])
    out = []
    for r in rows:
        share = float(r[8]) / float(r[7]) * 100 if float(r[7]) else 0
        if q.get("frm", "0") <= r[2] <= q.get("to", "99999999") and \
                float(q.get("fp", "0") or 0) <= share <= float(q.get("tp", "100") or 100):
            out.append("\t".join([r[2]] + ([] if ticker else [r[1]]) + [r[8], r[7], f2(share), r[11]]))
    return "\r\n".join(out)


def market_turnover(q):
    """market,date,cash turnover,F&O turnover (rupees: close times volume) of each day from sdt to edt,
    newest first, as MktTurnOverHistoryUC paints them from the top."""
    mid = q.get("m", "1")
    _, rows = master(mid)
    sd, ed = re.sub(r"\D", "", q.get("sdt", "")) or "0", re.sub(r"\D", "", q.get("edt", "")) or "99999999"
    turn = {}
    for r in rows:
        for b in bars(r[1]):
            if sd <= b[0] <= ed:
                turn.setdefault(b[0], [0, 0])[r[6] != "C"] += b[4] * b[5]
    return "\r\n".join("%s,%s,%.0f,%.0f" % (MARKETS.get(mid, ""), d, c, f) for d, (c, f) in sorted(turn.items(), reverse=True))


def potential_volume(mid):
    """Each cash scrip's average volume traded by each hour of the session over the days before the
    last (their trades in stubs/data/feed/days), in three sections split by "||" as
    GetPotentialvolume reads them: the last trading day; lines ticker+series,hour|volume,...; the
    hours, each the first whole hour after the trades it counts."""
    ltd = trading_dates()[-1]
    days = sorted(n[:8] for n in os.listdir(os.path.join(DATA, "feed", "days")) if n[:8] < ltd)
    _, rows = master(mid)
    trades = {r[3] + r[7]: [t for d in days for t in day_ticks(d, r[1])] for r in rows if r[6] == "C"}
    hours = sorted({sec // 3600 + 1 for ts in trades.values() for sec, _, _, _ in ts})
    lines = [",".join([name] + ["%d|%d" % (h, sum(q for sec, _, q, _ in ts if sec < h * 3600) / len(days)) for h in hours])
             for name, ts in trades.items() if ts]
    return "%s\r\n||%s\r\n||%s\r\n" % (ltd, "\r\n".join(lines), ",".join(str(h) for h in hours))


def deals(q):
    """Bulk and block deals (deals.txt: date, ticker, client, B/S, qty, price, 1 bulk or 2 block): a
    ticker's last n (date, client, deal, qty, price), or a range's with their kind."""
    rows = [r for r in rows_of("%s/deals.txt" % q.get("m", "1")) if len(r) >= 7]
    if "t" in q:
        t = q["t"].replace("^", "&")
        return "\r\n".join("\t".join([r[0], r[2], r[3], r[4], r[5]]) for r in [r for r in rows if r[1] == t][-int(q.get("n", "10") or 10):])
    return "\r\n".join("\t".join(r[:7]) for r in rows if (q.get("frm") or "0") <= r[0] <= (q.get("to") or "99999999"))


def deals_file(mid):
    rows = [r for r in rows_of("%s/deals.txt" % mid) if len(r) >= 7]
    return "||\r\n".join("\r\n".join("\t".join(r[:6]) for r in rows if r[6] == k) + "\r\n" for k in "12")


def ipo_rows(mid):
    """ipo.txt (ticker, offer price, issue closing date, times subscribed) with the listing day (the
    first of the history) and the performance since."""
    out = []
    for t, offer, closed, times in [r[:4] for r in rows_of("%s/ipo.txt" % mid) if len(r) >= 4]:
        _, rows = master(mid)
        key = next((r[1] for r in rows if r[3] == t and r[6] == "C"), None)
        bs = bars(key) if key else []
        if bs:
            first, offer = bs[0], float(offer)
            out.append((t, first, closed, times, offer, bs))
    return out


def ipo_list(mid):
    return "\r\n".join("\t".join([t, f[0], f2(f[1]), f2(f[4]), f2(f[2]), f2(f[3]), closed, times, f2(offer), f2(bs[-1][4]),
                                  f2(max(b[2] for b in bs)), f2(min(b[3] for b in bs)), f2(pct(bs[-1][4], offer)),
                                  f2(pct(bs[-1][4], f[4]))]) for t, f, closed, times, offer, bs in ipo_rows(mid))


def ipo_performance(mid):
    return "\r\n".join("\t".join([t, f2(max(b[2] for b in bs)), f2(min(b[3] for b in bs)), f2(pct(bs[-1][4], offer)),
                                  f2(pct(bs[-1][4], f[4])), f2(bs[-1][4])]) for t, f, _, _, offer, bs in ipo_rows(mid))


def spread_master():
    """The master's calendar spreads, each of a near future (its underlying's future of the spread's
    expiry) and the next one: token, near and far expiries, lot, tick and a price range of a tenth
    of the near future's last close either way (paise)."""
    out = []
    for mid in MARKETS:
        _, rows = master(mid)
        futs = sorted((r for r in rows if r[6] == "D" and r[10] == "XX" and not spread(r)), key=lambda r: r[11])
        for s in (r for r in rows if len(r) >= 23 and spread(r)):
            pair = [r for r in futs if r[3] == s[3] and r[11] >= s[11]][:2]
            if len(pair) < 2:
                continue
            near, far = pair
            bs = bars(near[1])
            band = int(bs[-1][4] * 10) if bs else 0
            inst = "FUTIDX" if near[13] == "I" else "FUTSTK"
            f = [s[1], MARKETS[mid], mid, inst, near[3], near[7], near[11], "0", "XX", near[1], far[1],
                 "0", "0", far[11], "1", "1", "1", "1", "1", "1", str(-band), str(band), near[9], "1", str(int(float(near[19]) * 100)),
                 "1", "1", "1", "1", "1", s[4]]
            out.append("|".join(f))
    return "\r\n".join(out)


def exchange_info(kind):
    """The master's segments (1 cash, 2 derivatives) with the session's first tick time (MarketOpen)
    or their status (status): the replayed session is always trading."""
    segs = sorted({(r[5], r[14]) for mid in MARKETS for r in master(mid)[1]})
    path = os.path.join(DATA, "feed", "ticks.csv")
    first = min(l.split(",")[0] for l in text(path).split("\r\n") if l and l[0] != "#")
    if kind == "marketopen":
        data = [{"SegmentId": int(s), "Open": first} for _, s in segs]
    else:
        data = [{"Exchange": x, "Segment": "CM" if s == "1" else "FO", "Status": "Open"} for x, s in segs]
    return json.dumps({"Data": data})


def corporate_actions(q):
    """Tickers with corporate-action announcements (csl), when anns.txt changed after v."""
    path = find("anns.txt")
    if path is None or int(q.get("v", "0") or 0) >= version(path):
        return "!"
    t = [r[4] for r in rows_of("anns.txt") if r[0] == q.get("m") and r[-1] == "Corporate Action"]
    return "\r\n".join(sorted(set(t))) or "!"


def news(q):
    """The announcements after number n as news: seq, ticker, headline, category, date, time."""
    n = int(q.get("n", "0") or 0)
    return "\r\n".join("\t".join([r[2], r[4], r[7], r[10], r[5], r[6]]) for r in rows_of("anns.txt")
                       if len(r) >= 11 and int(r[2]) > n)


def admin_message(q):
    """The first message of messages.txt (id, text) after id n as id|text; "!" when none is newer."""
    n = int(q.get("n", "0") or 0)
    later = [r for r in rows_of("messages.txt") if len(r) >= 2 and int(r[0]) > n]
    return "%s|%s" % tuple(later[0][:2]) if later else "!"


def minute_history(q, dates):
    """The minute history (diIntra hmin) of token or index t on each posted date that has trades: a
    block a day, its date and then a line a bar of min minutes, yyyyMMdd HH:mm,open,high,low,close,
    volume,OI, blocks joined by "||"; "!" when no date has trades."""
    step, blocks = max(int(q.get("min", "1") or 1), 1), []
    for d in dates:
        bars = {}
        for sec, paise, qty, oi in day_ticks(d, q.get("t", "")):
            b = bars.setdefault(sec // 60 // step * step, [paise, paise, paise, paise, 0, 0])
            b[1:6] = [max(b[1], paise), min(b[2], paise), paise, b[4] + qty, oi or b[5]]
        if bars:
            blocks.append(d + "\r\n" + "".join("%s %02d:%02d,%s,%d,%d\r\n" % (d, m // 60, m % 60, ",".join(
                f2(p / 100) for p in b[:4]), b[4], b[5]) for m, b in sorted(bars.items())))
    return "||".join(blocks) or "!"


def backup_path(q):
    """A user's backup file, or None when the names would leave the folder."""
    names = [q.get("fn", ""), q.get("fin", "") + q.get("ext", "")]
    if not q.get("fin") or any(re.search(r"[\\/]|^\.\.?$", n) for n in names):
        return None
    return os.path.join(BACKUPS, *names)


def backup_layout(data):
    """True when data is whole records of a 20-byte zero-padded name, a 2-byte length and the bytes."""
    i = 0
    while i < len(data):
        if i + 22 > len(data):
            return False
        i += 22 + (data[i + 20] << 8) + data[i + 21]
    return i == len(data)


# imservice.aspx commands worked out from the data (each answers "" or "!" when it has nothing)
COMMANDS = {
    "cmv": lambda q: cmv(), "anseq": announcements, "annc": announcements, "anntk": announcements,
    "TDate": lambda q: "\r\n".join(trading_dates()[-int(q.get("n", "1")):]),
    "LTD": lambda q: trading_dates()[-1], "csl": corporate_actions, "FNOHis": fno_history,
    "PCHist": put_call_history, "gd": gross_delivery, "MktTo": market_turnover, "bb": deals,
    "Up": lambda q: dma_cross(q, True), "Dn": lambda q: dma_cross(q, False), "chmstcp": admin_message,
    "ipoc": lambda q: deflate(ipo_list(q.get("m", "1")).encode()), "tpfc": lambda q: deflate(news(q).encode()),
}
# market files worked out from the data ({m} is the market id; Xc files are deflated, the average
# potential volume gzipped, the index token list in base64)
FILES = {
    "{m}/{m}.mnrslevelxc.txt": lambda m: deflate(monthly_levels(m).encode()),
    "{m}/livescanner/{m}.lsdataxc.txt": lambda m: deflate(live_scanner(m).encode()),
    "{m}/tshistory/{m}.sidxpfxc.txt": lambda m: deflate(performance(m, True).encode()),
    "{m}/tshistory/{m}.idxpfxc.txt": lambda m: deflate(performance(m, False).encode()),
    "{m}/returnshistory/{m}.returnshistoryxc.txt": lambda m: deflate(returns_history(m).encode()),
    "{m}/{m}.iw.txt": lambda m: weightage(m).encode(),
    "{m}/{m}.bbxc.txt": lambda m: deflate(deals_file(m).encode()),
    "{m}/{m}.ipoperfxc.txt": lambda m: deflate(ipo_performance(m).encode()),
    "{m}/{m}.averagepotentialvolume.txt": lambda m: gzip.compress(potential_volume(m).encode()),
    "{m}/{m}.idxtknlst.txt": lambda m: base64.b64encode(text(find("%s/%s.IDXTKNLST.txt" % (m, m))).encode()),
}


class DataServer(Handler):
    def do_GET(self):
        url = urlsplit(self.path)
        path = re.sub("/+", "/", url.path).lower()
        q = {k: v[-1] for k, v in parse_qs(url.query).items()}
        if path == "/":
            return self.answer(200, "data server stand-in")
        if path == "/autoupdateim/auversionflag.aspx":
            return self.answer(200, text(find("AutoUpdateIM/AUVersionFlag.txt")).strip())
        if path == "/dataservice/imservice.aspx" and q.get("cmd") in COMMANDS:
            return self.answer(200, COMMANDS[q["cmd"]](q))
        if path == "/dataservice/bmservicemx.aspx" and q.get("cmd") in ("cm", "fo", "cur", "tt", "ds"):
            return self.answer(200, master_delta(q))
        if path == "/iddataservice/didataservice.aspx" and q.get("cmd") in ("hdly", "hdcf"):
            sd, ed = q.get("sd", "0"), q.get("ed", "99999999")[:8]
            bars = [b for b in history(q.get("t", "")) if sd <= b[0] <= ed]
            body = ("#%s\r\n" % q.get("t", "") + "".join(",".join(b) + "\r\n" for b in bars) if bars else "!").encode()
            return self.answer(200, lz4_block(body) if self.headers.get("X-Comp") == "1" else body)
        if path in ("/apiexginfo/api/marketopen", "/apiexginfo/api/status"):
            return self.answer(200, exchange_info(path.rsplit("/", 1)[1]), "application/json")
        if path == "/im/spreadmaster.txt":
            return self.answer(200, spread_master())
        if path == "/instrument/getset.aspx":
            file = backup_path(q)
            if file is None or not os.path.isfile(file):
                return self.answer(404, "not found")
            with open(file, "rb") as f:
                return self.answer(200, f.read())
        day = re.fullmatch(r"/(\d+)/eod/\1\.eodxc\.(\d{8})\.txt", path)
        if day and day.group(2) in trading_dates():
            return self.answer(200, deflate(eod_day(day.group(1), day.group(2)).encode()))
        mid = re.match(r"/(\d+)/", path)
        if mid and mid.group(1) in MARKETS and path[1:] in {k.format(m=mid.group(1)): k for k in FILES}:
            key = {k.format(m=mid.group(1)): k for k in FILES}[path[1:]]
            return self.answer(200, FILES[key](mid.group(1)))
        return self.static(url.path)

    def do_POST(self):
        """File > Backup: the user's files, kept for GetSet's GET; a chart's minute history of the
        posted dates."""
        url = urlsplit(self.path)
        q = {k: v[-1] for k, v in parse_qs(url.query).items()}
        body = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        if re.sub("/+", "/", url.path).lower() == "/iddataservice/diintra.aspx" and q.get("cmd") == "hmin":
            bars = minute_history(q, body.decode("ascii", "replace").split(",")).encode()
            return self.answer(200, lz4_block(bars) if self.headers.get("X-Comp") == "1" else bars)
        file = backup_path(q) if re.sub("/+", "/", url.path).lower() == "/instrument/getset.aspx" else None
        if file is None:
            return self.answer(404, "not found")
        if not body or not backup_layout(body):
            return self.answer(400, "not a user data file")
        os.makedirs(os.path.dirname(file), exist_ok=True)
        with open(file, "wb") as f:
            f.write(body)
        return self.answer(200, "1")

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

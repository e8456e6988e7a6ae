#!/usr/bin/env python3
# Stand-in for the analytics service (<proto><AnalyticsIP>, the feature master's ANALYTICSIP row):
# the heat map of sectors and indices, market statistics, the volume scanner with its watch-list
# subscriptions and the option premiums, each worked out from the made-up market in stubs/data (the
# symbol masters, index groups and scrip maps' share counts, the daily history for the previous
# close, the session's ticks); HTTPS on localhost at the port of that row.
import json
import os
import sys
import uuid
from datetime import datetime, timedelta
from urllib.parse import parse_qs, unquote, urlsplit

sys.path.insert(0, os.path.join(os.path.dirname(os.path.abspath(__file__)), ".."))
from standin import DATA, Handler, fm_value, index_tokens, rows, serve_https, spread, ticks  # noqa: E402

ROOT = os.path.join(DATA, "dataserver")


class Market:
    """The made-up market at the end of the replayed session, every token and index keyed as the
    feed keys them (token, or index name); master rows [1] token, [2] underlying, [3] ticker,
    [4] name, [5] exchange, [6] C, D or I (cash, derivative or index), [7] series, [8] strike,
    [10] option type, [11] expiry, [13] S or I (stock or index underlying); the index token lists
    name the indices' tokens, moved by their market's offset as IndexTokenList moves them."""

    def __init__(self):
        self.master, self.mids, self.indices = {}, {}, index_tokens()
        for name in os.listdir(os.path.join(ROOT, "IM")):
            if name.lower().endswith(".mastermx.txt"):
                for r in rows(ROOT, "IM/" + name, "|"):
                    if len(r) >= 23:
                        self.master[r[1]] = r
                        self.mids[r[5].upper()] = name.split(".")[0]
        bars = {n[:-4]: rows(ROOT, "history/" + n, ",") for n in os.listdir(os.path.join(ROOT, "history"))}
        self.session = max(b[0] for bs in bars.values() for b in bs)
        self.prev = {k: float([b for b in bs if b[0] < self.session][-1][4]) for k, bs in bars.items()
                     if any(b[0] < self.session for b in bs)}
        self.ticks = {}
        for sec, key, paise, qty, oi in ticks("ticks.csv"):
            self.ticks.setdefault(key, []).append((sec, paise / 100, qty, oi))
        for t in self.ticks.values():
            t.sort()
        self.open = min(t[0][0] for t in self.ticks.values())
        self.close = max(t[-1][0] for t in self.ticks.values())

    def day(self, key, until=86400):
        """A key's session up to the second until: last price, open, high, low, volume, value, OI."""
        ts = [t for t in self.ticks.get(key, []) if t[0] <= until]
        last = ts[-1][1] if ts else self.prev.get(key, 0.0)
        prices = [t[1] for t in ts] or [last]
        return dict(last=last, open=prices[0], high=max(prices), low=min(prices), vol=sum(t[2] for t in ts),
                    value=sum(t[1] * t[2] for t in ts), oi=next((t[3] for t in reversed(ts) if t[3]), 0))

    def change(self, key, last):
        prev = self.prev.get(key)
        return (last - prev) / prev * 100 if prev else 0.0

    def time(self, second):
        return (datetime.strptime(self.session, "%Y%m%d") + timedelta(seconds=second)).isoformat()

    def tokens(self, exch, test):
        return [t for t, r in self.master.items() if r[5].upper() == exch and test(r)]

    def groups(self, exch, kind):
        """The index (mgroup) or sector (sgroup) groups of an exchange: name -> member tokens."""
        mid, out = self.mids.get(exch), {}
        cash = {(r[3], r[7]): t for t, r in self.master.items() if r[5].upper() == exch and r[6] == "C"}
        for f in rows(ROOT, "%s/%s.%s.txt" % (mid, mid, kind), "\t") if mid else []:
            if len(f) >= 3 and (f[1], f[2]) in cash:
                out.setdefault(f[0], []).append(cash[(f[1], f[2])])
        return out

    def others(self, exch, name):
        """The scanner's other groups: all cash scrips, the underlyings of derivatives, all futures
        or those of each underlying's first, second or third expiry."""
        futures = self.tokens(exch, lambda r: r[6] == "D" and r[10] == "XX" and not spread(r))
        if name == "ALL MARKETS":
            return self.tokens(exch, lambda r: r[6] == "C")
        if name == "UNDERLYING FNO SCRIPS":
            under = {r[2] for r in self.master.values() if r[6] == "D"}
            return self.tokens(exch, lambda r: r[6] == "C" and r[1] in under)
        if name == "ALL FUTURES":
            return futures
        rank, per = ["NEAR FUTURES", "NEXT FUTURES", "FAR FUTURES"], {}
        for t in sorted(futures, key=lambda t: self.master[t][11]):
            per.setdefault(self.master[t][2], []).append(t)
        return [ts[rank.index(name)] for ts in per.values() if name in rank and rank.index(name) < len(ts)]

    def spot(self, r):
        """The last price of an option's underlying, the token its master row names: that index's,
        or that scrip's."""
        return self.day(self.indices.get(r[2], r[2]))["last"]


def heat_map(m, exch, indices):
    """Each group: scrip count, advancing, declining and unchanged scrips, average % change and the
    market capital (shares of the scrip map times last price, in paise)."""
    mid = m.mids.get(exch)
    shares = {f[0]: int(f[6]) for f in rows(ROOT, "%s/%s.ScripMap.txt" % (mid, mid), "\t")
              if len(f) >= 9 and f[6].isdigit()} if mid else {}
    data = []
    for name, toks in m.groups(exch, "mgroup" if indices else "sgroup").items():
        days = {t: m.day(t) for t in toks}
        chg = [m.change(t, d["last"]) for t, d in days.items()]
        data.append(dict(SectorName=name, NumberOfScripts=len(toks), Advances=sum(c > 0 for c in chg),
                         Declines=sum(c < 0 for c in chg), Unchanged=sum(c == 0 for c in chg),
                         AvgChange=round(sum(chg) / len(chg), 2),
                         MarketCapital=sum(shares.get(m.master[t][3], 0) * round(d["last"] * 100) for t, d in days.items())))
    return {"data": data}


def market_stats(m, exch, segment):
    """Advancing, declining and unchanged cash scrips (or futures) with their volumes and values in paise."""
    days = {t: m.day(t) for t in (m.others(exch, segment) if segment else m.tokens(exch, lambda r: r[6] == "C"))}
    out = dict(Token=0, Kind=segment or "CASH", ExchangeName=exch, Ticker=segment or exch)
    for side, test in (("Advances", lambda c: c > 0), ("Declines", lambda c: c < 0), ("Unchanged", lambda c: c == 0)):
        ds = [d for t, d in days.items() if test(m.change(t, d["last"]))]
        out.update({side: len(ds), side + "Volume": sum(d["vol"] for d in ds),
                    side + "Value": sum(round(d["value"] * 100) for d in ds)})
    return out


def scan(m, toks, minutes, count, times, last, most):
    """Bars of the given minutes from the session's open; a bar whose volume is at least times the
    average of the count bars before it (bars before the open are empty) is a match. The matches in
    time order after the first last ones, at most most, each with the count sent so far."""
    size, found = minutes * 60, []
    for t in toks:
        vols = {}
        for sec, _, qty, _ in m.ticks.get(t, []):
            vols[(sec - m.open) // size] = vols.get((sec - m.open) // size, 0) + qty
        for b, vol in vols.items():
            avg = sum(vols.get(b - i, 0) for i in range(1, count + 1)) / count
            if avg and vol >= times * avg:
                r, d = m.master[t], m.day(t, m.open + (b + 1) * size - 1)
                found.append(dict(Name=r[4], Ticker=r[4] if r[6] == "D" else r[3], BarSizeInMin=str(minutes),
                                  NumberOfBar=str(count), TimesBigger=round(vol / avg, 2), PrevAvgVolume=int(avg),
                                  CurrentVolume=vol, Time=m.time(m.open + b * size), Price=d["last"],
                                  ChangePercent=round(m.change(t, d["last"]), 2),
                                  AvgPrice=round(d["value"] / d["vol"], 2), Token=int(t), ExchangeName=r[5],
                                  Open=d["open"], High=d["high"], Low=d["low"]))
    found = sorted(found, key=lambda f: (f["Time"], f["Token"]))[last:last + most]
    for f in found:
        f["LastCount"] = str(last + len(found))
    return found


def option_premium(m, exch, kind, top, per):
    """Traded options of stocks, indices or both: the premium over the underlying of buying through
    the option ((strike + price - spot) / spot for a call, (spot - strike + price) / spot for a put, %),
    the most traded one of each underlying and type when per is 1, the top highest premiums."""
    test = {"index": lambda r: r[13] == "I", "stocks": lambda r: r[13] == "S"}.get(kind.lower(), lambda r: True)
    data = []
    for t in m.tokens(exch, lambda r: r[6] == "D" and r[10] in ("CE", "PE") and test(r)):
        r, d = m.master[t], m.day(t)
        spot, strike = m.spot(r), float(r[8])
        if d["vol"] and spot:
            gap = strike - spot if r[10] == "CE" else spot - strike
            data.append(dict(token=int(t), ticker=r[3], optionType=r[10], strikePrice=strike, spotPrice=spot,
                             expiry=datetime.strptime(r[11], "%Y%m%d").strftime("%d-%b-%Y"), OptionPrice=d["last"],
                             OptionPremium=round((gap + d["last"]) / spot * 100, 2), volume=d["vol"], oiValue=d["oi"]))
    if per:
        most = {}
        for p in data:
            most.setdefault((p["ticker"], p["optionType"]), []).append(p)
        data = [max(ps, key=lambda p: p["volume"]) for ps in most.values()]
    data.sort(key=lambda p: -p["OptionPremium"])
    return {"timeStamp": m.time(m.close), "data": data[:top]}


class Analytics(Handler):
    market = None
    subscriptions = {}  # subscription id -> watch-list tokens

    def route(self, method):
        url = urlsplit(self.path)
        parts = [unquote(p) for p in url.path.split("/") if p]
        low = [p.lower() for p in parts]
        q = {k: v[-1] for k, v in parse_qs(url.query).items()}
        m = self.market
        if method == "GET" and low[:2] == ["api", "heatmap"] and len(parts) == 3:
            return heat_map(m, parts[2].upper(), q.get("groupType", "").lower() == "i")
        if method == "GET" and low[:2] == ["api", "marketstats"] and len(parts) in (3, 4):
            return market_stats(m, parts[2].upper(), parts[3].upper() if len(parts) == 4 else "")
        if method == "GET" and low[:3] == ["api", "scanner", "volumescanner"] and len(parts) == 11:
            group, exch, name = low[3], parts[4].upper(), parts[5]
            toks = m.groups(exch, "mgroup").get(name) if group == "indexgroup" else \
                m.groups(exch, "sgroup").get(name) if group == "sector" else m.others(exch, name.upper())
            return scan(m, toks or [], *map(int, parts[6:]))
        if method == "POST" and low == ["api", "volume", "subscription", "create"]:
            toks = [str(t) for t in json.loads(self.body() or "null") or [] if str(t) in m.master]
            if not toks:
                return dict(SubscriptionId=None, IsSuccess=False, Message="The watch list has no scrips")
            sid = uuid.uuid4().hex
            self.subscriptions[sid] = toks
            return dict(SubscriptionId=sid, IsSuccess=True, Message="")
        if method == "POST" and low[:4] == ["api", "scanner", "volumescanner", "tokens"] and len(parts) == 9 \
                and q.get("subscriptionid") in self.subscriptions:
            self.body()
            return scan(m, self.subscriptions[q["subscriptionid"]], *map(int, parts[4:]))
        if method == "GET" and low[:2] == ["api", "optionpremium"] and len(parts) == 4:
            return option_premium(m, parts[2].upper(), parts[3], int(q.get("top", "100")), q.get("perunderperoptype") == "1")
        return None

    def body(self):
        return self.rfile.read(int(self.headers.get("Content-Length", "0"))).decode()

    def reply(self, method):
        try:
            found = self.route(method)
        except (ValueError, IndexError):
            found = None
        if found is None:
            return self.answer(404, "not found")
        self.answer(200, json.dumps(found), "application/json")

    def do_GET(self):
        self.reply("GET")

    def do_POST(self):
        self.reply("POST")


if __name__ == "__main__":
    host = fm_value("ANALYTICSIP") or "localhost:8445"
    Analytics.market = Market()
    serve_https(Analytics, int(host.split(":")[1]) if ":" in host else 443, sys.argv[1], sys.argv[2], "analytics")

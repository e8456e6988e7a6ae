#!/usr/bin/env python3
# Stand-in for the broker host (<proto><DADIPs[0]>): the feature master, the broker files, the
# order-version check, the research calls and /api/Authenticate, from the plain files in
# stubs/data/broker; HTTPS on localhost:443 (the Res string AUTHENTICATIONIP names this host). The
# feed's host (CFSIPs[0], the same localhost) serves its days' trades here too, the charts' MXDS/TL
# tick files, and each user's common watch lists (/api/Watch), kept in stubs/.run/watch.
import base64
import gzip
import hashlib
import hmac
import json
import os
import re
import secrets
import struct
import sys
import threading
from urllib.parse import parse_qs, unquote, urlsplit

sys.path.insert(0, os.path.join(os.path.dirname(os.path.abspath(__file__)), ".."))
from standin import DATA, Handler, day_ticks, deflate, find, rows, serve_https, text  # noqa: E402

ROOT = os.path.join(DATA, "broker")
# files sent in another form than they are kept: the feature master base64 (FeatureMaster.Decode),
# the broker groups gzip (WList.LoadBrokerwatch)
PACKED = {"im/nfm.txt": base64.b64encode, "im/brokergroup.txt": gzip.compress}
KEY = secrets.token_bytes(32)  # signs the tokens this run hands out
# each user's watch lists, one JSON file a user ({list: [token, ...]}), kept across runs
WATCH = os.path.join(os.path.dirname(os.path.abspath(__file__)), "..", ".run", "watch")
WATCH_LOCK = threading.Lock()


def watch_lists(user, change=None):
    """The user's watch lists, after change(lists) has edited and saved them when given."""
    path = os.path.join(WATCH, re.sub(r"[^\w.-]", "_", user) + ".json")
    with WATCH_LOCK:
        lists = {}
        if os.path.exists(path):
            with open(path) as f:
                lists = json.load(f)
        if change:
            change(lists)
            os.makedirs(WATCH, exist_ok=True)
            with open(path, "w") as f:
                json.dump(lists, f)
        return lists


def research_calls(n):
    """The research calls after sequence number n (lang, seqno, yyyyMMdd, HH:mm, message, level,
    category); "!" when there are none."""
    picked = ["\t".join(r) for r in rows(ROOT, "ResearchCalls.txt") if int(r[1]) > n]
    return "\r\n".join(picked) if picked else "!"


class Broker(Handler):
    def do_GET(self):
        url = urlsplit(self.path)
        rel = re.sub("/+", "/", unquote(url.path)).lower().lstrip("/")
        q = {k: v[-1] for k, v in parse_qs(url.query).items()}
        if rel == "":
            return self.answer(200, "broker host stand-in")
        tl = re.fullmatch(r"/+mxds/tl/(\d{8})/(.+)\.txt", unquote(urlsplit(self.path).path), re.I)
        if tl:  # a day's trades of a token or index: 10-byte records of the time from 06:00 in
            # seconds, the price in paise and the day's volume so far, as RTD decodes them
            ticks = day_ticks(tl.group(1), tl.group(2))
            volume = [sum(t[2] for t in ticks[:i + 1]) for i in range(len(ticks))]
            body = b"".join(struct.pack(">Hii", t[0] - 21600, t[1], v) for t, v in zip(ticks, volume))
            return self.answer(200, body) if ticks else self.answer(404, "not found")
        watch = re.fullmatch(r"/+api/watch/([^/]+)/tokens/([^/]+)", unquote(url.path), re.I)
        if watch:  # a watch list's tokens, as DataSubscribe.GetCommonWatchList reads them
            tokens = watch_lists(watch.group(1)).get(watch.group(2), [])
            return self.answer(200, json.dumps([{"Token": t} for t in tokens]), "application/json")
        if rel == "auimomsorder/auversionflag.aspx":  # the order version the data folder states
            return self.answer(200, text(find(ROOT, "AUIMOMSOrder/AUVersionFlag.txt")).strip())
        if rel == "dataservice/bmservicemx.aspx" and q.get("cmd") == "nrc":
            return self.answer(200, research_calls(int(q.get("n", "0"))))
        path, pack = find(ROOT, rel), PACKED.get(rel)
        folder, name = os.path.split(rel)
        if path is None and "xc" in name:  # an 'Xc' name is the plain file without it, deflated
            path, pack = find(ROOT, os.path.join(folder, name.replace("xc", "", 1))), deflate
        if path is None:
            return self.answer(404, "not found")
        body = text(path).encode()
        return self.answer(200, pack(body) if pack else body,
                           "text/html" if rel.endswith(".html") else "text/plain")

    def do_POST(self):
        """/api/Authenticate: the posted access token gets this host's token for it, a JSON string;
        /api/Watch/<user>/AddScrips/<list> and RemoveScrips: the posted JSON tokens join the list
        (those it lacks, at its end) or leave it."""
        watch = re.fullmatch(r"/+api/watch/([^/]+)/(add|remove)scrips/([^/]+)", unquote(urlsplit(self.path).path), re.I)
        if watch:
            user, kind, name = watch.groups()
            posted = json.loads(self.rfile.read(int(self.headers.get("Content-Length", "0"))) or "[]")

            def change(lists):
                old = lists.get(name, [])
                lists[name] = old + [t for t in dict.fromkeys(posted) if t not in old] if kind.lower() == "add" \
                    else [t for t in old if t not in posted]
            watch_lists(user, change)
            return self.answer(200, "true", "application/json")
        if urlsplit(self.path).path.lower() != "/api/authenticate":
            return self.answer(404, "not found")
        form = parse_qs(self.rfile.read(int(self.headers.get("Content-Length", "0"))).decode())
        token = form.get("Token", [""])[0]
        if not token:
            return self.answer(400, "Token missing")
        return self.answer(200, json.dumps(hmac.new(KEY, token.encode(), hashlib.sha256).hexdigest()),
                           "application/json")


if __name__ == "__main__":
    serve_https(Broker, 443, sys.argv[1], sys.argv[2], "broker host")

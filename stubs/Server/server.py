#!/usr/bin/env python3
# Stand-in for the game's web servers: the game service (server time heartbeat, remote switch
# table, gift code exchange) on gameservice.example:8000 / charge.example:10206, and the PVP rank
# service (getItemRank.do, getUserBattleInfo.do) on open.tallaren.com. The game reaches it as an
# HTTP proxy (http_proxy=http://127.0.0.1:PORT), so request lines carry absolute URLs.
#
# Usage: python3 stubs/Server/server.py [--port N] [--state FILE] [--switches FILE]
# Data files next to this script are read on every request: switches.json (or --switches), giftcodes.json,
# rank.json. Used gift codes are kept one per line in the state file (default
# save/used_codes.txt relative to the current directory).
import argparse
import json
import os
import sys
import threading
import time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

HERE = os.path.dirname(os.path.abspath(__file__))
GAME_HOSTS = ("gameservice.example", "charge.example")
RANK_HOST = "open.tallaren.com"

STATE_FILE = "save/used_codes.txt"
SWITCHES_FILE = os.path.join(HERE, "switches.json")
STATE_LOCK = threading.Lock()


def load_json(name):
    with open(os.path.join(HERE, name), encoding="utf-8") as f:
        return json.load(f)


def read_used_codes():
    try:
        with open(STATE_FILE, encoding="utf-8") as f:
            return {line.strip() for line in f if line.strip()}
    except FileNotFoundError:
        return set()


def mark_code_used(code):
    parent = os.path.dirname(STATE_FILE)
    if parent:
        os.makedirs(parent, exist_ok=True)
    with open(STATE_FILE, "a", encoding="utf-8") as f:
        f.write(code + "\n")


def first(fields, name, default=""):
    values = fields.get(name)
    return values[0] if values else default


def to_int(text, default):
    try:
        return int(text)
    except (TypeError, ValueError):
        return default


# ---- game service -------------------------------------------------------------------------

def heartbeat(form, query):
    return 200, {"result": "0", "systime": int(time.time())}


def batch_param_value(form, query):
    kvs = {str(k): str(v) for k, v in load_json(SWITCHES_FILE).items()}
    return 200, {"result": "0", "paramKVs": kvs}


def giftcode_exchange(form, query):
    try:
        msg = json.loads(first(form, "msg", "{}"))
        code = str(msg.get("giftCode", "")).strip()
    except (ValueError, AttributeError):
        code = ""
    codes = load_json("giftcodes.json")
    if not code or code not in codes:
        return 200, {"result": "1", "msg": "兑换码不存在"}
    with STATE_LOCK:
        if code in read_used_codes():
            return 200, {"result": "2", "msg": "兑换码已被使用"}
        mark_code_used(code)
    props = [{"propId": int(p["propId"]), "propName": str(p["propName"]), "count": int(p["count"])}
             for p in codes[code]]
    return 200, {"result": "0", "giftProps": props}


# ---- rank service -------------------------------------------------------------------------

def ranked_users():
    users = sorted(load_json("rank.json"), key=lambda u: int(u["value"]), reverse=True)
    for i, u in enumerate(users):
        u["rank"] = i + 1
    return users


def item_rank(form, query):
    top = max(0, to_int(first(query, "top"), 100))
    result = [{"headimgurl": str(u.get("headimgurl", "")), "nickname": str(u["nickname"]),
               "rank": u["rank"], "userid": int(u["userid"]), "value": int(u["value"])}
              for u in ranked_users()[:top]]
    return 200, {"data": {"result": result}}


def user_battle_info(form, query):
    uid = to_int(first(query, "userID"), 0)
    user = next((u for u in ranked_users() if int(u["userid"]) == uid), None)
    if user is None:
        user = {"nickname": "", "headimgurl": "", "value": 0, "scoreA": 0, "scoreB": 0, "scoreC": 0}
    score = {"scoreA": int(user.get("scoreA", 0)), "scoreB": int(user.get("scoreB", 0)),
             "scoreC": int(user.get("scoreC", 0)), "extend_0": int(user.get("value", 0))}
    info = {"nickname": str(user.get("nickname", "")), "headimgurl": str(user.get("headimgurl", "")),
            "userid": uid}
    return 200, {"data": {"score": score, "userinfo": info}}


# (host set, path suffix, handler)
ROUTES = [
    (GAME_HOSTS, "/userttl/heartbeat.do", heartbeat),
    (GAME_HOSTS, "/getBatchParamValue.do", batch_param_value),
    (GAME_HOSTS, "/giftcode/exchange.do", giftcode_exchange),
    ((RANK_HOST,), "/wc4/getItemRank.do", item_rank),
    ((RANK_HOST,), "/wc4/getUserBattleInfo.do", user_battle_info),
]


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"
    server_version = "StubServer/1.0"

    def handle_request(self):
        length = to_int(self.headers.get("Content-Length"), 0)
        body = self.rfile.read(length) if length > 0 else b""
        url = urlsplit(self.path)
        host = url.hostname or (self.headers.get("Host", "").rsplit(":", 1)[0])
        host = host.lower().strip("[]")
        query = parse_qs(url.query, keep_blank_values=True)
        form = parse_qs(body.decode("utf-8", "replace"), keep_blank_values=True)
        for hosts, suffix, handler in ROUTES:
            if host in hosts and url.path.endswith(suffix):
                status, obj = handler(form, query)
                break
        else:
            status, obj = 404, {"error": "not found", "host": host, "path": url.path}
        self.send_json(status, obj)

    def send_json(self, status, obj):
        data = json.dumps(obj, ensure_ascii=False).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    do_GET = do_POST = handle_request


def main():
    global STATE_FILE, SWITCHES_FILE
    ap = argparse.ArgumentParser(description="Stand-in for the game's web servers.")
    ap.add_argument("--port", type=int, default=8765)
    ap.add_argument("--state", default="save/used_codes.txt", help="file of used gift codes")
    ap.add_argument("--switches", default=SWITCHES_FILE, help="settings file of the remote switches")
    args = ap.parse_args()
    STATE_FILE = args.state
    SWITCHES_FILE = os.path.abspath(args.switches)
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    server.daemon_threads = True
    print("listening on 127.0.0.1:%d" % server.server_address[1], flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass
    finally:
        server.server_close()


if __name__ == "__main__":
    sys.exit(main())

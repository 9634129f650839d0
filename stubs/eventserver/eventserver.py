#!/usr/bin/env python3
"""Stand-in for the event-sync server the program reaches at config.ini [Server] Event
(default: the address in FormScreenEvent.cs / FormEventUpdate.cs). It keeps, in memory, the
events each account (the licence e-mail) sends, and answers in the reply format the program
parses: "<rid>,1,DATA", then "<rid>,<line><br>" per line, then "<rid>,1,END".

POST endpoints (form-encoded, under any path prefix):
  sync_event.php        action=1 new, 2 changed, 3 deleted (FormEventUpdate.syncEvent), with
                        event_id and the event's type, time, fromdate, todate, month, day, date,
                        repeat, delay, content, send_email, email_list, icon, send_sms,
                        number_list, time_zone; replies "eventid=<id>", or an empty body for an
                        event the account does not have
  get_new_event.php     the account's events whose ids are not in event_ids
  get_update_event.php  the events in event_ids changed since last_sync_time, then
                        "last_sync_time=<revision>"
Usage: python3 eventserver.py [port]   (default 8711, binds 127.0.0.1)
"""
import sys
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs

HEADER = ("type", "time", "fromdate", "todate", "month", "day", "date", "repeat", "delay")
BODY = ("send_email", "email_list", "icon", "send_sms", "number_list", "time_zone")

lock = threading.Lock()
events = {}          # id -> dict of the fields above plus owner, content, rev, deleted
state = {"next_id": 1, "rev": 0}


def event_lines(evt):
    head = ";".join("%s=%s" % (k, evt.get(k, "")) for k in HEADER)
    lines = ["[%s]" % head,
             "content=" + evt.get("content", "").replace("\r\n", "\\n").replace("\n", "\\n")]
    # "email" is the account in a request, so the e-mail notice flag comes in as send_email
    lines += ["%s=%s" % (k.replace("send_email", "email"), evt.get(k, "")) for k in BODY]
    lines += ["eventid=%d" % evt["id"], "editable=1"]
    return lines


def id_list(text):
    return {int(x) for x in text.split(",") if x.strip().lstrip("-").isdigit()}


def handle(path, form):
    owner = form.get("email", "")
    with lock:
        if path.endswith("sync_event.php"):
            action = form.get("action", "")
            if action == "1":
                state["next_id"] += 1
                evt = {"id": state["next_id"] - 1, "owner": owner, "deleted": False}
                events[evt["id"]] = evt
            else:
                evt = events.get(int(form.get("event_id", "-1") or -1))
                if evt is None or evt["owner"] != owner or evt["deleted"]:
                    return []
            state["rev"] += 1
            evt["rev"] = state["rev"]
            if action == "3":
                evt["deleted"] = True
            else:
                for k in HEADER + BODY + ("content",):
                    evt[k] = form.get(k, "")
            return ["eventid=%d" % evt["id"]]
        mine = [e for e in events.values() if e["owner"] == owner and not e["deleted"]]
        known = id_list(form.get("event_ids", ""))
        if path.endswith("get_new_event.php"):
            return [ln for e in mine if e["id"] not in known for ln in event_lines(e)]
        if path.endswith("get_update_event.php"):
            since = form.get("last_sync_time", "")
            since = int(since) if since.isdigit() else 0
            out = [ln for e in mine if e["id"] in known and e["rev"] > since for ln in event_lines(e)]
            return out + ["last_sync_time=%d" % state["rev"]]
    return None


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        size = int(self.headers.get("Content-Length") or 0)
        raw = parse_qs(self.rfile.read(size).decode("utf-8"), keep_blank_values=True)
        form = {k: v[0] for k, v in raw.items()}
        lines = handle(self.path.split("?")[0], form)
        if lines is None:
            self.send_error(404)
            return
        rid = form.get("rid", "")
        body = rid + ",1,DATA" + "".join("%s,%s<br>" % (rid, ln) for ln in lines) + rid + ",1,END"
        data = body.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8711
    ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()

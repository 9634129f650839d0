#!/usr/bin/env python3
"""Local stand-in for the outside services the weather windows and the update check call:
the forecast feed (FormWeather, FormWeatherForcast), the country and province lists
(FormWeatherForcast, the weather page) and the update server (AppUtil.checkNewVersion).
It makes no claim to real weather: the values are computed from the location id and the date.

Usage: python3 weather.py [port=8713] [version=2.0.4]
Point config.ini [Server] Weather, Location and Update at http://127.0.0.1:<port>.
"""
import hashlib
import re
import sys
import zlib
from datetime import date, datetime, timedelta
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, unquote, urlsplit

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 8713
VERSION = sys.argv[2] if len(sys.argv) > 2 else "2.0.4"

# Province ids and names as the program's own table has them (Weather.getProvinceList).
VN = """91888417 Hà Nội|2347728 Hồ Chí Minh|2347719 An Giang|2347729 Bà Rịa-Vũng Tàu|20070084 Bắc Cạn|
20070087 Bắc Giang|20070081 Bạc Liêu|20070088 Bắc Ninh|2347703 Bến Tre|20070078 Bình Dương|
20070086 Bình Phước|2347731 Bình Thuận|2347730 Bình Định|20070082 Cà Mau|2347732 Cần Thơ|2347704 Cao Bằng|
2347733 Gia Lai|2347734 Hà Giang|2347741 Hà Nam|2347736 Hà Tĩnh|20070080 Hải Dương|2347707 Hải Phòng|
2347727 Hà Nội|28301720 Hậu Giang|2347737 Hòa Bình|20070079 Hưng Yên|2347738 Khánh Hòa|2347723 Kiên Giang|
20070076 Kon Tum|2347708 Lai Châu|2347709 Lâm Đồng|2347718 Lạng Sơn|2347740 Lào Cai|2347710 Long An|
20070089 Nam Định|2347742 Nghệ An|2347743 Ninh Bình|2347744 Ninh Thuận|20070091 Phú Thọ|2347745 Phú Yên|
2347746 Quảng Bình|2347711 Quảng Nam|20070077 Quảng Ngãi|2347712 Quảng Ninh|2347747 Quảng Trị|
2347748 Sóc Trăng|2347713 Sơn La|2347714 Tây Ninh|2347716 Thái Bình|20070083 Thái Nguyên|2347715 Thanh Hóa|
2347749 Thừa Thiên Huế|2347717 Tiền Giang|2347750 Trà Vinh|2347751 Tuyên Quang|2347752 Vĩnh Long|
20070090 Vĩnh Phúc|2347753 Yên Bái|20070085 Đà Nẵng|2347720 Đắc Lắk|28301719 Đắc Nông|28301718 Điện Biên|
2347721 Đồng Nai|2347722 Đồng Tháp"""
COUNTRIES = {"23424984": "Vietnam", "23424856": "Japan", "23424781": "China",
             "23424960": "Thailand", "23424977": "United States"}
REGIONS = {"Japan": "Tokyo|Osaka|Hokkaido|Okinawa", "China": "Beijing|Shanghai|Guangdong",
           "Thailand": "Bangkok|Chiang Mai|Phuket", "United States": "California|New York|Texas"}

STATES = {"Vietnam": [tuple(p.strip().split(" ", 1)) for p in VN.split("|")]}
for country, names in REGIONS.items():
    # Ids for the other countries' regions are derived from their names.
    STATES[country] = [(str(30000000 + zlib.crc32(n.encode()) % 1000000), n) for n in names.split("|")]
CITY = {woeid: (name, country) for country, lst in STATES.items() for woeid, name in lst}

# Condition codes that have an icon, with their English text.
CODES = [(32, "Sunny"), (34, "Fair"), (30, "Partly Cloudy"), (28, "Mostly Cloudy"), (26, "Cloudy"),
         (39, "Scattered Showers"), (11, "Showers"), (47, "Scattered Thunderstorms"), (4, "Thunderstorms")]


def day_values(woeid, d):
    """High/low (integer degF), condition code and text for one location and day."""
    h = int(hashlib.md5(("%s:%s" % (woeid, d.isoformat())).encode()).hexdigest(), 16)
    high = 62 + h % 33
    low = high - 6 - (h >> 8) % 12
    code, text = CODES[(h >> 16) % len(CODES)]
    return high, low, code, text, h


def forecast(woeid):
    if woeid not in CITY:
        return '<?xml version="1.0" encoding="UTF-8"?>\n<query><results/></query>\n'
    city, country = CITY[woeid]
    today = date.today()
    now = datetime.now()
    high, low, code, text, h = day_values(woeid, today)
    # Warmest at 14:00, coolest at 02:00.
    dist = min(abs(now.hour - 14), 24 - abs(now.hour - 14))
    temp = high - (high - low) * dist // 12
    rows = ['<?xml version="1.0" encoding="UTF-8"?>',
            '<query><results><channel>',
            '<yweather:location city="%s" country="%s" region=""/>' % (city, country),
            '<yweather:atmosphere humidity="%d" pressure="1010.0" rising="0" visibility="16.1"/>'
            % (45 + (h >> 24) % 50),
            '<yweather:astronomy sunrise="5:%d am" sunset="6:%d pm"/>' % (30 + (h >> 32) % 30, (h >> 40) % 50),
            '<item><yweather:condition code="%d" date="%s" temp="%d" text="%s"/>'
            % (code, now.strftime("%a, %d %b %Y %I:%M %p"), temp, text)]
    for i in range(-1, 10):
        d = today + timedelta(days=i)
        hi, lo, c, t, _ = day_values(woeid, d)
        rows.append('<yweather:forecast code="%d" date="%d %s" day="%s" high="%d" low="%d" text="%s"/>'
                    % (c, d.day, d.strftime("%b %Y"), d.strftime("%a"), hi, lo, t))
    rows.append('</item></channel></results></query>')
    return "\n".join(rows) + "\n"


def places(items, type_code, type_name):
    body = "".join('<place><woeid>%s</woeid><placeTypeName code="%s">%s</placeTypeName><name>%s</name></place>\n'
                   % (w, type_code, type_name, n) for w, n in items)
    return '<?xml version="1.0" encoding="UTF-8"?>\n<places>\n' + body + '</places>\n'


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def do_GET(self):
        url = urlsplit(self.path)
        if url.path == "/v1/public/yql":
            m = re.search(r"woeid\s*=\s*(\d+)", parse_qs(url.query).get("q", [""])[0])
            self.reply(forecast(m.group(1) if m else ""), "text/xml")
        elif url.path == "/v1/countries":
            self.reply(places(COUNTRIES.items(), 12, "Country"), "text/xml")
        elif url.path.startswith("/v1/states/"):
            name = unquote(url.path[len("/v1/states/"):], encoding="utf-8")
            self.reply(places(STATES.get(name, []), 8, "State"), "text/xml")
        elif url.path == "/update/getnewversion.php":
            self.reply("NewVersion=%s;Features=Version %s\\n- served by the local update stand-in"
                       % (VERSION, VERSION), "text/plain")
        else:
            self.send_error(404)

    def reply(self, text, ctype):
        data = text.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", ctype + "; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", PORT), Handler).serve_forever()

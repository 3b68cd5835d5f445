#!/usr/bin/env python3
"""Stand-in for the servers Renlanex talks to, bound to 127.0.0.1.

It replaces each auction house's search (/haus/<ID>/suche?...), the price comparison service
(/preisvergleich?...) and the update server (/update/<file>, the files of a folder as they are).
Every search answer is computed from the catalogue katalog.json beside this file.

    python3 stubs/server.py [--port 8719] [--update stubs/update]
"""
import argparse
import json
import os
import re
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import unquote

HIER = os.path.dirname(os.path.abspath(__file__))
ALLE_REGIONEN = "0"


def parameter(query):
    """Splits the raw query into name -> value. '+' and '*' stay as they are: they join words."""
    werte = {}
    for teil in query.split("&"):
        name, _, wert = teil.partition("=")
        werte[name] = unquote(wert)
    return werte


def woerter(text):
    return re.findall(r"\w+", text.lower())


def euro(betrag):
    return ("%.2f" % betrag).replace(".", ",")


def ganzzahl(werte, name):
    """A price bound: empty is no bound, anything else must be a whole number."""
    wert = werte.get(name, "")
    if wert == "":
        return None
    if not wert.isdigit():
        raise ValueError("Preis ist keine ganze Zahl: %s=%s" % (name, wert))
    return int(wert)


def passt(gesucht, text_woerter, praefix):
    if praefix:
        return any(w.startswith(gesucht) for w in text_woerter)
    return gesucht in text_woerter


def auktionssuche(artikel, werte, basis, haus):
    """Status slot, then one record per matching item, all separated by '|||'."""
    anfrage = werte.get("query", "")
    praefix = "*" in anfrage
    gesucht = woerter(anfrage.replace("*", " ").replace("+", " "))
    nicht = woerter(werte.get("querynot", "").replace("+", " "))
    pmin, pmax = ganzzahl(werte, "prmin"), ganzzahl(werte, "prmax")
    kategorie = werte.get("category", "")
    region = werte.get("region", "")
    kaufart = werte.get("srchin", "0")
    if kaufart not in ("", "0", "1", "2"):
        raise ValueError("Unbekannte Kaufart: %s" % kaufart)

    datensaetze = []
    for a in artikel:
        text = a["titel"] + (" " + a["text"] if werte.get("srchdesc") == "1" else "")
        text_woerter = woerter(text)
        if not all(passt(w, text_woerter, praefix) for w in gesucht):
            continue
        if any(w in text_woerter for w in nicht):
            continue
        if (pmin is not None and a["preis"] < pmin) or (pmax is not None and a["preis"] > pmax):
            continue
        if kategorie and kategorie not in a["kategorien"]:
            continue
        if region and region != ALLE_REGIONEN and region != a["region"]:
            continue
        if (kaufart == "1" and a["gebote"] is None) or (kaufart == "2" and a["sofortkauf"] is None):
            continue
        link = "%s/haus/%s/artikel?nr=%s&amp;ansicht=pda" % (basis, haus, a["nr"])
        datensaetze.append("|".join([
            a["nr"], link, "2" if a["bild"] else "0", a["titel"], "EUR " + euro(a["preis"]),
            "-" if a["sofortkauf"] is None else "EUR " + euro(a["sofortkauf"]),
            "-" if a["gebote"] is None else str(a["gebote"]), a["restzeit"]]))
    return "|||".join([""] + datensaetze)


def preisvergleich(angebote, werte, basis):
    """One record per matching offer, separated by '|||', with no status slot."""
    gesucht = woerter(werte.get("suche", "").replace("+", " "))
    pmin, pmax = ganzzahl(werte, "min"), ganzzahl(werte, "max")
    land = werte.get("land", "")
    datensaetze = []
    for o in angebote:
        text = o["text"].lower()
        if not all(w in text for w in gesucht):
            continue
        if (pmin is not None and o["preis"] < pmin) or (pmax is not None and o["preis"] > pmax):
            continue
        if land and land != o["land"]:
            continue
        datensaetze.append("|".join([
            o["text"], euro(o["preis"]), euro(o["versand"]), o["vom"], o["shop"],
            "%s/showprodukt.asp?id=%s" % (basis, o["id"])]))
    return "|||".join(datensaetze)


class Anfrage(BaseHTTPRequestHandler):
    def antwort(self, status, daten):
        self.send_response(status)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(daten)))
        self.end_headers()
        self.wfile.write(daten)

    def do_GET(self):
        pfad, _, query = self.path.partition("?")
        werte = parameter(query)
        basis = "http://" + self.headers.get("Host", "127.0.0.1")
        katalog = self.server.katalog
        teile = pfad.strip("/").split("/")

        if teile[0] == "update":
            datei = os.path.normpath(os.path.join(self.server.update, unquote("/".join(teile[1:]))))
            if not datei.startswith(self.server.update + os.sep) or not os.path.isfile(datei):
                return self.antwort(404, b"nicht gefunden")
            with open(datei, "rb") as f:
                return self.antwort(200, f.read())
        if len(teile) == 3 and teile[0] == "haus" and teile[2] == "suche" and teile[1] in katalog["artikel"]:
            try:
                text = auktionssuche(katalog["artikel"][teile[1]], werte, basis, teile[1])
            except ValueError as fehler:
                text = str(fehler)
            return self.antwort(200, text.encode("utf-8"))
        if teile == ["preisvergleich"]:
            try:
                return self.antwort(200, preisvergleich(katalog["angebote"], werte, basis).encode("utf-8"))
            except ValueError as fehler:
                return self.antwort(400, str(fehler).encode("utf-8"))
        self.antwort(404, b"nicht gefunden")


def main():
    args = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    args.add_argument("--port", type=int, default=8719)
    args.add_argument("--update", default=os.path.join(HIER, "update"))
    optionen = args.parse_args()
    server = ThreadingHTTPServer(("127.0.0.1", optionen.port), Anfrage)
    server.update = os.path.abspath(optionen.update)
    with open(os.path.join(HIER, "katalog.json"), encoding="utf-8") as f:
        server.katalog = json.load(f)
    server.serve_forever()


if __name__ == "__main__":
    main()

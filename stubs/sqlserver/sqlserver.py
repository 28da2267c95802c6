#!/usr/bin/env python3
"""Stand-in for SQL Server (database ABHIESBUtility), for running BrasaVik off Windows.

A TDS 7.4 listener (no TLS: PRELOGIN answers ENCRYPT_NOT_SUP) that lets System.Data.SqlClient
log in and run stored procedures, parameterised text commands (sp_executesql) and plain batches
on an in-memory SQLite database created from db/ABHIESBUtility.sql. The few T-SQL forms used
there are mapped to SQLite; a procedure call runs that procedure's body with its parameters bound.
A failing statement comes back as a TDS error (a SqlException in the client).

    python3 stubs/sqlserver/sqlserver.py [--port 1433] [--schema db/ABHIESBUtility.sql]
"""
import argparse
import os
import re
import socketserver
import sqlite3
import struct
import threading

PACKET_SIZE = 4096
COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])  # SQL_Latin1_General_CP1_CI_AS
DONE_MORE, DONE_ERROR, DONE_COUNT = 0x01, 0x02, 0x10
INTN, FLTN, BITN, NVARCHAR, BIGVARCHAR, NCHAR, BIGCHAR = 0x26, 0x6D, 0x68, 0xE7, 0xA7, 0xEF, 0xAF
PROC_IDS = {10: "sp_executesql"}


class Database:
    """The SQLite database, the procedures read from CREATE PROCEDURE, and the T-SQL mapping."""

    def __init__(self):
        self.conn = sqlite3.connect(":memory:", check_same_thread=False, isolation_level=None)
        self.procedures = {}
        self.lock = threading.Lock()

    @staticmethod
    def to_sqlite(sql):
        sql = re.sub(r"(?:\[?\w+\]?\.)?\[?dbo\]?\.(\[?\w+\]?)", r"\1", sql, flags=re.I)
        sql = re.sub(r"\bINT\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)\s+PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", sql, flags=re.I)
        sql = re.sub(r"\(\s*MAX\s*\)", "", sql, flags=re.I)
        return re.sub(r"\bSCOPE_IDENTITY\s*\(\s*\)", "last_insert_rowid()", sql, flags=re.I)

    @staticmethod
    def statements(sql):
        parts, current = [], ""
        for piece in sql.split(";"):
            current += piece + ";"
            if sqlite3.complete_statement(current):
                if current.strip(" \t\r\n;"):
                    parts.append(current)
                current = ""
        if current.strip(" \t\r\n;"):
            parts.append(current)
        return parts

    def run_batch(self, sql, params=None):
        """Runs T-SQL; returns a list of (columns, rows, rowcount) with columns None for no result set."""
        match = re.match(r"\s*CREATE\s+PROC(?:EDURE)?\s+(\S+)(.*?)\bAS\b\s*(.*)$", sql, re.I | re.S)
        if match:
            body = re.sub(r"^\s*BEGIN\b(.*)\bEND\s*;?\s*$", r"\1", match.group(3), flags=re.I | re.S)
            self.procedures[self.name(match.group(1))] = body
            return [(None, [], -1)]
        results = []
        with self.lock:
            for statement in self.statements(self.to_sqlite(sql)):
                cursor = self.conn.execute(statement, params or {})
                if cursor.description:
                    results.append(([d[0] for d in cursor.description], cursor.fetchall(), None))
                else:
                    results.append((None, [], cursor.rowcount))
        return results

    def call(self, name, params):
        if name.lower() == "sp_executesql":  # @stmt, @params, then the values
            return self.run_batch(params[0][1], dict(params[2:]))
        params = dict(params)
        body = self.procedures.get(self.name(name))
        if body is None:
            raise sqlite3.OperationalError("Could not find stored procedure '%s'." % name)
        return self.run_batch(body, params)

    @staticmethod
    def name(name):
        return re.sub(r"[\[\]]", "", name).split(".")[-1].lower()

    def load(self, path):
        with open(path, encoding="utf-8") as f:
            for batch in re.split(r"^\s*GO\s*$", f.read(), flags=re.M | re.I):
                if batch.strip():
                    self.run_batch(batch)


def b_varchar(text):
    return bytes([len(text)]) + text.encode("utf-16-le")


def us_varchar(text):
    return struct.pack("<H", len(text)) + text.encode("utf-16-le")


def token(kind, payload):
    return bytes([kind]) + struct.pack("<H", len(payload)) + payload


def done(kind, status, count=0):
    return bytes([kind]) + struct.pack("<HHQ", status, 0, count)


def column_type(values):
    present = [v for v in values if v is not None]
    if present and all(isinstance(v, int) for v in present):
        return INTN
    if present and all(isinstance(v, (int, float)) for v in present):
        return FLTN
    return NVARCHAR


def result_set(columns, rows):
    types = [column_type([row[i] for row in rows]) for i in range(len(columns))]
    out = bytearray([0x81]) + struct.pack("<H", len(columns))
    for name, kind in zip(columns, types):
        out += struct.pack("<IH", 0, 0x0001) + bytes([kind])
        out += bytes([8]) if kind != NVARCHAR else struct.pack("<H", 0xFFFF) + COLLATION
        out += b_varchar(name)
    for row in rows:
        out.append(0xD1)
        for value, kind in zip(row, types):
            if kind == NVARCHAR:
                if value is None:
                    out += struct.pack("<Q", 0xFFFFFFFFFFFFFFFF)
                    continue
                data = str(value).encode("utf-16-le")
                out += struct.pack("<Q", len(data)) + (struct.pack("<I", len(data)) + data if data else b"") + struct.pack("<I", 0)
            elif value is None:
                out.append(0)
            else:
                out += bytes([8]) + (struct.pack("<q", value) if kind == INTN else struct.pack("<d", value))
    return bytes(out)


def error(message):
    payload = struct.pack("<IBB", 50000, 1, 16) + us_varchar(message) + b_varchar("BrasaVikStub") + b_varchar("") + struct.pack("<I", 1)
    return token(0xAA, payload)


def answer(results, in_proc):
    out = bytearray()
    for columns, rows, rowcount in results:
        if columns is not None:
            out += result_set(columns, rows)
            rowcount = len(rows)
        status = DONE_MORE | (DONE_COUNT if rowcount >= 0 else 0)
        out += done(0xFF if in_proc else 0xFD, status, max(rowcount, 0))
    if in_proc:
        return bytes(out) + bytes([0x79]) + struct.pack("<i", 0) + done(0xFE, 0)
    return bytes(out) + done(0xFD, 0)


class Reader:
    def __init__(self, data):
        self.data, self.pos = data, 0

    def take(self, n):
        chunk = self.data[self.pos:self.pos + n]
        self.pos += n
        return chunk

    def unpack(self, fmt):
        return struct.unpack(fmt, self.take(struct.calcsize(fmt)))[0]

    def skip_all_headers(self):
        self.take(self.unpack("<I") - 4)

    def value(self):
        """One RPC parameter value after its TYPE_INFO."""
        kind = self.unpack("<B")
        if kind in (INTN, FLTN, BITN):
            self.take(1)
            size = self.unpack("<B")
            raw = self.take(size)
            if size == 0:
                return None
            if kind == FLTN:
                return struct.unpack("<f" if size == 4 else "<d", raw)[0]
            return int.from_bytes(raw, "little", signed=kind == INTN)
        if kind in (NVARCHAR, BIGVARCHAR, NCHAR, BIGCHAR):
            maxlen = self.unpack("<H")
            self.take(5)
            encoding = "utf-16-le" if kind in (NVARCHAR, NCHAR) else "cp1252"
            if maxlen != 0xFFFF:
                size = self.unpack("<H")
                return None if size == 0xFFFF else self.take(size).decode(encoding)
            if self.unpack("<Q") == 0xFFFFFFFFFFFFFFFF:
                return None
            data = bytearray()
            chunk = self.unpack("<I")
            while chunk:
                data += self.take(chunk)
                chunk = self.unpack("<I")
            return bytes(data).decode(encoding)
        raise sqlite3.OperationalError("parameter type 0x%02X is not supported by the stand-in" % kind)


class TdsHandler(socketserver.BaseRequestHandler):
    def read_message(self):
        kind, data = None, bytearray()
        while True:
            header = self.recv_exact(8)
            if header is None:
                return None, None
            kind, status, length = header[0], header[1], struct.unpack(">H", header[2:4])[0]
            data += self.recv_exact(length - 8) or b""
            if status & 0x01:
                return kind, bytes(data)

    def recv_exact(self, n):
        data = b""
        while len(data) < n:
            chunk = self.request.recv(n - len(data))
            if not chunk:
                return None
            data += chunk
        return data

    def send(self, payload):
        size = PACKET_SIZE - 8
        chunks = [payload[i:i + size] for i in range(0, len(payload), size)] or [b""]
        for number, chunk in enumerate(chunks, 1):
            status = 0x01 if number == len(chunks) else 0x00
            self.request.sendall(struct.pack(">BBHHBB", 0x04, status, len(chunk) + 8, 0, number % 256, 0) + chunk)

    def handle(self):
        db = self.server.db
        while True:
            kind, data = self.read_message()
            if kind is None:
                return
            if kind == 0x12:
                self.send(self.prelogin())
            elif kind == 0x10:
                self.send(self.login_ack())
            elif kind == 0x01:
                reader = Reader(data)
                reader.skip_all_headers()
                self.execute(lambda: db.run_batch(reader.data[reader.pos:].decode("utf-16-le")), False)
            elif kind == 0x03:
                self.execute(lambda: self.rpc(db, Reader(data)), True)
            elif kind == 0x06:
                self.send(done(0xFD, 0x20))

    def execute(self, run, in_proc):
        try:
            self.send(answer(run(), in_proc))
        except (sqlite3.Error, IndexError, ValueError) as e:
            self.send(error(str(e)) + done(0xFE if in_proc else 0xFD, DONE_ERROR))

    @staticmethod
    def rpc(db, reader):
        reader.skip_all_headers()
        length = reader.unpack("<H")
        name = PROC_IDS.get(reader.unpack("<H")) if length == 0xFFFF else reader.take(length * 2).decode("utf-16-le")
        reader.take(2)
        params = []
        while reader.pos < len(reader.data):
            pname = reader.take(reader.unpack("<B") * 2).decode("utf-16-le").lstrip("@")
            reader.take(1)
            params.append((pname, reader.value()))
        return db.call(name, params)

    @staticmethod
    def prelogin():
        options = [(0x00, bytes([16, 0, 0x03, 0xE8, 0, 0])), (0x01, bytes([0x02])), (0x02, bytes([0])), (0x04, bytes([0]))]
        offset, head, body = 5 * len(options) + 1, b"", b""
        for kind, value in options:
            head += struct.pack(">BHH", kind, offset + len(body), len(value))
            body += value
        return head + b"\xff" + body

    @staticmethod
    def login_ack():
        ack = bytes([1]) + bytes([0x74, 0, 0, 0x04]) + b_varchar("Microsoft SQL Server") + bytes([16, 0, 0x03, 0xE8])
        return (token(0xAD, ack)
                + token(0xE3, bytes([1]) + b_varchar("ABHIESBUtility") + b_varchar("master"))
                + token(0xE3, bytes([4]) + b_varchar(str(PACKET_SIZE)) + b_varchar(str(PACKET_SIZE)))
                + token(0xE3, bytes([7, len(COLLATION)]) + COLLATION + bytes([0]))
                + done(0xFD, 0))


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


def main():
    here = os.path.dirname(os.path.abspath(__file__))
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--port", type=int, default=1433)
    parser.add_argument("--schema", default=os.path.join(here, "..", "..", "db", "ABHIESBUtility.sql"))
    args = parser.parse_args()
    server = Server(("127.0.0.1", args.port), TdsHandler)
    server.db = Database()
    server.db.load(args.schema)
    print("SQL Server stand-in on 127.0.0.1:%d" % args.port, flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()

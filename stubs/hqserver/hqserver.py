# Stand-in for the headquarters (HQ) SQL Server: a small TDS 7.x server on 127.0.0.1 over a SQLite file.
"""
Stand-in for the headquarters SQL Server of SOLRANIX ZM POS (not the real server).

It speaks enough of the SQL Server wire protocol (TDS 7.x) for Mono's System.Data.SqlClient:
prelogin without encryption (ENCRYPT_NOT_SUP), login7 -> LOGINACK/ENVCHANGE, SQL batches,
RPC sp_executesql with parameters, transaction requests, result sets (COLMETADATA/ROW/DONE)
and row counts. The data lives in a SQLite file; the few T-SQL forms the POS uses are
translated to SQLite (getdate(), top N, isnull, [brackets], N'..', dbo.).

Usage: python3 hqserver.py --port 14330 --db /path/hq.db [--seed seed.sql]
Connection string: Data Source=127.0.0.1,14330;Initial Catalog=hq;User ID=sa;Password=sa;Encrypt=false
"""
import argparse
import datetime
import decimal
import os
import re
import socketserver
import sqlite3
import struct
import sys
import threading

PKT_SQLBATCH = 0x01
PKT_RPC = 0x03
PKT_REPLY = 0x04
PKT_ATTN = 0x06
PKT_TM = 0x0E
PKT_LOGIN7 = 0x10
PKT_PRELOGIN = 0x12

PACKET_SIZE = 4096
DEBUG = bool(os.environ.get('HQDEBUG'))
# Chinese_PRC_CI_AS: LCID 0x0804, CI/AI-off/KI/WI flags, sort id 0 -> code page 936
COLLATION = bytes([0x04, 0x08, 0xD0, 0x00, 0x00])
VARCHAR_ENCODING = 'gbk'
DATE_BASE = datetime.datetime(1900, 1, 1)


# ---------------------------------------------------------------- SQLite typing
class BigInt(int):
    pass


class Flt(float):
    pass


def _conv_decimal(b):
    try:
        return decimal.Decimal(b.decode())
    except Exception:
        return b.decode()


def _conv_datetime(b):
    s = b.decode().strip()
    for fmt in ('%Y-%m-%d %H:%M:%S.%f', '%Y-%m-%d %H:%M:%S', '%Y-%m-%dT%H:%M:%S.%f',
                '%Y-%m-%dT%H:%M:%S', '%Y-%m-%d %H:%M', '%Y-%m-%d', '%Y/%m/%d %H:%M:%S', '%Y/%m/%d'):
        try:
            return datetime.datetime.strptime(s, fmt)
        except ValueError:
            pass
    return s


def _conv_int(b):
    try:
        return int(b)
    except ValueError:
        try:
            return int(float(b))
        except ValueError:
            return b.decode()


for _n in ('DECIMAL', 'NUMERIC', 'MONEY', 'SMALLMONEY'):
    sqlite3.register_converter(_n, _conv_decimal)
for _n in ('DATETIME', 'SMALLDATETIME', 'DATE', 'DATETIME2'):
    sqlite3.register_converter(_n, _conv_datetime)
sqlite3.register_converter('BIT', lambda b: bool(_conv_int(b)))
sqlite3.register_converter('BIGINT', lambda b: BigInt(_conv_int(b)))
for _n in ('FLOAT', 'REAL'):
    sqlite3.register_converter(_n, lambda b: Flt(float(b)))
for _n in ('INT', 'INTEGER', 'SMALLINT', 'TINYINT'):
    sqlite3.register_converter(_n, _conv_int)
sqlite3.register_adapter(decimal.Decimal, lambda d: float(d) if d != d.to_integral_value() else int(d))
sqlite3.register_adapter(bool, int)
sqlite3.register_adapter(datetime.datetime, lambda d: d.strftime('%Y-%m-%d %H:%M:%S.%f')[:23]
                         if d.microsecond else d.strftime('%Y-%m-%d %H:%M:%S'))


# ---------------------------------------------------------------- T-SQL -> SQLite
def _split_literals(sql):
    """Yields (is_literal, text) parts so translations never touch string literals."""
    parts, i, start = [], 0, 0
    while i < len(sql):
        if sql[i] == "'":
            if i > start:
                parts.append((False, sql[start:i]))
            j = i + 1
            while j < len(sql):
                if sql[j] == "'":
                    if j + 1 < len(sql) and sql[j + 1] == "'":
                        j += 2
                        continue
                    break
                j += 1
            parts.append((True, sql[i:j + 1]))
            i = start = j + 1
        else:
            i += 1
    if start < len(sql):
        parts.append((False, sql[start:]))
    return parts


def split_statements(sql):
    stmts, cur = [], ''
    for lit, text in _split_literals(sql):
        if lit:
            cur += text
            continue
        pieces = text.split(';')
        cur += pieces[0]
        for p in pieces[1:]:
            stmts.append(cur)
            cur = p
    stmts.append(cur)
    return [s for s in stmts if s.strip()]


_TOP = re.compile(r'^(\s*select\s+(?:distinct\s+)?)top\s*\(?\s*(\d+)\s*\)?\s*', re.I)


def translate(sql):
    out = []
    for lit, text in _split_literals(sql):
        if lit:
            out.append(text)
            continue
        t = re.sub(r'\[([^\]]*)\]', r'"\1"', text)
        t = re.sub(r'(?i)\bgetdate\s*\(\s*\)', "datetime('now','localtime')", t)
        t = re.sub(r'(?i)\bisnull\s*\(', 'ifnull(', t)
        t = re.sub(r'(?i)\blen\s*\(', 'length(', t)
        t = re.sub(r'(?i)\bsubstring\s*\(', 'substr(', t)
        t = re.sub(r'(?i)\bscope_identity\s*\(\s*\)|@@identity', 'last_insert_rowid()', t)
        t = re.sub(r'(?i)@@rowcount', 'changes()', t)
        t = re.sub(r'(?i)\bwith\s*\(\s*nolock\s*\)', '', t)
        t = re.sub(r'(?i)\bdbo\.', '', t)
        out.append(t)
    # N'text' -> 'text'
    res = ''
    for i, t in enumerate(out):
        if i + 1 < len(out) and out[i + 1].startswith("'") and re.search(r'(?<![\w@])[Nn]$', t):
            t = t[:-1]
        res += t
    m = _TOP.match(res)
    if m:
        res = m.group(1) + res[m.end():].rstrip() + ' LIMIT ' + m.group(2)
    return res


# ---------------------------------------------------------------- TDS encoding helpers
def b_varchar(s):
    e = s.encode('utf-16-le')
    return bytes([len(s)]) + e


def us_varchar(s):
    e = s.encode('utf-16-le')
    return struct.pack('<H', len(s)) + e


def token_done(status=0, curcmd=0, count=0, token=0xFD):
    return struct.pack('<BHHQ', token, status, curcmd, count)


def token_envchange(etype, new, old):
    body = bytes([etype]) + new + old
    return struct.pack('<BH', 0xE3, len(body)) + body


def token_error(msg, number=50000, cls=16, state=1):
    body = struct.pack('<iBB', number, state, cls) + us_varchar(msg[:2000]) + b_varchar('HQ') + b_varchar('') \
        + struct.pack('<i', 1)
    return struct.pack('<BH', 0xAA, len(body)) + body


def _col_kind(values):
    kind = None
    for v in values:
        if v is None:
            continue
        if isinstance(v, bool):
            k = 'bit'
        elif isinstance(v, BigInt):
            k = 'bigint'
        elif isinstance(v, int):
            k = 'int' if -2 ** 31 <= v < 2 ** 31 else 'bigint'
        elif isinstance(v, Flt):
            k = 'float'
        elif isinstance(v, (float, decimal.Decimal)):
            k = 'decimal'
        elif isinstance(v, datetime.datetime):
            k = 'datetime'
        elif isinstance(v, bytes):
            k = 'binary'
        else:
            k = 'str'
        if kind is None or kind == k:
            kind = k
        elif {kind, k} <= {'int', 'bigint'}:
            kind = 'bigint'
        elif {kind, k} <= {'int', 'bigint', 'decimal', 'float'}:
            kind = 'decimal'
        else:
            kind = 'str'
    return kind or 'str'


def _to_decimal(v):
    if isinstance(v, float):
        return decimal.Decimal(repr(v))
    if isinstance(v, decimal.Decimal):
        return v
    return decimal.Decimal(int(v))


def encode_result(description, rows):
    ncols = len(description)
    kinds, scales, longs = [], [], []
    for c in range(ncols):
        vals = [r[c] for r in rows]
        k = _col_kind(vals)
        scale = 0
        if k == 'decimal':
            for v in vals:
                if v is not None:
                    d = _to_decimal(v)
                    if d.as_tuple().exponent < 0:
                        scale = max(scale, -d.as_tuple().exponent)
            scale = min(scale, 8)
        kinds.append(k)
        scales.append(scale)
        longs.append(k in ('str', 'binary') and any(v is not None and len(_str_or_bytes(v)) > 4000 for v in vals))
    meta = bytearray(struct.pack('<BH', 0x81, ncols))
    for c in range(ncols):
        name = description[c][0] or ''
        meta += struct.pack('<IH', 0, 0x0009)  # usertype, flags: nullable | updateable-unknown
        k = kinds[c]
        if k == 'bit':
            meta += bytes([0x68, 1])
        elif k == 'int':
            meta += bytes([0x26, 4])
        elif k == 'bigint':
            meta += bytes([0x26, 8])
        elif k == 'float':
            meta += bytes([0x6D, 8])
        elif k == 'decimal':
            meta += bytes([0x6C, 17, 38, scales[c]])
        elif k == 'datetime':
            meta += bytes([0x6F, 8])
        elif k == 'binary':
            meta += bytes([0xA5]) + struct.pack('<H', 0xFFFF if longs[c] else 8000)
        else:
            meta += bytes([0xE7]) + struct.pack('<H', 0xFFFF if longs[c] else 8000) + COLLATION
        meta += b_varchar(name)
    out = bytearray(meta)
    for r in rows:
        out.append(0xD1)
        for c in range(ncols):
            out += encode_value(kinds[c], scales[c], longs[c], r[c])
    return bytes(out)


def _str_or_bytes(v):
    return v if isinstance(v, bytes) else str(v)


def encode_value(k, scale, long_, v):
    if k in ('str', 'binary'):
        if v is None:
            return struct.pack('<Q', 0xFFFFFFFFFFFFFFFF) if long_ else struct.pack('<H', 0xFFFF)
        if k == 'binary':
            data = v if isinstance(v, bytes) else str(v).encode()
        else:
            if isinstance(v, datetime.datetime):
                v = v.strftime('%Y-%m-%d %H:%M:%S')
            data = str(v).encode('utf-16-le')
        if long_:
            return struct.pack('<QI', len(data), len(data)) + data + struct.pack('<I', 0) if data \
                else struct.pack('<QI', 0, 0)
        return struct.pack('<H', len(data)) + data
    if v is None:
        return b'\x00'
    if k == 'bit':
        return bytes([1, 1 if v else 0])
    if k == 'int':
        return bytes([4]) + struct.pack('<i', int(v))
    if k == 'bigint':
        return bytes([8]) + struct.pack('<q', int(v))
    if k == 'float':
        return bytes([8]) + struct.pack('<d', float(v))
    if k == 'decimal':
        d = _to_decimal(v).quantize(decimal.Decimal(1).scaleb(-scale), rounding=decimal.ROUND_HALF_UP)
        n = int(d.scaleb(scale))
        return bytes([17, 1 if n >= 0 else 0]) + abs(n).to_bytes(16, 'little')
    if k == 'datetime':
        delta = v - DATE_BASE
        days = delta.days
        ticks = round((delta.seconds + delta.microseconds / 1e6) * 300)
        return bytes([8]) + struct.pack('<iI', days, ticks)
    raise ValueError(k)


# ---------------------------------------------------------------- TDS decoding of RPC parameters
class Reader:
    def __init__(self, data, pos=0):
        self.d, self.p = data, pos

    def take(self, n):
        b = self.d[self.p:self.p + n]
        self.p += n
        return b

    def u8(self):
        return self.take(1)[0]

    def u16(self):
        return struct.unpack('<H', self.take(2))[0]

    def u32(self):
        return struct.unpack('<I', self.take(4))[0]

    def eof(self):
        return self.p >= len(self.d)

    def plp(self):
        total = struct.unpack('<Q', self.take(8))[0]
        if total == 0xFFFFFFFFFFFFFFFF:
            return None
        buf = bytearray()
        while True:
            n = self.u32()
            if n == 0:
                break
            buf += self.take(n)
        return bytes(buf)


FIXED = {0x30: 1, 0x32: 1, 0x34: 2, 0x38: 4, 0x7F: 8, 0x3B: 4, 0x3E: 8, 0x3C: 8, 0x7A: 4, 0x3D: 8, 0x3A: 4, 0x1F: 0}


def _datetime8(b):
    days, ticks = struct.unpack('<iI', b)
    return DATE_BASE + datetime.timedelta(days=days, milliseconds=round(ticks * 10 / 3))


def _fixed_value(t, b):
    if t == 0x1F:
        return None
    if t in (0x30,):
        return b[0]
    if t == 0x32:
        return bool(b[0])
    if t in (0x34, 0x38, 0x7F):
        return int.from_bytes(b, 'little', signed=True)
    if t == 0x3B:
        return struct.unpack('<f', b)[0]
    if t == 0x3E:
        return struct.unpack('<d', b)[0]
    if t == 0x3C:
        hi, lo = struct.unpack('<iI', b)
        return decimal.Decimal((hi << 32) | lo).scaleb(-4)
    if t == 0x7A:
        return decimal.Decimal(struct.unpack('<i', b)[0]).scaleb(-4)
    if t == 0x3D:
        return _datetime8(b)
    if t == 0x3A:
        days, mins = struct.unpack('<HH', b)
        return DATE_BASE + datetime.timedelta(days=days, minutes=mins)


def read_param(r):
    name = r.take(r.u8() * 2).decode('utf-16-le')
    r.u8()  # status flags
    t = r.u8()
    if t in FIXED:
        return name, _fixed_value(t, r.take(FIXED[t]))
    if t in (0x26, 0x68, 0x6D, 0x6E, 0x6F, 0x24):
        r.u8()
        n = r.u8()
        if n == 0:
            return name, None
        b = r.take(n)
        if t == 0x26:
            return name, int.from_bytes(b, 'little', signed=True)
        if t == 0x68:
            return name, bool(b[0])
        if t == 0x6D:
            return name, struct.unpack('<f' if n == 4 else '<d', b)[0]
        if t == 0x6E:
            return name, _fixed_value(0x3C if n == 8 else 0x7A, b)
        if t == 0x6F:
            return name, _fixed_value(0x3D if n == 8 else 0x3A, b)
        return name, b.hex()
    if t in (0x6A, 0x6C, 0x37, 0x3F):
        r.u8()
        r.u8()
        scale = r.u8()
        n = r.u8()
        if n == 0:
            return name, None
        b = r.take(n)
        v = decimal.Decimal(int.from_bytes(b[1:], 'little')).scaleb(-scale)
        return name, v if b[0] == 1 else -v
    if t == 0x28:  # date
        n = r.u8()
        if n == 0:
            return name, None
        days = int.from_bytes(r.take(3), 'little')
        return name, datetime.datetime(1, 1, 1) + datetime.timedelta(days=days)
    if t in (0x29, 0x2A, 0x2B):  # time, datetime2, datetimeoffset
        scale = r.u8()
        n = r.u8()
        if n == 0:
            return name, None
        b = r.take(n)
        tlen = 3 if scale <= 2 else 4 if scale <= 4 else 5
        ticks = int.from_bytes(b[:tlen], 'little')
        tm = datetime.timedelta(microseconds=ticks * 10 ** (6 - scale) if scale <= 6 else ticks // 10 ** (scale - 6))
        if t == 0x29:
            return name, str(tm)
        days = int.from_bytes(b[tlen:tlen + 3], 'little')
        return name, datetime.datetime(1, 1, 1) + datetime.timedelta(days=days) + tm
    if t in (0xA7, 0xAF, 0xE7, 0xEF, 0xA5, 0xAD):
        maxlen = r.u16()
        if t in (0xA7, 0xAF, 0xE7, 0xEF):
            r.take(5)
        if maxlen == 0xFFFF:
            b = r.plp()
        else:
            n = r.u16()
            b = None if n == 0xFFFF else r.take(n)
        if b is None:
            return name, None
        if t in (0xE7, 0xEF):
            return name, b.decode('utf-16-le')
        if t in (0xA7, 0xAF):
            return name, b.decode(VARCHAR_ENCODING, errors='replace')
        return name, b
    if t in (0x23, 0x63, 0x22):  # text, ntext, image
        r.u32()
        if t != 0x22:
            r.take(5)
        n = r.u32()
        if n == 0xFFFFFFFF:
            return name, None
        b = r.take(n)
        if t == 0x63:
            return name, b.decode('utf-16-le')
        if t == 0x23:
            return name, b.decode(VARCHAR_ENCODING, errors='replace')
        return name, b
    raise ValueError('unsupported parameter type 0x%02x' % t)


# ---------------------------------------------------------------- session
class Session(socketserver.BaseRequestHandler):
    db_path = None

    def setup(self):
        self.conn = sqlite3.connect(self.db_path, timeout=30, isolation_level=None,
                                    detect_types=sqlite3.PARSE_DECLTYPES, check_same_thread=False)
        self.tdsver = 0x74000004
        self.tran_id = 0

    def finish(self):
        try:
            self.conn.close()
        except Exception:
            pass

    def recv_exact(self, n):
        buf = bytearray()
        while len(buf) < n:
            chunk = self.request.recv(n - len(buf))
            if not chunk:
                raise EOFError
            buf += chunk
        return bytes(buf)

    def read_message(self):
        data = bytearray()
        while True:
            hdr = self.recv_exact(8)
            ptype, status, length = hdr[0], hdr[1], struct.unpack('>H', hdr[2:4])[0]
            data += self.recv_exact(length - 8)
            if status & 0x01:
                if DEBUG:
                    sys.stderr.write('-> %02x %s\n' % (ptype, bytes(data[:400]).hex()))
                return ptype, bytes(data)

    def send_message(self, ptype, payload):
        if DEBUG:
            sys.stderr.write('<- %02x %s\n' % (ptype, payload[:400].hex()))
        maxdata = PACKET_SIZE - 8
        pid = 1
        chunks = [payload[i:i + maxdata] for i in range(0, len(payload), maxdata)] or [b'']
        out = bytearray()
        for i, c in enumerate(chunks):
            status = 0x01 if i == len(chunks) - 1 else 0x00
            out += struct.pack('>BBHHBB', ptype, status, len(c) + 8, 0x0033, pid & 0xFF, 0) + c
            pid += 1
        self.request.sendall(bytes(out))

    def handle(self):
        try:
            while True:
                ptype, data = self.read_message()
                if ptype == PKT_PRELOGIN:
                    self.send_message(PKT_REPLY, self.prelogin_reply())
                elif ptype == PKT_LOGIN7:
                    self.send_message(PKT_REPLY, self.login(data))
                elif ptype == PKT_SQLBATCH:
                    text = data[self.skip_headers(data):].decode('utf-16-le')
                    self.send_message(PKT_REPLY, self.run_batch(text, {}, rpc=False))
                elif ptype == PKT_RPC:
                    self.send_message(PKT_REPLY, self.rpc(data))
                elif ptype == PKT_TM:
                    self.send_message(PKT_REPLY, self.tm(data))
                elif ptype == PKT_ATTN:
                    self.send_message(PKT_REPLY, token_done(0x0020))
                else:
                    self.send_message(PKT_REPLY, token_error('unsupported packet 0x%02x' % ptype)
                                      + token_done(0x0002))
        except (EOFError, ConnectionError):
            pass

    @staticmethod
    def skip_headers(data):
        if len(data) >= 4:
            total = struct.unpack('<I', data[:4])[0]
            if 4 <= total <= len(data):
                hlen = struct.unpack('<I', data[4:8])[0] if total >= 8 else 0
                if total == 4 or 4 <= hlen <= total:
                    return total
        return 0

    @staticmethod
    def prelogin_reply():
        opts = [(0x00, bytes([15, 0, 0x07, 0xD0, 0, 0])),  # version 15.0.2000
                (0x01, bytes([0x02])),  # ENCRYPT_NOT_SUP
                (0x02, bytes([0x00])),  # instance ok
                (0x03, b''),
                (0x04, bytes([0x00]))]  # no MARS
        head_len = len(opts) * 5 + 1
        head, body = bytearray(), bytearray()
        for tok, val in opts:
            head += struct.pack('>BHH', tok, head_len + len(body), len(val))
            body += val
        return bytes(head) + b'\xff' + bytes(body)

    def login(self, data):
        ver = struct.unpack('<I', data[4:8])[0]
        self.tdsver = ver if ver in (0x72090002, 0x730A0003, 0x730B0003, 0x74000004) else 0x74000004
        ib, cch = struct.unpack('<HH', data[68:72])
        database = data[ib:ib + cch * 2].decode('utf-16-le') or 'hq'
        prog = 'Microsoft SQL Server'
        body = bytes([1]) + struct.pack('>I', self.tdsver) + b_varchar(prog) + bytes([15, 0, 0x07, 0xD0])
        out = bytearray(struct.pack('<BH', 0xAD, len(body)) + body)
        out += token_envchange(1, b_varchar(database), b_varchar('master'))
        out += token_envchange(7, bytes([5]) + COLLATION, bytes([0]))
        out += token_done()
        return bytes(out)

    def tm(self, data):
        r = Reader(data, self.skip_headers(data))
        req = r.u16()
        if req == 5:  # begin
            self.conn.execute('BEGIN')
            self.tran_id += 1
            return token_envchange(8, bytes([8]) + struct.pack('<Q', self.tran_id), bytes([0])) + token_done()
        if req in (7, 8):  # commit / rollback
            try:
                self.conn.execute('COMMIT' if req == 7 else 'ROLLBACK')
            except sqlite3.Error:
                pass
            return token_envchange(9 if req == 7 else 10, bytes([0]), bytes([8]) + struct.pack('<Q', self.tran_id)) \
                + token_done()
        return token_done()

    def rpc(self, data):
        r = Reader(data, self.skip_headers(data))
        n = r.u16()
        if n == 0xFFFF:
            proc = r.u16()
            procname = {10: 'sp_executesql'}.get(proc, str(proc))
        else:
            procname = r.take(n * 2).decode('utf-16-le')
        r.u16()  # option flags
        params = []
        try:
            while not r.eof():
                if r.d[r.p] in (0x80, 0xFF):
                    break
                params.append(read_param(r))
        except Exception as e:
            return token_error('bad rpc parameters: %s' % e) + token_done(0x0002, token=0xFE)
        if procname.lower().split('.')[-1] != 'sp_executesql' or not params:
            return token_error('unsupported procedure %s' % procname) + token_done(0x0002, token=0xFE)
        stmt = params[0][1] or ''
        values = {}
        for pname, v in params[2:]:
            values[pname.lstrip('@')] = v
        return self.run_batch(stmt, values, rpc=True)

    def run_batch(self, text, values, rpc):
        out = bytearray()
        done_tok = 0xFF if rpc else 0xFD
        stmts = split_statements(text)
        error = False
        for stmt in stmts:
            s = translate(stmt).strip()
            if re.match(r'(?i)^(set|use)\b', s):
                out += token_done(0x0001, 0xC1, 0, done_tok)
                continue
            if re.match(r'(?i)^begin\s+tran', s):
                s = 'BEGIN'
            elif re.match(r'(?i)^commit(\s+tran\w*)?$', s):
                s = 'COMMIT'
            elif re.match(r'(?i)^rollback(\s+tran\w*)?$', s):
                s = 'ROLLBACK'
            try:
                names = set(re.findall(r'@(\w+)', s))
                cur = self.conn.execute(s, {k: v for k, v in values.items() if k in names})
                if cur.description is not None:
                    rows = cur.fetchall()
                    out += encode_result(cur.description, rows)
                    out += token_done(0x0001 | 0x0010, 0xC1, len(rows), done_tok)
                else:
                    cnt = cur.rowcount if cur.rowcount >= 0 else 0
                    out += token_done(0x0001 | 0x0010, 0xC3, cnt, done_tok)
            except Exception as e:
                sys.stderr.write('hqserver: %s\n  in: %s\n' % (e, s))
                out += token_error('%s (in: %s)' % (e, s[:300]))
                out += token_done(0x0001 | 0x0002, 0, 0, done_tok)
                error = True
                break
        if rpc:
            out += struct.pack('<Bi', 0x79, 1 if error else 0)
            out += token_done(0x0002 if error else 0, 0xE0, 0, 0xFE)
        else:
            if stmts:
                # the last DONE of the batch carries no DONE_MORE
                st = struct.unpack('<H', out[-12:-10])[0] & ~0x0001
                out[-12:-10] = struct.pack('<H', st)
            else:
                out += token_done()
        return bytes(out)


class Server(socketserver.ThreadingTCPServer):
    daemon_threads = True
    allow_reuse_address = True


def main():
    ap = argparse.ArgumentParser(description='HQ SQL Server stand-in (TDS over SQLite)')
    ap.add_argument('--port', type=int, default=14330)
    ap.add_argument('--db', required=True)
    ap.add_argument('--seed', help='SQL file run once when the database has no tables')
    args = ap.parse_args()
    conn = sqlite3.connect(args.db)
    if args.seed and not conn.execute("select count(*) from sqlite_master where type='table'").fetchone()[0]:
        with open(args.seed, encoding='utf-8') as f:
            conn.executescript(f.read())
    conn.close()
    Session.db_path = args.db
    srv = Server(('127.0.0.1', args.port), Session)
    print('hqserver listening on 127.0.0.1:%d db=%s' % (args.port, args.db), flush=True)
    try:
        srv.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == '__main__':
    main()

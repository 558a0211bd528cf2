#!/usr/bin/env python3
# Stand-in for Microsoft SQL Server, as System.Data.SqlClient under Mono reaches it (014 TableHelperLibrary, 003's
# SqlServerDatabase): a local server speaking the part of TDS ([MS-TDS]) the client uses, PRELOGIN (no encryption),
# LOGIN7, SQL batches, RPC sp_executesql and transaction requests, that runs each statement on SQLite, one in-memory
# database per catalog ("master" at start; CREATE DATABASE / DROP DATABASE add and remove them).
# Only the T-SQL forms the callers send are rewritten: N'..', TOP n, object_id(..), OBJECTPROPERTY(.., 'IsUserTable'),
# int IDENTITY, the FMTONLY / NO_BROWSETABLE options SqlDataAdapter and SqlCommandBuilder set; sysobjects, syscolumns
# and systypes are views over SQLite's own catalog. Result sets carry column types, identity and key columns.
# Usage: python3 sqlserver.py PORT [SCRIPT.sql]   (listens on 127.0.0.1:PORT until stopped, or until its standard input,
# if a pipe, is closed; the script's statements, separated by ';', are run first in master, USE switching the database)
import datetime, os, re, socket, sqlite3, stat, struct, sys, threading

XTYPES = {'int': 56, 'bigint': 127, 'smallint': 52, 'tinyint': 48, 'bit': 104, 'datetime': 61, 'float': 62, 'real': 59,
          'nvarchar': 231, 'varchar': 167, 'nchar': 239, 'char': 175, 'ntext': 99, 'text': 35, 'image': 34, 'varbinary': 165}
PREC = {'int': 10, 'bigint': 19, 'smallint': 5, 'tinyint': 3, 'bit': 1, 'datetime': 23, 'float': 53, 'real': 24}
COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])
FIXED = {'int': b'\x38', 'bigint': b'\x7f', 'bit': b'\x32', 'datetime': b'\x3d', 'float': b'\x3e'}  # NOT NULL columns: no length byte
EPOCH = datetime.datetime(1900, 1, 1)
OPTION = re.compile(r'\s*\bSET\s+(FMTONLY|NO_BROWSETABLE)\s+(ON|OFF)\s*;?', re.I)


class TSqlError(Exception):
    def __init__(self, number, message):
        super().__init__(message)
        self.number = number


databases = {}
databases_lock = threading.Lock()


def base_type(decl):
    m = re.match(r'\s*(\w+)(?:\s*\(\s*(\d+|max)\s*\))?', decl or '')
    return (re.sub('^integer$', 'int', m.group(1).lower()), m.group(2)) if m else ('', None)


def precision(decl):
    name, size = base_type(decl)
    return int(size) if size and size != 'max' else PREC.get(name, 0)


class Database:
    def __init__(self, name):
        self.name, self.lock = name, threading.Lock()
        self.conn = sqlite3.connect(':memory:', check_same_thread=False, isolation_level=None)
        self.conn.create_function('tsql_xtype', 1, lambda t: XTYPES.get(base_type(t)[0]))
        self.conn.create_function('tsql_prec', 1, precision)
        self.conn.executescript("""
            CREATE TEMP VIEW sysobjects AS SELECT rowid AS id, name COLLATE NOCASE AS name, 'U' COLLATE NOCASE AS xtype
                FROM main.sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%';
            CREATE TEMP VIEW syscolumns AS SELECT o.id AS id, c.name COLLATE NOCASE AS name, tsql_xtype(c.type) AS xtype,
                tsql_prec(c.type) AS prec, c.cid + 1 AS colid FROM sysobjects o JOIN pragma_table_info(o.name) c;
            CREATE TEMP TABLE systypes (name, xtype);""")
        self.conn.executemany('INSERT INTO systypes VALUES (?, ?)', XTYPES.items())


def rewrite(sql):
    sql = re.sub(r"(?<![\w'])N'", "'", sql)
    sql = re.sub(r'^(\s*SELECT\s+)TOP\s+(\d+)\s+(.*?)\s*$', r'\1\3 LIMIT \2', sql, flags=re.I | re.S)
    sql = re.sub(r'\bobject_id\s*\(([^)]*)\)', r"(SELECT id FROM sysobjects WHERE name = trim(\1, '[]'))", sql, flags=re.I)
    sql = re.sub(r"\bOBJECTPROPERTY\s*\(\s*(\w+)\s*,\s*'IsUserTable'\s*\)", r"(\1 IN (SELECT id FROM sysobjects WHERE xtype = 'U'))", sql, flags=re.I)
    return re.sub(r'\bint\s+IDENTITY\s*\([^)]*\)[^,)]*', 'INTEGER PRIMARY KEY AUTOINCREMENT', sql, flags=re.I)


def split_statements(sql):
    statements, start = [], 0
    for i, ch in enumerate(sql):
        if ch == ';' and sqlite3.complete_statement(sql[start:i + 1]):
            statements.append(sql[start:i])
            start = i + 1
    statements.append(sql[start:])
    return [s for s in statements if s.strip()]


# ---- TDS encoding ----
def us(text):
    return struct.pack('<H', len(text)) + text.encode('utf-16-le')


def b(text):
    return bytes([len(text)]) + text.encode('utf-16-le')


def token(kind, body):
    return bytes([kind]) + struct.pack('<H', len(body)) + body


def done(kind, status, count=None, cmd=0):
    return bytes([kind]) + struct.pack('<HHQ', status | (0x10 if count is not None else 0), cmd, count or 0)


def error(number, message, cls=16):
    return token(0xAA, struct.pack('<iBB', number, 1, cls) + us(message) + b('sqlserver-stand-in') + b('') + struct.pack('<i', 1))


def envchange(kind, new, old=b''):
    return token(0xE3, bytes([kind]) + new + old)


class Column:
    def __init__(self, name, kind, size=None, nullable=True, identity=False, key=False, base=False):
        self.name, self.kind, self.size, self.nullable, self.identity, self.key, self.base = name, kind, size, nullable, identity, key, base

    def metadata(self, table):
        flags = (1 if self.nullable else 0) | (0x10 if self.identity else 0) | (0x08 if self.base and not self.identity else 0)
        info = {'int': b'\x26\x04', 'bigint': b'\x26\x08', 'bit': b'\x68\x01', 'datetime': b'\x6f\x08', 'float': b'\x6d\x08',
                'nvarchar': b'\xe7' + struct.pack('<H', min(self.size or 4000, 4000) * 2) + COLLATION,
                'ntext': b'\x63' + struct.pack('<i', 0x7FFFFFFE) + COLLATION, 'image': b'\x22' + struct.pack('<i', 0x7FFFFFFF)}[self.kind]
        if self.kind in ('ntext', 'image'):
            info += b'\x01' + us(table) if table else b'\x00'
        elif not self.nullable and self.kind in FIXED:
            info = FIXED[self.kind]
        return struct.pack('<IH', 0, flags) + info + b(self.name)

    def value(self, v):
        data = self.nullable_value(v)
        return data[1:] if not self.nullable and self.kind in FIXED else data

    def nullable_value(self, v):
        if v is None:
            return b'\x00' if self.kind != 'nvarchar' else b'\xff\xff'
        if self.kind in ('int', 'bigint'):
            return (b'\x04' + struct.pack('<i', int(v))) if self.kind == 'int' else (b'\x08' + struct.pack('<q', int(v)))
        if self.kind == 'bit':
            return b'\x01' + bytes([0 if str(v).lower() in ('0', 'false') else 1])
        if self.kind == 'float':
            return b'\x08' + struct.pack('<d', float(v))
        if self.kind == 'datetime':
            d = parse_datetime(v) - EPOCH
            return b'\x08' + struct.pack('<iI', d.days, round((d.seconds + d.microseconds / 1e6) * 300))
        data = v if isinstance(v, bytes) else str(v).encode('utf-16-le' if self.kind in ('nvarchar', 'ntext') else 'utf-8')
        if self.kind == 'nvarchar':
            return struct.pack('<H', len(data)) + data
        return b'\x10' + b'\x00' * 24 + struct.pack('<i', len(data)) + data


def parse_datetime(v):
    for f in ('%Y-%m-%d %H:%M:%S.%f', '%Y-%m-%d %H:%M:%S', '%Y-%m-%dT%H:%M:%S.%f', '%Y-%m-%dT%H:%M:%S', '%Y/%m/%d %H:%M:%S', '%Y-%m-%d'):
        try:
            return datetime.datetime.strptime(str(v), f)
        except ValueError:
            pass
    raise sqlite3.DataError("Conversion failed when converting date and/or time from character string '%s'." % v)


def kind_of(decl):
    name, size = base_type(decl)
    if name in ('int', 'smallint', 'tinyint'):
        return 'int', None
    if name in ('nvarchar', 'varchar', 'nchar', 'char'):
        return ('ntext', None) if size == 'max' else ('nvarchar', int(size) if size else 4000)
    return {'bigint': 'bigint', 'bit': 'bit', 'datetime': 'datetime', 'smalldatetime': 'datetime', 'date': 'datetime', 'float': 'float',
            'real': 'float', 'ntext': 'ntext', 'text': 'ntext', 'image': 'image', 'varbinary': 'image'}.get(name, 'nvarchar'), None


def columns_of(db, sql, cursor, rows):
    """Column types: from the table after FROM for its own columns (as SQL Server's browse mode gives them), else from the values."""
    table, info = None, {}
    m = re.match(r'\s*SELECT\b.*?\bFROM\s+\[?(\w+)\]?(?:\s+(?:AS\s+)?\w+)?\s*(,|\bJOIN\b)?', sql, re.I | re.S)
    found = m and not m.group(2) and db.conn.execute("SELECT name, sql FROM sqlite_master WHERE type = 'table' AND name = ? COLLATE NOCASE", (m.group(1),)).fetchone()
    if found:
        table, create = found
        for cid, name, decl, notnull, default, pk in db.conn.execute('SELECT * FROM pragma_table_info(?)', (table,)):
            identity = bool(re.search(r'\b%s\]?\s+INTEGER PRIMARY KEY AUTOINCREMENT' % re.escape(name), create, re.I))
            info[name.lower()] = (name, kind_of(decl), not notnull and not pk and not identity, identity, pk > 0)
    columns = []
    for i, d in enumerate(cursor.description):
        if d[0].lower() in info:
            name, (kind, size), nullable, identity, key = info[d[0].lower()]
            columns.append(Column(name, kind, size, nullable, identity, key, True))
            continue
        values = [r[i] for r in rows if r[i] is not None]
        if all(isinstance(v, int) for v in values):
            kind = 'int' if all(-2**31 <= v < 2**31 for v in values) else 'bigint'
        elif all(isinstance(v, (int, float)) for v in values):
            kind = 'float'
        elif all(isinstance(v, bytes) for v in values):
            kind = 'image'
        else:
            kind = 'nvarchar' if max(len(str(v)) for v in values) <= 4000 else 'ntext'
        columns.append(Column(d[0] if re.match(r'^\w+$', d[0]) else '', kind))
    return table, columns


def result_set(db, sql, cursor, rows, browse):
    table, columns = columns_of(db, sql, cursor, rows)
    out = b'\x81' + struct.pack('<H', len(columns)) + b''.join(c.metadata(table) for c in columns)
    if browse and table:
        out += token(0xA4, b'\x01' + us(table))
        out += token(0xA5, b''.join(bytes([i + 1, 1 if c.base else 0, (0x08 if c.key else 0) | (0 if c.base else 0x04)]) for i, c in enumerate(columns)))
    return out + b''.join(b'\xd1' + b''.join(c.value(v) for c, v in zip(columns, r)) for r in rows)


# ---- TDS decoding of RPC parameters ----
class Reader:
    def __init__(self, data, pos=0):
        self.data, self.pos = data, pos

    def take(self, n):
        self.pos += n
        return self.data[self.pos - n:self.pos]

    def unpack(self, fmt):
        return struct.unpack('<' + fmt, self.take(struct.calcsize('<' + fmt)))[0]

    def param(self):
        name = self.take(self.unpack('B') * 2).decode('utf-16-le').lstrip('@')
        self.take(1)
        t = self.unpack('B')
        if t in (0x26, 0x68, 0x6D, 0x6F):
            self.take(1)
            n = self.unpack('B')
            return name, self.fixed(t, self.take(n)) if n else None
        if t in (0xA5, 0xA7, 0xAD, 0xAF, 0xE7, 0xEF):
            size = self.unpack('H')
            collated = t in (0xA7, 0xAF, 0xE7, 0xEF)
            if collated:
                self.take(5)
            if size == 0xFFFF:
                total = self.unpack('Q')
                if total == 0xFFFFFFFFFFFFFFFF:
                    return name, None
                data = b''
                n = self.unpack('I')
                while n:
                    data += self.take(n)
                    n = self.unpack('I')
            else:
                n = self.unpack('H')
                if n == 0xFFFF:
                    return name, None
                data = self.take(n)
            return name, data.decode('utf-16-le' if t in (0xE7, 0xEF) else 'latin-1') if collated else data
        if t in (0x22, 0x23, 0x63):
            self.take(4 + (5 if t != 0x22 else 0))
            n = self.unpack('i')
            if n == -1:
                return name, None
            data = self.take(n)
            return name, data if t == 0x22 else data.decode('utf-16-le' if t == 0x63 else 'latin-1')
        raise sqlite3.NotSupportedError('parameter type 0x%02X is not supported by the stand-in' % t)

    @staticmethod
    def fixed(t, data):
        if t == 0x6F and len(data) == 8:
            days, ticks = struct.unpack('<iI', data)
            return (EPOCH + datetime.timedelta(days=days, milliseconds=round(ticks * 10 / 3))).strftime('%Y-%m-%d %H:%M:%S.%f')[:23].replace('.000', '')
        if t == 0x6D:
            return struct.unpack('<f' if len(data) == 4 else '<d', data)[0]
        if t == 0x68:
            return data[0]
        return int.from_bytes(data, 'little', signed=True)


# ---- one client connection ----
class Session:
    def __init__(self, sock):
        self.sock, self.db, self.packet_size = sock, None, 4096
        self.browse = self.fmtonly = self.in_transaction = False

    def receive(self):
        data = b''
        while True:
            header = self.recv_exact(8)
            body = header and self.recv_exact(struct.unpack('>H', header[2:4])[0] - 8)
            if body is None:
                return None, None
            kind, status, data = header[0], header[1], data + body
            if status & 1:
                return kind, data

    def recv_exact(self, n):
        data = b''
        while len(data) < n:
            chunk = self.sock.recv(n - len(data))
            if not chunk:
                return None
            data += chunk
        return data

    def send(self, data, kind=0x04):
        size, packet_id = self.packet_size - 8, 1
        while True:
            part, data = data[:size], data[size:]
            self.sock.sendall(struct.pack('>BBHHBB', kind, 0 if data else 1, len(part) + 8, 0, packet_id % 256, 0) + part)
            packet_id += 1
            if not data:
                return

    def run(self):
        try:
            while True:
                kind, data = self.receive()
                if kind is None:
                    return
                if kind == 0x12:
                    options = [(0, b'\x0b\x00\x00\x00\x00\x00'), (1, b'\x02'), (2, b'\x00'), (3, b'\x00' * 4), (4, b'\x00')]
                    offset, head, body = len(options) * 5 + 1, b'', b''
                    for t, v in options:
                        head += struct.pack('>BHH', t, offset + len(body), len(v))
                        body += v
                    self.send(head + b'\xff' + body)
                elif kind == 0x10:
                    if not self.login(data):
                        return
                elif kind in (0x01, 0x03, 0x0E):
                    self.request(kind, data[struct.unpack('<I', data[:4])[0]:])
                elif kind == 0x06:
                    self.send(done(0xFD, 0x20))
        except (OSError, struct.error):
            pass
        finally:
            if self.in_transaction:
                self.end_transaction('ROLLBACK')
            self.sock.close()

    def login(self, data):
        self.packet_size = struct.unpack('<I', data[8:12])[0] or 4096
        offset, length = struct.unpack('<HH', data[68:72])
        catalog = data[offset:offset + length * 2].decode('utf-16-le') or 'master'
        with databases_lock:
            self.db = databases.get(catalog.lower())
        if self.db is None:
            self.send(error(4060, 'Cannot open database "%s" requested by the login. The login failed.' % catalog, 11) + done(0xFD, 0x02))
            return False
        ack = b'\x01\x74\x00\x00\x04' + b('Microsoft SQL Server') + b'\x0b\x00\x00\x00'
        self.send(envchange(1, b(self.db.name), b('master')) + envchange(7, bytes([5]) + COLLATION, b'\x00') +
                  envchange(4, b(str(self.packet_size)), b('4096')) + token(0xAD, ack) + done(0xFD, 0))
        return True

    def request(self, kind, data):
        if kind == 0x0E:
            request = struct.unpack('<H', data[:2])[0]
            if request == 5:
                if not self.in_transaction:
                    self.db.lock.acquire()
                    self.db.conn.execute('BEGIN')
                    self.in_transaction = True
                return self.send(envchange(8, b'\x08' + struct.pack('<Q', 1), b'\x00') + done(0xFD, 0))
            if self.in_transaction:
                self.end_transaction('COMMIT' if request == 7 else 'ROLLBACK')
            return self.send(envchange(9 if request == 7 else 10, b'\x00', b'\x08' + struct.pack('<Q', 1)) + done(0xFD, 0))
        if kind == 0x01:
            return self.send(self.execute(data.decode('utf-16-le'), {}, 0xFD))
        r = Reader(data)
        n = r.unpack('H')
        proc = r.unpack('H') if n == 0xFFFF else r.take(n * 2).decode('utf-16-le')
        r.take(2)
        params = []
        while r.pos < len(data) and data[r.pos] not in (0x80, 0xFF):
            params.append(r.param())
        if proc not in (10, 'sp_executesql'):
            return self.send(error(2812, "Could not find stored procedure '%s'." % proc) + done(0xFE, 0x02))
        self.send(self.execute(params[0][1], dict(params[2:]), 0xFF))

    def end_transaction(self, verb):
        try:
            self.db.conn.execute(verb)
        except sqlite3.Error:
            pass
        self.in_transaction = False
        self.db.lock.release()

    def execute(self, text, params, done_kind):
        """Runs every statement of a batch; stops at the first that fails, with an ERROR token as SQL Server sends."""
        out, parts, db = b'', OPTION.split(text), self.db
        if not self.in_transaction:
            db.lock.acquire()
        try:
            for i, part in enumerate(parts):
                if i % 3 == 1:
                    setattr(self, 'fmtonly' if part.upper() == 'FMTONLY' else 'browse', parts[i + 1].upper() == 'ON')
                if i % 3:
                    continue
                for statement in split_statements(part):
                    out += self.statement(statement, params, done_kind)
        except (sqlite3.Error, TSqlError, ValueError, OverflowError) as e:
            message = str(e)
            number = getattr(e, 'number', 208 if 'no such table' in message else 2627 if 'UNIQUE' in message else 515 if 'NOT NULL' in message else 50000)
            out, status = out + error(number, message), 0x02
        else:
            status = 0
        finally:
            if not self.in_transaction:
                db.lock.release()
        return out + (b'\x79\x00\x00\x00\x00' + done(0xFE, status) if done_kind == 0xFF else done(0xFD, status))

    def statement(self, sql, params, done_kind):
        m = re.match(r'\s*(CREATE\s+DATABASE|DROP\s+DATABASE|USE)\s+\[?(\w+)\]?\s*$', sql, re.I)
        if m:
            verb, name = m.group(1).split()[0].upper(), m.group(2)
            with databases_lock:
                if verb == 'CREATE' and name.lower() in databases:
                    raise TSqlError(1801, "Database '%s' already exists. Choose a different database name." % name)
                if verb != 'CREATE' and name.lower() not in databases:
                    raise TSqlError(911, "Database '%s' does not exist. Make sure that the name is entered correctly." % name)
                if verb == 'CREATE':
                    databases[name.lower()] = Database(name)
                elif verb == 'DROP':
                    databases.pop(name.lower())
                else:
                    self.db = databases[name.lower()]
            return done(done_kind, 0x01)
        sql = rewrite(sql)
        select = re.match(r'\s*SELECT\b', sql, re.I)
        if self.fmtonly and not select:
            return b''
        cursor = self.db.conn.execute(sql, params)
        if cursor.description is None:
            verb = sql.split(None, 1)[0].upper()
            count = cursor.rowcount if verb in ('INSERT', 'UPDATE', 'DELETE') else None
            return done(done_kind, 0x01, count, {'INSERT': 0xC3, 'DELETE': 0xC4, 'UPDATE': 0xC5}.get(verb, 0))
        rows = [] if self.fmtonly else cursor.fetchall()
        return result_set(self.db, sql, cursor, rows, self.browse) + done(done_kind, 0x01, len(rows), 0xC1)


def main():
    databases['master'] = Database('master')
    if len(sys.argv) > 2:
        script = Session(None)
        script.db = databases['master']
        for statement in split_statements(re.sub(r'(?m)^\s*--.*$', '', open(sys.argv[2], encoding='utf-8').read())):
            script.statement(statement, {}, 0xFD)
    server = socket.socket(socket.AF_INET, socket.SOCK_STREAM)
    server.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    server.bind(('127.0.0.1', int(sys.argv[1])))
    server.listen(16)
    print('SQL Server stand-in listening on 127.0.0.1:%s' % sys.argv[1], flush=True)
    if stat.S_ISFIFO(os.fstat(0).st_mode):
        threading.Thread(target=lambda: (sys.stdin.read(), os._exit(0)), daemon=True).start()
    while True:
        client, _ = server.accept()
        threading.Thread(target=Session(client).run, daemon=True).start()


if __name__ == '__main__':
    try:
        main()
    except KeyboardInterrupt:
        pass

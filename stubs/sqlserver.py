# Stand-in for SQL Server, not SQL Server itself: a small server on 127.0.0.1:1433 that speaks as much of
# SQL Server's wire protocol (TDS 7.4) as Mono's SqlClient needs for this site, and hands each statement
# to SQLite. It creates its database file src/App_Data/ecards.db from src/App_Data/ecards.sql when missing.
import os, socketserver, sqlite3, struct

DATA = os.path.join(os.path.dirname(os.path.abspath(__file__)), '..', 'src', 'App_Data')
DB = os.path.join(DATA, 'ecards.db')
COLLATION = bytes.fromhex('0904d00034')


def b_varchar(s):
    return bytes([len(s)]) + s.encode('utf-16le')


def done(status, count=0):
    return b'\xfd' + struct.pack('<HHQ', status, 0, count)


class Handler(socketserver.StreamRequestHandler):
    def message(self):
        data = b''
        while True:
            kind, status, length = struct.unpack('>BBH4x', self.rfile.read(8))
            data += self.rfile.read(length - 8)
            if status & 1:
                return kind, data

    def send(self, data):
        for n, i in enumerate(range(0, len(data), 4088)):
            part = data[i:i + 4088]
            self.wfile.write(struct.pack('>BBHHBB', 4, i + 4088 >= len(data), len(part) + 8, 0, n + 1 & 255, 0) + part)

    def handle(self):
        db = sqlite3.connect(DB, isolation_level=None)
        try:
            while True:
                kind, data = self.message()
                if kind == 0x12:  # PRELOGIN: encryption not supported
                    self.send(bytes.fromhex('0100060001ff02'))
                elif kind == 0x10:  # LOGIN7: collation, LOGINACK for TDS 7.4, DONE
                    self.send(b'\xe3\x08\x00\x07\x05' + COLLATION + b'\x00'
                              + bytes.fromhex('ad0a000174000004000b000000') + done(0))
                elif kind == 0x01:  # SQL batch
                    self.send(self.run(db, data[struct.unpack('<I', data[:4])[0]:].decode('utf-16le'), {}))
                elif kind == 0x03:  # RPC: sp_executesql
                    self.send(self.run(db, *self.rpc(data)))
        except (struct.error, ConnectionError):
            pass
        finally:
            db.close()

    def rpc(self, data):
        p = struct.unpack('<I', data[:4])[0]
        p += 4 if data[p:p + 2] == b'\xff\xff' else 2 + 2 * struct.unpack('<H', data[p:p + 2])[0]
        p += 2
        params = []
        while p < len(data):
            n = data[p]
            name = data[p + 1:p + 1 + 2 * n].decode('utf-16le').lstrip('@')
            p += 2 + 2 * n
            if data[p] == 0x26:  # INTN
                size = data[p + 2]
                value = int.from_bytes(data[p + 3:p + 3 + size], 'little', signed=True) if size else None
                p += 3 + size
            else:  # NVARCHAR
                size = struct.unpack('<H', data[p + 8:p + 10])[0]
                p += 10
                value = None if size == 0xFFFF else data[p:p + size].decode('utf-16le')
                p += 0 if size == 0xFFFF else size
            params.append((name, value))
        return params[0][1], dict(params[2:])

    def run(self, db, sql, params):
        try:
            cursor = db.execute(sql, params)
            rows = cursor.fetchall()
        except sqlite3.Error as e:
            msg = str(e)
            body = (struct.pack('<iBBH', 50000, 1, 16, len(msg)) + msg.encode('utf-16le')
                    + b_varchar('stub') + b_varchar('') + struct.pack('<i', 1))
            return b'\xaa' + struct.pack('<H', len(body)) + body + done(2)
        if not cursor.description:
            return done(0x10, cursor.rowcount)
        ints = [all(isinstance(r[i], int) for r in rows if r[i] is not None) for i in range(len(cursor.description))]
        out = b'\x81' + struct.pack('<H', len(ints))
        for column, is_int in zip(cursor.description, ints):
            out += b'\0\0\0\0\x01\x00' + (b'\x26\x04' if is_int else b'\xe7\x40\x1f' + COLLATION) + b_varchar(column[0])
        for row in rows:
            out += b'\xd1'
            for value, is_int in zip(row, ints):
                if value is None:
                    out += b'\x00' if is_int else b'\xff\xff'
                elif is_int:
                    out += b'\x04' + struct.pack('<i', value)
                else:
                    text = str(value).encode('utf-16le')
                    out += struct.pack('<H', len(text)) + text
        return out + done(0x10, len(rows))


class Server(socketserver.ThreadingTCPServer):
    daemon_threads = allow_reuse_address = True


if __name__ == '__main__':
    if not os.path.exists(DB):
        with open(os.path.join(DATA, 'ecards.sql')) as schema:
            sqlite3.connect(DB, isolation_level=None).executescript(schema.read())
    Server(('127.0.0.1', 1433), Handler).serve_forever()

#!/usr/bin/env python3
# Stand-in for Microsoft SQL Server: answers TDS on 127.0.0.1:1433 from an in-memory
# sqlite3 database loaded with the SQL scripts named on the command line.
import socketserver, sqlite3, struct, sys, threading

db = sqlite3.connect(':memory:', check_same_thread=False)
for name in sys.argv[1:]:
    db.executescript(open(name).read())
lock = threading.Lock()
COLLATION = b'\x09\x04\xd0\x00\x34'

def text(s):
    return bytes([len(s)]) + s.encode('utf-16-le')

def plp(v):
    if v is None:
        return b'\xff' * 8
    v = str(v).encode('utf-16-le')
    return struct.pack('<QI', len(v), len(v)) + v + bytes(4 * bool(v))

def done(rows):
    return b'\xfd\x10\x00\x00\x00' + struct.pack('<Q', rows)

class Session(socketserver.StreamRequestHandler):
    def handle(self):
        while True:
            data, status = b'', 0
            while not status & 1:
                kind, status, length = struct.unpack('>BBH4x', self.rfile.read(8))
                data += self.rfile.read(length - 8)
            if kind == 0x12:
                out = b'\x00\x00\x0b\x00\x06\x01\x00\x11\x00\x01\xff' + bytes(6) + b'\x02'
            elif kind == 0x10:
                out = (b'\xe3\x08\x00\x07\x05' + COLLATION + b'\x00\xad\x16\x00\x01\x74\x00\x00\x04'
                       + text('sqlite') + bytes(4) + done(0))
            else:
                out = self.run(kind, data)
            for i in range(0, len(out), 4088):
                part = out[i:i + 4088]
                self.wfile.write(struct.pack('>BBHI', 4, i + 4088 >= len(out), len(part) + 8, 256) + part)

    def run(self, kind, data):
        at = struct.unpack_from('<I', data)[0]
        if kind == 1:
            sql, args = data[at:].decode('utf-16-le'), {}
        else:
            at, params = at + 6, []
            while at < len(data):
                n = at + data[at] * 2 + 10
                length = struct.unpack_from('<H', data, n)[0]
                value = None if length == 0xffff else data[n + 2:n + 2 + length].decode('utf-16-le')
                params.append((data[at + 1:n - 9].decode('utf-16-le')[1:], value))
                at = n + 2 + length % 0xffff
            sql, args = params[0][1], dict(params[2:])
        with lock:
            cursor = db.execute(sql, args)
            rows = cursor.fetchall()
        out = b'\x81' + struct.pack('<H', len(cursor.description)) + b''.join(
            bytes(6) + b'\xe7\xff\xff' + COLLATION + text(c[0]) for c in cursor.description)
        for row in rows:
            out += b'\xd1' + b''.join(map(plp, row))
        return out + done(len(rows))

socketserver.ThreadingTCPServer.allow_reuse_address = True
socketserver.ThreadingTCPServer(('127.0.0.1', 1433), Session).serve_forever()

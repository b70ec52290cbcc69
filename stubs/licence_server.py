"""Stand-in for the licence server, which cannot be had here: it listens on 127.0.0.1 at the port
given as its argument (9000 without one), reads the user line and the password line of each
connection, and always answers REFUSED, so it never grants a licence."""
import socketserver
import sys


class Handler(socketserver.StreamRequestHandler):
    def handle(self):
        self.rfile.readline()
        self.rfile.readline()
        self.wfile.write(b"REFUSED\n")


port = int(sys.argv[1]) if len(sys.argv) > 1 else 9000
with socketserver.TCPServer(("127.0.0.1", port), Handler) as server:
    server.serve_forever()

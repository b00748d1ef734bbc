# Stand-in for the compliment web site: serves a page whose first h2 is a random compliment.
import random
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer

COMPLIMENTS = ["Nice shoes", "Great smile", "You tell good jokes", "Your code reads well"]


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        body = ("<html><body><h2>%s</h2></body></html>" % random.choice(COMPLIMENTS)).encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/html")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


HTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()

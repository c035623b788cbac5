# Stand-in for the promotion server that GamePlayManager.DownLoad asks (http://ads.example/ad/...).
# It serves the flag files under this folder, bound to 127.0.0.1; a run reaches it as a proxy:
#   python3 stubs/promotion/server.py 8765 &  then  http_proxy=http://127.0.0.1:8765
import http.server
import os
import sys
import urllib.parse

ROOT = os.path.dirname(os.path.abspath(__file__))


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        path = os.path.normpath(urllib.parse.urlparse(self.path).path).lstrip("/")
        file = os.path.join(ROOT, path)
        if not path.startswith("ad" + os.sep) or not os.path.isfile(file):
            self.send_error(404)
            return
        with open(file, "rb") as f:
            body = f.read()
        self.send_response(200)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


port = int(sys.argv[1]) if len(sys.argv) > 1 else 8765
http.server.HTTPServer(("127.0.0.1", port), Handler).serve_forever()

#!/usr/bin/env python3
# Stand-in for msedgedriver and Microsoft Edge (neither is on these machines). Copied into the
# program's output folder as msedgedriver_108.exe, it is started by Selenium's EdgeDriverService
# with --port=N. It starts Debian's chromedriver on a free port and passes every WebDriver request
# on to it, with two rewrites: a new session's Edge capabilities become Chrome ones (Chromium on
# the program's X display, 1920x1080 at 0,0, a fresh profile, no network but the HomeTax stand-in
# at 127.0.0.1:$HOMETAX_PORT), and window/maximize, which needs a window manager that Xvfb lacks,
# becomes a 1920x1080 window rect. GET /shutdown is passed on, and then it exits. However it ends,
# a signal included, it ends its chromedriver and the Chromium that this started (one process group).
import http.client, json, os, re, shutil, signal, socket, subprocess, sys, tempfile, threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

port = int(next(a.split("=", 1)[1] for a in sys.argv[1:] if a.startswith("--port=")))
with socket.socket() as s:
    s.bind(("127.0.0.1", 0))
    inner = s.getsockname()[1]
profile = tempfile.mkdtemp(prefix="msedge-")
chromedriver = subprocess.Popen(["chromedriver", "--port=%d" % inner], start_new_session=True,
                                stdout=subprocess.DEVNULL, stderr=subprocess.DEVNULL)
ARGS = ["--no-sandbox", "--disable-gpu", "--disable-dev-shm-usage", "--no-first-run",
        "--disable-background-networking", "--disable-component-update", "--disable-sync",
        "--disable-quic", "--disable-features=Translate", "--ignore-certificate-errors",
        "--window-position=0,0", "--window-size=1920,1080", "--user-data-dir=" + profile,
        "--host-resolver-rules=MAP www.hometax.go.kr:443 127.0.0.1:%s" % os.environ.get("HOMETAX_PORT", "8443")]


def chrome_capabilities(caps):
    caps = dict(caps)
    edge = caps.pop("ms:edgeOptions", {}) or {}
    caps.pop("platformName", None)
    if caps.get("browserName") == "MicrosoftEdge":
        caps["browserName"] = "chrome"
    args = [a for a in edge.get("args", []) if not a.startswith("--user-data-dir")]
    caps["goog:chromeOptions"] = {"binary": shutil.which("chromium") or "/usr/bin/chromium", "args": ARGS + args}
    return caps


def rewrite(method, path, body):
    if method == "POST" and path == "/session":
        request = json.loads(body or b"{}")
        c = request.get("capabilities", {})
        if "alwaysMatch" in c:
            c["alwaysMatch"] = chrome_capabilities(c["alwaysMatch"])
        else:
            c["firstMatch"] = [chrome_capabilities(m) for m in c.get("firstMatch", [{}])]
        request.pop("desiredCapabilities", None)
        return path, json.dumps(request).encode()
    m = re.fullmatch(r"(/session/[^/]+/window)/maximize", path)
    if method == "POST" and m:
        return m.group(1) + "/rect", json.dumps({"x": 0, "y": 0, "width": 1920, "height": 1080}).encode()
    return path, body


class Proxy(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def log_message(self, *args):
        pass

    def forward(self):
        length = int(self.headers.get("Content-Length") or 0)
        body = self.rfile.read(length) if length else None
        path, body = rewrite(self.command, self.path, body)
        conn = http.client.HTTPConnection("127.0.0.1", inner, timeout=600)
        conn.request(self.command, path, body, {"Content-Type": "application/json;charset=utf-8"})
        reply = conn.getresponse()
        data = reply.read()
        self.send_response(reply.status)
        self.send_header("Content-Type", reply.getheader("Content-Type", "application/json; charset=utf-8"))
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)
        if self.path == "/shutdown":
            threading.Thread(target=stop).start()

    do_GET = do_POST = do_DELETE = forward


def stop():
    server.shutdown()


for _ in range(100):
    try:
        socket.create_connection(("127.0.0.1", inner), timeout=0.1).close()
        break
    except OSError:
        threading.Event().wait(0.1)
server = ThreadingHTTPServer(("127.0.0.1", port), Proxy)
for sig in (signal.SIGTERM, signal.SIGHUP):
    signal.signal(sig, lambda *_: sys.exit())
try:
    server.serve_forever()
finally:
    os.killpg(chromedriver.pid, signal.SIGTERM)
    chromedriver.wait()
    try:  # up to 10 s for its Chromium to end, so that its profile can go too
        for _ in range(100):
            os.killpg(chromedriver.pid, 0)
            threading.Event().wait(0.1)
    except ProcessLookupError:
        pass
    shutil.rmtree(profile, ignore_errors=True)

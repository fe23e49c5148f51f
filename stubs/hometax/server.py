#!/usr/bin/env python3
# Stand-in for the HomeTax web site (not to be had here): an HTTPS server on 127.0.0.1 whose pages
# hold the ids, frames, alerts, popups and grids that the program's forms look up, filled from
# data.json by what the program types. Its certificate is made at start with openssl.
#   python3 server.py --port 8443 --state DIR [--data data.json]
# DIR receives the certificate and print.log, where every "printed" document gets a line.
import argparse, html, json, os, secrets, ssl, subprocess, threading, time
from http.cookies import SimpleCookie
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, quote, urlparse

here = os.path.dirname(os.path.abspath(__file__))
parser = argparse.ArgumentParser()
parser.add_argument("--port", type=int, default=8443)
parser.add_argument("--state", default=".")
parser.add_argument("--data", default=os.path.join(here, "data.json"))
opts = parser.parse_args()
with open(opts.data, encoding="utf-8") as f:
    DATA = json.load(f)
sessions = {}
lock = threading.Lock()

PAGE = """<!DOCTYPE html><html><head><meta charset="utf-8"><title>{title}</title>
<style>body{{font-family:sans-serif;margin:0;padding:8px}} a{{cursor:pointer;color:#03c;margin:4px;display:inline-block}}
iframe{{border:1px solid #999}} td,th{{border:1px solid #ccc;padding:2px 6px}} table{{border-collapse:collapse}}
.MLjqui-grid-cell-selected{{background:#36c;color:#fff}}</style>
<script>
function placeAt(el, X, Y) {{
  // Keeps el centred on the screen point (X, Y), as the window, its bars and frames move.
  function place() {{
    if (!top.outerHeight) {{ setTimeout(place, 100); return; }}
    var x = X - top.screenX - (top.outerWidth - top.innerWidth), y = Y - top.screenY - (top.outerHeight - top.innerHeight);
    for (var w = window; w !== top; w = w.parent) {{
      var r = w.frameElement.getBoundingClientRect(); x -= r.left + w.frameElement.clientLeft; y -= r.top + w.frameElement.clientTop;
    }}
    el.style.position = 'fixed'; el.style.width = '140px'; el.style.height = '44px';
    el.style.left = (x - 70) + 'px'; el.style.top = (y - 22) + 'px';
  }}
  place();
  window.addEventListener('resize', place);
  top.addEventListener('resize', place);
}}
function printPreview(doc, client) {{
  window.open('/printpreview?doc=' + encodeURIComponent(doc) + '&client=' + encodeURIComponent(client), '_blank', 'width=900,height=700');
}}
function post(url, body) {{
  var x = new XMLHttpRequest(); x.open('POST', url, false);
  x.setRequestHeader('Content-Type', 'application/json'); x.send(JSON.stringify(body));
  return JSON.parse(x.responseText);
}}
</script></head><body>{body}</body></html>"""


def page(title, body):
    return PAGE.format(title=html.escape(title), body=body)


def e(value):
    return html.escape(str(value))


def portal(session):
    if session.get("logged"):
        popup = ""
        if not session.get("noticed"):
            session["noticed"] = True
            popup = "<script>window.open('/popup?n=main', 'notice2', 'width=420,height=300,left=1450,top=120');</script>"
        return page("홈택스", """
<div id="menu"><b>홈택스</b> {user}
 <a id="textbox81212964" onclick="document.getElementById('txppIframe').src='/home?m=64'">세금신고</a>
 <a id="textbox81212962" onclick="document.getElementById('txppIframe').src='/home?m=62'">조회/발급</a></div>
<iframe id="txppIframe" name="txppIframe" src="/home" style="width:1880px;height:930px"></iframe>{popup}
""".format(user=e(session["uid"]), popup=popup))
    return page("홈택스", """
<div><b>홈택스</b> <a id="textbox915" onclick="document.getElementById('txppIframe').src='/login'">로그인</a></div>
<iframe id="txppIframe" name="txppIframe" src="about:blank" style="width:1880px;height:930px"></iframe>""")


LOGIN = """
<a id="anchor15" onclick="document.getElementById('idform').style.display='block';
 window.open('/popup?n=login', 'notice1', 'width=420,height=300,left=1450,top=120');">아이디 로그인</a>
<div id="idform" style="display:none">
 아이디 <input id="iptUserId"> 비밀번호 <input id="iptUserPw" type="password">
 <a id="anchor25" onclick="var f=document.createElement('iframe'); f.id='dscert'; f.name='dscert';
  f.style='width:600px;height:420px'; f.src='/cert?uid='+encodeURIComponent(document.getElementById('iptUserId').value);
  document.getElementById('certbox').appendChild(f);">로그인</a>
</div><div id="certbox"></div>"""

CERT = """
<p>인증서 선택</p>
<table id="tabledataTable" tabindex="0">{rows}</table>
인증서 암호 <input id="input_cert_pw" type="password">
<button id="btn_confirm_iframe" onclick="confirmCert()">확인</button>
<script>
function cells() {{ return Array.prototype.slice.call(document.querySelectorAll('#tabledataTable td')); }}
function select(td) {{
  cells().forEach(function (c) {{ c.classList.remove('MLjqui-grid-cell-selected'); }});
  td.classList.add('MLjqui-grid-cell-selected');
}}
function move(step) {{
  var all = cells(), i = all.indexOf(document.querySelector('.MLjqui-grid-cell-selected'));
  if (all[i + step]) select(all[i + step]);
}}
cells().forEach(function (td) {{ td.onclick = function () {{ select(td); }}; }});
[window, parent, top].forEach(function (w) {{
  w.document.addEventListener('keydown', function (ev) {{
    if (ev.key === 'ArrowDown') move(1); if (ev.key === 'ArrowUp') move(-1);
  }});
}});
document.getElementById('tabledataTable').focus();
function confirmCert() {{
  var sel = document.querySelector('.MLjqui-grid-cell-selected');
  var r = post('/api/login', {{uid: parent.document.getElementById('iptUserId').value,
    pw: parent.document.getElementById('iptUserPw').value, cert: sel ? sel.textContent : '',
    certpw: document.getElementById('input_cert_pw').value}});
  if (r.error) {{ alert(r.error); return; }}
  if (r.next === 'id2') {{
    alert('새 홈택스 아이디로 한 번 더 로그인해 주세요.');
    parent.location = '/login2';
  }} else top.location.reload();
}}
</script>"""

LOGIN2 = """
<p>새 홈택스 아이디 로그인</p>
아이디 <input id="input1"> 비밀번호 <input id="input2" type="password">
<button id="trigger41" onclick="var r = post('/api/login2', {id2: document.getElementById('input1').value,
 pw2: document.getElementById('input2').value}); if (r.error) alert(r.error); else top.location.reload();">로그인</button>"""

HOME = """
<div id="submenu">
 <a id="a_a_4801010000" href="/corp">법인세 신고도움 서비스</a>
 <a id="sub_a_0601200000" href="/income">종합소득세 신고도움 서비스</a>
 <a id="sub_a_0601190000" href="/insurance">연금건강고용산재보험료 조회</a>
 <a id="sub_a_0602160000" href="/letters">안내문 조회</a>
 <a id="sub_a_0405040000" href="/receipts">신고서 접수증</a>
</div>"""


INCOME_FIELDS = [("성명", "textbox10013"), ("생년월일", "textbox10015"), ("신고안내유형", "textbox10017"),
                 ("ARS 개별인증번호", "textbox10019"), ("기장의무구분", "textbox10021"),
                 ("추계신고시 적용경비율", "textbox10023"), ("납부기한직권연장여부", "textbox10035789")]
INCOME_TOTALS = ["group10035721", "group10035722", "group10035724", "group10035725", "group10035726", "group10035728",
                 "textbox101029", "textbox10035794", "group6543", "group60261", "group6548", "group6559", "group6563",
                 "group6552", "group6556", "group6521", "group6524", "group6527", "group10035785", "group6530",
                 "group6533", "group6536", "group6539"]

INCOME = """
<p>종합소득세 신고도움 서비스</p>
주민등록번호 <input id="input5" maxlength="6"> - <input id="input6" maxlength="7" type="password">
<button id="trigger3" onclick="search()">조회하기</button> <button id="trigger4" onclick="preview()">미리보기</button>
<table>{fields}</table>
<div><a id="tabControl1_tab_tabs1">기본사항</a> <a id="tabControl1_tab_tabs3"
 onclick="document.getElementById('tab3').style.display='block'">수입금액</a></div>
<div id="tab3" style="display:none">
 <table id="gridList2018_body_table"><tbody id="gridList2018_body"></tbody></table>
 합계 <span id="gridList2018_footerSum" class="f"></span>
 <button id="trigger8" onclick="statements()">지급명세서 등 제출내역</button>
 <div>{totals}</div>
 <div id="statementbox"></div>
 <button id="trigger93" onclick="document.getElementById('statementbox').style.display='none'">모두닫기</button>
</div>
<script>
var jumin = '';
setTimeout(function () {{ alert('종합소득세 신고도움 서비스: 주민등록번호로 조회하세요.'); }}, 100);
function search() {{
  jumin = document.getElementById('input5').value + document.getElementById('input6').value;
  var r = post('/api/income', {{jumin: jumin}});
  if (r.error) {{ alert(r.error); return; }}
  document.querySelectorAll('.f').forEach(function (el) {{
    if (el.id in r.fields) el.textContent = r.fields[el.id]; else el.remove();
  }});
  var body = document.getElementById('gridList2018_body');
  r.rows.forEach(function (row, i) {{
    var tr = body.insertRow();
    row.forEach(function (text, j) {{ var td = tr.insertCell(); td.id = 'gridList2018_cell_' + i + '_' + j; td.textContent = text; }});
  }});
}}
function preview() {{
  window.open('/viewer?doc=' + encodeURIComponent('종합소득세 신고도움 서비스 미리보기') + '&client=' + jumin, '_blank', 'width=1000,height=800');
}}
function statements() {{
  var box = document.getElementById('statementbox');
  box.style.display = 'block';
  box.innerHTML = '<iframe id="UTERNAAT71_iframe" name="UTERNAAT71_iframe" style="width:1200px;height:400px" src="/statements?jumin=' + jumin + '"></iframe>';
}}
</script>"""

STATEMENTS = """
<p>지급명세서 등 제출내역</p>
<label><input type="radio" id="mskApplcYn_input_0" name="msk" checked>전체</label>
<label><input type="radio" id="mskApplcYn_input_1" name="msk" onclick="document.getElementById('grid').style.display='block'">조회</label>
<div id="grid" style="display:none"><table id="grdList_body_table"><tbody>{rows}</tbody></table></div>"""

VIEWER = """
<h3>{doc}</h3><p>{client}</p>
<button title="인쇄" onclick="document.getElementById('options').style.display='block'">인쇄</button>
<button title="닫기" onclick="window.close()">닫기</button>
<div id="options" style="display:none">인쇄 설정
 <button title="인쇄" class="report_view_button" onclick="window.open('/printpreview?' + location.search.substring(1), '_blank', 'width=900,height=700')">인쇄</button>
</div>"""

PREVIEW = """
<p>인쇄 미리보기: {doc}</p>
<button class="c01123 c01154 c01124" onclick="post('/api/print', {{doc: {jdoc}, client: {jclient}}}); window.close();">인쇄</button>"""


INSURANCE = """
<p>연금건강고용산재보험료 조회</p>
주민등록번호 <input id="input8" maxlength="6"> - <input id="secret1" maxlength="7" type="password">
<button id="trigger21" onclick="search()">조회</button>
사업장 <select id="selectbox1" onchange="pick(this.selectedIndex); reload(this); alert('사업장이 바뀌었습니다.');"></select>
<button id="btnPremiumPrint" onclick="printPreview('연금건강고용산재보험료 ' + places[current].name, jumin)">출력하기</button>
<div id="helps"></div>
<script>
var jumin = '', places = [], current = 0;
placeAt(document.getElementById('btnPremiumPrint'), 1370, 264);
function search() {
  jumin = document.getElementById('input8').value + document.getElementById('secret1').value;
  var r = post('/api/insurance', {jumin: jumin});
  if (r.error) { alert(r.error); return; }
  places = r.workplaces;
  var select = document.getElementById('selectbox1');
  places.forEach(function (p) { select.add(new Option(p.name)); });
  pick(0);
  alert('조회되었습니다.');
}
function reload(select) {
  // Choosing a workplace redraws the page: the select is a new element afterwards.
  var fresh = select.cloneNode(true);
  fresh.selectedIndex = select.selectedIndex;
  select.parentNode.replaceChild(fresh, select);
}
function pick(i) {
  current = i;
  var box = document.getElementById('helps');
  box.innerHTML = '';
  for (var k = 0; k < places[i].helps; k++) {
    var b = document.createElement('button');
    b.title = '새창'; b.textContent = '신고도움 서비스 ' + (k + 1);
    b.onclick = (function (k) { return function () {
      window.open('/helppopup?jumin=' + jumin + '&w=' + i + '&k=' + k, '_blank', 'left=0,top=0,width=1000,height=700');
    }; })(k);
    box.appendChild(b);
  }
}
</script>"""

HELP_POPUP = """
<p>종합소득세 신고도움 서비스</p> 사업장 <span id="textbox2184">{name}</span>
<button id="trigger4" onclick="printPreview({jdoc}, {jclient})">인쇄</button>
<button id="trigger2" onclick="window.close()">닫기</button>
<script>placeAt(document.getElementById('trigger4'), 660, 190);</script>"""

LETTERS = """
<p>안내문 조회</p>
주민등록번호 <input id="resno1" maxlength="6"> - <input id="resno2" maxlength="7" type="password">
<button id="btnSearch" onclick="search()">조회</button>
<table id="milDlvList_body_table"><tbody id="milDlvList_body"></tbody></table>
<script>
function search() {
  var jumin = document.getElementById('resno1').value + document.getElementById('resno2').value;
  var r = post('/api/letters', {jumin: jumin});
  if (r.error) { alert(r.error); return; }
  var body = document.getElementById('milDlvList_body');
  r.rows.forEach(function (row, i) {
    var tr = body.insertRow();
    row.forEach(function (text, j) { var td = tr.insertCell(); td.id = 'milDlvList_cell_' + i + '_' + j; td.textContent = text; });
    tr.cells[6].onclick = function () { window.open('/letter?jumin=' + jumin + '&i=' + i, '_blank', 'left=0,top=0,width=1300,height=900'); };
  });
}
</script>"""

LETTER = """
<p>{title}</p>
<button id="btnLetterPrint" onclick="printPreview({jdoc}, {jclient})">인쇄</button>
<iframe id="iframe1" name="iframe1" src="/letterbody?jumin={jumin}&i={i}" style="width:1200px;height:600px"></iframe>
<script>
placeAt(document.getElementById('btnLetterPrint'), 1158, 270);
document.addEventListener('keydown', function (ev) {{
  if (ev.ctrlKey && (ev.key === 'p' || ev.key === 'P')) {{ ev.preventDefault(); document.getElementById('btnLetterPrint').click(); }}
}});
</script>"""


RECEIPTS = """
<div><a id="tabControl1_UTERNAAZ11_tab_tabs1_UTERNAAZ11">신고내역</a>
 <a id="tabControl1_UTERNAAZ11_tab_tabs2_UTERNAAZ11" onclick="document.getElementById('tab2').style.display='block'">접수증</a></div>
<div id="tab2" style="display:none">
 <select id="edtGrdRowNum"><option>10개씩 보기</option><option>20개씩 보기</option><option>50개씩 보기</option></select>
 <button id="trigger70_UTERNAAZ31" onclick="search()">조회하기</button> 총 <span id="textbox1580_UTERNAAZ31"></span>건
 <table><tbody id="ttirnam101DVOListDes_body_tbody"></tbody></table>
 <div id="pglNavi5"></div>
</div>
<script>
var rows = [], size = 10;
function search() {
  rows = post('/api/receipts', {}).receipts;
  size = parseInt(document.getElementById('edtGrdRowNum').value);
  document.getElementById('textbox1580_UTERNAAZ31').textContent = rows.length;
  var pager = document.getElementById('pglNavi5');
  pager.innerHTML = '';
  for (var n = 1; n <= Math.ceil(rows.length / size); n++) {
    var a = document.createElement('a');
    a.id = 'pglNavi5_page_' + n; a.textContent = n;
    a.onclick = (function (n) { return function () { show(n); }; })(n);
    pager.appendChild(a);
  }
  show(1);
  alert('조회되었습니다.');
}
function show(n) {
  var body = document.getElementById('ttirnam101DVOListDes_body_tbody');
  while (body.rows.length) body.deleteRow(0);
  rows.slice((n - 1) * size, n * size).forEach(function (r, i) {
    var tr = body.insertRow();
    [(n - 1) * size + i + 1, '종합소득세', r.name, r.jumin, r.date, r.no, '보기'].forEach(function (text) { tr.insertCell().textContent = text; });
    tr.cells[6].style.cursor = 'pointer';
    tr.cells[6].onclick = function () {
      window.open('/viewer?doc=' + encodeURIComponent('접수증 ' + r.no) + '&client=' + encodeURIComponent(r.jumin), '_blank', 'width=1000,height=800');
    };
  });
}
</script>"""


CORP_SECTIONS = [("btnPartPrint1", "주요안내"), ("btnPartPrint2", "기업 분석자료"), ("trigger102", "신고 참고자료"),
                 ("trigger107", "신고시 유의사항"), ("trigger108", "절세도움말"), ("trigger109", "세법도우미")]

CORP = """
<p>법인세 신고도움 서비스</p>
사업자등록번호 <input id="txtTin01_iframe" maxlength="3">-<input id="txtTin02_iframe" maxlength="2">-<input id="txtTin03_iframe" maxlength="5">
<button id="btnSearch" onclick="search()">조회</button> <span id="corpName"></span>
<button id="btnPrint" onclick="report('법인세 신고도움 서비스 전체')">일괄출력</button>
<div>{tabs}</div><div>{sections}</div>
<script>
var tin = '';
function search() {{
  tin = ['txtTin01_iframe', 'txtTin02_iframe', 'txtTin03_iframe'].map(function (id) {{ return document.getElementById(id).value; }}).join('');
  var r = post('/api/corp', {{tin: tin}});
  if (r.error) {{ tin = ''; alert(r.error); return; }}
  document.getElementById('corpName').textContent = r.name;
}}
function tab(n) {{
  document.querySelectorAll('.section').forEach(function (s, i) {{ s.style.display = i === n - 1 ? 'block' : 'none'; }});
}}
function report(doc) {{
  window.open('/viewer?doc=' + encodeURIComponent(doc) + '&client=' + tin, '_blank', 'width=1000,height=800');
}}
</script>"""


def corp_page(session, q):
    tabs = " ".join('<a id="tabControl1_UTERNAAA98_tab_tabs%d_UTERNAAA98" onclick="tab(%d)">%s</a>' % (n, n, e(name))
                    for n, (_, name) in enumerate(CORP_SECTIONS, 1))
    sections = "".join('<div class="section" style="display:none">%s <button id="%s" onclick="report(%s)">인쇄</button></div>'
                       % (e(name), button, e(json.dumps(name))) for button, name in CORP_SECTIONS)
    return page("법인세 신고도움 서비스", CORP.format(tabs=tabs, sections=sections))


def corp(session, body):
    company = DATA["companies"].get(body.get("tin", ""))
    if not company:
        return {"error": "조회된 법인이 없습니다."}
    return company


def letter_title(letter):
    return "종합소득세 확정신고 안내 (%s유형)" % letter["type"]


def insurance(session, body):
    p = person(body.get("jumin", ""))
    if not p or "insurance" not in p:
        return {"error": "조회된 사업장이 없습니다."}
    return {"workplaces": p["insurance"]}


def help_popup(session, q):
    place = person(q["jumin"])["insurance"][int(q["w"])]
    doc = "종합소득세 신고도움 서비스 %s %d" % (place["name"], int(q["k"]) + 1)
    return page("신고도움 서비스", HELP_POPUP.format(name=e(place["name"]), jdoc=e(json.dumps(doc)), jclient=e(json.dumps(q["jumin"]))))


def letters(session, body):
    p = person(body.get("jumin", ""))
    if not p or "letters" not in p:
        return {"error": "등록되지 않은 주민등록번호입니다."}
    return {"rows": [[str(i + 1), "종합소득세", letter_title(l), l["sender"], l["date"], "수신", "보기"]
                     for i, l in enumerate(p["letters"])]}


def letter_page(session, q):
    letter = person(q["jumin"])["letters"][int(q["i"])]
    doc = "안내문 %s유형" % letter["type"]
    return page("안내문", LETTER.replace("{title}", e(letter_title(letter))).replace("{jumin}", e(q["jumin"]))
                .replace("{i}", e(q["i"])).replace("{jdoc}", e(json.dumps(doc))).replace("{jclient}", e(json.dumps(q["jumin"])))
                .replace("{{", "{").replace("}}", "}"))


def letter_body(session, q):
    """The letter's figures under the ids the program reads: PRMT2, 3, 5, then one income a row
    from PRMT{j}6 (F) or PRMT{j}7 (G) on, and an empty type cell after the last."""
    letter = person(q["jumin"])["letters"][int(q["i"])]
    values = {"PRMT2": letter.get("tax01", ""), "PRMT3": letter.get("tax02", ""), "PRMT5": letter.get("ars", "")}
    start = 6 if letter["type"] == "F" else 7
    items = letter.get("items", [])
    for j, item in enumerate(items + [[""]], 1):
        for k, text in enumerate(item):
            values["PRMT%d" % (j * 10 + start + k)] = text
    spans = "".join('<div>%s <span id="%s">%s</span></div>' % (i, i, e(t)) for i, t in values.items())
    if letter["type"] == "D":
        spans += '<div class="list_num"><ul>%s</ul></div>' % "".join("<li>%s</li>" % e(" ".join(i)) for i in items)
    return page("안내문 본문", spans)


def person(jumin):
    return DATA["persons"].get(jumin.replace("-", ""))


def income_page(session, q):
    fields = "".join('<tr><th>%s</th><td><span id="%s" class="f"></span></td></tr>' % (label, i) for label, i in INCOME_FIELDS)
    totals = " ".join('<span id="%s" class="f"></span>' % i for i in INCOME_TOTALS)
    return page("종합소득세 신고도움 서비스", INCOME.format(fields=fields, totals=totals))


def income(session, body):
    p = person(body.get("jumin", ""))
    if not p or "income" not in p:
        return {"error": "조회된 내용이 없습니다. 정보활용 동의 여부를 확인하세요."}
    return p["income"]


def statements_page(session, q):
    p = person(q.get("jumin", "")) or {}
    rows = ""
    for j, cells in enumerate(p.get("income", {}).get("statements", [])):
        doc = "지급명세서 %s %s" % (cells[3], cells[5])
        tds = "".join('<td id="grdList_cell_%d_%d">%s</td>' % (j, c, e(t)) for c, t in enumerate(cells[:6]))
        tds += ('<td id="grdList_cell_%d_6" style="cursor:pointer" onclick="window.open(\'/viewer?doc=%s&client=%s\', '
                '\'_blank\', \'width=1000,height=800\')">%s</td>' % (j, e(quote(doc)), e(q["jumin"]), e(cells[6])))
        rows += "<tr>%s</tr>" % tds
    return page("지급명세서 등 제출내역", STATEMENTS.format(rows=rows))


def viewer_page(session, q):
    return page(q.get("doc", ""), VIEWER.format(doc=e(q.get("doc", "")), client=e(q.get("client", ""))))


def preview_page(session, q):
    doc, client = q.get("doc", ""), q.get("client", "")
    return page("인쇄", PREVIEW.format(doc=e(doc), jdoc=e(json.dumps(doc)), jclient=e(json.dumps(client))))


def print_document(session, body):
    with lock, open(os.path.join(opts.state, "print.log"), "a", encoding="utf-8") as log:
        log.write("%s\t%s\t%s\n" % (body.get("doc", ""), body.get("client", ""), time.strftime("%Y-%m-%d %H:%M:%S")))
    return {"printed": True}


def login(session, body):
    user = DATA["users"].get(body.get("uid", ""))
    if not user or user["pw"] != body.get("pw"):
        return {"error": "아이디 또는 비밀번호가 맞지 않습니다."}
    cert = next((c for c in user["certificates"] if c["name"] == body.get("cert")), None)
    if not cert or cert["pw"] != body.get("certpw"):
        return {"error": "인증서 암호가 맞지 않습니다."}
    session["uid"] = body["uid"]
    if "id2" in user:
        return {"next": "id2"}
    session["logged"] = True
    return {"next": "main"}


def login2(session, body):
    user = DATA["users"].get(session.get("uid", ""), {})
    if not user or user.get("id2") != body.get("id2") or user.get("pw2") != body.get("pw2"):
        return {"error": "아이디 또는 비밀번호가 맞지 않습니다."}
    session["logged"] = True
    return {"next": "main"}


class Site(BaseHTTPRequestHandler):
    def log_message(self, *args):
        pass

    def session(self):
        cookie = SimpleCookie(self.headers.get("Cookie", ""))
        sid = cookie["SID"].value if "SID" in cookie else None
        with lock:
            if sid not in sessions:
                sid = secrets.token_hex(8)
                sessions[sid] = {}
            return sid, sessions[sid]

    def reply(self, sid, text, kind="text/html"):
        data = text.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", kind + "; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.send_header("Set-Cookie", "SID=%s; Path=/" % sid)
        self.send_header("Cache-Control", "no-store")
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        sid, session = self.session()
        url = urlparse(self.path)
        q = {k: v[0] for k, v in parse_qs(url.query).items()}
        route = ROUTES.get(url.path)
        if route is None:
            self.send_error(404)
            return
        self.reply(sid, route(session, q))

    def do_POST(self):
        sid, session = self.session()
        body = json.loads(self.rfile.read(int(self.headers.get("Content-Length") or 0)) or b"{}")
        route = API.get(urlparse(self.path).path)
        if route is None:
            self.send_error(404)
            return
        self.reply(sid, json.dumps(route(session, body)), "application/json")


def cert_page(session, q):
    user = DATA["users"].get(q.get("uid", ""), {"certificates": []})
    rows = "".join('<tr><td%s>%s</td></tr>' % (' class="MLjqui-grid-cell-selected"' if i == 0 else "", e(c["name"]))
                   for i, c in enumerate(user["certificates"]))
    return page("인증서", CERT.format(rows=rows))


ROUTES = {
    "/websquare/websquare.html": lambda s, q: portal(s),
    "/login": lambda s, q: page("로그인", LOGIN),
    "/cert": cert_page,
    "/login2": lambda s, q: page("로그인", LOGIN2),
    "/home": lambda s, q: page("메뉴", HOME),
    "/popup": lambda s, q: page("공지", "<p>홈택스 공지사항 (%s)</p>" % e(q.get("n", ""))),
    "/income": income_page,
    "/statements": statements_page,
    "/viewer": viewer_page,
    "/printpreview": preview_page,
    "/insurance": lambda s, q: page("보험료 조회", INSURANCE),
    "/helppopup": help_popup,
    "/letters": lambda s, q: page("안내문 조회", LETTERS),
    "/letter": letter_page,
    "/letterbody": letter_body,
    "/receipts": lambda s, q: page("신고서 접수증", RECEIPTS),
    "/corp": corp_page,
}
API = {"/api/login": login, "/api/login2": login2, "/api/income": income, "/api/print": print_document,
       "/api/insurance": insurance, "/api/letters": letters,
       "/api/receipts": lambda s, b: {"receipts": DATA["receipts"]}, "/api/corp": corp}

os.makedirs(opts.state, exist_ok=True)
cert, key = os.path.join(opts.state, "hometax.crt"), os.path.join(opts.state, "hometax.key")
subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "30", "-subj",
                "/CN=www.hometax.go.kr", "-keyout", key, "-out", cert], check=True, capture_output=True)
context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.load_cert_chain(cert, key)
server = ThreadingHTTPServer(("127.0.0.1", opts.port), Site)
server.socket = context.wrap_socket(server.socket, server_side=True)
print("hometax stand-in on https://127.0.0.1:%d" % opts.port, flush=True)
server.serve_forever()

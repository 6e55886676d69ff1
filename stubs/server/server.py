#!/usr/bin/env python3
"""Stand-in for the maker's web server (the .aspx pages GalteNo calls), on 127.0.0.1.

    python3 stubs/server/server.py [--port 8091] [--data FILE]

It keeps its data in one JSON file (default ~/.galteno_server/data.json, or $GALTENO_DATA),
made with a seed on first start: one academy branch and its director's login.
Query pages ("_S01") get form fields and answer {"columns": [...], "rows": [[...]]};
save pages ("_T01") get the program's JSON text and answer RESULT / RESULT_VALUE / DESCRIPTION.
"""
import argparse
from html import escape
import json
import os
import re
import sys
import threading
import time
import urllib.parse

import samples
import sheets
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

LOCK = threading.Lock()
DB = {}
DATA_FILE = ""


def seed():
    return {
        "branch": [{"B_IDX": "100001", "B_TITLE": "갈테노학원", "B_TEL": "02-123-4567",
                    "B_REM_GR_COUNT": 500, "PAY_CNT": 0, "B_REM_POINT": 3000, "B_SMS_TEXT": ""},
                   {"B_IDX": "100002", "B_TITLE": "다른학원", "B_TEL": "02-765-4321",
                    "B_REM_GR_COUNT": 100, "PAY_CNT": 0, "B_REM_POINT": 0, "B_SMS_TEXT": ""}],
        # 발신번호: the numbers registered for sending texts
        "sender_numbers": ["010-1234-5678", "010-2222-3333"],
        "sms": [],
        "payments": [],
        "billing_paid": False,
        "member": [{"M_IDX": "1", "M_BRANCH": "100001", "M_ID": "director", "M_PASSWORD": "galteno1234",
                    "M_NAME": "김원장", "M_PHONE": "010-1234-5678"},
                   {"M_IDX": "2", "M_BRANCH": "100002", "M_ID": "other", "M_PASSWORD": "galteno5678",
                    "M_NAME": "이원장", "M_PHONE": "010-2222-3333"}],
        "board": [
            {"B_IDX": 3, "B_BRANCH": "0", "B_BOARD_GUBUN": "upgrade_omr_m7", "B_TITLE": "자격시험 OMR 채점 기능이 추가되었습니다."},
            {"B_IDX": 2, "B_BRANCH": "0", "B_BOARD_GUBUN": "upgrade_omr_m7", "B_TITLE": "모의수능 성적표 양식이 개선되었습니다."},
            {"B_IDX": 1, "B_BRANCH": "0", "B_BOARD_GUBUN": "upgrade_omr_m7", "B_TITLE": "GalteNo 서비스를 시작합니다."},
        ],
        "prog_action_log": [],
        "omrsheet": [],
        "omrbogi": [],
        "omrinfoitem": [],
        "omrbranch": [],
        "testsheet": [],
        "testprob": [],
        "test_result": [],
        "gr_count_log": [],
        "branchpay": [],
        "seq": {},
    }


def next_idx(name, start=1):
    DB["seq"][name] = max(DB["seq"].get(name, start - 1) + 1, start)
    return DB["seq"][name]


def files_dir():
    return os.path.join(os.path.dirname(os.path.abspath(DATA_FILE)), "files")


def load(path):
    global DB, DATA_FILE
    DATA_FILE = path
    if os.path.exists(path):
        with open(path, encoding="utf-8") as f:
            DB = json.load(f)
    else:
        DB = seed()
        seed_sheets()
        save()


def seed_sheets():
    """The shared sheets (O_BRANCH "0") with their layouts and images."""
    folder = os.path.join(files_dir(), "OmrRead/OmrFile/OmrSettingFile")
    os.makedirs(folder, exist_ok=True)
    for o_idx, name, file, make in sheets.SHARED:
        bogi, items = make(o_idx)
        with open(os.path.join(folder, file), "wb") as f:
            f.write(sheets.draw(bogi).png())
        (x1, y1), _, (x2, y2), _ = sheets.corners()
        digits = [int(b["O_BUNHO"]) for b in bogi if b["O_GUBUN"] == "munhang2"]
        DB["omrsheet"].append(dict({c: "" for c in OMRSHEET_STORED}, O_IDX=o_idx, O_BRANCH="0", O_NAME=name,
                                   O_ACTIVE="1", O_IMG_FILE=file, O_TYPE="F", O_GYOSI="1", O_PAPERSIZE="A4",
                                   O_BOX_X1=str(x1), O_BOX_Y1=str(y1), O_BOX_X2=str(x2), O_BOX_Y2=str(y2),
                                   MUNHANG2_CNT=str(max(digits)) if digits else ""))
        DB["omrbogi"] += bogi
        DB["omrinfoitem"] += [dict({"O_ITEM_GUBUN": "info", "O_NVL": ""}, **i) for i in items]


def save():
    os.makedirs(os.path.dirname(os.path.abspath(DATA_FILE)), exist_ok=True)
    tmp = DATA_FILE + ".tmp"
    with open(tmp, "w", encoding="utf-8") as f:
        json.dump(DB, f, ensure_ascii=False, indent=1)
    os.replace(tmp, DATA_FILE)


# ---------------------------------------------------------------- wire formats

def table(columns, rows):
    """rows: dicts; every column is answered, numbers as numbers (a reader sorts them so), the rest
    as text."""
    def cell(v):
        return v if isinstance(v, (int, float)) and not isinstance(v, bool) else ("" if v is None else str(v))
    return {"columns": columns, "rows": [[cell(r.get(c)) for c in columns] for r in rows]}


def result(ok=True, value="", description=""):
    return table(["RESULT", "RESULT_VALUE", "DESCRIPTION"],
                 [{"RESULT": "OK" if ok else "ERROR", "RESULT_VALUE": value, "DESCRIPTION": description}])


def clean_json(text):
    """The program builds its JSON by hand: drop the stray commas it can leave
    (leading, doubled or trailing inside an array or object), outside strings."""
    out, i, n, in_str = [], 0, len(text), False
    while i < n:
        ch = text[i]
        if in_str:
            out.append(ch)
            if ch == "\\" and i + 1 < n:
                out.append(text[i + 1])
                i += 1
            elif ch == '"':
                in_str = False
        elif ch == '"':
            in_str = True
            out.append(ch)
        elif ch == ",":
            j = i + 1
            while j < n and text[j] in " \t\r\n":
                j += 1
            prev = "".join(out).rstrip()[-1:]
            if not (j < n and text[j] in ",]}") and prev not in ("[", "{", ","):
                out.append(ch)
        else:
            out.append(ch)
        i += 1
    return "".join(out)


def decode(v):
    return urllib.parse.unquote(v) if isinstance(v, str) else v


def parse_body(text):
    """[(top key, op, record)] in order; duplicate top keys are all kept; values URL-decoded."""
    pairs = json.loads(clean_json(text), object_pairs_hook=lambda p: p)
    out = []
    for key, arr in pairs:
        for entry in arr or []:
            for op, records in entry:
                for rec in records or []:
                    out.append((key, op, {k: decode(v) for k, v in rec}))
    return out


# ---------------------------------------------------------------- pages

def member_of_branch(b_idx):
    return next((m for m in DB["member"] if m["M_BRANCH"] == b_idx), {})


def login_S01(p):
    rows = [m for m in DB["member"] if m["M_ID"] == p.get("IN_M_ID") and m["M_PASSWORD"] == p.get("IN_M_PASSWORD")]
    return table(["M_IDX", "M_BRANCH", "M_NAME", "M_ID"], rows)


def branch_info_S01(p):
    rows = []
    for b in DB["branch"]:
        if b["B_IDX"] == p.get("IN_B_IDX"):
            m = member_of_branch(b["B_IDX"])
            rows.append(dict(b, M_NAME=m.get("M_NAME", ""), M_PHONE=m.get("M_PHONE", "")))
    return table(["B_IDX", "B_TITLE", "B_TEL", "B_REM_GR_COUNT", "PAY_CNT", "M_NAME", "M_PHONE"], rows)


def branch_info_T01(body):
    for key, op, r in parse_body(body):
        if key == "branch_info_T01":
            for b in DB["branch"]:
                if b["B_IDX"] == r.get("B_IDX"):
                    b.update(B_TITLE=r.get("B_TITLE", b["B_TITLE"]), B_TEL=r.get("B_TEL", b["B_TEL"]))
            for m in DB["member"]:
                if m["M_IDX"] == r.get("M_IDX"):
                    m.update(M_NAME=r.get("M_NAME", m["M_NAME"]), M_PHONE=r.get("M_PHONE", m["M_PHONE"]))
        elif key == "member_info_T01":
            member = next((m for m in DB["member"] if m["M_IDX"] == r.get("M_IDX")), None)
            if member is None:
                return result(False, description="회원 정보가 없습니다.")
            member["M_PASSWORD"] = r.get("M_PASSWORD", "")
    save()
    return result()


def upgrade_omr_m7_list_S01(p):
    rows = [b for b in DB["board"]
            if b["B_BRANCH"] == p.get("IN_M_BRANCH", "0") and b["B_BOARD_GUBUN"] == p.get("IN_B_BOARD_GUBUN")]
    rows.sort(key=lambda b: -int(b["B_IDX"]))
    return table(["B_IDX", "B_TITLE"], rows)


def prog_action_log_T01(body):
    for key, op, r in parse_body(body):
        DB["prog_action_log"].append(r)
    save()
    return result()


O_TYPE_NAMES = {"T": "TOP타이밍", "F": "4박스", "B": "BOTTOM타이밍"}
OMRSHEET_COLUMNS = ["ROWNO", "CATE", "O_NAME", "O_ACTIVE_NAME", "O_IDX", "O_ACTIVE", "O_IMG_FILE", "O_BRANCH", "GU_BUN",
                    "O_TYPE", "O_TYPE_NAME", "O_PAPERSIZE", "EDIT_YN", "OMR_KIND", "O_ADD_GUBUN", "O_GYOSI",
                    "O_BOX_X1", "O_BOX_Y1", "O_BOX_X2", "O_BOX_Y2", "O_SKCNT", "O_TMCNT", "O_ADDSKCNT",
                    "INFO_CNT", "MUNHANG1_CNT", "MUNHANG2_CNT"]


OMRSHEET_SENT = ["O_BRANCH", "O_NAME", "O_ACTIVE", "O_IMG_FILE", "GU_BUN", "O_TYPE", "O_GYOSI", "O_PAPERSIZE",
                 "EDIT_YN", "O_ADD_GUBUN"]
OMRSHEET_STORED = [c for c in OMRSHEET_COLUMNS if c not in ("ROWNO", "CATE", "O_ACTIVE_NAME", "O_TYPE_NAME")]


def omrsheet_S01(p):
    branch = p.get("IN_M_BRANCH", "")
    rows = []
    for o in DB["omrsheet"]:
        if o["O_BRANCH"] not in (branch, "0"):
            continue
        own = next((b for b in DB["omrbranch"] if b["M_BRANCH"] == branch and b["O_IDX"] == o["O_IDX"]), {})
        o = dict(o, **own)
        if p.get("IN_O_ACTIVE", "") not in ("", o["O_ACTIVE"]):
            continue
        rows.append(dict(o, ROWNO="", CATE="기본" if o["O_BRANCH"] == "0" else "지점",
                         O_ACTIVE_NAME="사용" if o["O_ACTIVE"] == "1" else "사용안함",
                         O_TYPE_NAME=O_TYPE_NAMES.get(o.get("O_TYPE"), "")))
    rows.sort(key=lambda o: int(o["O_IDX"]))
    return table(OMRSHEET_COLUMNS, rows)


def add_direct(sheet, org_idx):
    """OMR 추가: the new row of the branch is a copy of the shared sheet org_idx, with its layout,
    and its image in the branch's folder."""
    org = next((o for o in DB["omrsheet"] if o["O_IDX"] == org_idx and o["O_BRANCH"] == "0"), None)
    if org is None:
        raise ValueError("공용 OMR이 없습니다.")
    for k in ("O_BOX_X1", "O_BOX_Y1", "O_BOX_X2", "O_BOX_Y2", "O_SKCNT", "O_TMCNT", "O_ADDSKCNT", "OMR_KIND"):
        sheet[k] = org.get(k, "")
    for t in ("omrbogi", "omrinfoitem"):
        DB[t] += [dict(b, O_IDX=sheet["O_IDX"]) for b in DB[t] if b["O_IDX"] == org_idx]
    base = os.path.join(files_dir(), "OmrRead/OmrFile/OmrSettingFile")
    with open(os.path.join(base, org["O_IMG_FILE"]), "rb") as f:
        sheet["O_IMG_FILE"] = store_upload("OmrRead/OmrFile/OmrSettingFile/branch/" + sheet["O_BRANCH"], org["O_IMG_FILE"], f.read())


def omrsheet_T01(body):
    value = ""
    for key, op, r in parse_body(body):
        fields = {k: r[k] for k in OMRSHEET_SENT if k in r}
        sheet = next((o for o in DB["omrsheet"] if o["O_IDX"] == r.get("O_IDX")), None)
        if op == "2":
            sheet = dict({c: "" for c in OMRSHEET_STORED}, **fields, O_IDX=str(next_idx("omrsheet", 20001)))
            if sheet["O_ADD_GUBUN"] == "ADD_DIRECT":
                add_direct(sheet, r.get("O_ORG_IDX", ""))
            DB["omrsheet"].append(sheet)
        elif sheet is None:
            return result(False, description="OMR 정보가 없습니다.")
        elif op == "3" and sheet["O_BRANCH"] == "0" and r.get("O_BRANCH", "0") != "0":
            # 타이틀 편집 or 저장 of a shared sheet: the branch's own image, name and use, for that
            # branch alone.
            own = next((b for b in DB["omrbranch"] if b["M_BRANCH"] == r["O_BRANCH"] and b["O_IDX"] == sheet["O_IDX"]), None)
            if own is None:
                own = {"M_BRANCH": r["O_BRANCH"], "O_IDX": sheet["O_IDX"]}
                DB["omrbranch"].append(own)
            own.update({k: r[k] for k in ("EDIT_YN", "O_IMG_FILE", "O_NAME", "O_ACTIVE") if k in r})
        elif op == "3":
            sheet.update(fields)
        elif op == "4":
            DB["omrsheet"].remove(sheet)
            for t in ("omrbogi", "omrinfoitem"):
                DB[t] = [b for b in DB[t] if b["O_IDX"] != sheet["O_IDX"]]
        value = sheet["O_IDX"]
    save()
    return result(value=value)


def omrbogi_S01(p):
    rows = [b for b in DB["omrbogi"] if b["O_IDX"] == p.get("IN_O_IDX")]
    return table(["O_IDX", "O_GUBUN", "O_MH_GUBUN", "O_BUNHO", "O_BOGIINDEX", "O_TOP", "O_LEFT"], rows)


def omrinfoitem_S01(p):
    rows = [dict(i, O_ITEM_GUBUN=i.get("O_ITEM_GUBUN") or "info", O_ST_IDX2=int(i["O_ST_IDX"] or 0))
            for i in DB["omrinfoitem"] if i["O_IDX"] == p.get("IN_O_IDX")]
    rows.sort(key=lambda i: (i["O_ITEM_GUBUN"] != "info", i["O_ST_IDX2"]))  # the graders read info items first
    return table(["O_IDX", "O_ITEM", "O_ST_IDX", "O_EN_IDX", "O_ITEM_GUBUN", "O_NVL", "O_ST_IDX2"], rows)


def omrsetting_T01(body):
    """The corner boxes update the sheet; the bubbles and info items sent replace the old ones."""
    records = parse_body(body)
    for key, op, r in records:
        if key == "omrsheet_T01":
            sheet = next((o for o in DB["omrsheet"] if o["O_IDX"] == r.get("O_IDX")), None)
            if sheet is None:
                return result(False, description="OMR 정보가 없습니다.")
            sheet.update({k: r[k] for k in ("O_BOX_X1", "O_BOX_Y1", "O_BOX_X2", "O_BOX_Y2") if k in r})
            DB["omrbogi"] = [b for b in DB["omrbogi"] if b["O_IDX"] != sheet["O_IDX"]]
            DB["omrinfoitem"] = [i for i in DB["omrinfoitem"] if i["O_IDX"] != sheet["O_IDX"]]
    for key, op, r in records:
        if key == "omrbogi_T01":
            DB["omrbogi"].append(r)
        elif key == "omrinfoitem_T01":
            DB["omrinfoitem"].append(dict(r, O_ITEM_GUBUN="info", O_NVL=""))
    save()
    return result()


def multipart_file(headers, raw):
    """(file name, bytes) of the first file part of a multipart/form-data body."""
    boundary = re.search(r'boundary="?([^";]+)"?', headers.get("Content-Type", "")).group(1).encode()
    for part in raw.split(b"--" + boundary):
        head, sep, data = part.partition(b"\r\n\r\n")
        m = re.search(rb'filename="([^"]*)"', head)
        if sep and m:
            return m.group(1).decode("utf-8", "replace"), data[:-2] if data.endswith(b"\r\n") else data
    raise ValueError("no file")


def store_upload(folder, name, data):
    """Stores the file under folder; a name already taken gets a number in front. Answers the name."""
    folder = os.path.normpath(os.path.join(files_dir(), folder.strip("/")))
    if not folder.startswith(files_dir()):
        raise ValueError("file_path")
    os.makedirs(folder, exist_ok=True)
    base = os.path.basename(name.replace("\\", "/")) or "file"
    stored, n = base, 1
    while os.path.exists(os.path.join(folder, stored)):
        stored, n = "%d_%s" % (n, base), n + 1
    with open(os.path.join(folder, stored), "wb") as f:
        f.write(data)
    return stored


TESTSHEET_FIELDS = ["TS_IDX", "TS_BRANCH", "TS_TITLE", "TS_PROBCNT", "TS_AREA_TITLE1", "TS_AREA_TITLE2", "TS_AREA_TITLE3",
                    "TS_ACTIVE", "TS_BOGI_TYPE", "TS_TESTTYPE", "TS_KWAMOK"]
TESTPROB_FIELDS = ["TP_TS_IDX", "TP_SELKWA", "TP_NUMBER", "TP_AREA1", "TP_AREA2", "TP_AREA3", "TP_MH_GUBUN", "TP_ANSWER", "TP_BAEJUM"]
MH_GUBUN_NAMES = {"1": "객관식", "2": "주관식(점수)", "3": "주관식(숫자답안)"}

# 모의수능 과목과 선택과목: TK_KWAMOK, 이름, 문항수, 선택과목들 (공통 문항 수는 KWAMOK_COMMON)
KWAMOK = [
    ("1", "국어", 45, ["화법과작문", "언어와매체"]),
    ("2", "수학", 30, ["확률과통계", "미적분", "기하"]),
    ("3", "영어", 45, []),
    ("4", "탐구", 20, ["생활과윤리", "윤리와사상", "한국지리", "세계지리", "동아시아사", "세계사", "경제", "정치와법",
                     "사회문화", "물리학I", "화학I", "생명과학I", "지구과학I", "물리학II", "화학II", "생명과학II", "지구과학II"]),
    ("5", "한국사", 20, []),
]


# 공통과목 문항 수: the first questions of every elective are the subject's common part.
KWAMOK_COMMON = {"1": 34, "2": 22, "3": 45, "4": 0, "5": 20}


def kwamok_name(code):
    return next((k[1] for k in KWAMOK if k[0] == code), "")


def testkwamok_S01(p):
    columns = ["TK_KWAMOK", "TK_KWAMOK_NAME", "TK_PROBCNT", "SELKWA_CNT"] + ["TSK_SELKWA_NAME_%d" % i for i in range(1, 18)]
    rows = []
    if p.get("IN_TK_TESTTYPE") == "msu":
        for code, name, probcnt, electives in KWAMOK:
            row = {"TK_KWAMOK": code, "TK_KWAMOK_NAME": name, "TK_PROBCNT": probcnt, "SELKWA_CNT": len(electives)}
            row.update({"TSK_SELKWA_NAME_%d" % (i + 1): e for i, e in enumerate(electives)})
            rows.append(row)
    return table(columns, rows)


def testsheet_S01(p):
    rows = []
    for t in DB["testsheet"]:
        if t["TS_BRANCH"] != p.get("IN_M_BRANCH"):
            continue
        if "IN_TS_TESTTYPE" in p and t["TS_TESTTYPE"] != p["IN_TS_TESTTYPE"]:
            continue
        if p.get("IN_TS_ACTIVE", "") not in ("", t["TS_ACTIVE"]) or p.get("IN_TS_TITLE", "") not in t["TS_TITLE"]:
            continue
        rows.append(dict(t, TS_ACTIVE_NAME="사용" if t["TS_ACTIVE"] == "1" else "사용안함",
                         TS_KWAMOK_NAME=kwamok_name(t["TS_KWAMOK"]) if t["TS_TESTTYPE"] == "msu" else ""))
    rows.sort(key=lambda t: -int(t["TS_IDX"]))
    return table(["ROWNO", "TS_TITLE", "TS_KWAMOK_NAME", "TS_ACTIVE_NAME"] + TESTSHEET_FIELDS, rows)


def testsheet_T01(body):
    """The test (op 2 insert, 3 update, 4 delete with its questions); the question rows of the
    body, under one testprob_T01 key per elective or form, replace the test's old ones."""
    records = parse_body(body)
    ts_idx = ""
    for key, op, r in records:
        if key != "testsheet_T01":
            continue
        sheet = next((t for t in DB["testsheet"] if t["TS_IDX"] == r.get("TS_IDX")), None)
        if op == "2":
            sheet = dict({c: r.get(c, "") for c in TESTSHEET_FIELDS}, TS_IDX=str(next_idx("testsheet", 1)))
            DB["testsheet"].append(sheet)
        elif sheet is None:
            return result(False, description="시험 정보가 없습니다.")
        elif op == "3":
            sheet.update({c: r[c] for c in TESTSHEET_FIELDS if c in r and c != "TS_IDX"})
        elif op == "4":
            DB["testsheet"].remove(sheet)
            DB["testprob"] = [q for q in DB["testprob"] if q["TP_TS_IDX"] != sheet["TS_IDX"]]
        ts_idx = sheet["TS_IDX"]
    probs = [dict({c: r.get(c, "") for c in TESTPROB_FIELDS}, TP_TS_IDX=ts_idx) for key, op, r in records if key == "testprob_T01"]
    if any(key == "testprob_T01" for key, op, r in records):
        DB["testprob"] = [q for q in DB["testprob"] if q["TP_TS_IDX"] != ts_idx] + probs
    save()
    return result(value=ts_idx)


def number(v):
    try:
        return int(float(v))
    except ValueError:
        return 0


def test_questions(ts_idx, selkwa=""):
    rows = [dict(q, TP_MH_GUBUN_NAME=MH_GUBUN_NAMES.get(q["TP_MH_GUBUN"], ""), TP_NUMBER2=number(q["TP_NUMBER"]))
            for q in DB["testprob"] if q["TP_TS_IDX"] == ts_idx and selkwa in ("", q["TP_SELKWA"])]
    rows.sort(key=lambda q: (q["TP_SELKWA"], q["TP_NUMBER2"]))
    return rows


def testprob_r_S01(p):
    return table(["TP_NUMBER", "TP_ANSWER", "TP_BAEJUM", "TP_AREA1", "TP_AREA2", "TP_MH_GUBUN", "TP_MH_GUBUN_NAME",
                  "TP_TS_IDX", "TP_SELKWA", "TP_NUMBER2"], test_questions(p.get("IN_TS_IDX", ""), p.get("IN_SELKWA", "")))


def testprob_S01(p):
    return table(["TP_NUMBER", "TP_ANSWER", "TP_BAEJUM", "TP_MH_GUBUN", "TP_AREA1", "TP_AREA2", "TP_SELKWA"],
                 test_questions(p.get("IN_TS_IDX", "")))


RESULT_FIELDS = ["TR_IDX", "TR_TS_IDX", "TR_BRANCH", "TR_STU_NO", "TR_M_NAME", "TR_CLASS_NAME", "TR_PROBOX", "TR_ANSWER",
                 "TR_PSCORE", "TR_TSCORE", "TR_TESTDT", "TR_TIME_STAMP", "TR_OMR_IMAGE", "TR_UID", "TR_O_IDX", "TR_GYOSI",
                 "TR_ABC", "TR_SELKWA"]


def month_of(testdt):
    """yyyy-MM of a test date written yyyy-MM-dd or, by a culture's short date, M/d/yyyy."""
    m = re.match(r"(\d{4})-(\d{1,2})", testdt)
    if m:
        return "%s-%02d" % (m.group(1), int(m.group(2)))
    m = re.match(r"(\d{1,2})/(\d{1,2})/(\d{4})", testdt)
    return "%s-%02d" % (m.group(3), int(m.group(1))) if m else ""


def results(branch, ts_idx):
    return [r for r in DB["test_result"] if r["TR_BRANCH"] == branch and r["TR_TS_IDX"] == ts_idx]


def branchpay_S01(p):
    return table(["B_IDX"], [b for b in DB["branchpay"] if b["B_IDX"] == p.get("IN_M_BRANCH")])


def timestamp_S01(p):
    stamps = sorted({r["TR_TIME_STAMP"] for r in results(p.get("IN_M_BRANCH"), p.get("IN_TS_IDX"))
                     if month_of(r["TR_TESTDT"]) == p.get("IN_YYYYMM")}, reverse=True)
    return table(["TR_TIME_STAMP"], [{"TR_TIME_STAMP": t} for t in stamps])


def test_result_S01(p):
    rows = [r for r in results(p.get("IN_TR_BRANCH"), p.get("IN_TR_TS_IDX"))
            if month_of(r["TR_TESTDT"]) == p.get("IN_YYYYMM") and p.get("IN_TIME_STAMP", "") in ("", r["TR_TIME_STAMP"])]
    rows.sort(key=lambda r: int(r["TR_IDX"]))
    return table(RESULT_FIELDS, rows)


def test_result_T01(body):
    """Saves results (op 1: new without TR_IDX, else an update) and lowers the branch's remaining
    gradings by the new ones; test_result_delete_T01 deletes."""
    new = {}
    for key, op, r in parse_body(body):
        if key in ("test_result_T01", "test_result_qex_T01"):
            old = next((t for t in DB["test_result"] if r.get("TR_IDX") and t["TR_IDX"] == r["TR_IDX"]), None)
            if old is None:
                old = {"TR_IDX": str(next_idx("test_result", 1))}
                DB["test_result"].append(old)
                new[r.get("TR_BRANCH")] = new.get(r.get("TR_BRANCH"), 0) + 1
            name = old.get("TR_M_NAME", "")
            old.update({k: r[k] for k in RESULT_FIELDS if k in r and k != "TR_IDX"})
            old["TR_M_NAME"] = old.get("TR_M_NAME") or name  # an update sent without a name keeps the stored one
            if result_form(old) and next((t for t in DB["testsheet"] if t["TS_IDX"] == old["TR_TS_IDX"]), {}).get("TS_TESTTYPE") == "msu":
                old["TR_SELKWA"] = old.get("TR_ABC", "")  # 모의수능: the marked elective
        elif key in ("test_result_T02", "test_result_qex_T02"):
            DB["gr_count_log"].append(r)
        elif key == "test_result_delete_T01":
            DB["test_result"] = [t for t in DB["test_result"] if t["TR_IDX"] != r.get("TR_IDX")]
    for b in DB["branch"]:
        b["B_REM_GR_COUNT"] = int(b["B_REM_GR_COUNT"]) - new.get(b["B_IDX"], 0)
    save()
    return result()


GRADES = {"11": "초1", "12": "초2", "13": "초3", "14": "초4", "15": "초5", "16": "초6", "21": "중1", "22": "중2",
          "23": "중3", "31": "고1", "32": "고2", "33": "고3", "40": "대학", "50": "일반"}


def report_results(p):
    """Results of the branch and test whose test date falls in the months asked, of one class
    or (class "") of all."""
    rows = [r for r in DB["test_result"]
            if r["TR_BRANCH"] == p.get("IN_M_BRANCH") and p.get("IN_TS_IDX", "") in ("", r["TR_TS_IDX"])
            and p.get("IN_YYYYMM_ST", "") <= month_of(r["TR_TESTDT"]) <= p.get("IN_YYYYMM_EN", "9999")
            and p.get("IN_CLASS_NAME", "") in ("", r.get("TR_CLASS_NAME", ""))]
    rows.sort(key=lambda r: (r.get("TR_CLASS_NAME", ""), r.get("TR_STU_NO", ""), int(r["TR_IDX"])))
    return rows


def result_form(r):
    """The TP_SELKWA a result was scored against: the form (qex) or elective (msu), else all."""
    test = next((t for t in DB["testsheet"] if t["TS_IDX"] == r["TR_TS_IDX"]), {})
    return r.get("TR_ABC", "") if test.get("TS_TESTTYPE") in ("qex", "msu") else ""


def question_scores(r):
    """(question, points got) of a result, its questions in number order."""
    questions = test_questions(r["TR_TS_IDX"], result_form(r))
    if result_form(r) == "" and questions:
        questions = [q for q in questions if q["TP_SELKWA"] == questions[0]["TP_SELKWA"]]
    got = r.get("TR_PSCORE", "").split(",")
    return [(q, float(got[i]) if i < len(got) and re.match(r"^-?[0-9.]+$", got[i]) else 0.0) for i, q in enumerate(questions)]


def area_names(ts_idx):
    names = []
    for q in test_questions(ts_idx):
        if q["TP_AREA1"] not in names:
            names.append(q["TP_AREA1"])
    return names


def num(v):
    v = round(v, 5)
    return int(v) if v == int(v) else v


def area_scores(r):
    """Per area of the test, in areaname_S01 order: (name, points got, full points)."""
    scores = question_scores(r)
    return [(a, num(sum(g for q, g in scores if q["TP_AREA1"] == a)),
             num(sum(float(q["TP_BAEJUM"] or 0) for q, g in scores if q["TP_AREA1"] == a))) for a in area_names(r["TR_TS_IDX"])]


def report_row(r):
    row = dict(r, TR_GRADE_NAME=GRADES.get(r.get("TR_GRADE", ""), ""))
    for k, (name, got, full) in enumerate(area_scores(r), 1):
        row["SCORE%d" % k], row["BAEJUM%d" % k] = got, full
    return row


REPORT_COLUMNS = ["TR_IDX", "TR_TS_IDX", "TR_BRANCH", "TR_M_NAME", "TR_STU_NO", "TR_CLASS_NAME", "TR_GRADE", "TR_GRADE_NAME",
                  "TR_PHONE", "TR_TSCORE", "TR_SMS_SENDED_DATE"]


def score_columns(ts_idx):
    n = max(len(area_names(ts_idx)), 1)
    return [c % k for k in range(1, n + 1) for c in ("SCORE%d", "BAEJUM%d")]


def class_S01(p):
    names = sorted({r.get("TR_CLASS_NAME", "") for r in report_results(dict(p, IN_CLASS_NAME=""))} - {""})
    return table(["TR_CLASS_NAME"], [{"TR_CLASS_NAME": n} for n in names])


def areaname_S01(p):
    return table(["TP_AREA1"], [{"TP_AREA1": a} for a in area_names(p.get("IN_TS_IDX", ""))])


def report_print_S01(p):
    return table(REPORT_COLUMNS + score_columns(p.get("IN_TS_IDX", "")), [report_row(r) for r in report_results(p)])


def report_print_qex_S01(p):
    rows = [dict(report_row(r), TR_ABC_NAME=(r.get("TR_ABC", "") + "형") if r.get("TR_ABC") else "") for r in report_results(p)]
    return table(REPORT_COLUMNS + ["TR_ABC", "TR_ABC_NAME"] + score_columns(p.get("IN_TS_IDX", "")), rows)


def msu_row(r):
    test = next((t for t in DB["testsheet"] if t["TS_IDX"] == r["TR_TS_IDX"]), {})
    kwamok = next((k for k in KWAMOK if k[0] == test.get("TS_KWAMOK")), None)
    selkwa = r.get("TR_SELKWA") or r.get("TR_ABC", "")
    electives = kwamok[3] if kwamok else []
    common = KWAMOK_COMMON.get(test.get("TS_KWAMOK"), 0) if electives else len(question_scores(r))
    scores = question_scores(r)
    areas = area_scores(r) or [(kwamok_name(test.get("TS_KWAMOK", "")) or "총점", r.get("TR_TSCORE", "0"), 100)]
    return dict(report_row(r), TR_SELKWA_NAME=electives[int(selkwa) - 1] if selkwa.isdigit() and 0 < int(selkwa) <= len(electives) else "",
                TR_COMMON_SCORE=num(sum(g for q, g in scores[:common])), TR_SELKWA_SCORE=num(sum(g for q, g in scores[common:])),
                TA_NAME="^".join("%s|%s|%s" % a for a in areas))


def report_print_msu_S01(p):
    columns = REPORT_COLUMNS + ["TR_STDSCORE", "TR_SELKWA_NAME", "TR_COMMON_SCORE", "TR_SELKWA_SCORE", "TR_STDSCORE100",
                                "TR_AVG_STDSCORE", "TA_NAME"]
    return table(columns, [msu_row(r) for r in report_results(p)])


def report_print_S02(p):
    totals = sorted((float(r.get("TR_TSCORE") or 0) for r in report_results(dict(p, IN_CLASS_NAME=""))), reverse=True)
    if not totals:
        return table(["TR_AVG_TSCORE", "TR_TOP_TSCORE", "TR_UP30AVG_TSCORE"], [])
    top = totals[:max(1, round(len(totals) * 0.3))]
    return table(["TR_AVG_TSCORE", "TR_TOP_TSCORE", "TR_UP30AVG_TSCORE"],
                 [{"TR_AVG_TSCORE": num(sum(totals) / len(totals)), "TR_TOP_TSCORE": num(totals[0]),
                   "TR_UP30AVG_TSCORE": num(sum(top) / len(top))}])


def earlier_info(p, fields):
    """For each result of the test: the fields a blank of which is filled from the same student's
    (branch and number) latest earlier result where they are set."""
    rows = []
    for r in DB["test_result"]:
        if r["TR_TS_IDX"] != p.get("IN_TS_IDX"):
            continue
        row = {"TR_IDX": r["TR_IDX"]}
        for f in fields:
            row[f] = r.get(f, "")
            if not row[f]:
                for o in sorted(DB["test_result"], key=lambda o: -int(o["TR_IDX"])):
                    if o is not r and o["TR_BRANCH"] == r["TR_BRANCH"] and o.get("TR_STU_NO") == r.get("TR_STU_NO") and o.get(f):
                        row[f] = o[f]
                        break
        rows.append(row)
    return rows


def report_print_S03(p):
    return table(["TR_IDX", "TR_PHONE", "TR_GRADE"], earlier_info(p, ["TR_PHONE", "TR_GRADE"]))


def report_print_qex_S03(p):
    return table(["TR_IDX", "TR_PHONE", "TR_M_NAME"], earlier_info(p, ["TR_PHONE", "TR_M_NAME"]))


def test_result_stuinfo_T01(body):
    for key, op, r in parse_body(body):
        for t in DB["test_result"]:
            if t["TR_IDX"] == r.get("TR_IDX"):
                t.update({k: r[k] for k in ("TR_GRADE", "TR_PHONE", "TR_M_NAME", "TR_STU_NO", "TR_CLASS_NAME") if k in r})
    save()
    return result()


def test_stdscore_msu_T01(body):
    """표준점수: 100 + 20·z of each total over the test's results in the months, with its
    percentile rank (TR_STDSCORE100) and the average standard score."""
    for key, op, r in parse_body(body):
        rows = report_results({"IN_M_BRANCH": r.get("TR_BRANCH"), "IN_TS_IDX": r.get("TR_TS_IDX"),
                               "IN_YYYYMM_ST": r.get("YYYYMM_ST", ""), "IN_YYYYMM_EN": r.get("YYYYMM_EN", "9999")})
        totals = [float(t.get("TR_TSCORE") or 0) for t in rows]
        if not totals:
            continue
        mean = sum(totals) / len(totals)
        sd = (sum((x - mean) ** 2 for x in totals) / len(totals)) ** 0.5
        for t, x in zip(rows, totals):
            t["TR_STDSCORE"] = num(round(100 + 20 * (x - mean) / sd, 1) if sd else 100)
            t["TR_STDSCORE100"] = num(round(100.0 * sum(1 for y in totals if y <= x) / len(totals), 1))
        average = sum(float(t["TR_STDSCORE"]) for t in rows) / len(rows)
        for t in rows:
            t["TR_AVG_STDSCORE"] = num(round(average, 1))
    save()
    return result()


def problist_rows(p):
    """문항분석: per question of each form, its answer, points and the share of results (of the
    branch, months and class) that got it right."""
    rows = []
    results = report_results(p)
    for q in test_questions(p.get("IN_TS_IDX", "")):
        taken = [r for r in results if result_form(r) in ("", q["TP_SELKWA"])]
        right = sum(1 for r in taken if r.get("TR_PROBOX", "")[q["TP_NUMBER2"] - 1:q["TP_NUMBER2"]] == "O")
        rows.append(dict(q, TOTAL_CNT=len(taken), CORRECT_CNT=right,
                         CORRECT_RATE=num(round(100.0 * right / len(taken), 1)) if taken else 0))
    return rows


def problist_S01(p):
    return table(["TP_SELKWA", "TP_NUMBER", "TP_ANSWER", "TP_BAEJUM", "TP_AREA1", "TOTAL_CNT", "CORRECT_CNT", "CORRECT_RATE"],
                 problist_rows(p))


def problist_page(q):
    test = next((t for t in DB["testsheet"] if t["TS_IDX"] == q.get("ts_idx")), {})
    rows = problist_rows({"IN_M_BRANCH": q.get("m_branch"), "IN_TS_IDX": q.get("ts_idx")})
    body = "<h2>%s 문항분석표</h2><table border='1'><tr><th>구분</th><th>문항</th><th>정답</th><th>배점</th><th>영역</th><th>응시</th><th>정답자</th><th>정답률(%%)</th></tr>" % escape(test.get("TS_TITLE", ""))
    for r in rows:
        body += "<tr>" + "".join("<td>%s</td>" % escape(str(r[c])) for c in
                                 ("TP_SELKWA", "TP_NUMBER", "TP_ANSWER", "TP_BAEJUM", "TP_AREA1", "TOTAL_CNT", "CORRECT_CNT", "CORRECT_RATE")) + "</tr>"
    return html(test.get("TS_TITLE", "") + " 문항분석표", body + "</table>")


def report_page(q):
    """성적표: one card per result in tr_idx_list ("a|b"), with the test's average and top."""
    test = next((t for t in DB["testsheet"] if t["TS_IDX"] == q.get("ts_idx")), {})
    ids = q.get("tr_idx_list", "").split("|")
    stats = report_print_S02({"IN_M_BRANCH": q.get("m_branch"), "IN_TS_IDX": q.get("ts_idx")})["rows"]
    body = "<h1>%s 성적표</h1>" % escape(test.get("TS_TITLE", ""))
    for r in DB["test_result"]:
        if r["TR_IDX"] not in ids or r["TR_BRANCH"] != q.get("m_branch"):
            continue
        row = msu_row(r)
        body += "<div class='card' id='card%s'><h2>%s</h2><p>학번 %s · 학급 %s · 총점 <b class='total'>%s</b></p>" % (
            r["TR_IDX"], escape(r.get("TR_M_NAME", "")), escape(r.get("TR_STU_NO", "")), escape(r.get("TR_CLASS_NAME", "")), escape(str(r.get("TR_TSCORE", ""))))
        if test.get("TS_TESTTYPE") == "msu":
            body += "<p>선택과목 %s · 공통 %s · 선택 %s · 표준점수 %s</p>" % (
                escape(row["TR_SELKWA_NAME"]), row["TR_COMMON_SCORE"], row["TR_SELKWA_SCORE"], escape(str(r.get("TR_STDSCORE", ""))))
        if test.get("TS_TESTTYPE") == "qex":
            body += "<p>형별 %s</p>" % escape(r.get("TR_ABC", ""))
        body += "<table border='1'><tr><th>영역</th><th>점수</th><th>배점</th></tr>"
        body += "".join("<tr><td>%s</td><td>%s</td><td>%s</td></tr>" % (escape(a), g, f) for a, g, f in area_scores(r))
        body += "</table>"
        if stats:
            body += "<p>평균 %s · 최고 %s · 상위30%% 평균 %s</p>" % tuple(stats[0])
        body += "</div>"
    if q.get("isprint") == "Y":
        body += "<script>window.print();</script>"
    return html(test.get("TS_TITLE", "") + " 성적표", body)


PAGES = {
    "moi_report_GalteNo.aspx": report_page, "moi_report_msu_GalteNo.aspx": report_page, "moi_report_qex_GalteNo.aspx": report_page,
    "problist_GalteNo.aspx": problist_page, "problist_msu_GalteNo.aspx": problist_page, "problist_qex_GalteNo.aspx": problist_page,
}


def branch_of(b_idx):
    return next((b for b in DB["branch"] if b["B_IDX"] == b_idx), None)


def branchtel_S01(p):
    b = branch_of(p.get("IN_M_BRANCH"))
    m = next((m for m in DB["member"] if m["M_IDX"] == p.get("IN_M_IDX")), {})
    rows = [dict(b, M_PHONE=m.get("M_PHONE", ""))] if b else []
    return table(["M_PHONE", "B_TEL", "B_SMS_TEXT", "B_TITLE"], rows)


def send_sms_check_number_S01(p):
    return table(["SENDCNT"], [{"SENDCNT": DB["sender_numbers"].count(p.get("IN_TELNO", ""))}])


def point_rem_S01(p):
    b = branch_of(p.get("IN_M_BRANCH"))
    return table(["B_REM_POINT"], [b] if b else [])


def send_sms_T01(body):
    """문자 전송 (T01 the send, T02 a message per student, T03 the template). The texts are handed
    to the carrier by the maker's server; here each is recorded as sent, or reserved for its
    time, its cost taken from the points and its result marked sent. A batch is priced as LMS when
    the template is over 80 bytes (UTF-8, as the program counts on this machine), else as SMS."""
    records = parse_body(body)
    head = next((r for k, op, r in records if k == "send_sms_T01"), None)
    messages = [r for k, op, r in records if k == "send_sms_T02"]
    template = next((r for k, op, r in records if k == "send_sms_T03"), None)
    if template:
        b = branch_of(template.get("M_BRANCH"))
        if b is not None:
            b["B_SMS_TEXT"] = template.get("B_SMS_TEXT", "")
    if head:
        b = branch_of(head.get("M_BRANCH"))
        if head.get("SENDERTEL") not in DB["sender_numbers"]:
            return result(False, description="등록되지 않은 발신번호입니다.")
        lms = len((template or {}).get("B_SMS_TEXT", "").encode("utf-8")) > 80
        cost = len(messages) * int(head.get("B_LMS_PRICE" if lms else "B_SMS_PRICE") or 0)
        if b is None or int(b.get("B_REM_POINT", 0)) < cost:
            return result(False, description="포인트 잔액이 부족합니다.")
        b["B_REM_POINT"] = int(b["B_REM_POINT"]) - cost
        when = ("%s %s:%s" % (head.get("RSVDATE"), head.get("RSVHOUR"), head.get("RSVMINUTE")) if head.get("NOWLATER") == "LATER"
                else time.strftime("%Y-%m-%d %H:%M"))
        for m in messages:
            DB["sms"].append(dict(m, M_BRANCH=head.get("M_BRANCH"), SENDERTEL=head.get("SENDERTEL"), TYPE="LMS" if lms else "SMS",
                                  STATUS="예약" if head.get("NOWLATER") == "LATER" else "전송", SEND_DATE=when))
            for t in DB["test_result"]:
                if t["TR_IDX"] == m.get("M_IDX"):
                    t["TR_SMS_SENDED_DATE"] = when
    save()
    return result()


def payment_T01(body):
    """결제: a stand-in of the billing service. It answers unpaid and changes nothing, unless a test
    has set it to paid (POST /billing/paid); then the amount is added to the points (POINT) or, at
    100원 a grading, to the remaining gradings (USE)."""
    for key, op, r in parse_body(body):
        DB["payments"].append(dict(r, PAID=DB["billing_paid"]))
        if not DB["billing_paid"]:
            save()
            return result(False, description="결제가 완료되지 않았습니다.")
        b = branch_of(r.get("M_BRANCH"))
        amount = int(r.get("AMOUNT") or 0)
        if r.get("PAY_GB") == "POINT":
            b["B_REM_POINT"] = int(b["B_REM_POINT"]) + amount
        else:
            b["B_REM_GR_COUNT"] = int(b["B_REM_GR_COUNT"]) + amount // 100
    save()
    return result()


QUERIES = {
    "branchtel_S01": branchtel_S01,
    "send_sms_check_number_S01": send_sms_check_number_S01,
    "point_rem_S01": point_rem_S01,
    "problist_S01": problist_S01,
    "class_S01": class_S01,
    "areaname_S01": areaname_S01,
    "report_print_S01": report_print_S01,
    "report_print_qex_S01": report_print_qex_S01,
    "report_print_msu_S01": report_print_msu_S01,
    "report_print_S02": report_print_S02,
    "report_print_S03": report_print_S03,
    "report_print_qex_S03": report_print_qex_S03,
    "branchpay_S01": branchpay_S01,
    "timestamp_S01": timestamp_S01,
    "test_result_S01": test_result_S01,
    "testkwamok_S01": testkwamok_S01,
    "testsheet_S01": testsheet_S01,
    "testprob_r_S01": testprob_r_S01,
    "testprob_S01": testprob_S01,
    "omrsheet_S01": omrsheet_S01,
    "omrbogi_S01": omrbogi_S01,
    "omrinfoitem_S01": omrinfoitem_S01,
    "login_S01": login_S01,
    "branch_info_S01": branch_info_S01,
    "upgrade_omr_m7_list_S01": upgrade_omr_m7_list_S01,
}
SAVES = {
    "send_sms_T01": send_sms_T01,
    "payment_T01": payment_T01,
    "test_result_stuinfo_T01": test_result_stuinfo_T01,
    "test_stdscore_msu_T01": test_stdscore_msu_T01,
    "test_result_T01": test_result_T01,
    "test_result_qex_T01": test_result_T01,
    "testsheet_T01": testsheet_T01,
    "omrsheet_T01": omrsheet_T01,
    "omrsetting_T01": omrsetting_T01,
    "branch_info_T01": branch_info_T01,
    "prog_action_log_T01": prog_action_log_T01,
}


def blank_pdf():
    """A one-page blank PDF (the manuals)."""
    objs = [b"<< /Type /Catalog /Pages 2 0 R >>",
            b"<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
            b"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] >>"]
    out, offs = bytearray(b"%PDF-1.4\n"), []
    for i, o in enumerate(objs, 1):
        offs.append(len(out))
        out += b"%d 0 obj\n%s\nendobj\n" % (i, o)
    xref = len(out)
    out += b"xref\n0 %d\n0000000000 65535 f \n" % (len(objs) + 1)
    for o in offs:
        out += b"%010d 00000 n \n" % o
    out += b"trailer\n<< /Size %d /Root 1 0 R >>\nstartxref\n%d\n%%%%EOF\n" % (len(objs) + 1, xref)
    return bytes(out)


def html(title, body):
    return "<!DOCTYPE html><html><head><meta charset='utf-8'><title>%s</title></head><body>%s</body></html>" % (escape(title), body)


SETUP_FILES = {"PDFLibNet.dll", "pdfium.dll", "PdfiumViewer.dll", "PdfToImage2.exe"}


class Handler(BaseHTTPRequestHandler):
    def log_message(self, fmt, *args):
        if os.environ.get("GALTENO_SERVER_LOG"):
            sys.stderr.write("%s\n" % (fmt % args))

    def send(self, code, body, ctype="application/json; charset=utf-8"):
        if isinstance(body, (dict, list)):
            body = json.dumps(body, ensure_ascii=False)
        if isinstance(body, str):
            body = body.encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def page(self):
        return os.path.splitext(os.path.basename(urllib.parse.urlparse(self.path).path))[0]

    def do_POST(self):
        length = int(self.headers.get("Content-Length") or 0)
        raw = self.rfile.read(length)
        name = self.page()
        with LOCK:
            try:
                if self.path.startswith("/billing/paid"):
                    # Only a test's own call sets the billing stand-in to paid.
                    DB["billing_paid"] = raw.decode() == "1"
                    return self.send(200, "OK", "text/plain; charset=utf-8")
                if name == "omr_imagefile_upload":
                    folder = urllib.parse.parse_qs(urllib.parse.urlparse(self.path).query).get("file_path", [""])[0]
                    return self.send(200, store_upload(folder, *multipart_file(self.headers, raw)), "text/plain; charset=utf-8")
                if name in QUERIES:
                    form = urllib.parse.parse_qs(raw.decode("utf-8"), keep_blank_values=True)
                    # Keys are read without regard to case; % values are decoded.
                    params = {k.upper(): decode(v[0]) for k, v in form.items()}
                    return self.send(200, QUERIES[name](params))
                if name in SAVES:
                    return self.send(200, SAVES[name](raw.decode("utf-8")))
            except Exception as e:  # the program shows DESCRIPTION
                return self.send(200, result(False, description=str(e)))
        self.send(404, result(False, description="no page " + name))

    def do_GET(self):
        path = urllib.parse.unquote(urllib.parse.urlparse(self.path).path)
        base = os.path.basename(path)
        q = {k: v[0] for k, v in urllib.parse.parse_qs(urllib.parse.urlparse(self.path).query).items()}
        if base == "upgrade_view.aspx":
            b = next((b for b in DB["board"] if str(b["B_IDX"]) == q.get("Hd_B_IDX")), None)
            if b:
                return self.send(200, html(b["B_TITLE"], "<h2>%s</h2>" % escape(b["B_TITLE"])), "text/html; charset=utf-8")
        if base in PAGES:
            with LOCK:
                return self.send(200, PAGES[base](q), "text/html; charset=utf-8")
        if base == "pop_manual_movie.aspx":
            return self.send(200, html("사용설명 동영상", "<p>동영상 %s</p>" % escape(q.get("movie", ""))), "text/html; charset=utf-8")
        stored = os.path.normpath(os.path.join(files_dir(), path.lstrip("/")))
        if stored.startswith(files_dir() + os.sep) and os.path.isfile(stored):
            with open(stored, "rb") as f:
                return self.send(200, f.read(), "application/octet-stream")
        if path.startswith("/setup/GalteNo_setup/"):
            if base in SETUP_FILES:
                return self.send(200, b"", "application/octet-stream")
            if base in samples.SAMPLES:
                return self.send(200, samples.xlsx(samples.SAMPLES[base]),
                                 "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet")
            if base.endswith(".pdf"):
                return self.send(200, blank_pdf(), "application/pdf")
        self.send(404, "not found", "text/plain; charset=utf-8")


def main():
    ap = argparse.ArgumentParser()
    ap.add_argument("--port", type=int, default=int(os.environ.get("GALTENO_PORT", "8091")))
    ap.add_argument("--data", default=os.environ.get("GALTENO_DATA") or os.path.expanduser("~/.galteno_server/data.json"))
    a = ap.parse_args()
    load(a.data)
    srv = ThreadingHTTPServer(("127.0.0.1", a.port), Handler)
    print("GalteNo server on http://127.0.0.1:%d (data %s)" % (a.port, a.data), flush=True)
    srv.serve_forever()


if __name__ == "__main__":
    main()

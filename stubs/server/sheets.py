"""The shared OMR sheets the maker's server holds: their layout (bubbles, info items) and an image
drawn from the same layout, so that a sheet printed from the image grades against it."""
import struct
import zlib

W, H = 1470, 1035          # a landscape A4 sheet as the graders resize it (ClsImage.IMG_WIDTH x IMG_HEIGHT)
BOX = 30                   # corner boxes
MARK_W, MARK_H = 16, 20    # a bubble, as the graders read it


RED = (220, 60, 60)         # bubbles are printed in red, which the graders do not read as a mark
BLACK = (0, 0, 0)
GREY = (160, 160, 160)


class Page:
    def __init__(self, w=W, h=H):
        self.w, self.h = w, h
        self.px = bytearray(b"\xff" * (w * h * 3))

    def put(self, x, y, color):
        if 0 <= x < self.w and 0 <= y < self.h:
            self.px[(y * self.w + x) * 3:(y * self.w + x) * 3 + 3] = bytes(color)

    def rect(self, x, y, w, h, color=BLACK):
        for yy in range(max(y, 0), min(y + h, self.h)):
            start, end = max(x, 0), min(x + w, self.w)
            self.px[(yy * self.w + start) * 3:(yy * self.w + end) * 3] = bytes(color) * (end - start)

    def ellipse(self, x, y, w, h, color=RED, fill=False):
        cx, cy, rx, ry = x + w / 2.0, y + h / 2.0, w / 2.0, h / 2.0
        for yy in range(y, y + h + 1):
            for xx in range(x, x + w + 1):
                d = ((xx - cx) / rx) ** 2 + ((yy - cy) / ry) ** 2
                if d <= 1.0 and (fill or d >= 0.72):
                    self.put(xx, yy, color)

    def png(self):
        row = self.w * 3
        raw = b"".join(b"\x00" + bytes(self.px[y * row:(y + 1) * row]) for y in range(self.h))
        def chunk(t, d):
            return struct.pack(">I", len(d)) + t + d + struct.pack(">I", zlib.crc32(t + d) & 0xffffffff)
        return (b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", self.w, self.h, 8, 2, 0, 0, 0))
                + chunk(b"IDAT", zlib.compress(raw, 6)) + chunk(b"IEND", b""))


JAUM = "ㄱㄴㄷㄹㅁㅂㅅㅇㅈㅊㅋㅌㅍㅎ"
MOUM = "ㅏㅑㅓㅕㅗㅛㅜㅠㅡㅣㅐㅒㅔㅖㅘㅚㅝㅟㅢ"


def layout(o_idx, questions=20, choices=5, id_digits=8, name_letters=3):
    """Bubbles and info items of a four-box sheet, as 설정 places them: the student number (학번)
    as id_digits columns of 0-9, the name (성명) as three columns a letter (초성 ㄱ-ㅎ, 중성 ㅏ-ㅢ,
    종성 ㄱ-ㅎ) beside it, then the questions in blocks of ten rows."""
    bogi = []
    items = [{"O_IDX": o_idx, "O_ITEM": "학번", "O_ST_IDX": "1", "O_EN_IDX": str(id_digits)},
             {"O_IDX": o_idx, "O_ITEM": "성명", "O_ST_IDX": str(id_digits + 1), "O_EN_IDX": str(id_digits + 3 * name_letters)}]

    def column(bunho, left, top, marks):
        for d, mark in enumerate(marks):
            bogi.append({"O_IDX": o_idx, "O_GUBUN": "info", "O_MH_GUBUN": "0", "O_BUNHO": str(bunho),
                         "O_BOGIINDEX": mark, "O_TOP": str(top + 28 * d), "O_LEFT": str(left)})
    for c in range(id_digits):
        column(c + 1, 90 + 25 * c, 260, "0123456789")
    for c in range(3 * name_letters):
        column(id_digits + 1 + c, 110 + 25 * (id_digits + c), 260, MOUM if c % 3 == 1 else JAUM)
    for q in range(questions):
        block, row = divmod(q, 10)
        for ch in range(choices):
            bogi.append({"O_IDX": o_idx, "O_GUBUN": "munhang", "O_MH_GUBUN": "1", "O_BUNHO": str(q + 1),
                         "O_BOGIINDEX": str(ch + 1), "O_TOP": str(260 + 30 * row),
                         "O_LEFT": str(600 + 220 * block + 25 * ch)})
    return bogi, items


def layout_qex(o_idx, questions=40, choices=4, id_digits=8):
    """A Q-net answer sheet as the 자격시험 grader reads it: 교시 (1-4), 형별 (A, B) and 수험번호 as
    info items, then beside them the questions (munhang1) in blocks of twenty rows."""
    bogi = []
    items = [{"O_IDX": o_idx, "O_ITEM": "교시", "O_ST_IDX": "1", "O_EN_IDX": "1"},
             {"O_IDX": o_idx, "O_ITEM": "형별", "O_ST_IDX": "2", "O_EN_IDX": "2"},
             {"O_IDX": o_idx, "O_ITEM": "수험번호", "O_ST_IDX": "3", "O_EN_IDX": str(2 + id_digits)}]
    columns = [(1, 90, "1234"), (2, 130, "AB")] + [(3 + c, 180 + 25 * c, "0123456789") for c in range(id_digits)]
    for bunho, left, marks in columns:
        for d, mark in enumerate(marks):
            bogi.append({"O_IDX": o_idx, "O_GUBUN": "info", "O_MH_GUBUN": "0", "O_BUNHO": str(bunho),
                         "O_BOGIINDEX": mark, "O_TOP": str(260 + 28 * d), "O_LEFT": str(left)})
    for q in range(questions):
        block, row = divmod(q, 20)
        for ch in range(choices):
            bogi.append({"O_IDX": o_idx, "O_GUBUN": "munhang1", "O_MH_GUBUN": "1", "O_BUNHO": str(q + 1),
                         "O_BOGIINDEX": str(ch + 1), "O_TOP": str(260 + 30 * row),
                         "O_LEFT": str(420 + 200 * block + 25 * ch)})
    return bogi, items


def layout_msu(o_idx, questions, electives, id_digits=8, numeric=()):
    """A mock-exam answer sheet: 교시 (1-4), 선택과목 (its number, as TP_SELKWA has it; two columns,
    십의 자리 and 일의 자리, when there are more than nine) and 수험번호 as info items, then
    beside them five-choice questions (munhang1) in blocks of twenty rows. Each question in numeric
    (주관식, 숫자답안) has instead three digit columns of 0-9 (백, 십, 일: munhang2 bubbles), five
    questions a band, and a "munhang2" info item over them."""
    bogi = []
    width = 2 if electives > 9 else 1
    items = [{"O_IDX": o_idx, "O_ITEM": "교시", "O_ST_IDX": "1", "O_EN_IDX": "1"},
             {"O_IDX": o_idx, "O_ITEM": "선택과목", "O_ST_IDX": "2", "O_EN_IDX": str(1 + width)},
             {"O_IDX": o_idx, "O_ITEM": "수험번호", "O_ST_IDX": str(2 + width), "O_EN_IDX": str(1 + width + id_digits)}]
    # A subject without electives has the one bubble 0 (TP_SELKWA "0", 공통).
    choice = {1: "123456789"[:electives] or "0", 2: ["1", "0123456789"]}[width]
    columns = [(1, 90, "1234")] + [(2 + c, 130 + 25 * c, choice[c] if width == 2 else choice) for c in range(width)]
    columns += [(2 + width + c, 200 + 25 * c, "0123456789") for c in range(id_digits)]
    for bunho, left, marks in columns:
        for d, mark in enumerate(marks):
            bogi.append({"O_IDX": o_idx, "O_GUBUN": "info", "O_MH_GUBUN": "0", "O_BUNHO": str(bunho),
                         "O_BOGIINDEX": mark, "O_TOP": str(260 + 28 * d), "O_LEFT": str(left)})
    for q in range(questions):
        block, row = divmod(q, 20)
        for ch in range(5 if q + 1 not in numeric else 0):
            bogi.append({"O_IDX": o_idx, "O_GUBUN": "munhang1", "O_MH_GUBUN": "1", "O_BUNHO": str(q + 1),
                         "O_BOGIINDEX": str(ch + 1), "O_TOP": str(260 + 30 * row),
                         "O_LEFT": str(420 + 200 * block + 25 * ch)})
    for n, q in enumerate(numeric):
        band, place = divmod(n, 5)
        items.append({"O_IDX": o_idx, "O_ITEM": str(q), "O_ST_IDX": str(3 * n + 1), "O_EN_IDX": str(3 * n + 3),
                      "O_ITEM_GUBUN": "munhang2"})
        for c in range(3):
            for d in range(10):
                bogi.append({"O_IDX": o_idx, "O_GUBUN": "munhang2", "O_MH_GUBUN": "2", "O_BUNHO": str(3 * n + c + 1),
                             "O_BOGIINDEX": str(d), "O_TOP": str(260 + 320 * band + 28 * d),
                             "O_LEFT": str(840 + 110 * place + 25 * c)})
    return bogi, items


def corners():
    return [(40, 40), (W - 40 - BOX, 40), (W - 40 - BOX, H - 40 - BOX), (40, H - 40 - BOX)]


def draw(bogi, marked=()):
    """The sheet with every bubble drawn; the (O_BUNHO, O_BOGIINDEX, O_GUBUN) in marked filled black."""
    page = Page()
    for x, y in corners():
        page.rect(x, y, BOX, BOX)
    page.rect(220, 85, W - 440, 30, GREY)    # where the title is printed (타이틀 편집 writes it there)
    for b in bogi:
        if (b["O_BUNHO"], b["O_BOGIINDEX"], b["O_GUBUN"]) in marked:
            page.ellipse(int(b["O_LEFT"]), int(b["O_TOP"]), MARK_W, MARK_H, BLACK, True)
        else:
            page.ellipse(int(b["O_LEFT"]), int(b["O_TOP"]), MARK_W, MARK_H)
    return page


SHARED = [
    # O_IDX, name, file, layout
    ("1", "기본 OMR 20문항", "basic_omr_20.png", lambda o: layout(o, 20)),
    ("1045", "큐넷 국가자격 OMR (40문항)", "qnet_omr_40.png", lambda o: layout_qex(o, 40)),
    ("1046", "큐넷 국가자격 OMR (60문항)", "qnet_omr_60.png", lambda o: layout_qex(o, 60)),
    ("10001", "모의수능 국어 OMR", "msu_omr_1.png", lambda o: layout_msu(o, 45, 2)),
    ("10002", "모의수능 수학 OMR", "msu_omr_2.png", lambda o: layout_msu(o, 30, 3, numeric=(16, 17, 18, 19, 20, 21, 22, 29, 30))),
    ("10003", "모의수능 영어 OMR", "msu_omr_3.png", lambda o: layout_msu(o, 45, 0)),
    ("10004", "모의수능 탐구 OMR", "msu_omr_4.png", lambda o: layout_msu(o, 20, 17)),
    ("10005", "모의수능 한국사 OMR", "msu_omr_5.png", lambda o: layout_msu(o, 20, 0)),
]

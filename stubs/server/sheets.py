"""The shared OMR sheets the maker's server holds: their layout (bubbles, info items) and an image
drawn from the same layout, so that a sheet printed from the image grades against it."""
import struct
import zlib

W, H = 1035, 1470          # a portrait A4 sheet as the graders resize it
BOX = 30                   # corner boxes
MARK_W, MARK_H = 16, 20    # a bubble, as the graders read it


class Page:
    def __init__(self, w=W, h=H):
        self.w, self.h = w, h
        self.px = bytearray(b"\xff" * (w * h))

    def rect(self, x, y, w, h, v=0):
        for yy in range(max(y, 0), min(y + h, self.h)):
            self.px[yy * self.w + max(x, 0):yy * self.w + min(x + w, self.w)] = bytes([v]) * (min(x + w, self.w) - max(x, 0))

    def ellipse(self, x, y, w, h, fill=False):
        cx, cy, rx, ry = x + w / 2.0, y + h / 2.0, w / 2.0, h / 2.0
        for yy in range(y, y + h + 1):
            for xx in range(x, x + w + 1):
                d = ((xx - cx) / rx) ** 2 + ((yy - cy) / ry) ** 2
                if d <= 1.0 and (fill or d >= 0.72):
                    if 0 <= xx < self.w and 0 <= yy < self.h:
                        self.px[yy * self.w + xx] = 0

    def png(self):
        raw = b"".join(b"\x00" + bytes(self.px[y * self.w:(y + 1) * self.w]) for y in range(self.h))
        def chunk(t, d):
            return struct.pack(">I", len(d)) + t + d + struct.pack(">I", zlib.crc32(t + d) & 0xffffffff)
        return (b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", self.w, self.h, 8, 0, 0, 0, 0))
                + chunk(b"IDAT", zlib.compress(raw, 6)) + chunk(b"IEND", b""))


def layout(o_idx, questions=20, choices=5, id_digits=8):
    """Bubbles and info items of a four-box sheet: the student number (학번) as id_digits columns
    of 0-9, then the questions in blocks of ten rows."""
    bogi, items = [], [{"O_IDX": o_idx, "O_ITEM": "학번", "O_ST_IDX": "1", "O_EN_IDX": str(id_digits)}]
    for c in range(id_digits):
        for d in range(10):
            bogi.append({"O_IDX": o_idx, "O_GUBUN": "info", "O_MH_GUBUN": "0", "O_BUNHO": str(c + 1),
                         "O_BOGIINDEX": str(d), "O_TOP": str(260 + 30 * d), "O_LEFT": str(90 + 25 * c)})
    for q in range(questions):
        block, row = divmod(q, 10)
        for ch in range(choices):
            bogi.append({"O_IDX": o_idx, "O_GUBUN": "munhang", "O_MH_GUBUN": "1", "O_BUNHO": str(q + 1),
                         "O_BOGIINDEX": str(ch + 1), "O_TOP": str(260 + 30 * row),
                         "O_LEFT": str(420 + 220 * block + 25 * ch)})
    return bogi, items


def corners():
    return [(40, 40), (W - 40 - BOX, 40), (W - 40 - BOX, H - 40 - BOX), (40, H - 40 - BOX)]


def draw(bogi, marked=()):
    """The sheet with every bubble drawn; the (O_BUNHO, O_BOGIINDEX, O_GUBUN) in marked filled."""
    page = Page()
    for x, y in corners():
        page.rect(x, y, BOX, BOX)
    page.rect(150, 120, W - 300, 40, 160)   # where the title is printed
    for b in bogi:
        fill = (b["O_BUNHO"], b["O_BOGIINDEX"], b["O_GUBUN"]) in marked
        page.ellipse(int(b["O_LEFT"]), int(b["O_TOP"]), MARK_W, MARK_H, fill)
    return page


SHARED = [
    # O_IDX, name, file, questions
    ("1", "기본 OMR 20문항", "basic_omr_20.png", 20),
]

#!/usr/bin/env python3
"""Writes the blank placeholder content that the game loads (PLACEHOLDERS, not the
game's art or audio): one flat-colour texture per name, silent sound effects and
an XACT music project (Audio/Music.xgs, .xwb, .xsb) holding every cue that
MusicManager asks for. Names are read from the Content.Load calls under src/.
Fonts are built from Fonts/*.spritefont with `dotnet mgcb` (see --fonts).
Run from the project's root: python3 Content/make_placeholders.py [--fonts]"""
import glob
import hashlib
import os
import re
import struct
import subprocess
import sys

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
OUT = os.path.join(ROOT, 'Content')
READERS = {
    'Texture2D': 'Microsoft.Xna.Framework.Content.Texture2DReader, Microsoft.Xna.Framework.Graphics, '
                 'Version=4.0.0.0, Culture=neutral, PublicKeyToken=842cf8be1de50553',
    'SoundEffect': 'Microsoft.Xna.Framework.Content.SoundEffectReader, Microsoft.Xna.Framework, '
                   'Version=4.0.0.0, Culture=neutral, PublicKeyToken=842cf8be1de50553',
}
CUES = ['Normal Wait', 'Normal Run', 'Slumber Wait', 'Slumber Run', 'Crazy Wait', 'Crazy Run']
CUES += [c + ' Slow' for c in CUES] + ['Credits', 'Dancy']
LOAD = re.compile(r'Load\s*<\s*(?:Microsoft\.Xna\.Framework\.(?:Graphics|Audio)\.)?(\w+)\s*>\s*\((.*?)\)\s*;')


def asset_names():
    """(type, name) for every Content.Load in src/, loops of {0:00} expanded."""
    names = set()
    for path in glob.glob(os.path.join(ROOT, 'src', '**', '*.cs'), recursive=True):
        text = open(path, encoding='utf-8', errors='replace').read()
        count = re.search(r'numAnimations\s*=\s*(\d+)', text)
        for kind, arg in LOAD.findall(text):
            base = ''.join(re.findall(r'"((?:[^"\\]|\\.)*)"', arg.split('Format')[0]))
            base = base.replace('\\\\', '/').replace('\\', '/')
            if 'Format' in arg:
                names.update((kind, base + '%02d' % (i + 1)) for i in range(int(count.group(1))))
            else:
                names.add((kind, base))
    return sorted(names)


def seven_bit(n):
    out = b''
    while n >= 0x80:
        out += bytes([(n & 0x7F) | 0x80])
        n >>= 7
    return out + bytes([n])


def lz4_length(n):
    out = b''
    while n >= 255:
        out += b'\xff'
        n -= 255
    return out + bytes([n])


def lz4_flat(data, first):
    """One LZ4 block for data that repeats one 4-byte pixel after its first `first`
    bytes: those as literals, one long match at offset 4, then the last 12 bytes as
    literals (an LZ4 block must end in literals)."""
    start = len(data) - 12
    match = start - first
    block = bytes([(min(first, 15) << 4) | min(match - 4, 15)])
    if first >= 15:
        block += lz4_length(first - 15)
    block += data[:first] + struct.pack('<H', 4)
    if match - 4 >= 15:
        block += lz4_length(match - 4 - 15)
    return block + bytes([12 << 4]) + data[start:]


def xnb(kind, body, flat_after=None):
    rest = seven_bit(1) + seven_bit(len(READERS[kind])) + READERS[kind].encode() + struct.pack('<i', 0)
    rest += seven_bit(0) + seven_bit(1) + body
    if flat_after is None:
        return b'XNBd' + bytes([5, 0]) + struct.pack('<I', 10 + len(rest)) + rest
    packed = lz4_flat(rest, len(rest) - len(body) + flat_after)
    return b'XNBd' + bytes([5, 0x40]) + struct.pack('<II', 14 + len(packed), len(rest)) + packed


def colour(name):
    """A flat colour from the name, never near white; the legal screens grey, "press A" darker."""
    if 'Legal' in name:
        return bytes([64, 64, 64, 255]) if name.endswith('legal_press') else bytes([128, 128, 128, 255])
    h = hashlib.md5(name.encode()).digest()
    return bytes([40 + h[0] % 160, 40 + h[1] % 160, 40 + h[2] % 160, 255])


def texture(name):
    w, h = (1280, 720) if name.startswith('BackgroundV2/') else (320, 24) if name.endswith('Slider/slide') else (64, 64)
    header = struct.pack('<iIIII', 0, w, h, 1, w * h * 4)
    return xnb('Texture2D', header + colour(name) * (w * h), flat_after=len(header) + 4)


def sound(ms=100, rate=22050):
    data = bytes(rate * ms // 1000 * 2)
    fmt = struct.pack('<HHIIHHH', 1, 1, rate, rate * 2, 2, 16, 0)
    body = struct.pack('<I', len(fmt)) + fmt + struct.pack('<I', len(data)) + data
    return xnb('SoundEffect', body + struct.pack('<iii', 0, len(data) // 2, ms))


def write(rel, data):
    path = os.path.join(OUT, *rel.split('/'))
    os.makedirs(os.path.dirname(path), exist_ok=True)
    with open(path, 'wb') as f:
        f.write(data)


def xact(rate=22050, seconds=1):
    """Music.xgs (one category), Music.xwb (one silent PCM wave) and Music.xsb
    (one simple cue per name, all playing that wave)."""
    # global settings: header, 11 offsets, one category record, its name
    cats = 33 + 44
    names = cats + 10
    end = names + len(b'Music\0')
    xgs = b'XGSF' + struct.pack('<HHHIIBHHHHHHH', 0, 42, 0, 0, 0, 1, 1, 0, 0, 0, 0, 0, 0)
    xgs += struct.pack('<11I', cats, end, end, end, end, end, names, end, end, end, end)
    xgs += struct.pack('<BHHBHBB', 0xFF, 0, 0, 0, 0, 0xB4, 3) + b'Music\0'
    # wave bank: header, bank data, one 24-byte entry, wave data
    data = bytes(rate * seconds * 2)
    meta = 52 + 96
    waves = meta + 24
    xwb = b'WBND' + struct.pack('<ii', 46, 44)
    xwb += struct.pack('<10i', 52, 96, meta, 24, 0, 0, 0, 0, waves, len(data))
    xwb += struct.pack('<II', 0, 1) + b'Music'.ljust(64, b'\0') + struct.pack('<IIIIQ', 24, 64, 4, 0, 0)
    fmt = 0 | (1 << 2) | (rate << 5) | (2 << 23) | (1 << 31)
    xwb += struct.pack('<IIIIII', (rate * seconds) << 4, fmt, 0, len(data), 0, 0) + data
    # sound bank: header, 10 offsets, wave bank name, simple cues, one sound, cue names
    banks = 34 + 40
    cues = banks + 64
    sound = cues + 5 * len(CUES)
    table = b''.join(c.encode() + b'\0' for c in CUES)
    cue_names = sound + 12
    xsb = b'SDBK' + struct.pack('<HHHIIBHHHHBHHH', 0, 43, 0, 0, 0, 1, len(CUES), 0, 0, len(CUES), 1, 1, len(table), 0)
    xsb += struct.pack('<10I', cues, 0, cue_names, 0, 0, 0, banks, 0, 0, sound)
    xsb += b'Music'.ljust(64, b'\0') + b''.join(struct.pack('<BI', 0, sound) for _ in CUES)
    xsb += struct.pack('<BHBhBHHB', 0, 0, 0xB4, 0, 0, 0, 0, 0) + table
    return xgs, xwb, xsb


def fonts():
    """Builds Fonts/*.spritefont into Fonts/*.xnb with MonoGame's content builder."""
    descs = sorted(glob.glob(os.path.join(OUT, 'Fonts', '*.spritefont')))
    subprocess.run(['dotnet', 'mgcb', '/platform:DesktopGL', '/outputDir:' + os.path.join(OUT, 'Fonts'),
                    '/intermediateDir:' + os.path.join(ROOT, 'obj', 'fonts'), '/workingDir:' + os.path.join(OUT, 'Fonts'),
                    '/importer:FontDescriptionImporter', '/processor:FontDescriptionProcessor']
                   + ['/build:' + os.path.basename(d) for d in descs], check=True, cwd=ROOT)


if __name__ == '__main__':
    if '--fonts' in sys.argv:
        fonts()
        sys.exit(0)
    for kind, name in asset_names():
        if kind == 'Texture2D':
            write(name + '.xnb', texture(name))
        elif kind == 'SoundEffect':
            write(name + '.xnb', sound())
    for ext, data in zip(('xgs', 'xwb', 'xsb'), xact()):
        write('Audio/Music.' + ext, data)

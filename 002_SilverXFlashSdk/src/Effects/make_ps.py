#!/usr/bin/env python3
"""Writes ColorTransformEffect.ps: the ps_2_0 token stream of ColorTransformEffect.fx.

    ps_2_0
    dcl t0.xy
    dcl_2d s0
    texld r0, t0, s0
    mov r1.x, c0.x    (r1 = the four multiplies, c0..c3)
    ...
    mov r2.w, c7.x    (r2 = the four adds, c4..c7)
    mad r0, r0, r1, r2
    mov oC0, r0
"""
import os
import struct

TEMP, CONST, TEXTURE, COLOROUT, SAMPLER = 0, 2, 3, 8, 10
IDENTITY = 0xE4  # .xyzw


def reg(kind, number):
    return 0x80000000 | ((kind & 7) << 28) | ((kind >> 3) << 11) | number


def dst(kind, number, mask=0xF):
    return reg(kind, number) | (mask << 16)


def src(kind, number, swizzle=IDENTITY):
    return reg(kind, number) | (swizzle << 16)


def op(code, *operands):
    return [code | (len(operands) << 24)] + list(operands)


tokens = [0xFFFF0200]
tokens += op(0x1F, 0x80000000, dst(TEXTURE, 0, 0x3))          # dcl t0.xy
tokens += op(0x1F, 0x90000000, dst(SAMPLER, 0))               # dcl_2d s0
tokens += op(0x42, dst(TEMP, 0), src(TEXTURE, 0), src(SAMPLER, 0))  # texld
for channel in range(4):
    tokens += op(0x01, dst(TEMP, 1, 1 << channel), src(CONST, channel, 0x00))      # multiplies
    tokens += op(0x01, dst(TEMP, 2, 1 << channel), src(CONST, 4 + channel, 0x00))  # adds
tokens += op(0x04, dst(TEMP, 0), src(TEMP, 0), src(TEMP, 1), src(TEMP, 2))  # mad
tokens += op(0x01, dst(COLOROUT, 0), src(TEMP, 0))            # mov oC0, r0
tokens.append(0x0000FFFF)

path = os.path.join(os.path.dirname(os.path.abspath(__file__)), "ColorTransformEffect.ps")
with open(path, "wb") as f:
    f.write(struct.pack("<%dI" % len(tokens), *tokens))

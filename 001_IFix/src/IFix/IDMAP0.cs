/*
 * Declares an int-backed enum whose members are given values by hand, from 0 to 469. The values do
 * not follow declaration order or member names, and the range has holes, so code that turns
 * integers into this type must not assume every number in range names a member.
 */
namespace IFix
{
    /// <summary>
    /// Because each value is written out, adding or reordering members leaves existing values
    /// unchanged. An int cast to this type that matches no member still converts without error, and
    /// only Enum.IsDefined reports it as missing. Enum.GetValues and ToString follow the numbers,
    /// not the order written here.
    /// </summary>
    public enum IDMAP0
    {
        km = 0, kn = 1, ko = 2, kp = 3, kq = 4, kr = 5, ks = 6, kt = 7, ku = 8, kv = 9, kw = 10, kx = 11, ky = 12, kz = 13,
        la = 14, lb = 15, lc = 16, ld = 17, le = 18, lf = 19, lg = 20, lh = 21, li = 22, lj = 23, lk = 24, ll = 25, lm = 26, ln = 27, lo = 28, lp = 29, lq = 30, lr = 31, ls = 32, lt = 33, lu = 34, lw = 35, lx = 36, ly = 37, lz = 38,
        /// <summary>
        /// nt holds 55 even though it is written after mt = 59, and mq takes 56, so mp = 54 and mq
        /// differ by two; 55 belongs to nt, not to any m member.
        /// </summary>
        ma = 39, mb = 40, mc = 41, md = 42, me = 43, mf = 44, mg = 45, mh = 46, mi = 47, mj = 48, mk = 49, ml = 50, mm = 51, mn = 52, mo = 53, mp = 54, mq = 56, mr = 57, ms = 58, mt = 59, nt = 55, mu = 60, mv = 61, mw = 62, mx = 63, my = 64, mz = 65,
        na = 66, nb = 67, nc = 68, nd = 69, ne = 70, nf = 71, ng = 72, nh = 73, ni = 74, nj = 75, nk = 76, nl = 77, nm = 78, nn = 79, no = 80, np = 81, nq = 82, nr = 83, ns = 84, ox = 85, nu = 86, nv = 87, nw = 88, nx = 89, ny = 90, nz = 91,
        /// <summary>
        /// qa = 113 is declared here between ow and oy, while the other q members start at 142 on
        /// the next line.
        /// </summary>
        oa = 92, ob = 93, oc = 94, od = 95, oe = 96, of = 97, og = 98, oh = 99, oi = 100, oj = 101, ok = 102, ol = 103, om = 104, oo = 105, op = 106, oq = 107, os = 108, ot = 109, ou = 110, ov = 111, ow = 112, qa = 113, oy = 114, oz = 115,
        pa = 116, pb = 117, pc = 118, pd = 119, pe = 120, pf = 121, pg = 122, ph = 123, pi = 124, pj = 125, pk = 126, pl = 127, pm = 128, pn = 129, po = 130, pp = 131, pq = 132, pr = 133, ps = 134, pt = 135, pu = 136, pv = 137, pw = 138, px = 139, py = 140, pz = 141,
        qb = 142, qc = 143, qd = 144, qe = 145, qf = 146, qg = 147, qh = 148, qi = 149, qj = 150, qk = 151, ql = 152, qm = 153, qn = 154, qo = 155, qp = 156, qq = 157, qr = 158, qs = 159, qt = 160, qu = 161, qv = 162, qw = 163, qx = 164, qy = 165, qz = 166,
        ra = 167, rb = 168, rc = 169, rd = 170, re = 171, rf = 172, rg = 173, rh = 174, ri = 175, rj = 176, rk = 177, rl = 178, rm = 179, rn = 180, ro = 181, rp = 182, rq = 183, rr = 184, rs = 185, rt = 186, ru = 187, rv = 188, rw = 189, rx = 190, ry = 191, rz = 192,
        sa = 193, sb = 194, sc = 195, sd = 196, se = 197, sf = 198, sg = 199, sh = 200, si = 201, sj = 202, sk = 203, sl = 204, sm = 205, sn = 206, so = 207, sp = 208, sq = 209, sr = 210, ss = 211, st = 212, su = 213, sv = 214, sw = 215, sx = 216, sy = 217, sz = 218,
        ta = 219, tb = 220, tc = 221, td = 222, te = 223, tf = 224, tg = 225, th = 226, ti = 227, tj = 228, tk = 229, tl = 230, tm = 231, tn = 232, to = 233, tp = 234, tq = 235, tr = 236, ts = 237, tt = 238, tu = 239, tv = 240, tw = 241, tx = 242, ty = 243, tz = 244,
        ua = 245, ub = 246, uc = 247, ud = 248, ue = 249, uf = 250, ug = 251, uh = 252, ui = 253, uj = 254, uk = 255, ul = 256, um = 257, un = 258, uo = 259, up = 260, uq = 261, ur = 262, us = 263, ut = 264, uu = 265, uv = 266, uw = 268, ux = 267, uy = 269, uz = 270,
        /// <summary>
        /// From here on some numbers are skipped: vb = 271 is followed by va = 274, so 272 and 273
        /// name no member, and vq through vu leave 291, 292, 295 and 296 unused.
        /// </summary>
        va = 274, vb = 271, vc = 275, vd = 276, ve = 277, vf = 278, vg = 279, vh = 280, vi = 281, vj = 282, vk = 283, vl = 284, vm = 285, vn = 286, vo = 287, vp = 288, vq = 289, vr = 293, vs = 290, vt = 294, vu = 297, vv = 298, vw = 300, vx = 299, vy = 301, vz = 302,
        wa = 304, wb = 303, wc = 305, wd = 306, we = 307, wf = 308, wg = 309, wh = 310, wi = 311, wj = 312, wk = 313, wl = 315, wm = 314, wn = 316, wo = 317, wp = 319, wq = 318, wr = 320, ws = 321, wt = 325, wu = 322, wv = 326, ww = 327, wx = 331, wy = 328, wz = 332,
        xa = 333, xb = 334, xc = 335, xd = 336, xe = 337, xf = 338, xg = 339, xh = 340, xi = 341, xj = 342, xk = 343, xl = 344, xm = 345, xn = 346, xo = 347, xp = 351, xq = 348, xr = 352, xs = 353, xt = 355, xu = 354, xv = 356, xw = 357, xx = 361, xy = 358, xz = 362,
        ya = 363, yb = 364, yc = 365, yd = 366, ye = 367, yf = 369, yg = 368, yh = 370, yi = 371, yj = 375, yk = 372, yl = 376, ym = 377, yn = 378, yo = 380, yp = 379, yq = 381, yr = 382, ys = 383, yt = 384, yu = 385, yv = 387, yw = 386, yx = 388, yy = 389, yz = 391,
        za = 390, zb = 392, zc = 393, zd = 394, ze = 395, zf = 396, zg = 397, zh = 399, zi = 398, zj = 400, zk = 401, zl = 403, zm = 402, zn = 404, zo = 405, zp = 406, zq = 407, zr = 408, zs = 409, zt = 410, zu = 411, zv = 412, zw = 413, zx = 414, zy = 415, zz = 416,
        aaa = 417, aab = 418, aac = 419, aad = 420, aae = 422, aaf = 421, aag = 423, aah = 424, aai = 426, aaj = 425, aak = 427, aal = 428, aam = 429, aan = 430, aao = 431, aap = 432, aaq = 433, aar = 434, aas = 435, aat = 436, aau = 437, aav = 438, aaw = 439, aax = 440, aay = 442, aaz = 441,
        aba = 443, abb = 444, abc = 448, abd = 445, abe = 449, abf = 450, abg = 451, abh = 455, abi = 452, abj = 456, abk = 457, abl = 458, abm = 459, abn = 460, abo = 461, abp = 462, abq = 463, abr = 464, abs = 465, abt = 466, abu = 467, abv = 468, abw = 469,
    }
}

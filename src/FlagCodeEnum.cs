namespace BelvodorEnum
{
	/// <summary>
	/// Saved flag codes; each name is also the sprite suffix flag/tex-flag-&lt;code&gt;. Append only.
	/// </summary>
	public enum FlagCodeEnum
	{
		undefined,
		ar, at, au, be, bg, bo, br, by, ca, ch,
		cl, cn, co, cr, cu, cz, de, dk, @do, dz,
		ec, ee, eg, es, fi, fr, gb, gr, gt, hk,
		hn, hr, hu, id, ie, il, @in, iq, ir, @is,
		it, jm, jo, jp, ke, kh, kr, kw, kz, lb,
		lk, lt, lu, lv, ma, mn, mx, my, ng, ni,
		nl, no, np, nz, pa, pe, ph, pk, pl, pt,
		py, qa, ro, rs, ru, sa, se, sg, si, sk,
		sv, th, tn, tr, tw, ua, us, uy, uz, ve,
		vn, za
	}
}

/*
 * Builds the request frame for code 26 on top of dyfmho.
 */
using DradaRex.PrintModule.Core.Shtrih.Enums;

[dyfmlx((ushort)26, "Запрос денежного регистра", InterceptorType.Quaneria, "1.12")]
internal class dyfmjp : dyfmho {
		public dyfmjp(dyfmbf printer, dyfmfz command) : base(printer, command) {
		}

		protected override dyfmfz ygxero() {
			// Chained order is wqgiut.yyfrqu, then xssiuj, then a zero of width 6; the cast throws
			// if rmhjoi isn't a dyfmev.
			return new dyfmfz(this.acnmkx.lhjddj, this.acnmkx.tghtdo(vufrzp.wqgiut.hcqsvx).tghtdo(((dyfmev)rmhjoi).xssiuj).tghtdo(0ul, 6).tghtdo());
		}
}

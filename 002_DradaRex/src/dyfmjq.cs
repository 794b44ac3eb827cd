/*
 * Builds the request frame for code 27 on top of dyfmhq.
 */
using DradaRex.PrintModule.Core.Shtrih.Enums;

[dyfmlx((ushort)27, "Запрос операционного регистра", InterceptorType.Quaneria, "1.12")]
internal class dyfmjq : dyfmhq {
		public dyfmjq(dyfmbf printer, dyfmfz command) : base(printer, command) {
		}

		protected override dyfmfz ygxero() {
			// Same chain as code 26, but the trailing zero has width 2, not 6.
			return new dyfmfz(this.acnmkx.lhjddj, this.acnmkx.tghtdo(vufrzp.wqgiut.hcqsvx).tghtdo(((dyfmev)rmhjoi).xssiuj).tghtdo(0ul, 2).tghtdo());
		}
}

using DradaRex.PrintModule.DAL.Entities.Base;
using DradaRex.Constants.Enums;
using System;
using System.Linq;
using DradaRex.Utils;

namespace DradaRex.PrintModule.DAL.Entities
{
	internal class Cashbox : AbstractEntity
	{
		public virtual String Name { get; set; }
		public virtual String UniqueNumber { get; set; }
		public virtual String RegistrationNumber { get; set; }
		public virtual bool IsInitialized { get; set; }
		public virtual WorkModeEnum Mode { get; set; }
		public virtual DateTime? ModeChangedDateTime { get; set; }
		[Obsolete("Use OfflineSupportMode instead")]
		public virtual bool OfflineAllowed { get; set; }
		public virtual OfflineSupportMode OfflineSupportMode { get; set; }
		public virtual bool AutowithdrawalOnCloseShift { get; set; }
		public virtual Int64 IdentityNumber { get; set; }
		public virtual String OfdAdTexts { get; set; }
		public virtual String OrganizationFullName { get; set; }
		public virtual String OrganizationXin { get; set; }
		public virtual String OrganizationVatNumber { get; set; }
		public virtual String OrganizationVatSeria { get; set; }
		[Ignore]
		public virtual Organization Organization { get; set; }
		[WithColumn(1)]
		public virtual bool TwoDecimalPlaces { get; set; }
		public virtual byte[] Logo { get; set; }
		public virtual String AdTexts { get; set; }
		public virtual String Address { get; set; }
		public virtual String OfdName { get; set; }
		public virtual String OfdHost { get; set; }
		public virtual OfdEnum OfdCode { get; set; }
		public virtual OfdProtocolVersion OfdProtocolVersion { get; set; }
		public virtual int? DefaultUnitCode { get; set; }
		[WithColumn("8|12")]
		public virtual string AllowedVatValuesAsString { get; set; }

		[Ignore]
		public virtual byte[] AllowedVatValues
		{
			get
			{
				if (AllowedVatValuesAsString.IsNullOrEmpty())
					return new byte[0];
				return AllowedVatValuesAsString.Split('|').Select(byte.Parse).ToArray();
			}
			set
			{
				AllowedVatValuesAsString = string.Join("|", value);
			}
		}

		public Cashbox()
		{
			TwoDecimalPlaces = true;
			OfdCode = OfdEnum.GoFiscal;
		}
	}
}

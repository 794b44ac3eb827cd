using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using DradaRex.Constants;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.DAL.Entities;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Core
{
	internal partial class CashboxSettings
	{
		public CashboxSettings(DataRepository repository)
		{
			this.repository = repository;
			Cashbox cashbox = this.repository.GetAll<Cashbox>().SingleOrDefault<Cashbox>();
			bool flag = cashbox == null;
			if (flag)
			{
				cashbox = this.repository.Add<Cashbox>(new Cashbox
				{
					RegistrationNumber = string.Empty,
					UniqueNumber = string.Empty,
					OfflineAllowed = false,
					Mode = WorkModeEnum.Standart,
					ModeChangedDateTime = new DateTime?(DateTime.Now),
					TwoDecimalPlaces = true
				});
			}
			this.features = repository.GetAll<Feature>().Select((Feature feature) => feature.Name).ToList<string>();
			this.cashbox = cashbox;
		}

		public bool IsInitialized
		{
			get
			{
				return this.cashbox.IsInitialized;
			}
		}

		public string OrganizationFullName
		{
			get
			{
				return this.cashbox.OrganizationFullName;
			}
		}

		public string OrganizationXin
		{
			get
			{
				return this.cashbox.OrganizationXin;
			}
		}

		public string OrganizationVatNumber
		{
			get
			{
				return this.cashbox.OrganizationVatNumber;
			}
		}

		public string OrganizationVatSeria
		{
			get
			{
				return this.cashbox.OrganizationVatSeria;
			}
		}

		public string UniqueNumber
		{
			get
			{
				return this.cashbox.UniqueNumber;
			}
		}

		public string RegistrationNumber
		{
			get
			{
				return this.cashbox.RegistrationNumber;
			}
		}

		public long IdentityNumber
		{
			get
			{
				return this.cashbox.IdentityNumber;
			}
		}

		public WorkModeEnum Mode
		{
			get
			{
				return this.cashbox.Mode;
			}
		}

		public DateTime? ModeChangedDateTime
		{
			get
			{
				return this.cashbox.ModeChangedDateTime;
			}
		}

		public OfflineSupportMode OfflineSupportMode
		{
			get
			{
				return this.cashbox.OfflineSupportMode;
			}
		}

		public int MaxOfflineHours
		{
			get
			{
				bool flag = this.cashbox.OfflineSupportMode != OfflineSupportMode.ModeNotSupported;
				int hours;
				if (flag)
				{
					hours = 72;
				}
				else
				{
					hours = 0;
				}
				return hours;
			}
		}

		public bool AutowithdrawalOnCloseShift
		{
			get
			{
				return this.cashbox.AutowithdrawalOnCloseShift;
			}
		}

		public uint UniqueNumberValue
		{
			get
			{
				bool flag = this.UniqueNumber.IsNullOrWhiteSpace();
				uint result;
				if (flag)
				{
					result = 0U;
				}
				else
				{
					result = Convert.ToUInt32(this.UniqueNumber.Replace("-", string.Empty).Replace(" ", string.Empty));
				}
				return result;
			}
		}

		public string OfdAdTexts
		{
			get
			{
				return this.cashbox.OfdAdTexts;
			}
		}

		public string Address
		{
			get
			{
				return this.cashbox.Address;
			}
		}

		public string OfdName
		{
			get
			{
				return this.cashbox.OfdName;
			}
		}

		public string OfdHost
		{
			get
			{
				return this.cashbox.OfdHost;
			}
		}

		public OfdEnum OfdCode
		{
			get
			{
				return this.cashbox.OfdCode;
			}
		}

		public Bitmap Logo
		{
			get
			{
				bool flag = this.cashbox.Logo != null;
				Bitmap bytesToBitmap;
				if (flag)
				{
					bytesToBitmap = this.BytesToBitmap();
				}
				else
				{
					bytesToBitmap = null;
				}
				return bytesToBitmap;
			}
		}

		private Bitmap BytesToBitmap()
		{
			bool flag = this.cashbox.Logo == null;
			Bitmap result;
			if (flag)
			{
				result = null;
			}
			else
			{
				try
				{
					result = new Bitmap(Image.FromStream(new MemoryStream(this.cashbox.Logo)));
				}
				catch (Exception ex)
				{
					ex.LogErrorToFile();
					result = null;
				}
			}
			return result;
		}

		public bool TwoDecimalPlaces
		{
			get
			{
				return this.cashbox.TwoDecimalPlaces;
			}
		}

		public decimal AmountMultiplier
		{
			get
			{
				bool flag = !this.TwoDecimalPlaces;
				decimal result;
				if (flag)
				{
					result = decimal.One;
				}
				else
				{
					result = new decimal(100);
				}
				return result;
			}
		}

		public string AdTexts
		{
			get
			{
				return this.cashbox.AdTexts;
			}
		}

		public string Name
		{
			get
			{
				return this.cashbox.Name;
			}
		}

		public uint[] AllowedVatValues
		{
			get
			{
				return (from vatValue in this.cashbox.AllowedVatValues
				select Convert.ToUInt32((int)((uint)vatValue * 100))).ToList<uint>().Prepend(0u).ToArray<uint>();
			}
		}

		public OfdProtocolVersion OfdProtocolVersion
		{
			get
			{
				return this.cashbox.OfdProtocolVersion;
			}
		}

		public virtual int? DefaultUnitCode
		{
			get
			{
				return this.cashbox.DefaultUnitCode;
			}
		}

		public void Initialize(string uniqueNumber, CashboxInfo info)
		{
			this.cashbox.Name = info.Name;
			this.cashbox.OrganizationFullName = info.Organization;
			this.cashbox.OrganizationXin = info.Xin;
			this.cashbox.OrganizationVatNumber = info.VatNumber;
			this.cashbox.OrganizationVatSeria = info.VatSeria;
			this.cashbox.RegistrationNumber = info.RegistrationNumber;
			this.cashbox.UniqueNumber = uniqueNumber;
			this.cashbox.IdentityNumber = info.IdentityNumber;
			this.cashbox.AutowithdrawalOnCloseShift = info.AutowithdrawalOnCloseShift;
			this.cashbox.OfdAdTexts = info.OfdAdTexts;
			this.cashbox.OfflineAllowed = info.OfflineAllowed;
			this.cashbox.OfflineSupportMode = info.OfflineSupportMode;
			this.cashbox.Logo = info.Logo;
			this.cashbox.AdTexts = info.AdTexts;
			this.cashbox.Address = info.Address;
			this.cashbox.OfdName = info.OfdName;
			this.cashbox.OfdHost = info.OfdHost;
			this.cashbox.OfdCode = info.OfdCode;
			this.cashbox.OfdProtocolVersion = info.OfdProtocolVersion;
			this.cashbox.AllowedVatValues = (info.AllowedValValues ?? new byte[]
			{
				12
			});
			this.cashbox.DefaultUnitCode = info.DefaultUnitCode;
			this.cashbox.IsInitialized = true;
			this.repository.Save(this.cashbox);
			this.SetFeature(FeatureConstants.Print_Dostyk_QR, info.PrintDostykQR);
			this.SetFeature(FeatureConstants.Print_Without_Vat_Ticket_View, info.PrintWithoutVatTicketView);
			switch (info.QrGenerationMode)
			{
				case QrGenerationMode.OfficialQr:
					this.SetFeature(FeatureConstants.Qr_Generation_Mode_Unofficial, false);
					this.SetFeature(FeatureConstants.Qr_Generation_Mode_UseUrl, false);
					break;
				case QrGenerationMode.UnofficialQrToDostykAndOtherThroughUrl:
					this.SetFeature(FeatureConstants.Qr_Generation_Mode_Unofficial, true);
					this.SetFeature(FeatureConstants.Qr_Generation_Mode_UseUrl, false);
					break;
				case QrGenerationMode.ReferenceToQrServer:
					this.SetFeature(FeatureConstants.Qr_Generation_Mode_Unofficial, false);
					this.SetFeature(FeatureConstants.Qr_Generation_Mode_UseUrl, true);
					break;
			}
		}

		public void SetModeChangedDateTime(DateTime? dateTime)
		{
			this.cashbox.ModeChangedDateTime = dateTime;
			this.repository.Save(this.cashbox);
		}

		public void ResetModeChangedDateTime()
		{
			this.cashbox.ModeChangedDateTime = null;
			this.repository.Save(this.cashbox);
		}

		public void SetMode(WorkModeEnum mode)
		{
			bool flag = this.cashbox.Mode == mode;
			if (!flag)
			{
				this.cashbox.Mode = mode;
				bool flag2 = this.cashbox.ModeChangedDateTime == null;
				if (flag2)
				{
					this.cashbox.ModeChangedDateTime = new DateTime?(DateTime.Now);
				}
				string.Format("Установлен режим работы ККМ '{0}'", this.GetModeName(mode)).LogToFile();
				this.repository.Save(this.cashbox);
			}
		}

		private string GetModeName(WorkModeEnum mode)
		{
			switch (mode)
			{
				case WorkModeEnum.Standart:
					return "Стандартный (интернет)";
				case WorkModeEnum.Offline:
					return "Автономный";
				case WorkModeEnum.TehPostorka:
					return "Технологическое обнуление";
				default:
					throw new ArgumentOutOfRangeException("mode", mode, null);
			}
		}

		public void Update(CashboxInfo info)
		{
			this.Initialize(this.cashbox.UniqueNumber, info);
		}

		private void SetFeature(string name, bool enabled)
		{
			bool flag = this.features.Contains(name);
			if (flag != enabled)
			{
				bool flag2 = enabled;
				if (flag2)
				{
					this.features.Add(name);
					this.repository.Save<Feature>(new Feature
					{
						Name = name
					});
				}
				else
				{
					Feature entity = this.repository.GetAll<Feature>().SingleOrDefault<Feature>((Feature feature) => feature.Name == name);
					this.features.Remove(name);
					this.repository.Delete<Feature>(entity);
				}
			}
		}

		public bool HasFeature(string name)
		{
			return this.features.Contains(name);
		}

		public bool HasAnyFeature(params string[] names)
		{
			return names.Any(new Func<string, bool>(this.ContainsFeature));
		}

		public void SetTwoDecimalPlaces(bool twoDecimalPlaces)
		{
			this.cashbox.TwoDecimalPlaces = twoDecimalPlaces;
			this.repository.Save(this.cashbox);
		}

		private bool ContainsFeature(string name)
		{
			return this.features.Contains(name);
		}

		private readonly DataRepository repository;

		private readonly Cashbox cashbox;

		private List<string> features;
	}
}

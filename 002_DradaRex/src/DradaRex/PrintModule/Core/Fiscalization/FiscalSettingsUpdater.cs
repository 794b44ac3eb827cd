using System.Linq;
using DradaRex.PrintModule.DAL;
using DradaRex.PrintModule.DAL.Entities;
using DradaRex.ServiceContracts.DTO.Fiscalization.GetFiscalSettings.Response;

namespace DradaRex.PrintModule.Core.Fiscalization
{
	internal class FiscalSettingsUpdater
	{
		private readonly DataRepository repository;

		public FiscalSettingsUpdater(DataRepository dataRepository)
		{
			repository = dataRepository;
		}

		public void Update(FiscalSettings settings)
		{
			foreach (var section in settings.Sections)
			{
				var s = repository.Query<SectionSettings>().FirstOrDefault(entity => entity.Code == section.Code);
				if (s != null)
				{
					s.IsVAT = section.IsVAT;
					s.TaxPercent = section.Percent;

					repository.AddOrUpdate(s);
				}
				else
				{
					var p = new SectionSettings()
					{
						Code = section.Code,
						IsVAT = section.IsVAT, 
						TaxPercent = section.Percent
					};

					repository.AddOrUpdate(p);
				}
			}
		}
	}
}

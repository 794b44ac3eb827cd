using System.Linq;
using DradaRex.PrintModule.DAL;
using DradaRex.PrintModule.DAL.Entities;

namespace DradaRex.PrintModule.Core.Fiscalization
{
	internal class AuthenticationDataStorage : IFsAuthenticationData
	{
		private readonly DataRepository repository;

		private User currentUser;

		public string Token => currentUser?.Token;
		public string UserName => currentUser?.UserName;
		public string Password => currentUser?.Password;

		public AuthenticationDataStorage(DataRepository dataRepository)
		{
			repository = dataRepository;
		}

		public void SaveUser(string userName, string password, string token)
		{
			var u = repository.Query<User>().SingleOrDefault(entity => entity.UserName == userName);
			currentUser = u ?? new User { UserName = userName, FullName = "PrintModule User" };

			currentUser.Password = password;
			currentUser.Token = token;

			repository.AddOrUpdate(currentUser);
			repository.SaveChanges();
		}

		public void UpdateUser(string userName)
		{
			var u = repository.Query<User>().SingleOrDefault(entity => entity.UserName == userName);
			if (u != null)
			{
				repository.AddOrUpdate(u);
				repository.SaveChanges();
			}
		}
	}
}

/*
 * Manages which users may work with which cashbox by adding, removing and checking user-to-cashbox
 * link rows in the local database. A caller identifies the user by a token, and every method
 * resolves that token through FindUserAsync first. A cashbox is found by its UniqueNumber. Add and
 * remove save their changes at once, and HasAccess only reads.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using DradaRex.LocalServer.DAL;
using DradaRex.LocalServer.DAL.Entities;

namespace DradaRex.LocalServer.Managers
{
    /// <summary>
    /// Доступ пользователей (по токену) к кассам: связь касса-пользователь в локальной базе
    /// </summary>
    public class AccessManager
    {
        private readonly MainDbContext _db;

        public AccessManager(MainDbContext db)
        {
            _db = db;
        }

        /// <summary>
        /// Даёт пользователю с токеном доступ к кассе; false, если доступ уже был или нет кассы/пользователя
        /// </summary>
        public async Task<bool> AddAccessToCashboxAsync(string uniqueNumber, string token)
        {
            // SingleOrDefaultAsync throws if two cashboxes share the number. It returns null when
            // there is none, and the method then returns false.
            var cashbox = await _db.Cashboxes.SingleOrDefaultAsync(x => x.UniqueNumber == uniqueNumber);
            var user = await FindUserAsync(token);
            if (cashbox == null || user == null)
                return false;
            // The existence check keeps one link per cashbox and user, so a second grant returns
            // false and adds no row.
            if (await _db.Set<CashboxUser>().AnyAsync(x => x.CashboxId == cashbox.Id && x.UserId == user.Id))
                return false;
            _db.Add(new CashboxUser { CashboxId = cashbox.Id, UserId = user.Id });
            await _db.SaveChangesAsync();
            return true;
        }

        /// <summary>
        /// Отнимает у пользователя с токеном доступ к кассе
        /// </summary>
        public async Task RemoveAccessToCashboxAsync(string uniqueNumber, string token)
        {
            // An unknown token returns quietly. If no links match, RemoveRange gets an empty array
            // and the save changes nothing.
            var user = await FindUserAsync(token);
            if (user == null)
                return;
            var links = await _db.Set<CashboxUser>().Where(x => x.Cashbox.UniqueNumber == uniqueNumber && x.UserId == user.Id).ToArrayAsync();
            _db.RemoveRange(links);
            await _db.SaveChangesAsync();
        }

        public async Task<bool> HasAccessToCashboxAsync(string uniqueNumber, string token)
        {
            var user = await FindUserAsync(token);
            // The link lookup runs only after a user was found, so an unknown token gives false.
            return user != null && await _db.Set<CashboxUser>().AnyAsync(x => x.Cashbox.UniqueNumber == uniqueNumber && x.UserId == user.Id);
        }

        private Task<User> FindUserAsync(string token)
        {
            // The token may match either the current or the real token, and the first match wins.
            return _db.Users.FirstOrDefaultAsync(x => x.CurrentToken == token || x.RealToken == token);
        }
    }
}

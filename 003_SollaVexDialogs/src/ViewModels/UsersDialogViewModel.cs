/*
 * Lists the users for the list dialog its base class provides, sorted by last name, and saves the
 * edited list through the unit of work's user repository. The base class drives loading and
 * saving, and it receives the UsersEdit access action.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Prism.Events;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Data;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Language;

namespace SollaVex.Dialogs.ViewModels
{
    /// <summary>The users (performers) of the database; inactive ones (notactive 1) are filtered by the view.</summary>
    public class UsersDialogViewModel : ListDialogViewModel<user>
    {
        public UsersDialogViewModel(AppSettings appSettings, IEventAggregator eventAggregator)
            : base(appSettings, eventAggregator, AccessActionType.UsersEdit)
        {
        }

        public override string Title => $"{Resources.string_users_title} - {GlobalHelper.GetApplicationName(false)}";

        /// <summary>
        /// Loaded without change tracking, so changes reach the database only through SaveAsync.
        /// </summary>
        protected override async Task<IEnumerable<user>> LoadAsync(ProtonContext context) =>
            await context.users.AsNoTracking().OrderBy(e => e.lastname).ToListAsync();

        protected override Task SaveAsync(ProtonContext context, UnitOfWork unitOfWork, List<user> items) =>
            unitOfWork.Users.UpdateUsersListAsync(items);
    }
}

/*
 * Lists the meters for the list dialog its base class provides, sorted by description, and saves
 * the edited list through the unit of work's meter repository. The base class drives loading,
 * editing and the order in which LoadAsync and SaveAsync are called, and it receives the
 * MetersEdit access action.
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
    /// <summary>The meters of the database; inactive ones (notactive 1) are filtered by the view.</summary>
    public class MetersDialogViewModel : ListDialogViewModel<meter>
    {
        public MetersDialogViewModel(AppSettings appSettings, IEventAggregator eventAggregator)
            : base(appSettings, eventAggregator, AccessActionType.MetersEdit)
        {
        }

        public override string Title => $"{Resources.string_meters_title} - {GlobalHelper.GetApplicationName(false)}";

        /// <summary>
        /// Read without change tracking, so edits to these objects reach the database only through
        /// SaveAsync.
        /// </summary>
        protected override async Task<IEnumerable<meter>> LoadAsync(ProtonContext context) =>
            await context.meters.AsNoTracking().OrderBy(e => e.description).ToListAsync();

        protected override Task SaveAsync(ProtonContext context, UnitOfWork unitOfWork, List<meter> items) =>
            unitOfWork.Meters.UpdateMetersListAsync(items);
    }
}

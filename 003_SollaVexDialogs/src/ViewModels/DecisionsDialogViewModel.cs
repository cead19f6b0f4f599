/*
 * List dialog over the decision rows of one kind. The kind comes from the dialog parameters; it
 * filters loading, is stamped on new rows and limits which stored rows saving may delete.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Prism.Events;
using Prism.Services.Dialogs;
using SollaVex.Business.ApplicationSettings;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using SollaVex.Data;
using SollaVex.Infrastructure.Helpers;
using SollaVex.Language;

namespace SollaVex.Dialogs.ViewModels
{
    /// <summary>
    /// The decisions (verdicts) of the database, or with "decisionKind" the phrases of another kind,
    /// e.g. those of notes.
    /// </summary>
    public class DecisionsDialogViewModel : ListDialogViewModel<decision>
    {
        private int _decisionKind;

        public DecisionsDialogViewModel(AppSettings appSettings, IEventAggregator eventAggregator)
            : base(appSettings, eventAggregator, AccessActionType.DecisionsEdit)
        {
        }

        public override string Title => $"{Resources.string_decisions_title} - {GlobalHelper.GetApplicationName(false)}";

        public override void OnDialogOpened(IDialogParameters parameters)
        {
            _decisionKind = parameters.GetValue<int>("decisionKind");
            // The kind is set before the base starts loading, otherwise the load would filter by
            // the kind held before.
            base.OnDialogOpened(parameters);
        }

        /// <summary>
        /// Stamping the kind keeps a new row in this list after it is saved and loaded again.
        /// </summary>
        protected override decision NewItem() => new decision { kind_id = _decisionKind };

        protected override async Task<IEnumerable<decision>> LoadAsync(ProtonContext context) =>
            await context.decisions.AsNoTracking().Where(e => e.kind_id == _decisionKind).OrderBy(e => e.id).ToListAsync();

        /// <summary>Rows of this kind gone from the list are deleted, listed ones updated or added.</summary>
        protected override async Task SaveAsync(ProtonContext context, UnitOfWork unitOfWork, List<decision> items)
        {
            // Only tracked rows of this kind are compared, so rows of other kinds are never
            // removed. For example, stored ids 1, 2 and 3 with a list holding 1, 3 and a new row
            // delete 2, copy the list's values onto 1 and 3, and add the new row.
            var stored = await context.decisions.Where(e => e.kind_id == _decisionKind).ToListAsync();
            context.decisions.RemoveRange(stored.Where(s => items.All(i => i.id != s.id)));
            foreach (var item in items)
            {
                var row = stored.FirstOrDefault(s => s.id == item.id);
                if (row != null)
                    context.Entry(row).CurrentValues.SetValues(item);
                else
                    context.decisions.Add(item);
            }
        }
    }
}

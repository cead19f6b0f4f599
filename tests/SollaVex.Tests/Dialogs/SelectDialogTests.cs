/*
 * Checks that the selection dialog, opened with three items, multi-select and a yes/no question,
 * returns the chosen items and the answer to the question. The script asserts that both options
 * are on, ticks the question and saves two items. The result keeps the items in the order they
 * were passed to save.
 */
using System.Collections.Generic;
using System.Linq;
using Prism.Services.Dialogs;
using SollaVex.Business.Dto;
using SollaVex.Dialogs.ViewModels;
using Xunit;

namespace SollaVex.Tests.Dialogs
{
    public class SelectDialogTests
    {
        [Fact]
        public void SeveralReportsToImport_AndTheRepositoriesQuestion_AreHandedBack()
        {
            var items = new List<SelectionItem> { new SelectionItem { Id = 7, Description = "P/7" }, new SelectionItem { Id = 8, Description = "P/8" }, new SelectionItem { Id = 9, Description = "P/9" } };
            var answer = AnsweringDialogService.Through(new SelectDialogViewModel(),
                DialogsDb.Parameters(("title", "Wybierz protokoły do importu"), ("items", items), ("multiSelect", true), ("yesNoText", "Zaimportuj kartoteki"), ("yesNoAnswer", false)),
                d =>
                {
                    Assert.True(d.MultiSelect && d.YesNoEnabled);
                    d.YesNoAnswer = true;
                    // The items are passed in the reverse of their list order, 9 then 7, so the
                    // assertion shows that the result follows the order given to save, not the
                    // list order.
                    d.SaveCommand.Execute(new List<object> { items[2], items[0] });
                });

            Assert.Equal(new[] { 9, 7 }, answer.Parameters.GetValue<List<SelectionItem>>("selectedItems").Select(e => e.Id));
            Assert.True(answer.Parameters.GetValue<bool>("yesNoEnabled") && answer.Parameters.GetValue<bool>("yesNoAnswer"));
        }
    }
}

/*
 * Checks how number_calc and number_sort are built from the static NumberingHelper.NumberFormat,
 * for reports and for list rows. Each test may change the format; Dispose puts back the value
 * captured when the instance was made, and xUnit makes a new instance for each test.
 */
using System;
using SollaVex.Business.Domain;
using SollaVex.Business.Helpers;
using Xunit;

namespace SollaVex.Tests.Business
{
    [Collection("Business statics")]
    public class NumberingTests : IDisposable
    {
        /// <summary>
        /// Captured per instance, so any format a test sets is undone after that test.
        /// </summary>
        private readonly string _format = NumberingHelper.NumberFormat;

        public void Dispose() => NumberingHelper.NumberFormat = _format;

        [Fact]
        public void NumberCalc_FillsTheFormatFromReportCustomerObjectAndAuthor()
        {
            // In this format, # is the number text, mm and yyyy come from print_date, $z and $o
            // are the id_txt of the customer and the object, and $u gives the author's initials.
            NumberingHelper.NumberFormat = "#/mm/yyyy/$z/$o/$u";
            var report = new prot
            {
                number_text = "12",
                print_date = new DateTime(2024, 3, 5),
                customer = new customer { id_txt = "K7" },
                _object = new _object { id_txt = "O3" },
                user_createdby_lastname = "jan  kowalski"
            };

            // "jan  kowalski" with a doubled space still gives the two capitals JK.
            Assert.Equal("12/03/2024/K7/O3/JK", report.number_calc);
            // 2024 * 1000000 + 12 = 2024000012.
            Assert.Equal(2024000012, report.number_sort);
        }

        [Fact]
        public void ListRowsAreNumberedLikeReports()
        {
            NumberingHelper.NumberFormat = "$u-#/yyyy";
            var item = new ProtlistItem { number_text = "7", print_date = new DateTime(2023, 1, 2), user_lastname = "Nowak" };
            Assert.Equal("N-7/2023", item.number_calc);
        }

        /// <summary>
        /// No format is set here, so the expected "A-5/2022" relies on the format in force when the
        /// test starts.
        /// </summary>
        [Theory]
        [InlineData(1, true, "A-5")]       // nonoparse: the number as typed
        [InlineData(0, false, "A-5")]      // no print date: the number as typed
        [InlineData(0, true, "A-5/2022")]
        public void NumberIsFormattedOnlyWhenParsedAndDated(int nonoparse, bool dated, string expected)
        {
            var report = new prot { number_text = "A-5", nonoparse = nonoparse, print_date = dated ? new DateTime(2022, 6, 1) : (DateTime?)null };
            Assert.Equal(expected, report.number_calc);
        }

        [Fact]
        public void MissingCustomerObjectAndAuthorBecomeSpaces()
        {
            NumberingHelper.NumberFormat = "#$z$o$u";
            var item = new ProtlistItem { number_text = "1", print_date = DateTime.Today };
            // Each missing part becomes one space: "1" followed by three spaces.
            Assert.Equal("1   ", item.number_calc);
            Assert.Null(NumberingHelper.CalcNumber((prot)null));
        }

        [Fact]
        public void NumberInYearSortsByYearThenByTheDigitsOfTheNumber()
        {
            var report = new prot { number_text = "KB/034/x", print_date = new DateTime(2021, 1, 1) };
            // The digits 034 give 34, so 2021 * 1000000 + 34 = 2021000034.
            Assert.Equal(2021000034, report.CalculateNumberInYear());
        }
    }
}

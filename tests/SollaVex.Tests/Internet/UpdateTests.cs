/*
 * Tests UpdateProgram, which is given the app settings and an event aggregator and, when Update
 * runs, stores norms, protections and notes in each connection listed in LastConnections.
 * LocalService supplies the settings, and the second test writes templates.json into its Folder to
 * change one answer. xUnit creates the class afresh for each test and calls Dispose afterwards,
 * which restores the culture and disposes the service. Counts are compared before and after runs
 * to show what an update adds.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Prism.Events;
using SollaVex.Data.Helpers;
using SollaVex.Infrastructure.Events;
using SollaVex.Internet;
using SollaVex.Tests.Data;
using Telerik.Windows.Controls;
using Xunit;

namespace SollaVex.Tests.Internet
{
    [Collection(DataDb.Collection)]
    public class UpdateTests : IDisposable
    {
        private readonly LocalService _local = new LocalService();
        /// <summary>
        /// The culture in force when the test class is created, put back by Dispose.
        /// </summary>
        private readonly CultureInfo _culture = CultureInfo.CurrentCulture;

        public void Dispose()
        {
            CultureInfo.CurrentCulture = _culture;
            _local.Dispose();
        }

        /// <summary>The service's decimal points are read as such in any culture.</summary>
        [Theory]
        [InlineData("pl-PL")]
        [InlineData("en-US")]
        public async Task Update_StoresStandardsProtectionsAndTemplates_ASecondRunAddsNone(string culture)
        {
            CultureInfo.CurrentCulture = new CultureInfo(culture);
            var connection = await DataDb.Seeded();
            var appSettings = _local.Settings();
            appSettings.Settings.LastConnections.Add(connection);
            var eventAggregator = new EventAggregator();
            var alerts = new List<DesktopAlertParameters>();
            eventAggregator.GetEvent<DesktopAlertEvent>().Subscribe(alerts.Add);
            // Counts returns five table sizes in a fixed order: norms, norm values, protections,
            // protection currents and notes.
            int[] Counts()
            {
                using (var context = connection.CreateProtonContext())
                {
                    return new[] { context.osw_norms.Count(), context.osw_values.Count(), context.protections.Count(), context.protections_ia.Count(), context.notes.Count() };
                }
            }
            var before = Counts();

            Assert.True(await new UpdateProgram(eventAggregator, appSettings).Update());

            // The first run adds 1 norm, 3 values, 3 protections, 2 protection currents and 2
            // notes.
            Assert.Equal(new[] { 1, 3, 3, 2, 2 }, Counts().Zip(before, (after, b) => after - b));
            using (var context = connection.CreateProtonContext())
            {
                var norm = context.osw_norms.Single(e => e.reference == "PN-EN 12464-1:2022-01");
                Assert.Equal(202201, norm.licdate);
                // 0.4 is read the same way under pl-PL, which uses a decimal comma, and under
                // en-US, which uses a point.
                Assert.Equal(0.4, context.osw_values.Single(e => e.reference == "6.1.1.1").value_UY);
                var fuse = context.protections.Include("protections_ia").Single(e => e.description == "Wkładka topikowa gG 25");
                Assert.Equal("Producent przykładowy", fuse.manufacturer);
                Assert.Equal(172.5, fuse.protections_ia.Single().t_04);
                Assert.Equal(1, context.notes.Single(e => e.firstline == "Instalacja nadaje się do eksploatacji").kind_id);
            }

            var afterFirst = Counts();
            // A second run adds nothing, and no desktop alert is published in either run.
            Assert.True(await new UpdateProgram(eventAggregator, appSettings).Update());
            Assert.Equal(afterFirst, Counts());
            Assert.Empty(alerts);
        }

        /// <summary>A dictionary the service doesn't give fails the update; the others are still stored.</summary>
        [Fact]
        public async Task Update_ADictionaryTheServiceDoesNotGive_FailsTheUpdate()
        {
            var connection = await DataDb.Seeded();
            // Replaces the templates answer with an error status, so that dictionary is not given.
            File.WriteAllText(Path.Combine(_local.Folder, "templates.json"), "{\"status\":\"error\"}");
            var appSettings = _local.Settings();
            appSettings.Settings.LastConnections.Add(connection);

            Assert.False(await new UpdateProgram(new EventAggregator(), appSettings).Update());

            using (var context = connection.CreateProtonContext())
            {
                // The norm from the other dictionaries is stored once, even though the update
                // reports failure.
                Assert.Single(context.osw_norms.Where(e => e.reference == "PN-EN 12464-1:2022-01"));
            }
        }
    }
}

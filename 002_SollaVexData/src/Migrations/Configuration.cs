/*
 * Sets Entity Framework migrations for ProtonContext to apply schema changes automatically; Seed
 * adds no data.
 */
using System.Data.Entity.Migrations;

namespace SollaVex.Data.Migrations
{
	internal sealed class Configuration : DbMigrationsConfiguration<ProtonContext>
	{
		public Configuration()
		{
			AutomaticMigrationsEnabled = true;
		}

		protected override void Seed(ProtonContext context)
		{
		}
	}
}
